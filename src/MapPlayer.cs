/*
 * Drives the character's Animator: Damage and Attack fire triggers with a sound chosen by
 * Load.StyleNumber, and Attack2 can be awaited until the attack animation ends. Update caches the
 * base layer state only in the scene named Battle and only once Start has fetched the Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Cysharp.Threading.Tasks;

public class MapPlayer : MonoBehaviour
{
    Animator animator;
    AnimatorStateInfo stateInfo;

    void Start()
    {
        gameObject.name = "MapPlayer";
        animator = GetComponent<Animator>();
    }
    void Update()
    {
        if(SceneManager.GetActiveScene().name == "Battle" && animator)
        {
            stateInfo = this.animator.GetCurrentAnimatorStateInfo(0);
        }
    }

    public void Damage()
    {
        this.animator.SetTrigger("Hit");
        AudioManager.GetInstance().PlaySound(5);
    }

    public void Attack()
    {
        this.animator.SetTrigger("At");
        AtSE();
    }
    
    public async UniTask Attack2()
    {
        animator.SetTrigger("At");
        AtSE();
        // The one-frame delay lets the trigger's transition show in stateInfo; waiting at once
        // could read the previous state's normalizedTime, already 1 or more, and end immediately.
        await UniTask.DelayFrame(1);
        await UniTask.WaitUntil(() => stateInfo.normalizedTime >= 1);
    }

    void AtSE(){
        if (Load.StyleNumber == 1)
        {
            AudioManager.GetInstance().PlaySound(2);
        }
        else if (Load.StyleNumber == 2)
        {
            AudioManager.GetInstance().PlaySound(3);
        }else if (Load.StyleNumber == 3)
        {
            AudioManager.GetInstance().PlaySound(4);
        }
    }
}
