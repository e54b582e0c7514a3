using UnityEngine;
using UnityEngine.SceneManagement;

public class NormalModeButton: MonoBehaviour
{
    int resultScore;

    public void OnClick()
    {
        resultScore = PlayerPrefs.GetInt("Xscore");
        // GetInt gives 0 for a missing key, so a first visit or a zero score stores 1.
        if (resultScore == 0)
        {
         PlayerPrefs.SetInt("Xscore",1);
        }
        // Set before the scene load, so the value is in place when SelectCharacter starts.
        Load.ModeNumber = 1;
        SceneManager.LoadScene("SelectCharacter");
    }     
}
