/*
 * Plays track 4. The first click changes the dialogue; each later click opens card selection,
 * calls SendToCArea with 4, and tells the reload button to reuse 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MrXButton : MonoBehaviour
{
    [SerializeField]
    Text MrXText;
    [SerializeField]
    GameObject CardSelect;
    int buttoncount;
    [SerializeField]
    ReloadButton reloadButton;

    void Start()
    {
        AudioManager.GetInstance().PlayBGM(4);
    }
    public void OnClick()
    {
        if (buttoncount == 0)
        {
            buttoncount = 1;
            MrXText.text = "特別に、Meのとっておきのカードを1枚差し上げまショう!!";
        }
        else if (buttoncount == 1)
        {
            CardSelect.SetActive(true);
            CardFactory.GetInstance().SendToCArea(4);
            reloadButton.Number(4);
        }
    }
}
