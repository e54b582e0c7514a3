/*
 * Shows star markers from the saved "Xscore": 100 or more turns on both stars, 50 to 99 only
 * nStar, and below 50 neither.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Star : MonoBehaviour
{
    [SerializeField] GameObject nStar;
    [SerializeField] GameObject hStar;

    public void SetUp()
    {
        int resultScore;
        resultScore = PlayerPrefs.GetInt("Xscore");
        // The higher threshold is checked first so that 100 lights both stars.
        if(resultScore >= 100)
        {
            hStar.SetActive(true);
            nStar.SetActive(true);
            return;
        }
        if(resultScore >= 50)
        {
            nStar.SetActive(true);
            return;
        }
    }
}
