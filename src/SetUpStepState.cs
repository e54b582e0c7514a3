/*
 * Prepares a battle on entry and wires the events that move it to the draw step or, on turn end,
 * to the enemy step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetUpStepState : BattleStateBase
{
    public SetUpStepState(BattleSystem battleSystem) : base(battleSystem)
    {
    }

    public override void OnEnter()
    {
        // Modes below 100 and above 100 reset CardMode to 50; exactly 100 keeps its value and uses
        // SetUp2.
        if (Load.CardMode < 100)
        {
            Load.CardMode = 50;
            Owner.EnemyGenerator.SetUp();
        }
        else if(Load.CardMode == 100)
        {
            Owner.EnemyGenerator.SetUp2();
        }
        else
        {
            Load.CardMode = 50;
            Owner.EnemyGenerator.SetUp3();
        }
        Owner.Deck.Setup();
        Owner.DisCard.Setup();
        Owner.PArea.SetUp();
        // Handlers are added with += on every entry, and nothing here removes them.
        Owner.TurnEnd.OnTurnEnd += ChangeState2;
        Owner.Area.Change += ChangeState;
        Owner.TurnChangeText.Delay += ChangeState;
        Owner.TurnChangeText.SetUp();
    }

    private void ChangeState()
    {
        Owner.ChangeState(Owner.DrawStepState);
    }

    private void ChangeState2()
    {
        Owner.ChangeState(Owner.EnemyStepState);
        Owner.Hand.DiscardAllTo(Owner.DisCard);
        Owner.Area.TurnEnd();
    }
}
