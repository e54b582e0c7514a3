using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// One builder per scene name the scripts load: it creates what the scene file would hold. The
/// prefabs (card, map players, enemies) are templates kept outside every scene.
/// </summary>
static partial class Scenes
{
    static CardObject cardPrefab;
    static MapPlayer[] players;
    static EnemyObject[] enemies;

    public static void Register()
    {
        MakeTemplates();
        Engine.Register("Boot", () => Add<Load>(Go("Load")));
        Engine.Register("Title", Title);
        Engine.Register("SelectCharacter", SelectCharacter);
        Engine.Register("Load", () => Add<Loading>(Go("Loading")));
        Engine.Register("Map", Map);
        Engine.Register("Battle", Battle);
        Engine.Register("GameOver", GameOver);
        Engine.Register("Taiken", Taiken);
        Engine.Register("CardShop", CardShop);
        Engine.Register("ClothShop", ClothShop);
        Engine.Register("INN", Inn);
        Engine.Register("Treasure", Treasure);
        Engine.Register("Random", () => Add<RandomManager>(Go("RandomManager")));
        Engine.Register("Cat", Cat);
        Engine.Register("MrX", MrX);
        Engine.Register("Thief", Thief);
        Engine.Register("Tutorial", Tutorial);
    }

    static void MakeTemplates()
    {
        if (cardPrefab != null) return;
        Engine.BuildingTemplates = true;
        try
        {
            GameObject card = Go("Card");
            Transform t = card.transform;
            cardPrefab = Add<CardObject>(card,
                "alfFrame", Image("AlfFrame", t), "alfText", Text("Alf", t),
                "nameText", Text("Name", t), "effectText", Text("Effect", t),
                "gazou", Image("Gazou", t), "gazouFrame", Image("GazouFrame", t), "frame", Image("Frame", t));
            card.AddComponent<CanvasGroup>();
            Button(card, cardPrefab, "OnClick");
            players = new MapPlayer[3];
            string[] names = { "Samurai", "Shinobi", "Miko" };
            for (int i = 0; i < 3; i++)
            {
                GameObject p = Go(names[i]);
                p.AddComponent<Animator>();
                players[i] = p.AddComponent<MapPlayer>();
            }
            enemies = new EnemyObject[50];
            for (int i = 0; i < 50; i++)
            {
                GameObject e = Go("e" + i);
                e.AddComponent<Animator>();
                enemies[i] = e.AddComponent<EnemyObject>();
            }
        }
        finally
        {
            Engine.BuildingTemplates = false;
        }
    }

    static AudioClip[] Clips(string kind, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = kind + " " + i };
        return clips;
    }

    static void Title()
    {
        GameObject audio = Go("AudioManager");
        Add<AudioManager>(audio, "bgmSource", audio.AddComponent<AudioSource>(), "introSource", audio.AddComponent<AudioSource>(),
            "seSource", audio.AddComponent<AudioSource>(), "bgm", Clips("BGM", 15), "intro", Clips("Intro", 3), "se", Clips("SE", 10));
        MapDeck mapDeck = Add<MapDeck>(Go("MapDeck"));
        Add<CardFactory>(Go("CardFactory"), "cardBase", Table<CardBase>("cards.csv"), "cardPrefab", cardPrefab, "mapDeck", mapDeck);
        GameObject star = Go("Star");
        Star stars = Add<Star>(star, "nStar", Panel("NormalStar", star.transform, false), "hStar", Panel("HardStar", star.transform, false));
        VolumeManager volume = Volume();
        Add<TitleManager>(Go("TitleManager"), "star", stars, "volumeManager", volume);
        Clickable<NormalModeButton>("NormalModeButton", "OnClick");
        Clickable<HardModeButton>("HardModeButton", "OnClick", "panel", Panel("LockPanel", null, false));
        Clickable<TutorialButton>("TutorialButton", "OnClick");
    }

    /// <summary>The volume texts and sliders, each slider calling VolumeManager when it moves.</summary>
    static VolumeManager Volume()
    {
        GameObject go = Go("VolumeManager");
        VolumeManager volume = go.AddComponent<VolumeManager>();
        Slider bgm = Slider("BGMSlider", go.transform);
        Slider se = Slider("SESlider", go.transform);
        bgm.onValueChanged.AddPersistentListener(volume, "ChangeBGM");
        se.onValueChanged.AddPersistentListener(volume, "ChangeSE");
        Set(volume, "bgmText", Text("BGMText", go.transform));
        Set(volume, "seText", Text("SEText", go.transform));
        Set(volume, "bgmSlider", bgm);
        Set(volume, "seSlider", se);
        return volume;
    }

    static void SelectCharacter()
    {
        Clickable<SamuraiButton>("Samurai", "OnClick");
        Clickable<SinobiButton>("Shinobi", "OnClick");
        Clickable<MikoButton>("Miko", "OnClick");
    }

    static GoldText Gold()
    {
        GameObject go = Go("GoldText");
        GoldText gold = go.AddComponent<GoldText>();
        gold.goldText = go.AddComponent<Text>();
        return gold;
    }

    static HPSlider Hp()
    {
        GameObject go = Go("HPSlider");
        Slider(null, null, 100f, go);
        return Add<HPSlider>(go, "hpText", Text("HPText", go.transform));
    }

    static StatusPanel Status()
    {
        GameObject go = Go("StatusPanel");
        Transform t = go.transform;
        return Add<StatusPanel>(go, "floortext", Text("FloorText", t), "leveltext", Text("LevelText", t),
            "keikenchiSlider", Slider("ExpSlider", t, 100f), "doku", Panel("Doku", t, false), "mahi", Panel("Mahi", t, false),
            "hangeki", Panel("Hangeki", t, false));
    }

    static Clothes Outfit()
    {
        GameObject go = Go("Clothes");
        GameObject effect = Panel("ClothEffect", go.transform, false, false);
        Clothes clothes = Add<Clothes>(go, "gazou", Image("ClothImage", go.transform), "cloName", Text("ClothName", go.transform),
            "effect", effect, "text", Text("ClothEffectText", effect.transform), "cloBase", Table<ClothBase>("clothes.csv"));
        Hover(go, clothes, "PointerEnter", "PointerExit");
        return clothes;
    }

    /// <summary>The deck list (ScrollView/Viewport/Content), DeckButton and the Detail view.</summary>
    static GameObject DetailBlock(GoldText gold, GameManager gameManager = null, CSManager csManager = null)
    {
        GameObject scroll = Panel("ScrollView", null, false, false);
        scroll.AddComponent<Overlay>();
        GameObject content = Go("Content", Go("Viewport", scroll.transform).transform);
        MapContent mapContent = Add<MapContent>(content, "scrollview", scroll, "goldText", gold, "gameManager", gameManager, "csManager", csManager);
        Button("CloseDeck", scroll.transform, Add<CloseButton>(Go("CloseDeckButton", scroll.transform), "gameObject1", scroll, "mapContent", mapContent), "OnClickMapDeck");
        GameObject detail = Panel("Detail", null, false, false);
        detail.AddComponent<Overlay>();
        DArea d1 = Add<DArea>(Go("DArea1", detail.transform));
        DArea d2 = Add<DArea>(Go("DArea2", detail.transform));
        Button("CloseDetail", detail.transform, Add<CloseButton>(Go("CloseDetailButton", detail.transform), "gameObject1", detail, "darea1", d1, "darea2", d2), "OnClickDetail");
        GameObject deckButton = Go("DeckButton");
        Button(deckButton, Add<OpenButton>(deckButton, "gameObject1", scroll, "gameObject2", detail), "OnClickMapDeck");
        return scroll;
    }

    /// <summary>The three-card pick with its reroll button; pick names CArea.OnClick or OnClick2.</summary>
    static (GameObject panel, ReloadButton reload, CArea[] areas) CardSelect(string pick, GoldText gold, GameObject level = null, Text levelText = null)
    {
        GameObject panel = Panel("CardSelect", null, false);
        panel.AddComponent<Overlay>();
        var areas = new CArea[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Go("CArea" + (i + 1), panel.transform);
            areas[i] = Add<CArea>(go, "cardSelect", panel, "levelUp", level, "text", levelText);
            Button(go, areas[i], pick);
        }
        GameObject reloadGo = Go("ReloadButton", panel.transform);
        ReloadButton reload = Add<ReloadButton>(reloadGo, "cArea1", areas[0], "cArea2", areas[1], "cArea3", areas[2],
            "goldText", gold, "text", Text("ReloadPrice", reloadGo.transform));
        Button(reloadGo, reload, "OnClick");
        return (panel, reload, areas);
    }

    /// <summary>A button object whose own component T handles the click.</summary>
    static T Clickable<T>(string name, string method, params object[] fields) where T : Component
    {
        GameObject go = Go(name);
        T c = Add<T>(go, fields);
        Button(go, c, method);
        return c;
    }

    static void ReturnButton(string name, string method) => Clickable<RetrunButton>(name, method);

    static void GameOver()
    {
        Add<GameOver>(Go("GameOver"));
        Text("GameOverText", null, "GAME OVER");
        ReturnButton("ReturnTitle", "ReturnTitle");
    }

    static void Taiken()
    {
        Add<Clear>(Go("Clear"), "text", Text("ClearText", null));
        ReturnButton("ReturnTitle", "ReturnTitle");
    }
}
