/*
 * Shows Load.HP out of Load.MaxHP as a slider and an "HP/MaxHP" text, filled once on Start and
 * again on each ChangeHP call, which also stops the background music when HP is exactly zero.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class HPSlider : MonoBehaviour
{
    [SerializeField]
    private Text hpText;

    [SerializeField]
    private Slider hpSlider;

    void Start()
    {
        hpSlider = GetComponent<Slider>();
        hpText.text = Load.HP.ToString() + "/" + Load.MaxHP.ToString();
        hpSlider.maxValue = Load.MaxHP;
        hpSlider.value = Load.HP;
    }

    public void ChangeHP()
    {
        hpText.text = Load.HP.ToString() + "/" + Load.MaxHP.ToString();
        hpSlider.maxValue = Load.MaxHP;
        hpSlider.value = Load.HP;
        if (Load.HP == 0)
        {
            AudioManager.GetInstance().StopBGM();
        }
    }
}
