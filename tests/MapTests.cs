/*
 * Drives the Map scene through the shared Play helpers and checks the run state in the static Load
 * fields against what the scene shows. Each test starts a run with NewRun, or with AfterBattle,
 * which writes Load fields and then reopens the map so the scene reads them on load. Commands go
 * through Do as text such as "click MB2" or "enter Clothes", and results are read back by object
 * name. The tests cover the starting layout, covered buttons, returning from shops, card rewards,
 * rerolls, level-ups, changing floors, the deck view and leaving for the title.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : Play
{
    /// <summary>
    /// The player's position is read as the name of the "AreaN" object that MapPlayer is parented
    /// under.
    /// </summary>
    static string PlayerArea() => GameObject.Find("MapPlayer").transform.parent.name;

    [Fact]
    public void ANewRunStartsOnFloorOne()
    {
        NewRun();
        Assert.Equal("1階", Text("FloorText"));
        Assert.Equal("Lv.1", Text("LevelText"));
        Assert.Equal("100/100", Text("HPText"));
        Assert.Equal("100G", Text("GoldText"));
        Assert.Equal("旅人の服", Text("ClothName"));
        Assert.Equal("Area0", PlayerArea());
        // Each MB*Number indexes this array, so the order fixes the meaning of values 0 to 5: for
        // example, 1 must show the CardShop sprite.
        string[] icons = { "Battle", "CardShop", "ClothShop", "INN", "Treasure", "Random" };
        int[] numbers = { Load.MB1Number, Load.MB2Number, Load.MB3Number, Load.MB4Number, Load.MB5Number, Load.MB6Number,
            Load.MB7Number, Load.MB8Number, Load.MB9Number, Load.MB10Number, Load.MB11Number, Load.MB12Number };
        // All twelve map buttons are checked against the random layout, reachable or not.
        for (int i = 0; i < 12; i++)
            Assert.Equal(icons[numbers[i]], Get<UnityEngine.UI.Image>("MB" + (i + 1)).sprite.name);
        // MB1's scale is already off 1, which is the pulse that the ReturnTitle test expects to
        // freeze.
        Assert.NotEqual(Vector3.one.x, Get<Transform>("MB1").localScale.x);
        // Runner.Screen lists the clickable names on a line starting "buttons:". From Area0 only
        // MB1 to MB3 are listed, so MB4 onward are not clickable yet.
        string buttons = Runner.Screen().Split('\n').First(l => l.StartsWith("buttons:"));
        Assert.Equal("buttons: MB1 MB2 MB3 DeckButton ReturnTitle", buttons);
        Assert.Equal(10, Load.DeckCount);
        Assert.Equal(10, Cards("MapDeck").Length);
    }

    [Fact]
    public void ACoveredButtonRefusesTheClick()
    {
        NewRun();
        // A covered button only produces this message: both the scene and MapPlayerPosition stay
        // unchanged.
        Assert.Equal("MB4 is covered\n", Do("click MB4"));
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Equal(0, Load.MapPlayerPosition);
    }

    [Fact]
    public void ComingBackRedrawsTheMapAndTheCountersPickTheDepartureArea()
    {
        NewRun();
        int[] before = { Load.MB1Number, Load.MB5Number, Load.MB12Number };
        // Forcing 1 makes MB2 a CardShop in the icons order, so the test does not depend on the
        // random layout.
        Load.MB2Number = 1;
        Do("click MB2");
        Assert.Equal("CardShop", Engine.ActiveScene);
        Do("click ReturnMap");
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Equal("Area2", PlayerArea());
        // The layout survives the shop visit: reopening the map keeps the stored numbers instead
        // of rolling new ones.
        Assert.Equal(new[] { Load.MB1Number, Load.MB5Number, Load.MB12Number }, before);
        // Once the player is in Area2, MB1 lies behind them and is covered.
        Assert.Equal("MB1 is covered\n", Do("click MB1"));
        // The counter records the departure area: it reads 1 while the player stands in Area2, and
        // 0 once MB5 itself has been taken.
        Assert.Equal(1, Load.MB5Counter);

        Load.MB5Number = 2;
        Do("click MB5");
        Assert.Equal("ClothShop", Engine.ActiveScene);
        Assert.Equal(0, Load.MB5Counter);
        Do("click ReturnMap");
        Assert.Equal("Area5", PlayerArea());
        // From Area5, MB8 and MB9 are listed next to each other among the reachable buttons.
        Assert.Contains("MB8 MB9", Runner.Screen());
    }

    /// <summary>
    /// Simulates returning from a battle: a fresh run, the given experience, position 1 and Phase
    /// 2, then a reopened Map that builds the reward UI. The default experience of 0 triggers no
    /// level-up.
    /// </summary>
    static void AfterBattle(int experience = 0)
    {
        NewRun();
        Load.Keikentci = experience;
        Load.MapPlayerPosition = 1;
        Load.Phase = 2;
        Open("Map");
    }

    [Fact]
    public void AfterABattleAPickedCardJoinsTheDeck()
    {
        AfterBattle();
        Assert.True(Shown("CardSelect"));
        CardObject picked = Cards("CArea1").Single();
        // Reward cards are drawn from numbers 0 to 35.
        Assert.InRange(picked.cardNumber, 0, 35);
        Do("click CArea1");
        Assert.False(Shown("CardSelect"));
        // Picking the reward grows the deck from 10 to 11 and closes CardSelect.
        Assert.Equal(11, Load.DeckCount);
        Assert.Contains(picked, Cards("MapDeck"));
        Assert.Equal("Area1", PlayerArea());
    }

    [Fact]
    public void RerollCostsFiftyOnFloorOneAndIsRefusedWithoutGold()
    {
        AfterBattle();
        // With 49 gold, one short of the floor-1 price, the reroll is refused and its button
        // stays.
        Load.Gold = 49;
        Do("click ReloadButton");
        Assert.True(Shown("ReloadButton"));
        Load.Gold = 50;
        CardObject first = Cards("CArea1").Single();
        Do("click ReloadButton");
        // 50 - 50 leaves 0, and the button then hides, so a reroll can be used only once per
        // reward.
        Assert.Equal(0, Load.Gold);
        Assert.False(Shown("ReloadButton"));
        // UnityEngine.Object converts to false once destroyed, so the old offered card is gone and
        // exactly one new card replaces it.
        Assert.False(first);
        Assert.Single(Cards("CArea1"));
    }

    [Fact]
    public void RerollPriceDependsOnFloorAndOutfit()
    {
        AfterBattle();
        Assert.Equal("50G", Text("ReloadPrice"));
        // The price scales with the floor: 50G on floor 1 and 100G on floor 2. Phase is set back
        // to 2 before each Open so the map is rebuilt in the after-battle state.
        Load.Floor = 2;
        Load.Phase = 2;
        Open("Map");
        Assert.Equal("100G", Text("ReloadPrice"));
        // Outfit 13 brings the price down to 0G.
        Load.Cloth = 13;
        Load.Phase = 2;
        Open("Map");
        Assert.Equal("0G", Text("ReloadPrice"));
    }

    [Fact]
    public void LevelUpAddsFiftyHp()
    {
        // Traced with 130 experience: the level-up uses 100 and leaves 30, and the HP choice adds
        // 50 to both values, giving MaxHP 150 and HP 80 + 50 = 130.
        AfterBattle(130);
        Load.HP = 80;
        // Picking the reward card is what opens the level-up panel once experience reaches 100.
        Do("click CArea2");
        Assert.Equal("Lv.1　→　Lv.2", Text("LevelUpText"));
        Do("click HPUp");
        Assert.Equal(150, Load.MaxHP);
        Assert.Equal(130, Load.HP);
        Assert.Equal(2, Load.Level);
        Assert.Equal(30, Load.Keikentci);
        Assert.False(Shown("Level"));
        Assert.Equal("Lv.2", Text("LevelText"));
    }

    [Fact]
    public void LevelUpUpgradesACardAndKeepsItsLetter()
    {
        AfterBattle(100);
        Do("click CArea1");
        Do("click Upg");
        // Only cards with a letter are chosen. Their upg value is the card number the upgrade
        // turns them into, so the deck must then hold exactly one card with that number.
        CardObject chosen = Cards("Content").First(c => c.alphabet > 0);
        int upgrade = chosen.upg, letter = chosen.alphabet, count = Load.DeckCount;
        // Do names a card followed by a 1-based index among cards sharing that name, so copy is
        // the chosen card's position among its duplicates.
        int copy = Cards("Content").Where(c => c.name == chosen.name).ToList().IndexOf(chosen) + 1;
        Do("click " + chosen.name + " " + copy);
        Assert.False(Shown("ScrollView"));
        Assert.Equal(2, Load.Level);
        // Exactly 100 experience is used up, leaving 0.
        Assert.Equal(0, Load.Keikentci);
        CardObject upgraded = Cards("MapDeck").Single(c => c.cardNumber == upgrade);
        Assert.Equal(letter, upgraded.alphabet);
        Assert.Equal(count, Cards("MapDeck").Length);
    }

    [Fact]
    public void LevelUpTurnsALetteredCardToX()
    {
        AfterBattle(100);
        Do("click CArea1");
        Do("click X");
        CardObject[] listed = Cards("Content");
        // The X option lists only lettered cards. Choosing one clears its letter, relabels its Alf
        // text as "X" and keeps the same object in the deck.
        Assert.All(listed, c => Assert.NotEqual(0, c.alphabet));
        Do("click " + listed[0].name);
        Assert.Equal(0, listed[0].alphabet);
        Assert.Equal("X", listed[0].transform.Find("Alf").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains(listed[0], Cards("MapDeck"));
        Assert.Equal(2, Load.Level);
    }

    [Theory]
    [InlineData(1, 40, 100)]
    [InlineData(2, 40, 50)]
    [InlineData(2, 60, 100)]
    public void TheNextFloorRestoresHpByMode(int mode, int hp, int expected)
    {
        // In mode 1, both 40 and 60 HP come back as 100. In mode 2 the result depends on the HP
        // carried over: 40 becomes 50, while 60 becomes 100.
        NewRun();
        Load.ModeNumber = mode;
        Load.HP = hp;
        Load.Floor = 2;
        // Position 13 with Phase 3 stands for finishing the floor. Reopening the map sends the
        // player back to Area0 and offers three unlettered cards, and picking one makes MB1 to MB3
        // reachable again.
        Load.MapPlayerPosition = 13;
        Load.Phase = 3;
        Open("Map");
        Assert.Equal(expected, Load.HP);
        Assert.Equal("Area0", PlayerArea());
        Assert.Equal(0, Load.MapPlayerPosition);
        Assert.All(new[] { "CArea1", "CArea2", "CArea3" }, a => Assert.Equal(0, Cards(a).Single().alphabet));
        Assert.Contains("MB1 MB2 MB3", Do("click CArea3"));
    }

    [Fact]
    public void DeckViewAndDetail()
    {
        NewRun();
        Do("click DeckButton");
        int[] listed = Cards("Content").Select(c => c.cardNumber).ToArray();
        Assert.Equal(10, listed.Length);
        // The deck view lists the cards in ascending number order.
        Assert.Equal(listed.OrderBy(n => n), listed);
        // Clicking card 2 opens a detail showing card 2 in DArea1 and card 55 in DArea2.
        Do("click 2");
        Assert.Equal(2, Cards("DArea1").Single().cardNumber);
        Assert.Equal(55, Cards("DArea2").Single().cardNumber);
        Do("click CloseDetail");
        Assert.False(Shown("Detail"));
        Do("click CloseDeck");
        Assert.False(Shown("ScrollView"));
        Assert.Equal(10, Cards("MapDeck").Length);
    }

    [Fact]
    public void ReturnTitleStopsThePulseAndOpensTheTitle()
    {
        NewRun();
        Transform mb1 = Get<Transform>("MB1");
        // Click is used without settling, so one frame can be run before the title loads. MB1's
        // scale must then stay fixed, and Settle completes the deferred scene load.
        Runner.Click("ReturnTitle");
        float scale = mb1.localScale.x;
        Engine.RunFrame();
        Assert.Equal(scale, mb1.localScale.x);
        Runner.Settle();
        Assert.Equal("Title", Engine.ActiveScene);
    }

    [Fact]
    public void HoveringTheOutfitShowsItsEffect()
    {
        NewRun();
        // enter and exit simulate the pointer moving over the outfit, and on exit the effect panel
        // is removed.
        Do("enter Clothes");
        Assert.Equal("効果なし", Text("ClothEffectText"));
        Do("exit Clothes");
        Assert.False(Shown("ClothEffect"));
    }
}
