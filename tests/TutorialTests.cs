/*
 * Walks the Tutorial scene by clicking TutoButton step by step and checks what each step sets in
 * Load, which pictures and cards it shows, and that the practice battle leads back to the tutorial
 * and then the title. Step counts add up, so each assertion depends on the exact number of clicks
 * made before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
    static void Steps(int count)
    {
        for (int i = 0; i < count; i++) Do("click TutoButton");
    }

    [Fact]
    public void TheStepsSetUpThePracticeRun()
    {
        Runner.Start();
        Do("click TutorialButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Xscore"));
        Steps(1);
        // One step in, Load holds Scene 1, CardMode 150, StyleNumber 1 and ModeNumber 1. Scene
        // returns to 0 when the title opens at the end.
        Assert.Equal((1, 150, 1, 1), (Load.Scene, Load.CardMode, Load.StyleNumber, Load.ModeNumber));
        Steps(1);
        Assert.True(Shown("BossPicture"));
        Assert.False(Shown("CardPicture"));
        Steps(1);
        // The third step lays out cards 6, 17, 25 and 38, one per area.
        Assert.Equal(new[] { 6, 17, 25, 38 }, new[] { "CArea1", "CArea2", "CArea3", "CArea4" }.Select(a => Cards(a).Single().cardNumber));
        Steps(4);
        Assert.True(Shown("SamuraiPicture") && Shown("ShinobiPicture") && Shown("MikoPicture"));
        Steps(2);
        Assert.False(Shown("SamuraiPicture") || Shown("ShinobiPicture") || Shown("MikoPicture"));
        Steps(1);
        // The practice deck is 7, 7, 40, 52 and 52, three of them unlettered and the rest lettered
        // 1 and 2.
        Assert.Equal(new[] { 7, 7, 40, 52, 52 }, DeckNumbers().OrderBy(n => n));
        Assert.Equal(new[] { 0, 0, 0, 1, 2 }, Cards("MapDeck").Select(c => c.alphabet).OrderBy(n => n));
        // Sixteen steps in total start the practice Battle.
        Steps(6);
        Assert.Equal("Battle", Engine.ActiveScene);
    }

    [Fact]
    public void ThePracticeBattleLeadsBackToTheTutorialAndTheTitle()
    {
        Runner.Start();
        Do("click TutorialButton");
        Steps(16);
        Assert.Equal(5, Get<EnemyObject>("Enemy1").Number);
        Assert.Equal(5, Get<EnemyObject>("Enemy2").Number);
        Assert.Equal(2, Cards("Hand").Length);
        Assert.True(Shown("Tutobb"));
        // Five Tutobb clicks reach the drag instruction, and the sixth closes the hint box.
        for (int i = 0; i < 5; i++) Do("click Tutobb");
        Assert.StartsWith("では、カードを上にドラッグしてください。", Text("TutobbText"));
        Do("click Tutobb");
        Assert.False(Shown("Tutobb"));

        // Up to ten turns are played. Each hand card is dragged to Area, and GardPanel asks for a
        // target, which is Target1 while Enemy1 exists. The loop stops as soon as the scene leaves
        // Battle.
        for (int turn = 0; turn < 10 && Engine.ActiveScene == "Battle"; turn++)
        {
            // On the second turn, the hint asks the player to try each button.
            if (turn == 1) Assert.Equal("各ボタンを実際にクリックして確かめてみましょう。", Text("TutobbText"));
            foreach (CardObject card in Cards("Hand"))
                if (Engine.ActiveScene == "Battle")
                {
                    Do("drag " + card.name + " Area");
                    if (Shown("GardPanel")) Do(Shown("Enemy1") ? "click Target1" : "click Target2");
                }
            if (Engine.ActiveScene == "Battle") Do("click TurnEnd");
        }
        // Winning the practice battle returns to the Tutorial scene rather than the map.
        Assert.Equal("Tutorial", Engine.ActiveScene);
        Assert.Equal("バトルのやり方はわかりましたか？", Text("TutoText"));
        Steps(1);
        Assert.Equal("ではタイトルに戻ってノーマルモードを始めましょう。", Text("TutoText"));
        Steps(2);
        Assert.Equal("チュートリアルは以上となります。", Text("TutoText"));
        Steps(1);
        Assert.Equal("Title", Engine.ActiveScene);
        Assert.Equal(0, Load.Scene);
        Assert.Empty(Cards("MapDeck"));
    }
}
