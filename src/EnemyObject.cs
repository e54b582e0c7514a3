/*
 * Holds one enemy's battle stats and drives its animations. Set copies a stat record and applies
 * the mode and clothing multipliers, Damage and Heal change hit points and fire animator triggers,
 * and Attack fires its trigger and waits until the animation is mostly played. Set has to run
 * first, because it is where the Animator used by the other methods is fetched.
 */
using UnityEngine;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

public class EnemyObject : MonoBehaviour
{
    [SerializeField] string ename;
    [SerializeField] int number;
    [SerializeField] int hp;
    [SerializeField] int attackPower;
    [SerializeField] int healPower;
    [SerializeField] int element;
    [SerializeField] int attackElement;
    [SerializeField] int keikenchi;
    [SerializeField] int gold;
    [SerializeField] int actionType;

    Animator animator;
    AnimatorStateInfo stateInfo;

    public string Ename { get => ename; }
    public int Hp { get => hp; }
    public int AttackPower { get => attackPower; }
    public int Element { get => element; }
    public int Keikenchi { get => keikenchi; }
    public int ActionType { get => actionType; }
    public int AttackElement { get => attackElement; }
    public int Gold { get => gold; }
    public int Number { get => number; }
    public int HealPower { get => healPower; }

    /// <summary>
    /// Caches the state every frame so Attack's wait condition can read it; during a transition it
    /// is the state being entered. Skipped until Set has fetched the Animator.
    /// </summary>
    void Update()
    {
        if (animator)
        {
            stateInfo = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0) : animator.GetCurrentAnimatorStateInfo(0);
        }
    }

    public void Set(EnemyBase enemyBase)
    {
        animator = GetComponent<Animator>();

        ename = enemyBase.EnemyName;
        number = enemyBase.Number;
        hp = enemyBase.Hp;
        attackPower = enemyBase.AttackPower;
        healPower = enemyBase.HealPower;
        element = enemyBase.Element;
        attackElement = enemyBase.AttackElement;
        keikenchi = enemyBase.Keikenchi;
        gold = enemyBase.Gold;
        actionType = enemyBase.ActionType;

        // Mode 2 raises hit points by half using integer math, multiplying before dividing so the
        // fraction survives: 15 becomes 45 and then 22, with the remainder dropped.
        if(Load.ModeNumber == 2)
        {
            hp *= 3;
            hp /= 2;
        }

        // Load.Cloth holds one value, so at most one of the experience and gold boosts below
        // applies. Both use the same times-three, divide-by-two step.
        if (Load.Cloth == 12)
        {
            keikenchi *= 3;
            keikenchi /= 2;
        }
        if (Load.Cloth == 13)
        {
            gold *= 3;
            gold /= 2;
        }



    }

    public void EAreaSet(int number)
    {
        transform.name = "Enemy" + number.ToString();
    }

    /// <summary>
    /// Hit points at zero or below destroy the object and return before the Hit trigger, so no
    /// animator call is made on a dying enemy.
    /// </summary>
    public void Damage(int number)
    {
        hp -= number;

        if(hp <= 0)
        {
            Destroy(gameObject);
            return;
        }

        animator.SetTrigger("Hit");
    }

    public void Heal(int number)
    {
        hp += number;
        S();
    }

    public async UniTask Attack()
    {
        animator.SetTrigger("At");

        // Waiting one frame lets Update refresh stateInfo after the trigger, so the check below
        // does not read a value cached before the attack began. The await finishes once the
        // animation reaches 70 percent of its normalized time.
        await UniTask.DelayFrame(1);
        await UniTask.WaitUntil(() => stateInfo.normalizedTime >= 0.7f);
    }
    public void S()
    {
        animator.SetTrigger("S");
        AudioManager.GetInstance().PlaySound(7);
    }
}
