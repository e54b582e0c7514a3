using System;
using System.Collections.Generic;
using UnityEngine;
using static Build;

static partial class Scenes
{
    /// <summary>The areas each area leads to; MB n takes the player into Area n.</summary>
    static readonly int[][] exits =
    {
        new[] { 1, 2, 3 }, new[] { 4, 5 }, new[] { 5, 6 }, new[] { 6, 7 }, new[] { 8 }, new[] { 8, 9 }, new[] { 9, 10 },
        new[] { 10 }, new[] { 11 }, new[] { 11, 12 }, new[] { 12 }, new[] { 13 }, new[] { 13 }, new int[0],
    };

    static Type GameType(string name) => typeof(GameManager).Assembly.GetType(name);

    static void Map()
    {
        var areas = new Component[14];
        var mbs = new Component[14];
        var covers = new GameObject[14];
        GameObject map = Go("MapView");
        for (int i = 0; i < 14; i++) areas[i] = Go("Area" + i, map.transform).AddComponent(GameType("Area" + i));
        covers[1] = Panel("Cover1", map.transform, true, false);
        for (int i = 4; i < 14; i++) covers[i] = Panel("Cover" + i, map.transform, true, false);
        ButtonBase[] buttonBase = Table<ButtonBase>("buttons.csv");
        string[] icons = { "Battle", "CardShop", "ClothShop", "INN", "Treasure", "Random" };
        foreach (ButtonBase b in buttonBase) b.buttonImage.name = icons[b.buttonIndex];
        for (int i = 1; i < 14; i++)
        {
            GameObject go = Go("MB" + i, map.transform);
            mbs[i] = go.AddComponent(GameType("MB" + i));
            Button(go, mbs[i], "OnClick");
            go.AddComponent<Covered>();
            if (i < 13)
            {
                Set(mbs[i], "bImage", go.AddComponent<UnityEngine.UI.Image>());
                Set(mbs[i], "buttonBase", buttonBase);
            }
        }
        for (int a = 0; a < 14; a++)
            for (int k = 0; k < exits[a].Length; k++)
            {
                int e = exits[a][k];
                if (a == 0) Set(areas[0], "panel", covers[1]);
                else Set(areas[a], "panel" + (k + 1), covers[e]);
                Set(areas[a], "area" + e, areas[e]);
                Set(areas[a], "mb" + e, mbs[e]);
                Set(mbs[e], "area" + a, areas[a]);
            }

        GoldText gold = Gold();
        GameObject level = Panel("Level", null, false);
        level.AddComponent<Overlay>();
        UnityEngine.UI.Text levelText = Text("LevelUpText", level.transform);
        var select = CardSelect("OnClick2", gold, level, levelText);
        GameObject managerGo = Go("GameManager");
        GameManager manager = managerGo.AddComponent<GameManager>();
        foreach (string choice in new[] { "HPUp", "Upg", "X" }) Button(choice, level.transform, manager, choice);
        GameObject scroll = DetailBlock(gold, manager);
        for (int i = 1; i < 14; i++) mbs[i].GetComponent<Covered>().covers = new[] { covers[i < 4 ? 1 : i] };
        Set(manager, "samurai", players[0]);
        Set(manager, "shinobi", players[1]);
        Set(manager, "miko", players[2]);
        for (int i = 0; i < 13; i++) Set(manager, "area" + i, areas[i]);
        for (int i = 1; i < 13; i++) Set(manager, "mb" + i, mbs[i]);
        Set(manager, "cardSelect", select.panel);
        Set(manager, "level", level);
        Set(manager, "scrollview", scroll);
        Set(manager, "statusPanel", Status());
        Set(manager, "hpSlider", Hp());
        Set(manager, "reloadButton", select.reload);
        Set(manager, "volumeManager", Volume());
        Outfit();
        RetrunButton back = Clickable<RetrunButton>("ReturnTitle", "ReturnTitle2");
        for (int i = 1; i < 14; i++) Set(back, "mb" + i, mbs[i]);
    }
}
