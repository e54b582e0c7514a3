/*
 * Runs the first enemy slot in a battle: AddEnemy copies an enemy's stats into fields and fills
 * the HP bar, Action takes the enemy's turn, Damage applies the player's hits and Poison applies
 * the poison tick. Every change is mirrored onto the EnemyObject found by the name "Enemy1", and
 * Area receives the log text and the damage aimed at the player. The slot is alive while its enemy
 * list is non-empty; a kill clears the list, and after that Action, Damage and Poison return at
 * once. Static Load values supply the card element, phase, cloth and player element that the rules
 * test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

public class EArea1 : MonoBehaviour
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
    /// Poison ticks left; Damage sets it to 2 and Poison counts it down.
    /// </summary>
    private int doku;
    /// <summary>
    /// Turns that Action still skips; Damage sets it to 2.
    /// </summary>
    private int mahi;
    private int keikenchi;
    private int gold;
    /// <summary>
    /// Picks Action's branch: values 0 to 3 each have a branch, and every other value takes the
    /// last one.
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
        // Tells the enemy object its slot; OnClick passes the same 1 to area.Damage.
        enemyObject.EAreaSet(1);
        

        // The starting HP becomes the bar maximum, which the heal thresholds and the HP text read
        // later.
        hpSlider.maxValue = hp;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/" + hp.ToString();
    }

    // 行動
    public async UniTask Action()
    {
        if(Enemy.Count > 0)
        {
            // A paralysed enemy loses the whole turn and one count, so mahi 2 skips two turns.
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
                // The generator is reseeded from the current millisecond. Range(1,101) gives 1 to
                // 100, so rnd <= 70 means a 70 percent chance to attack and a 30 percent chance to
                // power up.
                UnityEngine.Random.InitState(DateTime.Now.Millisecond);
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
                // maxValue is a float, so with 90 max HP the line is 22.5: HP 22 may heal and HP
                // 23 always attacks.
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
                // Works like type 2 but at one fifth of max HP, with Attack2 as the fallback; with
                // 100 max HP, healing is possible only at 20 or below.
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

        // Phase 0 with enemy number 28 stops the hit before weakness, damage or status is applied.
        if(Load.Phase == 0 && number == 28)
        {
            area.WriteDamage(ename + "に、ホワイトカードは効かない。\n");
            return;
        }

        // 弱点かどうか
        if(Load.CardElement == 1 && element == 3)
        {
            // Card element 1 doubles against enemy element 3, 2 against 1, 3 against 2, 4 against
            // 1 to 3, and 5 against 4. A 15 hit becomes 30 and the weakness icon flashes.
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

        // The enemy object receives the doubled value, the same amount that is taken from hp.
        GameObject.Find("Enemy1").GetComponent<EnemyObject>().Damage(value);
        hp -= value;
        area.WriteDamage(ename + "に" + value.ToString() + "ダメージを与えた。\n");
        // The kill path hides the bar, clears the list so IsEmpty turns true, wipes both statuses
        // and adds keikenchi and gold to Load.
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
            // Poison lands only on a surviving, unpoisoned enemy. Elements 6 and 5 resist, Cloth
            // 9, 18 or 30 makes it certain, and otherwise rnd 1 to 50 succeeds.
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
            // Paralysis follows the same pattern, with elements 7 and 5 resisting.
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
        // Element's calls on area come before PlayerDamage, so anything they set applies to this
        // hit.
        Element();
        await GameObject.Find("Enemy1").GetComponent<EnemyObject>().Attack();
            area.WriteDamage(ename + "は通常攻撃をした。\n");
            area.Battletext(ename + "は通常攻撃をした。");
        area.PlayerDamage(attackPower);
    }

    /// <summary>
    /// Same order as Attack, but it ends in PlayerDamage2.
    /// </summary>
    private async UniTask Attack2()
    {
        Element();
        await GameObject.Find("Enemy1").GetComponent<EnemyObject>().Attack();
            area.WriteDamage(ename + "は貫通攻撃をした。\n");
            area.Battletext(ename + "は貫通攻撃をした。");
        area.PlayerDamage2(attackPower);
    }

    // パワーアップ
    private void PowerUp()
    {
        GameObject.Find("Enemy1").GetComponent<EnemyObject>().S();
        // Integer steps raise attack by half, rounded down, and they stack: 10 becomes 15 and then
        // 22, and 7 becomes 10.
        attackPower *= 3;
        attackPower /= 2;
        
        area.WriteDamage(ename + "の攻撃力が上がった。\n");
        area.Battletext(ename + "の攻撃力が上がった。");
    }

    // 回復
    private void Heal()
    {
        // Heals by exactly healPower on both the enemy object and this slot.
        GameObject.Find("Enemy1").GetComponent<EnemyObject>().Heal(healPower);
        hp += healPower;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/" + hpSlider.maxValue.ToString();
        area.WriteDamage(ename + "は" + healPower.ToString() + "回復した。\n");
        area.Battletext(ename + "は" + healPower.ToString() + "回復した。");
    }

    public void OnClick()
    {
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Attack();
        area.Damage(1);
    }

    private void Element()
    {
        // Checks the enemy's attackElement against Load.PlayerElement using the same pairs as the
        // weakness table, and calls area.Nibai on a match. Elements 6 and 7 always call
        // area.Style(1) or Style(2), and 8 matches player elements 1 to 4.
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
        // Invoke finds Delay by name, so renaming that method would stop the icon from hiding
        // after 0.2 seconds.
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
                // Ticks pass through Damage, so the number 28 check, the weakness table and the
                // status rolls all use whatever Load.CardElement holds. Integer division makes 95
                // max HP deal 9.
                Damage(maxHp / 10);
            // If the tick kills, Damage has already set doku to 0, so it ends at -1; the doku > 0
            // and doku <= 0 checks treat that as unpoisoned.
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
