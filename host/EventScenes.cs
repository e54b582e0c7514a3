using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    static void CardShop()
    {
        GoldText gold = Gold();
        GameObject upgButton = Go("UPGButton");
        GameObject pickUpButton = Go("PickUpButton");
        CSManager manager = Add<CSManager>(Go("CSManager"), "upg", Text("UpgText", upgButton.transform), "pickup", Text("PickUpText", pickUpButton.transform));
        GameObject scroll = DetailBlock(gold, null, manager);
        Button(upgButton, Add<UPGButton>(upgButton, "scrollview", scroll), "OnClick");
        Button(pickUpButton, Add<PickUpButton>(pickUpButton, "scrollview", scroll), "OnClick");
        for (int i = 1; i <= 8; i++)
        {
            GameObject go = Go("SArea" + i);
            GameObject buy = Go("Buy" + i, go.transform);
            Button(buy, Add<SArea>(go, "button", buy, "goldText", gold, "gold", Text("Price" + i, buy.transform)), "OnClick");
        }
        ReturnButton("ReturnMap", "ReturnMap");
    }

    static ClothArea Outfit(string name, Transform parent)
    {
        GameObject go = Go(name, parent);
        Transform t = go.transform;
        ClothArea area = Add<ClothArea>(go, "gazou", Image(name + "Image", t), "cloName", Text(name + "Name", t),
            "frame", Panel(name + "Frame", t, false), "effect", Text(name + "Effect", t), "price", Text(name + "Price", t),
            "cloBase", Table<ClothBase>("clothes.csv"));
        Button(go, area, "OnClick");
        Hover(go, area, "PointerEnter", "PointerExit");
        return area;
    }

    static void ClothShop()
    {
        var areas = new object[12];
        for (int i = 0; i < 6; i++)
        {
            areas[2 * i] = "area" + (i + 1);
            areas[2 * i + 1] = Outfit("ClothArea" + (i + 1), null);
        }
        Add<CloShopManager>(Go("CloShopManager"), areas);
        Outfit();
        Gold();
        ReturnButton("ReturnMap", "ReturnMap");
    }

    static void Inn() => Clickable<INNButton>("INNButton", "OnClick", "INNText", Text("INNText", null, "宿屋で休みますか？"));

    static void Treasure()
    {
        GoldText gold = Gold();
        var select = CardSelect("OnClick", gold);
        GameObject chest = Go("Treasure");
        Treasure treasure = Add<Treasure>(chest, "gazou", Image("TreasureImage", chest.transform));
        Clickable<TreasureButton>("TreasureButton", "OnClick", "TreasureText", Text("TreasureText", null, "宝箱がある。"),
            "CardSelect", select.panel, "treasure", treasure, "treBase", Table<TreBase>("treasures.csv"), "goldText", gold,
            "reloadButton", select.reload);
        DetailBlock(gold);
    }

    static void Cat()
    {
        GameObject panel = Panel("Select", null, false);
        Clickable<CatButton>("CatButton", "OnClick", "CatText", Text("CatText", null, "猫が話しかけてきた。"), "Select", panel,
            "clothArea", Outfit("ClothArea", panel.transform));
        ReturnButton("ReturnMap", "ReturnMap");
    }

    static void MrX()
    {
        GoldText gold = Gold();
        var select = CardSelect("OnClick", gold);
        Clickable<MrXButton>("MrXButton", "OnClick", "MrXText", Text("MrXText", null, "謎の男が現れた。"), "CardSelect", select.panel,
            "reloadButton", select.reload);
        DetailBlock(gold);
    }

    static void Thief()
    {
        Clickable<ThiefButton>("ThiefButton", "OnClick", "ThiefText", Text("ThiefText", null, "盗賊が現れた。"), "cloth", Outfit());
    }

    static void Tutorial()
    {
        var areas = new CArea[5];
        for (int i = 1; i <= 4; i++) areas[i] = Add<CArea>(Go("CArea" + i));
        Clickable<TutoButton>("TutoButton", "OnClick", "text", Text("TutoText", null, "チュートリアルを始めます。"),
            "card", Image("CardPicture", null, true, true), "boss", Image("BossPicture", null, false, true),
            "g1", Image("SamuraiPicture", null, false, true), "g2", Image("ShinobiPicture", null, false, true),
            "g3", Image("MikoPicture", null, false, true), "area1", areas[1], "area2", areas[2], "area3", areas[3]);
    }
}
