/*
 * Runs the second enemy slot in a battle with the same rules as the first, registering as slot 2
 * and mirroring every effect onto the EnemyObject named "Enemy2". AddEnemy loads an enemy's stats
 * and HP bar, Action plays its turn, Damage resolves the player's hits and Poison applies the
 * poison tick. The slot counts as alive while its enemy list holds an entry; a kill empties it,
 * and after that Action, Damage and Poison do nothing. The rules compare the enemy's fields
 * against static Load values for card element, phase, cloth and player element, and they report
 * through Area's log and player damage calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

public class EArea2 : MonoBehaviour
{
    [SerializeField]
    private Area area;

    [SerializeField]
    private Text hpText;

    [SerializeField]
    private Slider hpSlider;

    [SerializeField]
    private Image dokuImage;

    [SerializeField]
    private Image mahiImage;

    [SerializeField]
    private Image panel;

    [SerializeField]
    private Image jakutenImage;

    private string ename;
    private int number;
    private int maxHp;
    private int hp;
    private int attackPower;
    private int healPower;
    private int element;
    private int attackElement;
    /// <summary>
    /// Remaining poison ticks; set to 2 when poison lands and lowered by Poison.
    /// </summary>
    private int doku;
    /// <summary>
    /// Remaining turns to skip; set to 2 when paralysis lands.
    /// </summary>
    private int mahi;
    private int keikenchi;
    private int gold;
    /// <summary>
    /// Chooses Action's branch; values 0 to 3 have their own branch, and anything else uses the
    /// final one.
    /// </summary>
    private int actionType;
    private int rnd;

    private List<EnemyObject> enemy = new List<EnemyObject>();

    public List<EnemyObject> Enemy => enemy;

    public bool IsEmpty => Enemy.Count == 0;

    public void AddEnemy(EnemyObject enemyObject)
    {
        enemy.Add(enemyObject);

        enemyObject.transform.SetParent(this.transform, false);

        hpSlider.gameObject.SetActive(true);

        ename = enemyObject.Ename;
        number = enemyObject.Number;
        maxHp = enemyObject.Hp;
        hp = enemyObject.Hp;
        attackPower = enemyObject.AttackPower;
        healPower = enemyObject.HealPower;
        element = enemyObject.Element;
        attackElement = enemyObject.AttackElement;
        keikenchi = enemyObject.Keikenchi;
        gold = enemyObject.Gold;
        actionType = enemyObject.ActionType;
        // Registers slot 2 on the enemy object, matching the 2 that OnClick sends to area.Damage.
        enemyObject.EAreaSet(2);

        // The bar maximum holds the starting HP and serves later as the reference for heal
        // thresholds and the HP text.
        hpSlider.maxValue = hp;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/" + hp.ToString();
    }

    // 行動
    public async UniTask Action()
    {
        if(Enemy.Count > 0)
        {
            // Paralysis costs the entire turn and one count, so two counts mean two skipped turns.
            if(mahi > 0)
            {
            area.WriteDamage(ename + "は体が痺れて動けない。\n");
            mahi--;
                if(mahi == 0)
                {
                    mahiImage.gameObject.SetActive(false);
                    area.WriteDamage(ename + "は麻痺状態から回復した。\n");
                }
                return;
            }

            if(actionType == 0)
            {
                await Attack();
            }
            else if(actionType == 1)
            {
                // Seeded from the current millisecond times 2; rnd runs 1 to 100, so 70 values
                // attack and 30 values power up.
                UnityEngine.Random.InitState(DateTime.Now.Millisecond * 2);
                rnd = UnityEngine.Random.Range(1,101);
                if(rnd <= 70)
                {
                    await Attack();
                }
                else
                {
                    PowerUp();
                }
            }
            else if(actionType == 2)
            {
                // The float division gives exact quarters: 90 max HP gives 22.5, so 22 may heal
                // and 23 attacks.
                if(hp <= hpSlider.maxValue / 4)
                {
                    UnityEngine.Random.InitState(DateTime.Now.Millisecond * 3);
                    rnd = UnityEngine.Random.Range(1, 101);
                    if(rnd <= 70)
                    {
                        Heal();
                    }
                    else
                    {
                        await Attack();
                    }
                }
                else
                {
                    await Attack();
                }
            }
            else if(actionType == 3)
            {
                await Attack2();
            }
            else
            {
                // A one-fifth threshold with Attack2 as the fallback: with 100 max HP, a heal roll
                // happens only at 20 HP or less.
                if(hp <= hpSlider.maxValue / 5)
                {
                    UnityEngine.Random.InitState(DateTime.Now.Millisecond * 3);
                    rnd = UnityEngine.Random.Range(1, 101);
                    if(rnd <= 70)
                    {
                        Heal();
                    }
                    else
                    {
                        await Attack2();
                    }
                }
                else
                {
                    await Attack2();
                }
            }
        }
    }

    // ダメージ
    public void Damage(int value)
    {
        // A chosen target that is already dead takes no hit and pays nothing again.
        if(Enemy.Count == 0)
        {
            return;
        }

        // Enemy number 28 ignores hits in phase 0, before any doubling or status.
        if(Load.Phase == 0 && number == 28)
        {
            area.WriteDamage(ename + "に、ホワイトカードは効かない。\n");
            return;
        }

        // 弱点かどうか
        if(Load.CardElement == 1 && element == 3)
        {
            // Doubling pairs, card to enemy: 1 to 3, 2 to 1, 3 to 2, 4 to any of 1, 2 and 3, and 5
            // to 4. For example, 12 becomes 24 and the weakness icon shows.
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement == 2 && element == 1)
        {
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement == 3 && element == 2)
        {
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement == 4)
        {
            if(element == 1 || element == 2 || element == 3)
            {
                value *= 2;
                Jakuten();
            }
        }
        else if(Load.CardElement == 5 && element == 4)
        {
            value *= 2;
            Jakuten();
        }

        // The same doubled amount goes to the enemy object and comes off hp.
        GameObject.Find("Enemy2").GetComponent<EnemyObject>().Damage(value);
        hp -= value;
        area.WriteDamage(ename + "に" + value.ToString() + "ダメージを与えた。\n");
        // On a kill the bar hides, the list empties so IsEmpty is true, both statuses reset, and
        // keikenchi and gold are added to Load.
        if(hp <= 0)
        {
            hpSlider.gameObject.SetActive(false);
            enemy.Clear();
            doku = 0;
            mahi = 0;
            dokuImage.gameObject.SetActive(false);
            mahiImage.gameObject.SetActive(false);
            area.WriteDamage(ename + "を倒した。\n");
            Load.Keikentci += keikenchi;
            Load.Gold += gold;
        }
        else
        {
            hpSlider.value = hp;
            hpText.text = hp.ToString() + "/" + hpSlider.maxValue.ToString();
            // Only a living enemy without poison can be poisoned. Elements 6 and 5 are immune,
            // Cloth 9, 18 or 30 guarantees it, and otherwise it takes rnd 1 to 50.
            if(Load.CardElement == 6 && doku <= 0)
            {
                if(element == 6 || element == 5)
                {
                    area.WriteDamage(ename + "は毒耐性を持っている。\n");
                }
                else
                {
                    if(Load.Cloth == 9 || Load.Cloth == 18 || Load.Cloth == 30)
                    {
                    area.WriteDamage(ename + "は毒状態になった。\n");
                    dokuImage.gameObject.SetActive(true);
                    doku = 2;
                    }
                    else
                    {
                    UnityEngine.Random.InitState(DateTime.Now.Millisecond);
                    rnd = UnityEngine.Random.Range(1, 101);
                        if(rnd <= 50)
                        {
                            area.WriteDamage(ename + "は毒状態になった。\n");
                            dokuImage.gameObject.SetActive(true);
                            doku = 2;
                        }
                    }
                }
            }
            // Paralysis uses the same steps, with elements 7 and 5 immune.
            if(Load.CardElement == 7 && mahi <= 0)
            {
                if(element == 7 || element == 5)
                {
                    area.WriteDamage(ename + "は麻痺耐性を持っている。\n");
                }
                else
                {
                    if(Load.Cloth == 9 || Load.Cloth == 18 || Load.Cloth == 30)
                    {
                        area.WriteDamage(ename + "は麻痺状態になった。\n");
                        mahiImage.gameObject.SetActive(true);
                        mahi = 2;
                    }
                    else
                    {
                    UnityEngine.Random.InitState(DateTime.Now.Millisecond);
                    rnd = UnityEngine.Random.Range(1, 101);
                        if(rnd <= 50)
                        {
                            area.WriteDamage(ename + "は麻痺状態になった。\n");
                            mahiImage.gameObject.SetActive(true);
                            mahi = 2;
                        }
                    }
                }
            }
        }
    }

    // 攻撃
    private async UniTask Attack()
    {
        // Element calls into area before PlayerDamage, so what it sets affects this hit.
        Element();
        await GameObject.Find("Enemy2").GetComponent<EnemyObject>().Attack();
            area.WriteDamage(ename + "は通常攻撃をした。\n");
            area.Battletext(ename + "は通常攻撃をした。");
        area.PlayerDamage(attackPower);
    }

    /// <summary>
    /// Follows Attack's order but finishes with PlayerDamage2.
    /// </summary>
    private async UniTask Attack2()
    {
        Element();
        await GameObject.Find("Enemy2").GetComponent<EnemyObject>().Attack();
            area.WriteDamage(ename + "は貫通攻撃をした。\n");
            area.Battletext(ename + "は貫通攻撃をした。");
        area.PlayerDamage2(attackPower);
    }

    // パワーアップ
    private void PowerUp()
    {
        GameObject.Find("Enemy2").GetComponent<EnemyObject>().S();
        // Raises attack by half with integer rounding down, compounding each time: 20 becomes 30
        // then 45, and 5 becomes 7.
        attackPower *= 3;
        attackPower /= 2;
        
        area.WriteDamage(ename + "の攻撃力が上がった。\n");
        area.Battletext(ename + "の攻撃力が上がった。");
    }

    // 回復
    private void Heal()
    {
        // Adds healPower to both the enemy object and this slot's hp.
        GameObject.Find("Enemy2").GetComponent<EnemyObject>().Heal(healPower);
        hp += healPower;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/" + hpSlider.maxValue.ToString();
        area.WriteDamage(ename + "は" + healPower.ToString() + "回復した。\n");
        area.Battletext(ename + "は" + healPower.ToString() + "回復した。");
    }

    public void OnClick()
    {
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Attack();
        area.Damage(2);
    }

    private void Element()
    {
        // Compares the enemy's attackElement with Load.PlayerElement using the weakness pairs and
        // calls area.Nibai on a match. Values 6 and 7 call area.Style(1) and Style(2)
        // unconditionally, and 8 matches player elements 1 through 4.
        if(attackElement == 1 && Load.PlayerElement == 3)
        {
            area.Nibai();
        }
        else if(attackElement == 2 && Load.PlayerElement == 1)
        {
            area.Nibai();
        }
        else if(attackElement == 3 && Load.PlayerElement == 2)
        {
            area.Nibai();
        }
        else if(attackElement == 4)
        {
            if(Load.PlayerElement == 1 || Load.PlayerElement == 2 || Load.PlayerElement == 3)
            {
                area.Nibai();
            }
        }
        else if(attackElement == 5 && Load.PlayerElement == 4)
        {
            area.Nibai();
        }
        else if(attackElement == 6)
        {
            area.Style(1);
        }
        else if(attackElement == 7)
        {
            area.Style(2);
        }
        else if(attackElement == 8)
        {
            if(Load.PlayerElement == 1 || Load.PlayerElement == 2 || Load.PlayerElement == 3 || Load.PlayerElement == 4)
            {
                area.Nibai();
            }
        }
    }

    private void Jakuten()
    {
        jakutenImage.gameObject.SetActive(true);
        // The string name ties this call to Delay; renaming that method would leave the icon
        // showing past 0.2 seconds.
        Invoke("Delay", 0.2f);
    }

    private void Delay()
    {
        jakutenImage.gameObject.SetActive(false);
    }

    public void Poison()
    {
        if(Enemy.Count > 0)
        {
        if(doku > 0)
        {
                area.WriteDamage("毒ダメージ\n");
                // The tick runs through Damage, so the number 28 check, doubling and status rolls
                // depend on the current Load.CardElement. Integer division turns 95 max HP into 9
                // damage.
                Damage(maxHp / 10);
            // A killing tick has already zeroed doku inside Damage, leaving -1 here, which the
            // doku > 0 and doku <= 0 checks read as unpoisoned.
            doku--;
                if(doku == 0)
                {
                    dokuImage.gameObject.SetActive(false);
                    area.WriteDamage(ename + "は毒状態から回復した。\n");
                }
            }
        }
    }
}
