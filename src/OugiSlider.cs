/*
 * Accumulates a gauge value and shows the button once the total reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class OugiSlider : MonoBehaviour
{
    [SerializeField] Slider ougislider;
    [SerializeField] OugiButton ougiButton;

    int value = 0;

    public void Incrase(int number)
    {
        value += number;

        // The private total can keep rising past 100, while the slider itself is held at 100.
        if(value >= 100)
        {
            ougiButton.gameObject.SetActive(true);
            ougislider.value = 100;
        }
        else
        {
            ougislider.value += number;
        }
    }

    public void ResetSlider()
    {
        ougislider.value = 0;
        value = 0;
    }


}
