using System.Linq;
using Xunit;

public class DataTests : Play
{
    [Fact]
    public void EachTableHoldsTheRowsTheCodeIndexes()
    {
        CardBase[] cards = Build.Table<CardBase>("cards.csv");
        EnemyBase[] enemies = Build.Table<EnemyBase>("enemies.csv");
        ClothBase[] clothes = Build.Table<ClothBase>("clothes.csv");
        TreBase[] chests = Build.Table<TreBase>("treasures.csv");
        ButtonBase[] buttons = Build.Table<ButtonBase>("buttons.csv");
        Assert.Equal(new[] { 145, 50, 36, 3, 6 }, new[] { cards.Length, enemies.Length, clothes.Length, chests.Length, buttons.Length });
        Assert.Equal(Enumerable.Range(0, 145), cards.Select(c => c.Number));
        Assert.Equal(Enumerable.Range(0, 50), enemies.Select(e => e.Number));
        Assert.Equal(Enumerable.Range(0, 36), clothes.Select(c => c.CloIndex));
        Assert.Equal(Enumerable.Range(0, 3), chests.Select(c => c.TreIndex));
        Assert.Equal(Enumerable.Range(0, 6), buttons.Select(b => b.buttonIndex));
    }
}
