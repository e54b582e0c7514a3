/*
 * Runs the enemy in the fourth battle slot. AddEnemy loads an EnemyObject's stats and prepares the
 * HP slider. Action decides the enemy's turn, Damage applies the player's hits with weakness
 * doubling and status rolls, and Poison deals the per-turn poison tick. HP and status counters are
 * kept here. Animations go to the scene object named "Enemy4", and every message and all damage to
 * the player pass through the shared Area. Defeat clears the enemy list, which is what IsEmpty
 * reports.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

/// <summary>
/// 4マス目の処理

// </summary>
public class EArea4 : MonoBehaviour
{
    /// <summary>
    /// Receives all log text, battle text and player-damage calls from this slot.
    /// </summary>
    [SerializeField]
    private Area area;
    [SerializeField]
    private Text hpText; 
    [SerializeField]
    private Slider hpSlider; 
    /// <summary>
    /// Shown while doku is positive, and hidden on recovery or defeat.
    /// </summary>
    [SerializeField]
    private Image dokuImage; 
    /// <summary>
    /// Shown while mahi is positive, and hidden on recovery or defeat.
    /// </summary>
    [SerializeField]
    private Image mahiImage; 
    /// <summary>
    /// Shown for 0.2 seconds by Jakuten when a card hits a weakness.
    /// </summary>
    [SerializeField]
    private Image jakutenImage; 

    /// <summary>
    /// Set in AddEnemy and placed at the start of each log and battle-text message.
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
    /// Latest 1–100 roll; Random.Range(1,101) excludes 101, so rnd &lt;= 80 holds for 80 of the 100
    /// values.
    /// </summary>
    private int rnd;

    //現在の敵リスト
    private List<EnemyObject> enemy = new List<EnemyObject>();

    /// <summary>
    /// Gives callers the list itself, so a Clear on defeat is visible to them.
    /// </summary>
    public List<EnemyObject> Enemy {get{ return enemy;}}

    /// <summary>
    /// True before any AddEnemy and after Damage clears the list on defeat.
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
        // Each call overwrites every stat field, so the fields reflect only the last enemy added,
        // even if the list holds more.
        enemy.Add(enemyObject);
        // With false, the enemy keeps its local transform values and is placed relative to this
        // slot.
        enemyObject.transform.SetParent(this.transform, false);
        // Shows the slider again after an earlier defeat hid it.
        hpSlider.gameObject.SetActive(true);
        ename = enemyObject.Ename; //名前
        number = enemyObject.Number;
        // Kept separately from hp because Poison's tick size is derived from it.
        maxHp = enemyObject.Hp; //最大HP
        hp = enemyObject.Hp; //HP
        attackPower = enemyObject.AttackPower; //攻撃力
        healPower = enemyObject.HealPower; //回復力
        element = enemyObject.Element; //属性
        attackElement = enemyObject.AttackElement; //攻撃属性
        keikenchi = enemyObject.Keikenchi; //経験値
        gold = enemyObject.Gold; //ゴールド
        actionType = enemyObject.ActionType; //行動パターン
        enemyObject.EAreaSet(4); //spriteを変更する
        
        // The slider's maxValue then serves as the HP cap for the text and the low-HP checks in
        // Action.
        hpSlider.maxValue = hp;
        hpSlider.value = hp;
        // At full HP both numbers match, for example "60/60".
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
                // Paralysis is checked before actionType, so it blocks every action pattern for
                // the turn.
                area.WriteDamage(ename + "は体が痺れて動けない。\n");
                // Damage sets mahi to 1 here, so one paralysis costs exactly one turn: the counter
                // drops to 0, the icon hides and recovery is logged in the same turn.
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
                await Attack();
            }
            //強化も行うタイプ
            else if(actionType==1)
            {
                // The generator is reseeded from the current millisecond times three before the
                // roll.
                Random.InitState(System.DateTime.Now.Millisecond*3);
                rnd = Random.Range(1,101);

                //攻撃確率80%
                if(rnd <= 80)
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
                    // The float threshold is not truncated: 50 max HP gives 12.5, so 12 HP
                    // qualifies and 13 does not. Below it, rolls of 1–70 heal and the rest attack;
                    // above it the enemy always attacks.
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
                // The piercing attack goes to PlayerDamage2 instead of PlayerDamage.
                await Attack2();
            }
            //通常攻撃と貫通攻撃の両方行うタイプ
            else
            {
                //HPが5分の1以下なら
                if(hp <= hpSlider.maxValue/5)
                {
                    // Any actionType other than 0 to 3 reaches this branch. The threshold is one
                    // fifth of max HP as a float; 50 max HP gives 10, and at or below it a 70 in
                    // 100 roll heals instead of piercing.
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
        //フェイズ1＆イソギンチャクの時
        if(Load.Phase==0 &&number==48)
        {
            // Returns before any damage or status roll while Load.Phase is 0 and this enemy's
            // number is 48.
            area.WriteDamage(ename + "に、ホワイトカードは効かない。\n");
            return;
        }

        //使用するカードが属性効果を持つ場合
        //敵が属性の弱点の場合
        //数値を二倍にする
        if(Load.CardElement==1 && element==3)
        {
            // Card 1 beats element 3, 2 beats 1, 3 beats 2, 4 beats any of 1–3, and 5 beats 4. At
            // most one branch matches, so 12 becomes 24 and never 48.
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

        // The scene object receives the doubled value. An object named exactly Enemy4 must exist,
        // or Find returns null and GetComponent throws.
        GameObject.Find("Enemy4").GetComponent<EnemyObject>().Damage(value);
        // The value is not clamped, so hp may go negative; the <= 0 test below still treats that
        // as a defeat.
        hp -= value;
        area.WriteDamage(ename + "に" + value.ToString() + "ダメージを与えた。\n");
        
        //HPが0以下になったら
        if(hp<=0)
        {
            //HPスライダーを非表示にする
            hpSlider.gameObject.SetActive(false);
            // Emptying the list makes IsEmpty true and makes Action and Poison skip this slot.
            enemy.Clear();
            // Clearing the counters and icons keeps status effects from carrying over to the next
            // enemy added here.
            doku=0;
            mahi=0;
            dokuImage.gameObject.SetActive(false);
            mahiImage.gameObject.SetActive(false);
            // Experience and gold are added to Load's totals on the defeating hit.
            Load.Keikentci += keikenchi;
            Load.Gold += gold;
        }
        else
        {
            // The HP display is updated only while the enemy survives.
            hpSlider.value = hp;
            hpText.text = hp.ToString() + "/"+  hpSlider.maxValue.ToString();


        //使用するカードが毒属性を持つ場合
        //敵が毒耐性を持たない場合
            if(Load.CardElement==6 && doku <= 0)
            {
                //毒耐性を持つ
                if(element == 6 || element==5)
                {
                     // Elements 6 and 5 resist poison. The outer doku <= 0 test means an enemy
                     // that is already poisoned keeps its current count.
                     area.WriteDamage(ename + "は毒耐性を持っている。\n");
                }
                //毒耐性を持たない
                else
                {
                    //フェイス1がジオネ＆ラデン＆ラムのいずれかの場合
                    if(Load.Cloth==9 || Load.Cloth==18 || Load.Cloth==30)
                    {
                        {
                            // Cloth values 9, 18 and 30 make poison land without a roll.
                            area.WriteDamage(ename + "は毒状態になった。\n");
                            dokuImage.gameObject.SetActive(true);
                            // Poison then ticks twice before it wears off.
                            doku=2;
                        }
                    }
                    else
                    {
                        // Otherwise a 1–100 roll of 50 or less poisons the enemy, a 50% chance.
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
                    // Elements 7 and 5 resist paralysis, and it is not reapplied while mahi is
                    // still positive.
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
                            // A value of 1 makes Action skip just the enemy's next turn.
                            mahi=1;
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
                            mahi=1;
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
        // Element is called before the animation and PlayerDamage, so the area's Nibai or Style
        // call precedes the damage for this attack.
        Element();
        await GameObject.Find("Enemy4").GetComponent<EnemyObject>().Attack();
        area.WriteDamage(ename + "は通常攻撃をした。\n");
        area.Battletext(ename + "は通常攻撃をした。");
        // The damage is the current attackPower, boosts from PowerUp included.
        area.PlayerDamage(attackPower);
    }

    /// <summary>
    /// 直接HPを削る攻撃
    /// </summary>
    private async UniTask Attack2()
    {
        Element();
        await GameObject.Find("Enemy4").GetComponent<EnemyObject>().Attack();
        area.WriteDamage(ename + "は貫通攻撃をした。\n");
        area.Battletext(ename + "は貫通攻撃をした。");
        // The piercing variant: same steps as Attack, ending in PlayerDamage2.
        area.PlayerDamage2(attackPower);
    }
    

    /// <summary>
    /// 自分にバフをかける
    /// </summary>
    private void PowerUp()
    {
        GameObject.Find("Enemy4").GetComponent<EnemyObject>().S();
        // Multiplies by 1.5 with integer rounding down: 9 becomes 27, then 13. Repeated power-ups
        // compound until AddEnemy resets attackPower.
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
        GameObject.Find("Enemy4").GetComponent<EnemyObject>().Heal(healPower);
        // The same amount goes to the scene object and to hp, then the slider and text are
        // refreshed.
        hp += healPower;
        hpSlider.value = hp;
        hpText.text = hp.ToString() + "/"+  hpSlider.maxValue.ToString();
        area.WriteDamage(ename + "は" + healPower.ToString() + "回復した。\n");
        area.Battletext(ename + "は" + healPower.ToString() + "回復した。");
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
            // Attack 1 beats player 3, 2 beats 1, 3 beats 2, 4 beats any of 1–3, 5 beats 4, and 8
            // beats any of 1–4. Each match calls Nibai once and returns.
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
            // Elements 6 and 7 call Style with 1 or 2 regardless of the player's element.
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
        jakutenImage.gameObject.SetActive(true);
        // Delay is looked up by its string name, so renaming that method would leave the icon
        // visible.
        Invoke("Delay",0.2f);
    }

    private void Delay()
    {
        jakutenImage.gameObject.SetActive(false);
    }

    //敵個体の毒ダメージ
    public void Poison()
    {
        // Each tick is routed through Damage, so the phase check, card-element doubling, defeat
        // and rewards apply to poison too.
        if(enemy.Count >0)
        {
            if(doku >0)
            {
                area.WriteDamage("毒ダメージ\n");
                // A tick is max HP divided by 10, truncated: 95 gives 9, and below 10 max HP it
                // gives 0.
                Damage(maxHp/10);
                // If this tick killed the enemy, Damage already set doku to 0, so it becomes -1
                // and no recovery message is logged.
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
