/*
 * Runs a turn as a state machine. Start builds one instance of each state, enters the setup state,
 * and Update forwards every frame to the current state. DrawStepState draws the turn's hand and
 * moves to SelectStepState, which only calls Area.Judge. EnemyStepState lets each enemy area act
 * and poison in turn, then has Area schedule Judge2. The serialized scene objects are exposed
 * through read-only properties so the states reach them through Owner.
 */
using UnityEngine;

public class BattleSystem : MonoBehaviour
{
    /// <summary>
    /// Each state is created once in Start and reused, so any field a state holds lasts from turn
    /// to turn.
    /// </summary>
    SetUpStepState setUpStepState;
    DrawStepState drawStepState;
    SelectStepState selectStepState;
    BattleStateBase currentState;
    EnemyStepState enemyStepState;

    [SerializeField]
    Deck deck;
    public DrawStepState DrawStepState
    {
        get { return drawStepState; }
    }

    [SerializeField]
    Hand hand;
    public Deck Deck
    {
        get { return deck; }
    }
    public Hand Hand
    {
        get { return hand; }
    }

    [SerializeField]
    TurnChangeText turnChangeText;
    public TurnChangeText TurnChangeText
    {
        get { return turnChangeText; }
    }

    [SerializeField]
    DisCard disCard;

    [SerializeField]
    TurnEnd turnEnd;

    [SerializeField]
    Log log;

    [SerializeField]
    Area area;

    [SerializeField]
    PArea pArea;

    [SerializeField]
    EArea1 earea1;
    [SerializeField]
    EArea2 earea2;
    [SerializeField]
    EArea3 earea3;
    [SerializeField]
    EArea4 earea4;

    [SerializeField]
    EnemyGenerator enemyGenerator;

    public EnemyStepState EnemyStepState
    {
        get { return enemyStepState; }
    }
    public DisCard DisCard
    {
        get { return disCard; }
    }
    public SelectStepState SelectStepState
    {
        get { return selectStepState; }
    }
    public TurnEnd TurnEnd
    {
        get { return turnEnd; }
    }
    public Log Log
    {
        get { return log; }
    }
    public Area Area
    {
        get { return area; }
    }
    public EnemyGenerator EnemyGenerator
    {
        get { return enemyGenerator; }
    }
    public PArea PArea
    {
        get { return pArea; }
    }
    public EArea1 EArea1
    {
        get { return earea1; }
    }
    public EArea2 EArea2
    {
        get { return earea2; }
    }
    public EArea3 EArea3
    {
        get { return earea3; }
    }
    public EArea4 EArea4
    {
        get { return earea4; }
    }

    void Start()
    {
        setUpStepState = new SetUpStepState(this);
        drawStepState = new DrawStepState(this);
        selectStepState = new SelectStepState(this);
        enemyStepState = new EnemyStepState(this);

        ChangeState(setUpStepState);
    }

    /// <summary>
    /// Only calls OnEnter on the new state; the old state's OnExit is not called here.
    /// </summary>
    public void ChangeState(BattleStateBase newState)
    {
        currentState = newState;
        currentState.OnEnter();
    }

    void Update()
    {
        currentState.OnUpdate();
    }
}

/// <summary>
/// The hooks are empty by default, so a state overrides only the ones it needs.
/// </summary>
public class BattleStateBase
{
    protected BattleSystem Owner;

    public BattleStateBase(BattleSystem owner)
    {
        Owner = owner;
    }

    public virtual void OnEnter()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void OnExit()
    {

    }
}

public class DrawStepState : BattleStateBase
{
    /// <summary>
    /// Base draw count. The instance is reused, so OnEnter restores this value after every turn's
    /// changes.
    /// </summary>
    int c = 5;

    public DrawStepState(BattleSystem battleSystem)
        : base(battleSystem) { }

    /// <summary>
    /// async void, so ChangeState to SelectStepState runs only after the last awaited draw has
    /// finished.
    /// </summary>
    public async override void OnEnter()
    {
        await Owner.TurnChangeText.ShowMessage("YOUR TURN");
        Owner.Log.WriteTurn("【あなたのターン");
        Owner.Area.SetUp();

        // Load.Scene 0 uses the deck-size rules below, and any other scene draws exactly two
        // cards.
        if(Load.Scene == 0)
        {
            // A deck of fewer than 5 cards draws Load.DeckCount cards, with no Cloth 25 bonus and
            // no Load.Mahi penalty.
            if(Load.DeckCount < 5)
            {
                for(int a = 0; a < Load.DeckCount; a++)
                {
                    if(Owner.Deck.IsEmpty)
                    {
                        Owner.DisCard.ReturnAllTo(Owner.Deck);
                        Owner.Deck.Shuffle();
                    }
                    await Owner.Deck.Draw().MoveTo(Owner.Hand);
                    Owner.Area.Poison();
                }
            }
            else
            {
                // Cloth 25 draws 7 from a deck of 7 or more, or 6 from a deck of 6.
                if(Load.Cloth == 25)
                {
                    if(Load.DeckCount >= 7)
                    {
                        c = c + 2;
                    }
                    else if(Load.DeckCount >= 6)
                    {
                        c = c + 1;
                    }
                }

                // Load.Mahi costs one card, so Cloth 25 with a deck of 6 draws 5.
                if(Load.Mahi == 1)
                {
                    c = c - 1;
                }

                for(int a = 0; a < c; a++)
                {
                    if(Owner.Deck.IsEmpty)
                    {
                        Owner.DisCard.ReturnAllTo(Owner.Deck);
                        Owner.Deck.Shuffle();
                    }
                    await Owner.Deck.Draw().MoveTo(Owner.Hand);
                    Owner.Area.Poison();
                }
            }
            c = 5;
        }
        else
        {
            for(int a = 0; a < 2; a++)
            {
                if(Owner.Deck.IsEmpty)
                {
                    Owner.DisCard.ReturnAllTo(Owner.Deck);
                    Owner.Deck.Shuffle();
                }
                await Owner.Deck.Draw().MoveTo(Owner.Hand);
                    Owner.Area.Poison();
            }
        }

        Owner.ChangeState(Owner.SelectStepState);
    }
}

public class EnemyStepState : BattleStateBase
{
    public EnemyStepState(BattleSystem battleSystem)
        : base(battleSystem) { }

    /// <summary>
    /// Areas act strictly in order, each awaited, with its Poison right after. In three-enemy mode
    /// all three areas are called whether or not they still hold enemies. Delay4 then runs Judge2
    /// 0.5s later.
    /// </summary>
    public async override void OnEnter()
    {
        await Owner.TurnChangeText.ShowMessage2("ENEMY TURN");
        Owner.Log.WriteLog("【敵のターン】\n");

        if(Load.CardMode == 50)
        {
            await Owner.EArea1.Action();
            Owner.EArea1.Poison();
            await Owner.EArea2.Action();
            Owner.EArea2.Poison();
            await Owner.EArea3.Action();
            Owner.EArea3.Poison();
            Owner.Area.Delay4();
        }
        else
        {
            await Owner.EArea4.Action();
            Owner.EArea4.Poison();
            Owner.Area.Delay4();
        }
    }
}

public class SelectStepState : BattleStateBase
{
    public SelectStepState(BattleSystem battleSystem)
        : base(battleSystem) { }

    /// <summary>
    /// Scene 1 shows the tutorial hint first. Judge then either ends the battle, finishes pending
    /// effects, or hides the turn change panel.
    /// </summary>
    public override void OnEnter()
    {
        if(Load.Scene == 1)
        {
            Owner.Area.Tutorial();
        }

        Owner.Area.Judge();
    }

    public override void OnUpdate()
    {

    }
}
