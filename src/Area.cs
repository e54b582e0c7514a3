/*
 * Runs the card drop zone and holds the per-turn battle values that played cards build up. OnDrop
 * accepts or refuses a dragged CardObject by outfit (Load.Cloth), ninpou and alphabet rules, then
 * calls the card's Use. Public setters such as PowerUp, KaisuUp and HealPowerUp store effect
 * values. Attack, NonAttack and Damage spend those values and finish in SameAction2, which applies
 * heal, cure, gauge, shield, curse and the X counter before calling Judge. Enemy hits come in
 * through the PlayerDamage methods. Judge and Judge2 load the result scene after a delay, end the
 * turn, or hand control back through Change, and TurnEnd clears the per-turn values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// IDropHandler makes Unity call OnDrop when a dragged object is released over this object.
/// </summary>
public class Area: MonoBehaviour, IDropHandler
{

    /// <summary>
    /// Letter badge: shown once a lettered card locks the turn's letter, and hidden again by
    /// TurnEnd.
    /// </summary>
    [SerializeField]
    GameObject alf;

    [SerializeField]
    Text alftext;

    /// <summary>
    /// Shows "X=" followed by the value of x. SameAction2 and TurnEnd rewrite it, but
    /// PlayerDamage's changes to x do not update it.
    /// </summary>
    [SerializeField]
    Text xtext;

    [SerializeField]
    Text battletext;

    [SerializeField]
    Hand hand;

    [SerializeField]
    Deck deck;

    [SerializeField]
    DisCard disCard;

    [SerializeField]
    HPSlider hpSlider;

    [SerializeField]
    StatusPanel statusPanel;

    /// <summary>
    /// Visible only while shield is above 0; ShieldDown hides it and clears shieldText.
    /// </summary>
    [SerializeField]
    GameObject shieldImage;

    [SerializeField]
    Text shieldText;

    [SerializeField]
    TurnChangeText turnChangeText;

    [SerializeField]
    Log log;

    [SerializeField]
    OugiSlider ougiSlider;

    /// <summary>
    /// Attack1 hides this and shows gardPanel while a single target is chosen; Damage(number) swaps
    /// them back.
    /// </summary>
    [SerializeField]
    GameObject enemyPanel;

    [SerializeField]
    GameObject gardPanel;

    [SerializeField]
    PArea pArea;

    [SerializeField]
    EArea1 eArea1;

    [SerializeField]
    EArea2 eArea2;

    [SerializeField]
    EArea3 eArea3;

    [SerializeField]
    EArea4 eArea4;

    [SerializeField]
    TurnEnd turnEnd;

    [SerializeField]
    Tutobb tuto;



    /// <summary>
    /// Letter lock for the turn. 100 (set by SetUp) means no letter is locked yet, and 1 to 6 is
    /// the locked letter. 500 (set by Nibai) doubles the next hit the player takes in PlayerDamage
    /// or PlayerDamage2, after which it becomes 0; no lettered card matches 0, so lettered cards
    /// are then refused until SetUp runs.
    /// </summary>
    int CheckNumber;

    /// <summary>
    /// Goes up by 1 for each card resolved in SameAction2 and by the full amount of every
    /// PlayerDamage or PlayerDamage2 hit. Judge2 uses it as the power of the Load.Hangeki
    /// follow-up, and Attack2 and Damage use it as the hit count when ex is set.
    /// </summary>
    int x;                  //点数
    int style;              //属性
    int power;              //攻撃力
    int kaisu;              //回数
    int drawPower;          //ドロー枚数
    int ougiPower;          //奥義ゲージ増加量
    int healPower;          //回復割合
    int shieldPower;        //バリア強化割合
    /// <summary>
    /// Absorbs hits in PlayerDamage. It grows by shieldPower in SameAction2 and is zeroed by
    /// ShieldDown when it breaks or when Judge2 ends the enemy phase.
    /// </summary>
    int shield;             //バリア
    int heal;               //回復OR毒
    int curse;              //呪い
    /// <summary>
    /// SetUp sets this to 1 for Cloth 14 and to 0 otherwise, and NonCursePowerUp adds to it. Curse
    /// damage applies only while it is 0 or less.
    /// </summary>
    int nonCurse;           //不幸無効
    int cure;               //状態異常回復
    int final;              //バトル終了直前効果
    /// <summary>
    /// When above 0, the next Attack2 or Damage replaces kaisu with the current x and clears this
    /// flag.
    /// </summary>
    int ex;                 //カードの2倍消費

    /// <summary>
    /// OnDrop compares this with the dropped card. If the card also matches Load.StyleNumber, the
    /// gauge gains a second 10. SetUp and TurnEnd leave it unchanged.
    /// </summary>
    int lastCardNumber;     //直前に使用したカードの時のみ有効になる効果

    /// <summary>
    /// Last roll, from 1 to 100, made in SameAction3.
    /// </summary>
    int rnd;
    int a;                  //チュートリアル用

    /// <summary>
    /// Judge2 invokes this when the enemy phase ends with no victory and no follow-up attack.
    /// </summary>
    public UnityEngine.Events.UnityAction Change;

    /// <summary>
    /// Called by DrawStepState.OnEnter at the start of each player turn. It clears x and the letter
    /// text, unlocks the letter rule and sets curse immunity from the outfit.
    /// </summary>
    public void SetUp()
    {
        x = 0;
        alftext.text = "";

        CheckNumber = 100;
        if(Load.Cloth == 14)
        {
            nonCurse = 1;
        }
        else
        {
            nonCurse = 0;
        }
    }

    /// <summary>
    /// Checks run in this order. Cloth 24 accepts any card, and Cloth 20, 30 or 32 accept any card
    /// with ninpou 1. Otherwise a card with alphabet 0 plays regardless of the lock, the first
    /// lettered card of the turn locks CheckNumber to its letter, and later lettered cards play
    /// only if their letter matches. A refused card gets no call at all.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        // GetComponent returns null when the dragged object has no CardObject, and the check below
        // ignores such drops.
        var cardObject = eventData.pointerDrag.GetComponent<CardObject>();
        if(cardObject != null)
        {
                if(Load.Cloth == 24)
                {
                    SameAction();
                    // style and Load.Phase are set before cardObject.Use(), so anything Use
                    // triggers already sees this card's style.
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    // Gauge gain example: a card whose style equals Load.StyleNumber adds 10, or
                    // 20 if its cardNumber equals the previous card's. A card of another style
                    // adds nothing.
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    // Updated for every accepted card, whatever its style, so a card of another
                    // style breaks a same-card chain.
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
                else if(Load.Cloth == 20 && cardObject.ninpou == 1)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
                else if(Load.Cloth == 30 && cardObject.ninpou == 1)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
                else if(Load.Cloth == 32 && cardObject.ninpou == 1)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
                else if(cardObject.alphabet == 0)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
                else if(CheckNumber == 100)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    alf.SetActive(true);
                    CheckNumber = cardObject.alphabet;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();

                    // Maps alphabet 1 to 6 onto A to F. Any other value leaves the badge text as
                    // it was.
                    if(cardObject.alphabet == 1)
                    {
                        alftext.text = "A";
                    }
                    else if(cardObject.alphabet == 2)
                    {
                        alftext.text = "B";
                    }
                    else if(cardObject.alphabet == 3)
                    {
                        alftext.text = "C";
                    }
                    else if(cardObject.alphabet == 4)
                    {
                        alftext.text = "D";
                    }
                    else if(cardObject.alphabet == 5)
                    {
                        alftext.text = "E";
                    }
                    else if(cardObject.alphabet == 6)
                    {
                        alftext.text = "F";
                    }
                }
                else if(CheckNumber == cardObject.alphabet)
                {
                    SameAction();
                    style = cardObject.style;
                    Load.Phase = style;
                    log.WriteLog(cardObject.cardName + "を使用した。\n");
                    Battletext(cardObject.cardName + "を使用した。");
                    if(Load.StyleNumber == cardObject.style)
                    {
                        ougiSlider.Incrase(10);
                        if(lastCardNumber == cardObject.cardNumber)
                        {
                            ougiSlider.Incrase(10);
                        }
                    }
                    lastCardNumber = cardObject.cardNumber;
                    cardObject.Use();
                }
        }
    }

    /// <summary>
    /// Shows the turn change object while a card resolves. Judge later calls PanelFalse on it when
    /// play can continue.
    /// </summary>
    public void SameAction()
    {
        turnChangeText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies a played card's non-damage effects in a fixed order, then counts the card in x and
    /// calls Judge. Heal comes before curse damage, and Judge comes last so that its HP check
    /// already sees any curse damage taken here.
    /// </summary>
    void SameAction2()
    {
        if(healPower > 0)
        {
            Heal();
        }

        // A cure clears both Load.Doku and Load.Mahi and refreshes the status panel for each one
        // it clears.
        if(cure == 1)
        {
            if(Load.Doku > 0)
            {
                Load.Doku = 0;
                statusPanel.SetUp();
            }

            if(Load.Mahi > 0)
            {
                Load.Mahi = 0;
                statusPanel.SetUp();
            }
        }

        if(ougiPower > 0)
        {
            ougiSlider.Incrase(ougiPower);
        }

        // shieldPower is added on top of any shield left from this turn. The shield icon appears
        // only once the total is positive.
        if(shieldPower > 0)
        {
            shield += shieldPower;
            if(shield > 0)
            {
                shieldImage.SetActive(true);
                shieldText.text = shield.ToString();
            }
        }

        // Load.Hangeki is armed by a style 1 card under Cloth 7, 15 or 27, by any card under Cloth
        // 29, or when Load.CardElement is 8. Judge2 turns it into a follow-up attack after the
        // enemy phase.
        if(style == 1)
        {
            if(Load.Cloth == 7 || Load.Cloth == 15 || Load.Cloth == 27)
            {
                Load.Hangeki = 1;
            }
        }

        if(Load.Cloth == 29)
        {
            Load.Hangeki = 1;
        }

        if(Load.CardElement == 8)       //ムトンマテリアル
        {
            Load.Hangeki = 1;
        }

        // Curse damage goes through PlayerDamage3, so the shield, x and status rolls do not apply.
        // It is then cleared so it fires once.
        if(nonCurse <= 0 && curse > 0)
        {
            PlayerDamage3(curse);
            WriteDamage("呪いで" + curse.ToString() + "ダメージを受けた。\n");
            curse = 0;
        }
        
        x++;
        xtext.text = "X=" + x.ToString();       //(繰り返し処理のためにここに書いています。)

        statusPanel.SetUp();

        Judge();
    }

    /// <summary>
    /// Used for cards that deal no damage. It skips every enemy area and only applies the card's
    /// other effects.
    /// </summary>
    public void NonAttack()
    {
        SameAction2();
    }

    /// <summary>
    /// Cloth 17 or 27 with style 1 always hits all enemies via Attack2. In three-enemy mode
    /// (Load.CardMode 50), Attack1 asks for a target whenever two or more of eArea1 to eArea3 still
    /// hold enemies. In every other case Attack2 runs, which hits the single remaining area or
    /// eArea4.
    /// </summary>
    public void Attack()
    {
        if(Load.Cloth == 17 && style == 1)
        {
            Attack2();
        }
        else if(Load.Cloth == 27 && style == 1)
        {
            Attack2();
        }
        else if(Load.CardMode == 50)
        {
            if(eArea1.Enemy.Count > 0 && eArea2.Enemy.Count > 0)
            {
                Attack1();
            }
            else if(eArea1.Enemy.Count > 0 && eArea3.Enemy.Count > 0)
            {
                Attack1();
            }
            else if(eArea2.Enemy.Count > 0 && eArea3.Enemy.Count > 0)
            {
                Attack1();
            }
            else
            {
                Attack2();
            }
        }
        else
        {
            Attack2();
        }
    }

    /// <summary>
    /// Stops here and waits for a target choice. Resolution continues in Damage(number).
    /// </summary>
    public void Attack1()
    {
        turnChangeText.PanelFalse();
        enemyPanel.SetActive(false);
        gardPanel.SetActive(true);
    }

    /// <summary>
    /// Each living enemy area takes power * kaisu. For example, power 30 and kaisu 2 deal 60 to
    /// each. With ex set and x at 4, kaisu becomes 4 and each area takes 120.
    /// </summary>
    public void Attack2()
    {
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Attack();

        if(ex > 0)
        {
            kaisu = x;
            ex = 0;
        }

        if(Load.CardMode == 50)
        {
            if(eArea1.Enemy.Count > 0)
            {
                eArea1.Damage(power * kaisu);
            }

            if(eArea2.Enemy.Count > 0)
            {
                eArea2.Damage(power * kaisu);
            }

            if(eArea3.Enemy.Count > 0)
            {
                eArea3.Damage(power * kaisu);
            }
        }
        else
        {
            eArea4.Damage(power * kaisu);
        }

        // power is cleared so the next card's PowerUp calls start from 0. kaisu keeps its value
        // until KaisuUp or ex changes it.
        power = 0;
        SameAction2();
    }

    /// <summary>
    /// Same damage as Attack2, but it does not apply ex or call SameAction2, so the follow-up
    /// neither counts as a card nor calls Judge. Judge2 re-checks the result itself.
    /// </summary>
    void Attack3()       //反撃用
    {
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Attack();

        Load.Phase = 1;

        if(Load.CardMode == 50)
        {
            if(eArea1.Enemy.Count > 0)
            {
                eArea1.Damage(power * kaisu);
            }

            if(eArea2.Enemy.Count > 0)
            {
                eArea2.Damage(power * kaisu);
            }

            if(eArea3.Enemy.Count > 0)
            {
                eArea3.Damage(power * kaisu);
            }
        }
        else
        {
            eArea4.Damage(power * kaisu);
        }

        power = 0;
    }

    /// <summary>
    /// Deals power * kaisu to the chosen area 1, 2 or 3. Any other number deals no damage, but the
    /// card's other effects still resolve.
    /// </summary>
    public void Damage(int number)
    {
        enemyPanel.SetActive(true);
        gardPanel.SetActive(false);

        turnChangeText.gameObject.SetActive(true);

        if(ex > 0)
        {
            kaisu = x;
            ex = 0;
        }

        if(number == 1)
        {
            eArea1.Damage(power * kaisu);
        }
        else if(number == 2)
        {
            eArea2.Damage(power * kaisu);
        }
        else if(number == 3)
        {
            eArea3.Damage(power * kaisu);
        }

        power = 0;
        SameAction2();
    }

    /// <summary>
    /// The shield takes the hit first. Example: shield 10 and a hit of 15 leave -5, which is
    /// flipped to an overflow of 5 that is taken from Load.HP, and the shield is cleared. An exact
    /// break (shield 10, hit 10) costs no HP and leaves a pending Nibai doubling unused. Only the
    /// overflow is doubled by Nibai.
    /// </summary>
    public void PlayerDamage(int number)            //通常(攻撃バリア多段)
    {
        if(shield > 0)
        {
            shield -= number;
            if(shield <= 0)
            {
                shield *= - 1;
                if(shield == 0)
                {
                    WriteDamage("バリアが壊れた。\n");
                    AudioManager.GetInstance().PlaySound(9);
                }
                else
                {
                    if(CheckNumber == 500)
                    {
                        CheckNumber = 0;
                        pArea.Damage2();
                        shield = shield * 2;
                    }
                    else
                    {
                        pArea.Damage();
                    }
                    WriteDamage("バリアが壊れて、" + shield.ToString() + "ダメージを受けた。\n");
                    // Status rolls happen only when HP is actually lost, not when the shield
                    // absorbs the whole hit.
                    SameAction3();
                }
                Load.HP -= shield;
                if(Load.HP < 0)
                {
                    Load.HP = 0;
                }

                ShieldDown();
            }
            else
            {
                AudioManager.GetInstance().PlaySound(9);
                shieldText.text = shield.ToString();
            }
        }
        else
        {
            if(CheckNumber == 500)
            {
                CheckNumber = 0;
                pArea.Damage2();
                number = number * 2;
            }
            else
            {
                pArea.Damage();
            }
            Load.HP -= number;
            if(Load.HP < 0)
            {
                Load.HP = 0;
            }

            WriteDamage("あなたは" + number.ToString() + "ダメージを受けた。\n");
            SameAction3();
        }

        // x grows by the full hit even when the shield absorbed it, which feeds the Load.Hangeki
        // follow-up power.
        x += number;
        hpSlider.ChangeHP();
    }

    /// <summary>
    /// Takes a single hit that ignores the shield. Under Cloth 10, 22, 26 or 35 the hit goes
    /// through PlayerDamage instead, so the shield applies.
    /// </summary>
    public void PlayerDamage2(int number)            //通常(一度のみ)
    {
        if(Load.Cloth == 10 || Load.Cloth == 22 || Load.Cloth == 26 || Load.Cloth == 35)     //多段を一度と扱うやつ
        {
            PlayerDamage(number);
        }
        else
        {
            if(CheckNumber == 500)
            {
                CheckNumber = 0;
                pArea.Damage2();
                number = number * 2;
            }
            else
            {
                pArea.Damage();
            }
            Load.HP -= number;
            if(Load.HP < 0)
            {
                Load.HP = 0;
            }
            WriteDamage("あなたは" + number.ToString() + "ダメージを受けた。\n");
            SameAction3();

            x += number;
            hpSlider.ChangeHP();
        }
    }

    /// <summary>
    /// Takes HP only and clamps it at 0. There is no shield, no Nibai doubling, no status roll and
    /// no change to x.
    /// </summary>
    void PlayerDamage3(int number)   //特殊(一度のみにつき固定通常と何ら変わらないやつ(状態異常とか))
    {
        Load.HP -= number;
        if(Load.HP < 0)
        {
            Load.HP = 0;
        }

        hpSlider.ChangeHP();
    }

    /// <summary>
    /// Uses style as set by Style() or by the last card played. Style 1 has a 50% chance to set
    /// Load.Doku and style 2 a 50% chance to set Load.Mahi. Style is then reset to 0, so further
    /// hits do not roll again until Style is called. Cloth 11, 21 or 33 skip both rolls and leave
    /// style as it is.
    /// </summary>
    void SameAction3()
    {
        if(Load.Cloth == 11 || Load.Cloth == 21 || Load.Cloth == 33)
        {
            //何もしない
        }
        else if(style == 1)   //剣属性なら50%で毒
        {
            style = 0;
            // Reseeds Unity's shared generator from the clock's millisecond value (0 to 999)
            // before each roll.
            Random.InitState(System.DateTime.Now.Millisecond);
            // The integer Range excludes its upper bound, so this gives 1 to 100, and 50 or less
            // is a 50% chance.
            rnd = Random.Range(1, 101);

            if(rnd <= 50)
            {
                Load.Doku = 1;
                statusPanel.SetUp();
                WriteDamage("あなたは毒状態になった。\n");
            }
        }
        else if(style == 2)   //魔属性なら50%で麻痺
        {
            style = 0;

            if(Load.Cloth == 5 || Load.Cloth == 26)     //暗黒モードは対象外
            {

            }
            else
            {
                Random.InitState(System.DateTime.Now.Millisecond);
                rnd = Random.Range(1, 101);

                if(rnd <= 50)
                {
                    Load.Mahi = 1;
                    statusPanel.SetUp();
                    WriteDamage("あなたは麻痺状態になった。\n");
                }
            }
        }
    }

    /// <summary>
    /// The percentage is worked out with integer division. For example, MaxHP 85 and healPower 10
    /// give 8. The result is capped at MaxHP, but the log still shows the full uncapped amount.
    /// </summary>
    void Heal()
    {
        if(power == 0)      //強化時音無し
        {
            AudioManager.GetInstance().PlaySound(7);
        }

        heal = Load.MaxHP * healPower / 100;
        WriteDamage("あなたは" + heal.ToString() + "回復した。\n");
        heal = heal + Load.HP;
        if(Load.MaxHP <= heal)
        {
            Load.HP = Load.MaxHP;
        }
        else
        {
            Load.HP = heal;
        }

        hpSlider.ChangeHP();
    }

    /// <summary>
    /// Takes 2 HP per call while Load.Doku is 1. Every draw path calls it once per card drawn.
    /// </summary>
    public void Poison()
    {
        if(Load.Doku == 1)
        {
            PlayerDamage3(2);
        }
    }

    /// <summary>
    /// Draws up to drawPower cards without the hand going over 8, refilling the deck from the
    /// discard pile whenever it runs out. Nothing is drawn if both piles are empty or the hand
    /// already holds 8. With 7 in hand, one card is drawn. A draw of 3 is cut to 2 when only 2
    /// cards remain in total or the hand holds 6, and to 1 when only 1 remains.
    /// </summary>
    public async void Draw()
    {
        if(deck.Cards.Count == 0 && disCard.Cards.Count == 0)
        {
            
        }
        else if(hand.Cards.Count >= 8)
        {

        }
        else if(hand.Cards.Count == 7)
        {
            // The discard pile is moved back and shuffled only when the deck is empty right before
            // a draw.
            if(deck.IsEmpty)
            {
                disCard.ReturnAllTo(deck);
                deck.Shuffle();
            }
            await deck.Draw().MoveTo(hand);
            Poison();
        }
        else
        {
            if(drawPower == 3 && deck.Cards.Count + disCard.Cards.Count == 2)
            {
                for(int a = 0; a < 2; a++)
                {
                    if(deck.IsEmpty)
                    {
                        disCard.ReturnAllTo(deck);
                        deck.Shuffle();
                    }
                    await deck.Draw().MoveTo(hand);
                    Poison();
                }
            }
            else if(drawPower == 3 && deck.Cards.Count + disCard.Cards.Count == 1)
            {
                if(deck.IsEmpty)
                {
                    disCard.ReturnAllTo(deck);
                    deck.Shuffle();
                }
                await deck.Draw().MoveTo(hand);
                Poison();
            }
            else if(drawPower == 3 && hand.Cards.Count == 6)
            {
                for(int a = 0; a < 2; a++)
                {
                    if(deck.IsEmpty)
                    {
                        disCard.ReturnAllTo(deck);
                        deck.Shuffle();
                    }
                    await deck.Draw().MoveTo(hand);
                    Poison();
                }
            }
            else if(drawPower == 2 && deck.Cards.Count + disCard.Cards.Count == 1)
            {
                if(deck.IsEmpty)
                {
                    disCard.ReturnAllTo(deck);
                    deck.Shuffle();
                }
                await deck.Draw().MoveTo(hand);
                Poison();
            }
            else
            {
                for(int a = 0; a < drawPower; a++)
                {
                    if(deck.IsEmpty)
                    {
                        disCard.ReturnAllTo(deck);
                        deck.Shuffle();
                    }
                    await deck.Draw().MoveTo(hand);
                    Poison();
                }
            }
        }

        // drawPower is zeroed before Judge; otherwise Judge's drawPower branch would call Draw
        // again.
        drawPower = 0;
        Judge();
    }

    /// <summary>
    /// Checks in priority order. At 0 HP it loads GameOver after 1s. When every enemy area is
    /// empty, it stops the BGM, finishes the piles and leaves after 2.5s. A pending final effect
    /// ends the turn (directly in three-enemy mode, after 1s otherwise). A pending draw runs Draw,
    /// which calls Judge again. Otherwise it hides the turn change panel.
    /// </summary>
    public void Judge()
    {
        if(Load.CardMode == 50)
        {
            if(Load.HP <= 0)
            {
                // Invoke looks the method up by its string name, so renaming Delay3, Delay, Delay2
                // or Delay5 makes these calls quietly do nothing.
                Invoke("Delay3", 1.0f);
            }
            else if(eArea1.IsEmpty && eArea2.IsEmpty && eArea3.IsEmpty)
            {
                AudioManager.GetInstance().StopBGM();
                AudioManager.GetInstance().PlayIntro(0);
                hand.Finish();
                disCard.Finish();
                deck.Finish();

                Invoke("Delay", 2.5f);
            }
            else if(final > 0)
            {
                final = 0;
                turnEnd.OnClick();
            }
            else if(drawPower > 0)
            {
                Draw();
            }
            else
            {
                turnChangeText.PanelFalse();
            }
        }
        else
        {
            if(Load.HP <= 0)
            {
                Invoke("Delay3", 1.0f);
            }
            else if(eArea4.IsEmpty)
            {
                AudioManager.GetInstance().StopBGM();
                AudioManager.GetInstance().PlayIntro(0);
                hand.Finish();
                disCard.Finish();
                deck.Finish();

                Invoke("Delay2", 2.5f);
            }
            else if(final > 0)
            {
                final = 0;
                Invoke("Delay5", 1.0f);
            }
            else if(drawPower > 0)
            {
                Draw();
            }
            else
            {
                turnChangeText.PanelFalse();
            }
        }
    }

    /// <summary>
    /// Runs after the enemy phase and checks defeat first, then victory. An armed Load.Hangeki with
    /// x above 0 hits every living enemy with power x and kaisu 1; for example, x 7 deals 7 to
    /// each. It then clears Load.Hangeki and runs again after 1s. That second pass either catches
    /// the victory or ends the phase: it drops the shield and invokes Change.
    /// </summary>
    public void Judge2()
    {
        if(Load.HP <= 0)
        {
            Invoke("Delay3", 1.0f);
        }
        else if(Load.CardMode == 50)
        {
            if(eArea1.IsEmpty && eArea2.IsEmpty && eArea3.IsEmpty)
            {
                AudioManager.GetInstance().StopBGM();
                AudioManager.GetInstance().PlayIntro(0);
                hand.Finish();
                disCard.Finish();
                deck.Finish();

                Invoke("Delay", 2.5f);
            }
            else if(Load.Hangeki > 0 && x > 0)
            {
                WriteDamage("反撃発動\n");
                power = x;
                kaisu = 1;     //強化反映(秘拳)
                Attack3();
                Load.Hangeki = 0;
                statusPanel.SetUp();
                // The re-run finds Load.Hangeki at 0, so only one follow-up happens per enemy
                // phase.
                Invoke("Judge2", 1.0f);
            }
            else
            {
                ShieldDown();
                Load.Hangeki = 0;
                statusPanel.SetUp();
                Change?.Invoke();
            }
        }
        else
        {
            if(eArea4.IsEmpty)
            {
                AudioManager.GetInstance().StopBGM();
                AudioManager.GetInstance().PlayIntro(0);
                hand.Finish();
                disCard.Finish();
                deck.Finish();

                Invoke("Delay2", 2.5f);
            }
            else if(Load.Hangeki > 0 && x > 0)
            {
                WriteDamage("反撃発動\n");
                power = x;
                kaisu = 1;     //強化反映(秘拳)
                Attack3();
                Load.Hangeki = 0;
                statusPanel.SetUp();
                Invoke("Judge2", 1.0f);
            }
            else
            {
                ShieldDown();
                Load.Hangeki = 0;
                statusPanel.SetUp();
                Change?.Invoke();
            }
        }
    }

    /// <summary>
    /// Used after a three-enemy victory. When Load.Scene is 0 it resets Load.Hangeki, sets
    /// Load.Phase to 2 and loads Map; any other scene value goes to Tutorial.
    /// </summary>
    void Delay()        //マップ移行
    {
        if(Load.Scene == 0)
        {
            Load.Hangeki = 0;
            Load.Phase = 2;
            SceneManager.LoadScene("Map");
        }
        else
        {
            SceneManager.LoadScene("Tutorial");
        }
    }

    /// <summary>
    /// Used after an eArea4 victory. On Load.Floor 2 it loads Taiken; otherwise it moves to the
    /// next floor with Load.Phase 3 and returns to Map.
    /// </summary>
    void Delay2()
    {
        if(Load.Floor == 2)
        {
            SceneManager.LoadScene("Taiken");
        }
        else
        {
            Load.Hangeki = 0;
            Load.Floor++;
            Load.Phase = 3;
            SceneManager.LoadScene("Map");
        }
    }

    void Delay3()
    {
        SceneManager.LoadScene("GameOver");
    }

    /// <summary>
    /// Entry point used by EnemyStepState once all enemies have acted, giving a 0.5s pause before
    /// Judge2.
    /// </summary>
    public void Delay4()
    {
        Invoke("Judge2", 0.5f);   
    }

    void Delay5()       //オートターンエンド
    {
        turnEnd.OnClick();   
    }

    /// <summary>
    /// Clears the values that must not carry into the next turn. The shield is cleared by Judge2,
    /// and the letter lock by SetUp at the next turn.
    /// </summary>
    public void TurnEnd()  //ターンエンドの最後にリセットするやつ
    {
        alf.SetActive(false);
        x = 0;
        xtext.text = "X=" + x.ToString();
        power = 0;

        style = 0;
        Load.CardElement = 0;
    }

    /// <summary>
    /// The first call shows the tutorial object, and the second calls Second before showing it.
    /// Later calls do nothing, because the counter a only grows.
    /// </summary>
    public void Tutorial()
    {
        a++;
        if(a <= 2)
        {
            if(a == 2)
            {
                tuto.Second();
            }

            tuto.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Marks the next player hit in PlayerDamage or PlayerDamage2 to be doubled.
    /// </summary>
    public void Nibai()
    {
        CheckNumber = 500;
    }

    public void WriteDamage(string damage)
    {
        log.WriteLog(damage);
    }

    /// <summary>
    /// Adds number to power, and only when number is positive adds outfit bonuses. Example: number
    /// 40 with CardElement 1 under Cloth 1 gives 140. Number 20 with style 1 under Cloth 15 gives
    /// 50. A zero or negative number is added with no bonus.
    /// </summary>
    public void PowerUp(int number)
    {
        power += number;
        if(number > 0)
        {
            if(Load.CardElement == 1)       //剣属性上昇
            {
                if(Load.Cloth == 1)
                {
                    power += 100;
                }
                else if(Load.Cloth == 34)
                {
                    power += 20;
                }
            }
            else if(Load.CardElement == 2)  //魔属性上昇
            {
                if(Load.Cloth == 2)
                {
                    power += 100;
                }
                else if(Load.Cloth == 35)
                {
                    power += 20;
                }
            }
            else if(Load.CardElement == 3) //聖属性上昇
            {
                if(Load.Cloth == 3)
                {
                    power += 100;
                }
                else if(Load.Cloth == 35)
                {
                    power += 20;
                }
            }
            else if(Load.CardElement == 4)  //無属性上昇
            {
                if(Load.Cloth == 4)
                {
                    power += 50;
                }
                else if(Load.Cloth == 14)
                {
                    power += 100;
                }
            }
            else if(Load.CardElement == 5)  //通常属性上昇
            {
                if(Load.Cloth == 5 || Load.Cloth == 26 || Load.Cloth == 34)
                {
                    power += 20;
                }
            }

            // Style-based bonuses depend on the style already stored, so they assume OnDrop or
            // Style set it first.
            if(Load.Cloth == 6 || Load.Cloth == 15 || Load.Cloth == 28 || Load.Cloth == 29)
            {
                if(style == 1)
                {
                    power += 30;
                }
            }
            else if(Load.Cloth == 8 || Load.Cloth == 18 || Load.Cloth == 31)
            {
                if(style == 2)
                {
                    power += 10;
                }
            }
            else if(Load.Cloth == 16 || Load.Cloth == 27)
            {
                if(style == 1)
                {
                    power += 50;
                }
            }
            else if(Load.Cloth == 19 || Load.Cloth == 30)
            {
                if(style == 2)
                {
                    power += 30;
                }
            }
            else if(Load.Cloth == 32)
            {
                power += 50;
            }
        }
    }

    public void KaisuUp(int number)
    {
        kaisu = number;
    }

    /// <summary>
    /// A draw of 0 becomes 1 under Cloth 28 with style 1, Cloth 31 with style 2, or Cloth 34 with
    /// style 3. Each outfit can match only one of these checks.
    /// </summary>
    public void DrawPowerUp(int number)
    {
        drawPower = number;
        if(Load.Cloth == 28 && style == 1 && drawPower == 0)
        {
            drawPower++;
        }
        if(Load.Cloth == 31 && style == 2 && drawPower == 0)
        {
            drawPower++;
        }
        if(Load.Cloth == 34 && style == 3 && drawPower == 0)
        {
            drawPower++;
        }
    }

    /// <summary>
    /// Cloth 29 with style 1 adds 15, so an input of 10 becomes a gauge gain of 25 in SameAction2.
    /// </summary>
    public void OugiPowerUp(int number)
    {
        ougiPower = number;
        if(Load.Cloth == 29 && style == 1)
        {
            ougiPower += 15;
        }
    }

    /// <summary>
    /// Sets the heal percentage. Style 3 under Cloth 21, 22 or 33 adds 3 points, so an input of 10
    /// with MaxHP 100 heals 13.
    /// </summary>
    public void HealPowerUp(int number)
    {
        healPower = number;
        if(style == 3)
        {
            if(Load.Cloth == 21 || Load.Cloth == 22 || Load.Cloth == 33)
            {
                healPower += 3;
            }
        }
    }

    /// <summary>
    /// Style 3 adds 30 under Cloth 23 or 50 under Cloth 33. Cloth 35 adds 30 for any style, so an
    /// input of 20 becomes 50.
    /// </summary>
    public void ShieldPowerUp(int number)
    {
        shieldPower = number;
        if(style == 3)
        {
            if(Load.Cloth == 23)
            {
                shieldPower += 30;
            }
            else if(Load.Cloth == 33)
            {
                shieldPower += 50;
            }
        }
        if(Load.Cloth == 35)
        {
            shieldPower += 30;
        }
    }

    void ShieldDown()
    {
        shield = 0;
        shieldText.text = "";
        shieldImage.SetActive(false);
    }

    public void CursePowerUp(int number)
    {
        curse = number;
    }

    /// <summary>
    /// Adds rather than sets, so it stacks on the 1 that SetUp gives Cloth 14 until the next SetUp.
    /// </summary>
    public void NonCursePowerUp(int number)
    {
        nonCurse += number;
    }

    public void CurePowerUp(int number)
    {
        cure = number;
    }

    /// <summary>
    /// A positive value makes the next Judge end the player turn.
    /// </summary>
    public void FinalPowerUp(int number)
    {
        final = number;
    }

    public void ExPowerUp(int number)
    {
        ex = number;
    }

    /// <summary>
    /// Also sets Load.Phase, and SameAction3 reads this style for its status roll.
    /// </summary>
    public void Style(int number)
    {
        style = number;
        Load.Phase = number;
    }

    /// <summary>
    /// The parameter hides the log field, so this only sets battletext and writes nothing to the
    /// log.
    /// </summary>
    public void Battletext(string log)
    {
        battletext.text = log;
    }
}
