/*
 * Runs the enemy in the third battle slot. AddEnemy copies an EnemyObject's stats into local
 * fields and sets up the HP slider and text. The battle flow then calls Action on the enemy's
 * turn, Damage when the player hits it, and Poison for each poison tick. HP, poison and paralysis
 * counters live in this component, while animations go to the scene object named "Enemy3" and
 * messages and player damage go through the shared Area. A defeat clears the enemy list, which
 * makes IsEmpty true and turns Action and Poison into no-ops until another enemy is added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

/// <summary>
/// 3マス目の処理

// </summary>
public class EArea3 : MonoBehaviour
{
    /// <summary>
    /// Receives every log line, battle text and player-damage call made from this slot.
    /// </summary>
    [SerializeField]
    private Area area;
    [SerializeField]
    private Text hpText; 
    [SerializeField]
    private Slider hpSlider; 
    /// <summary>
    /// Visible while doku is positive; hidden when the counter reaches zero or the enemy dies.
    /// </summary>
    [SerializeField]
    private Image dokuImage; 
    /// <summary>
    /// Visible while mahi is positive; hidden on recovery or defeat.
    /// </summary>
    [SerializeField]
    private Image mahiImage; 
    [SerializeField]
    private Image panel; 
    /// <summary>
    /// Flashed for 0.2 seconds by Jakuten whenever a card hits this enemy's weakness.
    /// </summary>
    [SerializeField]
    private Image jakutenImage; 

    /// <summary>
    /// Name copied from the enemy in AddEnemy and put at the start of every log and battle-text
    /// message.
    /// </summary>
    private string ename;
    
    //敵の番号
    private int number;

    //敵の最大HP
    private int maxHp;
    
    //敵の現在のHP
    private int hp;
    
    //敵の攻撃力
    private int attackPower;
    
    //敵の回復力
    private int healPower; 
    
    //敵の耐性属性
    private int element; 
    
    //敵の攻撃属性
    private int attackElement; 

    //毒状態
    private int doku;

    //麻痺状態
    private int mahi;

    //獲得経験値
    private int keikenchi;

    //獲得ゴールド
    private int gold; 

    //アクションの種類
    private int actionType;

    /// <summary>
    /// Holds the latest 1–100 roll. Random.Range with int bounds excludes the upper bound, so
    /// Range(1,101) gives 1 to 100 and rnd &lt;= 70 is a 70 in 100 chance.
    /// </summary>
    private int rnd;

    //現在の敵リスト
    private List<EnemyObject> enemy = new List<EnemyObject>();

    /// <summary>
    /// Returns the live list rather than a copy, so callers see the Clear done on defeat.
    /// </summary>
    public List<EnemyObject> Enemy {get{ return enemy;}}

    /// <summary>
    /// True before any AddEnemy and again after Damage clears the list on defeat.
    /// </summary>
    public bool IsEmpty{  
        get{ return Enemy.Count == 0 ;}
    }

    /// <summary>
    /// 敵追加
    /// </summary>
    /// <param name="enemyObject"></param>
    public void AddEnemy(EnemyObject enemyObject)
    {
        // The list can hold several entries, but every stat field below is overwritten, so the
        // fields always describe the most recently added enemy.
        enemy.Add(enemyObject);
        // Passing false keeps the enemy's local position, rotation and scale, so it is placed
        // relative to this slot instead of keeping its world position.
        enemyObject.transform.SetParent(this.transform, false);
        // Shows the slider again after Damage hid it on an earlier defeat.
        hpSlider.gameObject.SetActive(true);
        ename = enemyObject.Ename; //名前
        number = enemyObject.Number;
        // maxHp is kept apart from hp because Poison derives its tick damage from it.
        maxHp = enemyObject.Hp; //最大HP
        hp = enemyObject.Hp; //HP
        attackPower = enemyObject.AttackPower; //攻撃力
        healPower = enemyObject.HealPower; //回復力
        element = enemyObject.Element; //属性
        attackElement = enemyObject.AttackElement; //攻撃属性
        keikenchi = enemyObject.Keikenchi; //経験値
        gold = enemyObject.Gold; //ゴールド
        actionType = enemyObject.ActionType; //行動パターン
        enemyObject.EAreaSet(3); //spriteを変更する
        
        // From here on, the slider's maxValue is the cap used in the HP text and in the low-HP
        // thresholds in Action.
        hpSlider.maxValue = hp;
        hpSlider.value = hp;
        // A freshly added enemy is at full HP, so both halves of the text are the same number, for
        // example "40/40".
        hpText.text = hp.ToString() + "/"+  hp.ToString();
    }

    /// <summary>
    /// 敵個体の行動
    /// </summary>
    public async UniTask Action()
    {
        //敵がいる時
        if (enemy.Count > 0)
        {
            //麻痺状態なら
            if(mahi>0)
            {
                // Paralysis is checked before actionType, so a paralysed enemy skips its turn
                // whatever its action pattern is.
                area.WriteDamage(ename + "は体が痺れて動けない。\n");
                // With mahi set to 2 by Damage, the enemy loses two turns: it goes from 2 to 1 on
                // the first, then from 1 to 0 on the second, which also hides the icon and logs
                // recovery.
                mahi--;
                if(mahi == 0)
                {
                    mahiImage.gameObject.SetActive(false);
                    area.WriteDamage(ename + "は麻痺状態から回復した。\n");
                }
            }
            //通常攻撃のみ行うタイプ
            else if(actionType==0)
            {
                // Action's task completes only after the attack and its animation have finished.
                await Attack();
            }
            //強化も行うタイプ
            else if(actionType==1)
            {
                // The generator is reseeded from the current millisecond (0–999) times three
                // before each roll.
                Random.InitState(System.DateTime.Now.Millisecond*3);
                // A roll of 1–70 attacks and 71–100 powers up, a 70/30 split.
                rnd = Random.Range(1,101);
                if(rnd <= 70)
                {
                    await Attack();
                }
                else
                {
                    PowerUp();
                }
            }
            //回復も行うタイプ
            else if(actionType==2)
            {
                //HPが4分の1以下なら
                if(hp <= hpSlider.maxValue/4)
                {
                    // maxValue is a float, so the quarter is not truncated. With 50 max HP the
                    // threshold is 12.5, so 12 HP qualifies and 13 does not. Below the threshold,
                    // 70 in 100 rolls heal; above it the enemy always attacks.
                    Random.InitState(System.DateTime.Now.Millisecond*3);
                    rnd = Random.Range(1,101);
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
            //貫通攻撃のみ行うタイプ
            else if(actionType==3)
            {
                // Attack2 runs the same steps as Attack but ends in PlayerDamage2.
                await Attack2();
            }
            //通常攻撃と貫通攻撃の両方行うタイプ
            else
            {
                //HPが5分の1以下なら
                if(hp <= hpSlider.maxValue/5)
                {
                    // Every actionType other than 0 to 3 lands in this branch. The threshold is
                    // one fifth as a float, so 50 max HP gives 10; at or below it, 70 in 100 rolls
                    // heal and the rest pierce.
                    Random.InitState(System.DateTime.Now.Millisecond*3);
                    rnd = Random.Range(1,101);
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

    /// <summary>
    /// プレイヤーが使うダメージ処理
    /// </summary>
    /// <param name="value">ダメージ数値</param>
    public void Damage(int value)
    {
        // A chosen target that is already dead takes no hit and pays nothing again.
        if(enemy.Count==0)
        {
            return;
        }

        //フェイズ1＆イソギンチャクの時
        if(Load.Phase==0 &&number==28)
        {
            // Returns before any HP change, log of damage or status roll, so the hit is ignored
            // while Load.Phase is 0 and this enemy's number is 28.
            area.WriteDamage(ename + "に、ホワイトカードは効かない。\n");
            return;
        }

        //使用するカードが属性効果を持つ場合
        //敵が属性の弱点の場合
        //数値を二倍にする
        if(Load.CardElement==1 && element==3)
        {
            // Card-side weakness cycle: card 1 beats element 3, 2 beats 1, 3 beats 2, 4 beats any
            // of 1–3, and 5 beats 4. The branches are exclusive, so the value doubles at most
            // once; for example 15 becomes 30.
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement==2 && element==1)
        {
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement==3 && element==2)
        {
            value *= 2;
            Jakuten();
        }
        else if(Load.CardElement==4)
        {
            if(element==1 || element==2 || element==3)
            {
                value *= 2;
                Jakuten();
            }
        }
        else if(Load.CardElement==5 &&element==4)
        {
            value *= 2;
            Jakuten();
        }

        // The scene object gets the already doubled value. Find looks it up by name on every call,
        // so an object named exactly Enemy3 must exist, or Find returns null and GetComponent
        // throws.
        GameObject.Find("Enemy3").GetComponent<EnemyObject>().Damage(value);
        // Overkill can leave hp negative, and the <= 0 check below still counts that as a defeat.
        hp -= value;
        area.WriteDamage(ename + "に" + value.ToString() + "ダメージを与えた。\n");

        //HPが0以下になったら
        if(hp<=0)
        {
            //HPスライダーを非表示にする
            hpSlider.gameObject.SetActive(false);
            // Clearing the list marks the slot as defeated: IsEmpty turns true, and Action, Poison
            // and later Damage calls return early.
            enemy.Clear();
            // Status counters and icons are reset so no poison or paralysis carries over to the
            // next enemy placed here.
            doku=0;
            mahi=0;
            dokuImage.gameObject.SetActive(false);
            mahiImage.gameObject.SetActive(false);
            area.WriteDamage(ename + "を倒した。\n");
            // Rewards are paid only on the hit that crosses zero; the empty-list check at the top
            // of Damage stops a second payout.
            Load.Keikentci += keikenchi;
            Load.Gold += gold;
        }
        else
        {
            // The slider and text are refreshed only while the enemy survives; on defeat the
            // slider is hidden instead.
            hpSlider.value = hp;
            hpText.text = hp.ToString() + "/"+  hpSlider.maxValue.ToString();

            //使用するカードが毒属性を持つ場合
            //敵が毒耐性を持たない場合
            if(Load.CardElement==6 && doku <= 0)
            {
                //毒耐性を持つ
                if(element == 6 || element==5)
                {
                     // Element 5 resists both poison and paralysis, and element 6 resists poison
                     // only. Because the outer check needs doku <= 0, a poisoned enemy's counter
                     // is never refreshed by another poison card.
                     area.WriteDamage(ename + "は毒耐性を持っている。\n");
                }
                //毒耐性を持たない
                else
                {
                    //フェイス1がジオネ＆ラデン＆ラムのいずれかの場合
                    if(Load.Cloth==9 || Load.Cloth==18 || Load.Cloth==30)
                    {
                        {
                            // When Load.Cloth is 9, 18 or 30, poison lands without a roll.
                            area.WriteDamage(ename + "は毒状態になった。\n");
                            dokuImage.gameObject.SetActive(true);
                            // Two Poison ticks follow before the icon is hidden.
                            doku=2;
                        }
                    }
                    else
                    {
                        // Without one of those Cloth values, a fresh 1–100 roll of 50 or less
                        // applies poison, a 50% chance.
                        Random.InitState(System.DateTime.Now.Millisecond);
                        rnd = Random.Range(1,101);
                        if(rnd <= 50)
                        {
                            area.WriteDamage(ename + "は毒状態になった。\n");
                            dokuImage.gameObject.SetActive(true);
                            doku=2;
                        }
                    }
                }
            }
            

             //使用するカードが麻痺属性を持つ場合
            //敵が麻痺耐性を持たない場合
            if(Load.CardElement==7 && mahi <=0)
            {
                //麻痺耐性を持つ
                if(element == 7 || element==5)
                {
                    // Paralysis follows the poison rules: element 7 or 5 resists it, the same
                    // Cloth values guarantee it, otherwise it is a 50% roll, and it is not
                    // reapplied while mahi is still positive.
                    area.WriteDamage(ename + "は麻痺耐性を持っている。\n");
                }
                //麻痺耐性を持たない
                else
                {
                    if(Load.Cloth==9 || Load.Cloth==18 || Load.Cloth==30)
                    {
                        {
                            area.WriteDamage(ename + "は麻痺状態になった。\n");
                            mahiImage.gameObject.SetActive(true);
                            // Action will skip the enemy's next two turns.
                            mahi=2;
                        }
                    }
                    else
                    {
                        Random.InitState(System.DateTime.Now.Millisecond);
                        rnd = Random.Range(1,101);
                        if(rnd <= 50)
                        {
                            area.WriteDamage(ename + "は麻痺状態になった。\n");
                            mahiImage.gameObject.SetActive(true);
                            mahi=2;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 通常の攻撃
    /// </summary>
    private async UniTask Attack()
    {
        // Element runs first so its Nibai or Style call on the area happens before PlayerDamage
        // applies this attack.
        Element();
        // The log lines and player damage wait until the attack animation has finished.
        await GameObject.Find("Enemy3").GetComponent<EnemyObject>().Attack();
        area.WriteDamage(ename + "は通常攻撃をした。\n");
        area.Battletext(ename + "は通常攻撃をした。");
        // Uses the current attackPower, which includes every PowerUp boost taken so far.
        area.PlayerDamage(attackPower);
    }

    /// <summary>
    /// 直接HPを削る攻撃
    /// </summary>
    private async UniTask Attack2()
    {
        Element();
        await GameObject.Find("Enemy3").GetComponent<EnemyObject>().Attack();
        area.WriteDamage(ename + "は貫通攻撃をした。\n");
        area.Battletext(ename + "は貫通攻撃をした。");
        // Only this call differs from Attack.
        area.PlayerDamage2(attackPower);
    }
    

    /// <summary>
    /// 自分にバフをかける
    /// </summary>
    private void PowerUp()
    {
        GameObject.Find("Enemy3").GetComponent<EnemyObject>().S();
        // Integer math multiplies by 1.5 and rounds down: 7 becomes 21, then 10. Boosts stack each
        // time PowerUp is chosen and last until AddEnemy reloads attackPower.
        attackPower *= 3;
        attackPower /= 2;
        area.WriteDamage(ename + "の攻撃力が上がった。\n");
        area.Battletext(ename + "の攻撃力が上がった。");
    }

    /// <summary>
    /// HPを回復する
    /// </summary>
    private void Heal()
    {
        GameObject.Find("Enemy3").GetComponent<EnemyObject>().Heal(healPower);
        // The scene object and the local hp field get the same amount, and the slider and text are
        // refreshed from hp.
        hp += healPower;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/"+  hpSlider.maxValue.ToString();
        area.WriteDamage(ename + "は" + healPower.ToString() + "回復した。\n");
        area.Battletext(ename + "は" + healPower.ToString() + "回復した。");
    }

    public void OnClick()
    {
        // Plays the map player's attack, then passes a fixed 3 to the shared Area's Damage; this
        // slot's own Damage is not called.
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Attack();
        area.Damage(3);
    }


    /// <summary>
    /// 属性相性判定
    /// 有利な属性だったら2倍のダメージ
    /// </summary>
    private void Element()
    {
        //敵の攻撃がプレイヤーの弱点を突いている時
        if(attackElement==1 && Load.PlayerElement==3)
        {
            // Attack-side cycle: attack 1 beats player 3, 2 beats 1, 3 beats 2, 4 beats any of
            // 1–3, 5 beats 4, and 8 beats any of 1–4. Each match calls Nibai once and returns.
            area.Nibai();
            return;
        }
        else if(attackElement==2 && Load.PlayerElement==1)
        {
            area.Nibai();
            return;
        }
        else if(attackElement==3 && Load.PlayerElement==2)
        {
            area.Nibai();
            return;
        }

        //プレイヤーの防具の弱点を突いている時
        else if(attackElement==4)
        {
            if(Load.PlayerElement==1 || Load.PlayerElement==2 || Load.PlayerElement==3)
            {
                area.Nibai();
                return;
            }
        }

        //一発で戦闘不能になる属性攻撃
        else if(attackElement==5)
        {
            if(Load.PlayerElement==4)
            {
                area.Nibai();
                return;
            }
        }

        //毒状態になる属性攻撃
        else if(attackElement==6)
        {
            // Attack elements 6 and 7 call Style with 1 or 2 whatever the player's element is.
            area.Style(1);
            return;
        }

        //麻痺状態になる属性攻撃
        else if(attackElement==7)
        {
            area.Style(2);
            return;
        }

        //呪いダメージ属性攻撃
        else if(attackElement==8)
        {
            if(Load.PlayerElement==1 || Load.PlayerElement==2 || Load.PlayerElement==3 || Load.PlayerElement==4)
            {
                area.Nibai();
                return;
            }
        }
    }

    private void Jakuten()
    {   
        // Each weakness hit shows the icon again, and a second hit within 0.2 s queues another
        // Delay call.
        jakutenImage.gameObject.SetActive(true);
        // Invoke finds the method by its string name, so renaming Delay would leave the icon
        // showing.
        Invoke("Delay",0.2f);
    }

    private void Delay()
    {
        jakutenImage.gameObject.SetActive(false);
    }

    //敵個体の毒ダメージ
    public void Poison()
    {
        // Each tick goes through Damage, so the phase check, card-element doubling, defeat
        // handling and rewards all apply to poison as well.
        if(enemy.Count >0)
        {
            if(doku >0)
            {
                area.WriteDamage("毒ダメージ\n");
                // A tick is a tenth of max HP, truncated: 95 max HP gives 9 per tick, and under 10
                // max HP a tick deals 0.
                Damage(maxHp/10);
                // If the tick killed the enemy, Damage has already zeroed doku, so it drops to -1
                // here and the recovery message is skipped.
                doku--;
                if(doku==0)
                {
                    dokuImage.gameObject.SetActive(false);
                    area.WriteDamage(ename + "は毒状態から回復した。\n");
                }
            }
        }
    }
}
