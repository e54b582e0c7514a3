/*
 * Builds each battle's enemy lineup. A setup method picks a background track and prefab indices
 * from the current floor. Spawn instantiates the chosen prefab under this object, fills it from
 * the matching EnemyBase record and appends it to a pending list. Send then moves the oldest
 * pending enemy into one of four areas. SetUp fills areas 1 to 3 with random picks from a
 * floor-dependent window of indices, SetUp2 puts one fixed per-floor enemy into area 4, and SetUp3
 * places two copies of index 5 in areas 1 and 2. Each Spawn has to come before the Send that
 * consumes it, because Send takes the front of the list.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    /// <summary>
    /// Holds the last random pick and multiplies the millisecond used for the next seed, so each
    /// draw is seeded from the one before. It starts at 1, so the first seed is the bare
    /// millisecond. Because it is a field, its value carries over between setup calls, including
    /// between SetUp and SetUp2.
    /// </summary>
    int rnd = 1;
    /// <summary>
    /// Enemies that have been spawned but not yet handed to an area, kept in spawn order. Spawn
    /// appends at the end and Send removes from the front, so the list works as a first-in,
    /// first-out queue.
    /// </summary>
    List<EnemyObject> enemy = new List<EnemyObject>();

    /// <summary>
    /// Stat records indexed in step with the prefabs e0 to e49: Spawn(n) pairs prefab eN with
    /// enemyBase[n]. The array therefore needs at least n + 1 entries for every index a setup
    /// method can request, which is up to 49 for floor 20 in SetUp2.
    /// </summary>
    [SerializeField] EnemyBase[] enemyBase;

    /// <summary>
    /// Enemy prefabs addressed by the index passed to Spawn. Indices 0 to 29 feed SetUp's random
    /// windows, 30 to 47 are SetUp2's floors 1 to 18, and 48 and 49 are its floors 19 and 20.
    /// </summary>
    [SerializeField] EnemyObject e0;
    [SerializeField] EnemyObject e1;
    [SerializeField] EnemyObject e2;
    [SerializeField] EnemyObject e3;
    [SerializeField] EnemyObject e4;
    [SerializeField] EnemyObject e5;
    [SerializeField] EnemyObject e6;
    [SerializeField] EnemyObject e7;
    [SerializeField] EnemyObject e8;
    [SerializeField] EnemyObject e9;
    [SerializeField] EnemyObject e10;
    [SerializeField] EnemyObject e11;
    [SerializeField] EnemyObject e12;
    [SerializeField] EnemyObject e13;
    [SerializeField] EnemyObject e14;
    [SerializeField] EnemyObject e15;
    [SerializeField] EnemyObject e16;
    [SerializeField] EnemyObject e17;
    [SerializeField] EnemyObject e18;
    [SerializeField] EnemyObject e19;
    [SerializeField] EnemyObject e20;
    [SerializeField] EnemyObject e21;
    [SerializeField] EnemyObject e22;
    [SerializeField] EnemyObject e23;
    [SerializeField] EnemyObject e24;
    [SerializeField] EnemyObject e25;
    [SerializeField] EnemyObject e26;
    [SerializeField] EnemyObject e27;
    [SerializeField] EnemyObject e28;
    [SerializeField] EnemyObject e29;
    [SerializeField] EnemyObject e30;
    [SerializeField] EnemyObject e31;
    [SerializeField] EnemyObject e32;
    [SerializeField] EnemyObject e33;
    [SerializeField] EnemyObject e34;
    [SerializeField] EnemyObject e35;
    [SerializeField] EnemyObject e36;
    [SerializeField] EnemyObject e37;
    [SerializeField] EnemyObject e38;
    [SerializeField] EnemyObject e39;
    [SerializeField] EnemyObject e40;
    [SerializeField] EnemyObject e41;
    [SerializeField] EnemyObject e42;
    [SerializeField] EnemyObject e43;
    [SerializeField] EnemyObject e44;
    [SerializeField] EnemyObject e45;
    [SerializeField] EnemyObject e46;
    [SerializeField] EnemyObject e47;
    [SerializeField] EnemyObject e48;
    [SerializeField] EnemyObject e49;

    /// <summary>
    /// Destinations for Send: a number from 1 to 4 selects the matching area.
    /// </summary>
    [SerializeField] EArea1 eArea1;
    [SerializeField] EArea2 eArea2;
    [SerializeField] EArea3 eArea3;
    [SerializeField] EArea4 eArea4;
    
    /// <summary>
    /// Reseeds Unity's random generator, picks one of three background tracks, then spawns and
    /// places the enemies for the current floor. Random.Range with integer arguments excludes the
    /// upper bound, so Range(0, 3) gives 0, 1 or 2.
    /// </summary>
    public void SetUp()
    {
        // The seed is the current millisecond (0 to 999) times the previous pick. For example,
        // millisecond 437 with rnd 2 gives seed 874, and any rnd of 0 makes the product 0.
        Random.InitState(System.DateTime.Now.Millisecond * rnd);
        // This pick chooses the track and also becomes the multiplier for the next seed below.
        rnd = Random.Range(0, 3);

        // Each of the three possible values selects one track, and the final else branch takes the
        // value 2.
        if(rnd == 0)
        {
            AudioManager.GetInstance().PlayBGM(7);
        }
        else if(rnd == 1)
        {
            AudioManager.GetInstance().PlayBGM(8);
        }
        else
        {
            AudioManager.GetInstance().PlayBGM(9);
        }

        // Floor 1 gets only two enemies, sent to areas 1 and 2. It returns early so the three
        // shared Send calls at the end are skipped.
        if (Load.Floor == 1)
        {
            for (int i = 0; i < 2; i++)
            {
                // The same reseed-then-draw pair runs before every spawn in each branch below, so
                // each pick's seed is built from the pick before it.
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(0, 3);
                Spawn(rnd);
            }

            Send(1);
            Send(2);

            return;
        }
        // Floor 1 has already returned, so this branch takes floor 2 and any value below 1. Each
        // later branch covers two floors and draws from the next window of three indices: floors 3
        // and 4 use 3 to 5, and floors 19 and 20 use 27 to 29. For a floor f from 2 to 20 the
        // window starts at 3 × ceil(f / 2) − 3; floor 9 gives 3 × 5 − 3 = 12, which matches the 12
        // to 14 branch.
        if (Load.Floor <= 2)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(0, 3);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 4)
        {
            // Range(3, 6) yields 3, 4 or 5, so each window holds three consecutive prefab indices.
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(3, 6);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 6)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(6, 9);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 8)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(9, 12);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(12, 15);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 12)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(15, 18);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 14)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(18, 21);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(21, 24);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 18)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(24, 27);
                Spawn(rnd);
            }
        }
        else if (Load.Floor <= 20)
        {
            for (int i = 0; i < 3; i++)
            {
                Random.InitState(System.DateTime.Now.Millisecond * rnd);
                rnd = Random.Range(27, 30);
                Spawn(rnd);
            }
        }

        // Spawned enemies are sent in creation order: the first pick lands in area 1, the second
        // in area 2 and the third in area 3. These three calls consume the three enemies spawned
        // just above.
        Send(1);
        Send(2);
        Send(3);
    }
    /// <summary>
    /// Sets up a single-enemy battle placed in area 4. Floors 19 and 20 get their own audio call
    /// and prefab, while other floors draw one of three tracks at random.
    /// </summary>
    public void SetUp2()
    {
        if (Load.Floor == 19)
        {
            AudioManager.GetInstance().PlayIntro(2);
            Spawn(48);

        }
        else if(Load.Floor == 20)
        {
            AudioManager.GetInstance().PlayBGM(14);
            Spawn(49);
        }
        else
        {
            // Uses the same seeding scheme as SetUp. Because rnd is shared, a pick made here feeds
            // the next SetUp seed, and a SetUp pick feeds this one.
            Random.InitState(System.DateTime.Now.Millisecond * rnd);
            rnd = Random.Range(0, 3);

            if (rnd == 0)
            {
                AudioManager.GetInstance().PlayBGM(10);
            }
            else if (rnd == 1)
            {
                AudioManager.GetInstance().PlayBGM(11);
            }
            else
            {
                AudioManager.GetInstance().PlayBGM(12);
            }

            // Each floor from 1 to 18 maps to prefab index floor + 29; floor 7, for example,
            // spawns 36.
            if (Load.Floor == 1)
            {
                Spawn(30);
            }

            else if (Load.Floor == 2)
            {
                Spawn(31);
            }
            else if (Load.Floor == 3)
            {
                Spawn(32);
            }
            else if (Load.Floor == 4)
            {
                Spawn(33);
            }
            else if (Load.Floor == 5)
            {
                Spawn(34);
            }
            else if (Load.Floor == 6)
            {
                Spawn(35);
            }
            else if (Load.Floor == 7)
            {
                Spawn(36);
            }
            else if (Load.Floor == 8)
            {
                Spawn(37);
            }
            else if (Load.Floor == 9)
            {
                Spawn(38);
            }
            else if (Load.Floor == 10)
            {
                Spawn(39);
            }
            else if (Load.Floor == 11)
            {
                Spawn(40);
            }
            else if (Load.Floor == 12)
            {
                Spawn(41);
            }
            else if (Load.Floor == 13)
            {
                Spawn(42);
            }
            else if (Load.Floor == 14)
            {
                Spawn(43);
            }
            else if (Load.Floor == 15)
            {
                Spawn(44);
            }
            else if (Load.Floor == 16)
            {
                Spawn(45);
            }
            else if (Load.Floor == 17)
            {
                Spawn(46);
            }
            else if (Load.Floor == 18)
            {
                Spawn(47);
            }
        }

        // Takes the front of the pending list, which is the single enemy spawned above as long as
        // nothing was left pending from an earlier setup.
        Send(4);

    }
    /// <summary>
    /// A fixed lineup that does not depend on the floor: two instances of prefab 5 with the same
    /// stats record, placed in areas 1 and 2. No random draw is made, so rnd is left unchanged.
    /// </summary>
    public void SetUp3()
    {

        AudioManager.GetInstance().PlayBGM(8);
        Spawn(5);
        Spawn(5);
        Send(1);
        Send(2);
    }

    /// <summary>
    /// Moves the oldest pending enemy into the area chosen by number. The list must hold at least
    /// one enemy, since index 0 is read first. A number outside 1 to 4 still removes the enemy from
    /// the list without giving it to any area, leaving it only as a child of this object.
    /// </summary>
    void Send(int number)
    {
        EnemyObject enemyObject = enemy[0];

        if (number == 1) { eArea1.AddEnemy(enemyObject); }
        else if (number == 2) { eArea2.AddEnemy(enemyObject); }
        else if (number == 3) { eArea3.AddEnemy(enemyObject); }
        else if (number == 4) { eArea4.AddEnemy(enemyObject); }

        // Removed after the hand-off so the next Send sees the next enemy in spawn order.
        enemy.RemoveAt(0);
    }

    /// <summary>
    /// Instantiates prefab eN as a child of this object's transform, copies the stats of
    /// enemyBase[N] into it with Set, and queues it for Send. Each branch returns once matched; a
    /// number outside 0 to 49 creates nothing and leaves the list unchanged.
    /// </summary>
    void Spawn(int number)
    {
        if (number == 0)
        {
            EnemyObject enemyObject = Instantiate(e0, transform);
            // Set must run before the enemy is used, since it also fetches the Animator that the
            // enemy's other methods rely on.
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 1)
        {
            EnemyObject enemyObject = Instantiate(e1, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 2)
        {
            EnemyObject enemyObject = Instantiate(e2, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 3)
        {
            EnemyObject enemyObject = Instantiate(e3, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 4)
        {
            EnemyObject enemyObject = Instantiate(e4, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 5)
        {
            EnemyObject enemyObject = Instantiate(e5, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 6)
        {
            EnemyObject enemyObject = Instantiate(e6, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 7)
        {
            EnemyObject enemyObject = Instantiate(e7, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 8)
        {
            EnemyObject enemyObject = Instantiate(e8, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 9)
        {
            EnemyObject enemyObject = Instantiate(e9, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 10)
        {
            EnemyObject enemyObject = Instantiate(e10, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 11)
        {
            EnemyObject enemyObject = Instantiate(e11, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 12)
        {
            EnemyObject enemyObject = Instantiate(e12, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 13)
        {
            EnemyObject enemyObject = Instantiate(e13, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 14)
        {
            EnemyObject enemyObject = Instantiate(e14, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 15)
        {
            EnemyObject enemyObject = Instantiate(e15, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 16)
        {
            EnemyObject enemyObject = Instantiate(e16, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 17)
        {
            EnemyObject enemyObject = Instantiate(e17, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 18)
        {
            EnemyObject enemyObject = Instantiate(e18, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 19)
        {
            EnemyObject enemyObject = Instantiate(e19, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 20)
        {
            EnemyObject enemyObject = Instantiate(e20, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 21)
        {
            EnemyObject enemyObject = Instantiate(e21, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 22)
        {
            EnemyObject enemyObject = Instantiate(e22, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 23)
        {
            EnemyObject enemyObject = Instantiate(e23, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 24)
        {
            EnemyObject enemyObject = Instantiate(e24, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 25)
        {
            EnemyObject enemyObject = Instantiate(e25, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 26)
        {
            EnemyObject enemyObject = Instantiate(e26, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 27)
        {
            EnemyObject enemyObject = Instantiate(e27, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 28)
        {
            EnemyObject enemyObject = Instantiate(e28, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 29)
        {
            EnemyObject enemyObject = Instantiate(e29, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 30)
        {
            EnemyObject enemyObject = Instantiate(e30, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 31)
        {
            EnemyObject enemyObject = Instantiate(e31, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 32)
        {
            EnemyObject enemyObject = Instantiate(e32, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 33)
        {
            EnemyObject enemyObject = Instantiate(e33, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 34)
        {
            EnemyObject enemyObject = Instantiate(e34, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 35)
        {
            EnemyObject enemyObject = Instantiate(e35, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 36)
        {
            EnemyObject enemyObject = Instantiate(e36, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 37)
        {
            EnemyObject enemyObject = Instantiate(e37, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 38)
        {
            EnemyObject enemyObject = Instantiate(e38, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 39)
        {
            EnemyObject enemyObject = Instantiate(e39, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 40)
        {
            EnemyObject enemyObject = Instantiate(e40, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 41)
        {
            EnemyObject enemyObject = Instantiate(e41, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 42)
        {
            EnemyObject enemyObject = Instantiate(e42, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 43)
        {
            EnemyObject enemyObject = Instantiate(e43, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 44)
        {
            EnemyObject enemyObject = Instantiate(e44, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 45)
        {
            EnemyObject enemyObject = Instantiate(e45, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 46)
        {
            EnemyObject enemyObject = Instantiate(e46, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 47)
        {
            EnemyObject enemyObject = Instantiate(e47, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 48)
        {
            EnemyObject enemyObject = Instantiate(e48, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
        if (number == 49)
        {
            EnemyObject enemyObject = Instantiate(e49, transform);
            enemyObject.Set(enemyBase[number]);
            enemy.Add(enemyObject);
            return;
        }
    }
}
