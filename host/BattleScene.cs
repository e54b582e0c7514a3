using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>A pile (Deck or DisCard) with its count, its viewer and the viewer's close button.</summary>
    static T Pile<T>(string name, string close) where T : Component
    {
        GameObject go = Go(name);
        GameObject view = Panel(name + "View", null, false, false);
        view.AddComponent<Overlay>();
        BattleContent content = Add<BattleContent>(Go(name + "Content", view.transform));
        Button("Close" + name, view.transform, Add<CloseButton>(Go("Close" + name + "Button", view.transform), "gameObject1", view, "content", content), close);
        T pile = Add<T>(go, name == "Deck" ? "deckCount" : "disCardCount", Text(name + "Count", go.transform), "scrollview", view, "content", content);
        Button(go, pile, "OnClick");
        return pile;
    }

    static void Battle()
    {
        var deck = Pile<Deck>("Deck", "OnClickDeck");
        var disCard = Pile<DisCard>("DisCard", "OnClickDisCard");
        Hand hand = Add<Hand>(Go("Hand"));
        TurnEnd turnEnd = Clickable<TurnEnd>("TurnEnd", "OnClick");

        GameObject banner = Go("TurnChangeText");
        GameObject panel = Go("Panel", banner.transform, false);
        GameObject panel2 = Go("Panel2", banner.transform, false);
        TurnChangeText turnChange = Add<TurnChangeText>(banner, "panel", panel, "panel2", panel2,
            "messageText", Text("MessageText", panel.transform), "messageText2", Text("MessageText2", panel2.transform));

        GameObject logPanel = Panel("LogPanel", null, false, false);
        Log log = Add<Log>(Go("Log"), "log", Text("LogText", logPanel.transform));
        Clickable<OpenButton>("LogButton", "OnClick", "gameObject1", logPanel);
        Button("CloseLog", logPanel.transform, Add<CloseButton>(Go("CloseLogButton", logPanel.transform), "gameObject1", logPanel), "OnClick");

        HPSlider hp = Hp();
        StatusPanel status = Status();
        GameObject areaGo = Go("Area");
        Area area = areaGo.AddComponent<Area>();
        GameObject ougiGo = Go("OugiSlider");
        OugiButton ougiButton = Clickable<OugiButton>("OugiButton", "Onclick", "area", area);
        ougiButton.gameObject.SetActive(false);
        OugiSlider ougi = Add<OugiSlider>(ougiGo, "ougislider", Slider(null, null, 100f, ougiGo), "ougiButton", ougiButton);
        Set(ougiButton, "ougiSlider", ougi);

        PArea pArea = Add<PArea>(Go("PArea"), "samurai", players[0], "shinobi", players[1], "miko", players[2],
            "jakutenImage", Image("PlayerWeak", null, false, true));
        var eAreas = new Component[5];
        for (int i = 1; i <= 4; i++)
        {
            GameObject go = Go("EArea" + i);
            GameObject bar = Go("EnemyHP" + i, go.transform, false);
            eAreas[i] = go.AddComponent(GameType("EArea" + i));
            Set(eAreas[i], "area", area);
            Set(eAreas[i], "hpSlider", bar.AddComponent<Slider>());
            Set(eAreas[i], "hpText", Text("EnemyHPText" + i, bar.transform));
            Set(eAreas[i], "dokuImage", Image("EnemyPoison" + i, go.transform, false, true));
            Set(eAreas[i], "mahiImage", Image("EnemyParalysis" + i, go.transform, false, true));
            Set(eAreas[i], "jakutenImage", Image("EnemyWeak" + i, go.transform, false, true));
            if (i < 4) Set(eAreas[i], "panel", Image("EnemyPanel" + i, go.transform));
        }

        GameObject alf = Panel("Code", areaGo.transform, false);
        GameObject shield = Panel("Shield", areaGo.transform, false);
        GameObject gard = Panel("GardPanel", null, false);
        gard.AddComponent<Overlay>();
        for (int i = 1; i <= 3; i++) Button("Target" + i, gard.transform, area, "Damage", i);
        GameObject tutoGo = Go("Tutobb", null, false);
        Tutobb tuto = Add<Tutobb>(tutoGo, "text", Text("TutobbText", tutoGo.transform, "バトルの説明をします。"));
        Button(tutoGo, tuto, "OnClick");
        foreach (var (field, value) in new (string, object)[]
        {
            ("alf", alf), ("alftext", Text("CodeText", alf.transform)), ("xtext", Text("XText", areaGo.transform)),
            ("battletext", Text("BattleText", areaGo.transform)), ("hand", hand), ("deck", deck), ("disCard", disCard),
            ("hpSlider", hp), ("statusPanel", status), ("shieldImage", shield), ("shieldText", Text("ShieldText", shield.transform)),
            ("turnChangeText", turnChange), ("log", log), ("ougiSlider", ougi), ("enemyPanel", Panel("EnemyPanel", null, true, false)),
            ("gardPanel", gard), ("pArea", pArea), ("eArea1", eAreas[1]), ("eArea2", eAreas[2]), ("eArea3", eAreas[3]),
            ("eArea4", eAreas[4]), ("turnEnd", turnEnd), ("tuto", tuto),
        })
            Set(area, field, value);

        EnemyGenerator generator = Add<EnemyGenerator>(Go("EnemyGenerator"), "enemyBase", Table<EnemyBase>("enemies.csv"),
            "eArea1", eAreas[1], "eArea2", eAreas[2], "eArea3", eAreas[3], "eArea4", eAreas[4]);
        for (int i = 0; i < 50; i++) Set(generator, "e" + i, enemies[i]);
        Add<BattleSystem>(Go("BattleSystem"), "deck", deck, "hand", hand, "turnChangeText", turnChange, "disCard", disCard,
            "turnEnd", turnEnd, "log", log, "area", area, "pArea", pArea, "enemyGenerator", generator,
            "earea1", eAreas[1], "earea2", eAreas[2], "earea3", eAreas[3], "earea4", eAreas[4]);
        ReturnButton("ReturnTitle", "ReturnTitle");
    }
}
