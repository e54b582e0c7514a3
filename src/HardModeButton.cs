/*
 * Gates hard mode on the saved "Xscore": at 50 or more it sets mode 2 and opens character
 * selection, otherwise it shows a panel for one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HardModeButton : MonoBehaviour
{
    [SerializeField] GameObject panel;
    int resultScore;
    public void OnClick()
    {
        resultScore = PlayerPrefs.GetInt("Xscore");
        if(resultScore >= 50)
        {
            Load.ModeNumber = 2;
            SceneManager.LoadScene("SelectCharacter");
        }else
        {
            panel.SetActive(true);
            // Invoke finds DelayMethod by its name string, so renaming it stops the panel from
            // hiding.
            Invoke("DelayMethod", 1f);
        }      
    }

    void DelayMethod()
    {
        panel.SetActive(false);
    }
}
