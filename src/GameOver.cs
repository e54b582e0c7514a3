/*
 * Plays background track 6 when this scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    void Start()
    {
        AudioManager.GetInstance().PlayBGM(6);
    }
}
