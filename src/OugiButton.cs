/*
 * Fires the chosen style's special move. The click sets the area style from Load.StyleNumber,
 * hides the button, resets the slider and zeroes the area's power-up values, and Delay runs the
 * move one second later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class OugiButton : MonoBehaviour
{
    [SerializeField]
    private OugiSlider ougiSlider;

    [SerializeField]
    private Area area;

    public void Onclick()
    {
        if(Load.StyleNumber == 1)
        {
            area.Style(1);
        }
        else if (Load.StyleNumber == 2)
        {
            area.Style(2);
        }
        else
        {
            // Any StyleNumber other than 1 or 2 lands here, while Delay acts only on 1, 2 and 3.
            area.Style(3);
        }
        gameObject.SetActive(false);
        ougiSlider.ResetSlider();
        area.SameAction();
        area.DrawPowerUp(0);
        area.OugiPowerUp(0);
        area.HealPowerUp(0);
        area.ShieldPowerUp(0);
        area.CursePowerUp(0);
        area.NonCursePowerUp(0);
        area.CurePowerUp(0);
        area.FinalPowerUp(0);
        area.ExPowerUp(0);
        AudioManager.GetInstance().PlaySound(6);
        // Invoke finds Delay by name after one second.
        Invoke("Delay", 1f);
    }

    private void Delay()
    {
        if(Load.StyleNumber == 1)
        {
            area.WriteDamage("サムライ流奥義を発動した。\n");
            area.Battletext("サムライ流奥義を発動した。");
            Load.CardElement = 0;
            area.PowerUp(350);
            area.KaisuUp(1);
            area.Attack();
        }
        else if(Load.StyleNumber == 2)
        {
            area.WriteDamage("シノビ流奥義を発動した。\n");
            area.Battletext("シノビ流奥義を発動した。");
            // CardElement 0 matches no weakness or status case in the EArea Damage methods.
            Load.CardElement = 0;
            area.PowerUp(30);
            area.KaisuUp(10);
            area.Attack();
        }
        else if(Load.StyleNumber == 3)
        {
            area.WriteDamage("巫女流奥義を発動した。\n");
            area.Battletext("巫女流奥義を発動した。");
            // Card element 5 is the value that Damage doubles against enemy element 4.
            Load.CardElement = 5;
            area.PowerUp(200);
            area.KaisuUp(1);
            area.Attack2();
        }
    }
}
