using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : Play
{
    static int Gold(string priceText) => int.Parse(priceText.TrimEnd('G'));

    static ClothBase Outfit(string name) => Build.Table<ClothBase>("clothes.csv").Single(c => c.CloName == name);

    [Fact]
    public void TheCardShopSellsEightCards()
    {
        NewRun();
        Open("CardShop");
        for (int i = 1; i <= 8; i++)
        {
            CardObject card = Cards("SArea" + i).Single();
            Assert.InRange(card.cardNumber, 0, 35);
            Assert.Equal(card.price + "G", Text("Price" + i));
        }
        CardObject bought = Cards("SArea3").Single();
        Do("click Buy3");
        Assert.Equal(100 - bought.price, Load.Gold);
        Assert.Equal(11, Load.DeckCount);
        Assert.Contains(bought, Cards("MapDeck"));
        Assert.False(Shown("Buy3"));
    }

    [Fact]
    public void ShopsRefuseWithoutGold()
    {
        NewRun();
        Load.Gold = 10;
        Open("CardShop");
        Do("click Buy1");
        Do("click UPGButton");
        Do("click PickUpButton");
        Assert.True(Shown("Buy1"));
        Assert.False(Shown("ScrollView"));
        Assert.Equal(10, Load.Gold);
        Open("ClothShop");
        Do("click ClothArea1");
        Assert.Equal("ClothShop", Engine.ActiveScene);
        Assert.Equal(0, Load.Cloth);
    }

    [Fact]
    public void HardModePricesAreHalfAgainAsHigh()
    {
        NewRun();
        Load.ModeNumber = 2;
        Open("CardShop");
        Assert.Equal(Cards("SArea1").Single().price * 3 / 2, Gold(Text("Price1")));
        Open("ClothShop");
        Assert.Equal(Outfit(Text("ClothArea1Name")).price * 3 / 2, Gold(Text("ClothArea1Price")));
    }

    [Theory]
    [InlineData(1, 25)]
    [InlineData(2, 50)]
    public void UpgradingACardCostsAndRaisesThePrice(int mode, int rise)
    {
        NewRun();
        Load.ModeNumber = mode;
        Open("CardShop");
        Do("click UPGButton");
        CardObject chosen = Cards("Content").First(c => c.alphabet > 0);
        int upgrade = chosen.upg, letter = chosen.alphabet;
        Do("click " + chosen.name);
        Assert.Equal(0, Load.Gold);
        Assert.Equal(100 + rise, Load.UpgPrice);
        Assert.EndsWith((100 + rise) + "G", Text("UpgText"));
        Assert.Equal(letter, Cards("MapDeck").Single(c => c.cardNumber == upgrade).alphabet);
        Assert.Equal(10, Cards("MapDeck").Length);
    }

    [Fact]
    public void PickingUpACardRemovesItForAPrice()
    {
        NewRun();
        Open("CardShop");
        Do("click PickUpButton");
        CardObject chosen = Cards("Content")[3];
        Do("click " + chosen.name);
        Assert.Equal(9, Load.DeckCount);
        Assert.Equal(9, Cards("MapDeck").Length);
        Assert.Equal(0, Load.Gold);
        Assert.Equal(125, Load.PickUpPrice);
        Assert.EndsWith("125G", Text("PickUpText"));
        Do("click ReturnMap");
        Assert.Equal("Map", Engine.ActiveScene);
    }

    [Fact]
    public void BuyingAnOutfitWearsItAndReturnsToTheMap()
    {
        NewRun();
        Load.Gold = 1000;
        Load.Mahi = 1;
        Open("ClothShop");
        for (int i = 1; i <= 6; i++)
        {
            int index = Outfit(Text("ClothArea" + i + "Name")).CloIndex;
            Assert.True(i == 2 ? index >= 12 && index <= 17 : index >= 1 && index <= 7, "outfit " + index);
        }
        Do("enter ClothArea1");
        Assert.True(Shown("ClothArea1Frame"));
        ClothBase outfit = Outfit(Text("ClothArea1Name"));
        Do("click ClothArea1");
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Equal(outfit.CloIndex, Load.Cloth);
        Assert.Equal(1000 - outfit.price, Load.Gold);
        Assert.Equal(outfit.CloIndex <= 3 ? outfit.CloIndex : outfit.CloIndex == 4 || outfit.CloIndex == 14 ? 4 : 0, Load.PlayerElement);
        Assert.Equal(outfit.CloIndex == 5 || outfit.CloIndex == 11 ? 0 : 1, Load.Mahi);
        Assert.Equal(outfit.CloName, Text("ClothName"));
    }

    [Fact]
    public void TheInnHealsAndCures()
    {
        NewRun();
        Load.HP = 30;
        Load.Doku = 1;
        Load.Mahi = 1;
        Open("INN");
        Do("click INNButton");
        Assert.Equal(100, Load.HP);
        Assert.Equal(0, Load.Doku + Load.Mahi);
        Assert.Equal("INN", Engine.ActiveScene);
        Do("click INNButton");
        Assert.Equal("Map", Engine.ActiveScene);
    }

    [Theory]
    [InlineData(1, 0, 92)]
    [InlineData(20, 93, 138)]
    public void AChestGivesGoldByFloorAndACardFromItsTier(int floor, int low, int high)
    {
        NewRun();
        Load.Floor = floor;
        Open("Treasure");
        Do("click TreasureButton");
        string text = Text("TreasureText");
        if (floor == 1) Assert.True(text.StartsWith("銅") && Load.Gold == 250 || text.StartsWith("銀") && Load.Gold == 400, text);
        else Assert.True(text.StartsWith("金") && Load.Gold == 600, text);
        Do("click TreasureButton");
        CardObject card = Cards("CArea2").Single();
        Assert.InRange(card.cardNumber, low, high);
        Do("click ReloadButton");
        Assert.False(Shown("ReloadButton"));
        card = Cards("CArea2").Single();
        Do("click CArea2");
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Contains(card, Cards("MapDeck"));
        Assert.Equal(11, Load.DeckCount);
    }

    [Fact]
    public void RandomOpensOneOfTheEvents()
    {
        NewRun();
        Open("Random");
        Assert.Contains(Engine.ActiveScene, new[] { "Treasure", "Cat", "MrX", "Thief" });
    }

    [Fact]
    public void TheCatSwapsOutfitsForFree()
    {
        NewRun();
        Open("Cat");
        Do("click CatButton");
        Do("click CatButton");
        Assert.Equal("交換する", Text("ClothAreaPrice"));
        ClothBase outfit = Outfit(Text("ClothAreaName"));
        Assert.InRange(outfit.CloIndex, 1, 7);
        Do("click ClothArea");
        Assert.Equal(outfit.CloIndex, Load.Cloth);
        Assert.Equal(100, Load.Gold);
        Assert.Equal("Map", Engine.ActiveScene);
    }

    [Fact]
    public void TheCatCanBeDeclined()
    {
        NewRun();
        Open("Cat");
        Do("click ReturnMap");
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Equal(0, Load.Cloth);
    }

    [Fact]
    public void MrXGivesOneOfHisCards()
    {
        NewRun();
        Open("MrX");
        Do("click MrXButton");
        Do("click MrXButton");
        CardObject card = Cards("CArea1").Single();
        Assert.InRange(card.cardNumber, 133, 138);
        Do("click CArea1");
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Contains(card, Cards("MapDeck"));
    }

    [Fact]
    public void TheThiefTakesTheOutfit()
    {
        NewRun();
        Load.Cloth = 2;
        Load.PlayerElement = 2;
        Open("Thief");
        Do("click ThiefButton");
        Do("click ThiefButton");
        Assert.Equal(0, Load.Cloth);
        Assert.Equal(0, Load.PlayerElement);
        Assert.Equal("旅人の服", Text("ClothName"));
        Do("click ThiefButton");
        Assert.Equal("Map", Engine.ActiveScene);
    }
}
