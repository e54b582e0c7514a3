/*
 * Fills six clothing shop slots when the scene starts, choosing each slot's item index at random
 * from a range picked by Load.StyleNumber and Load.Floor. Before most draws, Unity's generator is
 * reseeded from the current millisecond times a different factor. The result goes into the shared
 * field rnd, which the next SetUp call reads, so each draw must run just before the SetUp that
 * uses it. Five slots draw from one tier and area2 from another. For a StyleNumber other than 1, 2
 * or 3, no slot is set up.
 */
using UnityEngine;

public class CloShopManager : MonoBehaviour
{
    [SerializeField]
    ClothArea area1;
    [SerializeField]
    ClothArea area2;
    [SerializeField]
    ClothArea area3;
    [SerializeField]
    ClothArea area4;
    [SerializeField]
    ClothArea area5;
    [SerializeField]
    ClothArea area6;

    /// <summary>
    /// rnd carries the latest drawn index to the SetUp call right after it; it has no meaning
    /// between those pairs.
    /// </summary>
    int rnd;

    void Start()
    {
        AudioManager.GetInstance().PlayBGM(3);
        // StyleNumber picks which mapping family is used, and Floor picks the tier: floors up to
        // 5, up to 15, and above 15.
        if (Load.StyleNumber == 1)
        {
            if (Load.Floor <= 5)
            {
                // The seed is the current millisecond, 0 to 999. Random.Range with int arguments
                // excludes the upper bound, so Range(1,8) gives 1 to 7.
                Random.InitState(System.DateTime.Now.Millisecond);
                rnd = Random.Range(1,8);
                area1.SetUp(rnd);
                // Each later reseed multiplies the millisecond by a different factor, so slots
                // drawn in the same millisecond get different seeds; for example millisecond 7
                // gives 210, 280, 350, 420 and then 140 for area2.
                Random.InitState(System.DateTime.Now.Millisecond*30);
                rnd = Random.Range(1,8);
                area3.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*40);
                rnd = Random.Range(1,8);
                area4.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*50);
                rnd = Random.Range(1,8);
                area5.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*60);
                rnd = Random.Range(1,8);
                area6.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*20);
                // area2 draws from a higher tier: Range(12,18) gives 12 to 17.
                rnd = Random.Range(12,18);
                area2.SetUp(rnd);
            }
            else if (Load.Floor <= 15)
            {
                // There is no reseed before this draw, so it continues from whatever state the
                // generator already has.
                rnd = Random.Range(12,18);
                area1.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*30);
                rnd = Random.Range(12,18);
                area3.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*40);
                rnd = Random.Range(12,18);
                area4.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*50);
                rnd = Random.Range(12,18);
                area5.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*60);
                rnd = Random.Range(12,18);
                area6.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*20);
                rnd = Random.Range(24,30);
                area2.SetUp(rnd);
            }
            else
            {
                // Same layout as the middle tier, except that the five slots draw 24 to 29 and
                // area2 drops back to 12 to 17.
                rnd = Random.Range(24,30);
                area1.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*30);
                rnd = Random.Range(24,30);
                area3.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*40);
                rnd = Random.Range(24,30);
                area4.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*50);
                rnd = Random.Range(24,30);
                area5.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*60);
                rnd = Random.Range(24,30);
                area6.SetUp(rnd);
                Random.InitState(System.DateTime.Now.Millisecond*20);
                rnd = Random.Range(12,18);
                area2.SetUp(rnd);
            }
        }
        else if (Load.StyleNumber == 2)
        {
            // For StyleNumber 2, each Shinobi call takes the seed factor and leaves its remapped
            // result in rnd for the SetUp right after it.
            if (Load.Floor <= 5)
            {
                Shinobi1(10);
                area1.SetUp(rnd);
                Shinobi1(20);
                area3.SetUp(rnd);
                Shinobi1(30);
                area4.SetUp(rnd);
                Shinobi1(40);
                area5.SetUp(rnd);
                Shinobi1(50);
                area6.SetUp(rnd);
                Shinobi2(60);
                area2.SetUp(rnd);
            }
            else if (Load.Floor <= 15)
            {
                Shinobi2(10);
                area1.SetUp(rnd);
                Shinobi2(20);
                area3.SetUp(rnd);
                Shinobi2(30);
                area4.SetUp(rnd);
                Shinobi2(40);
                area5.SetUp(rnd);
                Shinobi2(50);
                area6.SetUp(rnd);
                Shinobi3(60);
                area2.SetUp(rnd);
            }
            else
            {
                Shinobi3(10);
                area1.SetUp(rnd);
                Shinobi3(20);
                area3.SetUp(rnd);
                Shinobi3(30);
                area4.SetUp(rnd);
                Shinobi3(40);
                area5.SetUp(rnd);
                Shinobi3(50);
                area6.SetUp(rnd);
                Shinobi2(60);
                area2.SetUp(rnd);
            }
        }
        else if (Load.StyleNumber == 3)
        {
            // StyleNumber 3 follows the StyleNumber 2 layout, but uses the Miko helpers, which
            // remap the top of each range to different indices.
            if (Load.Floor <= 5)
            {
                Miko1(10);
                area1.SetUp(rnd);
                Miko1(20);
                area3.SetUp(rnd);
                Miko1(30);
                area4.SetUp(rnd);
                Miko1(40);
                area5.SetUp(rnd);
                Miko1(50);
                area6.SetUp(rnd);
                Miko2(60);
                area2.SetUp(rnd);
            }
            else if (Load.Floor <= 15)
            {
                Miko2(10);
                area1.SetUp(rnd);
                Miko2(20);
                area3.SetUp(rnd);
                Miko2(30);
                area4.SetUp(rnd);
                Miko2(40);
                area5.SetUp(rnd);
                Miko2(50);
                area6.SetUp(rnd);
                Miko3(60);
                area2.SetUp(rnd);
            }
            else
            {
                Miko3(10);
                area1.SetUp(rnd);
                Miko3(20);
                area3.SetUp(rnd);
                Miko3(30);
                area4.SetUp(rnd);
                Miko3(40);
                area5.SetUp(rnd);
                Miko3(50);
                area6.SetUp(rnd);
                Miko2(60);
                area2.SetUp(rnd);
            }
        }
    }

    /// <summary>
    /// Draws 1 to 7, then maps 6 to 8 and 7 to 9, so a draw of 7 gives slot index 9. The checks are
    /// separate ifs, but no remapped value equals a later checked value, so each draw changes at
    /// most once.
    /// </summary>
    void Shinobi1(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(1,8);
        if (rnd == 6)
        {
            rnd = 8;
        }
        if (rnd == 7)
        {
            rnd = 9;
        }
    }

    /// <summary>
    /// Draws 12 to 17 and maps 15, 16 and 17 to 18, 19 and 20, so the result is 12, 13, 14, 18, 19
    /// or 20.
    /// </summary>
    void Shinobi2(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(12,18);
        if (rnd == 15)
        {
            rnd = 18;
        }
        if (rnd == 16)
        {
            rnd = 19;
        }
        if (rnd == 17)
        {
            rnd = 20;
        }
    }
    /// <summary>
    /// Draws 24 to 29 and maps 27, 28 and 29 to 30, 31 and 32, so the result is 24, 25, 26, 30, 31
    /// or 32.
    /// </summary>
    void Shinobi3(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(24,30);
        if (rnd == 27)
        {
            rnd = 30;
        }
        if (rnd == 28)
        {
            rnd = 31;
        }
        if (rnd == 29)
        {
            rnd = 32;
        }
    }

    /// <summary>
    /// Same draw as Shinobi1, but 6 and 7 become 10 and 11.
    /// </summary>
    void Miko1(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(1,8);
        if (rnd == 6)
        {
            rnd = 10;
        }
        if (rnd == 7)
        {
            rnd = 11;
        }
    }

    void Miko2(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(12,18);
        if (rnd == 14)
        {
            rnd = 23;
        }
        if (rnd == 15)
        {
            rnd = 21;
        }
        if (rnd == 16)
        {
            rnd = 22;
        }
        if (rnd == 17)
        {
            rnd = 23;
        }
    }
    /// <summary>
    /// Draws 24 to 29 and maps 27, 28 and 29 to 33, 34 and 35.
    /// </summary>
    void Miko3(int number)
    {
        Random.InitState(System.DateTime.Now.Millisecond*number);
        rnd = Random.Range(24,30);
        if (rnd == 27)
        {
            rnd = 33;
        }
        if (rnd == 28)
        {
            rnd = 34;
        }
        if (rnd == 29)
        {
            rnd = 35;
        }
    }
}
