/*
 * Raises a zero "Xscore" to 1, so VolumeManager later restores saved volumes instead of defaults,
 * then opens Tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialButton : MonoBehaviour
{
    int resultScore;
    public void OnClick()
    {
        resultScore = PlayerPrefs.GetInt("Xscore");
        if(resultScore == 0)
        {
            PlayerPrefs.SetInt("Xscore", 1);
        }
        SceneManager.LoadScene("Tutorial");
    }
}
