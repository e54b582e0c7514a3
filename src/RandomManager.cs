/*
 * Loads one of four scenes at random: a roll of 1 to 100 gives Treasure 50%, Cat 47%, MrX 2% and
 * Thief 1%.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomManager : MonoBehaviour
{
    void Start()
    {
        Random.InitState(System.DateTime.Now.Millisecond);
        // With int arguments Range excludes 101, so a is 1 to 100; for example 98 and 99 lead to
        // MrX and only 100 leads to Thief.
        int a = Random.Range(1,101);
        if(a<=50)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if(a<=97)
        {
            SceneManager.LoadScene("Cat");
        }
        else if(a<=99)
        {
            SceneManager.LoadScene("MrX");
        }
        else
        {
            SceneManager.LoadScene("Thief");
        }
    }
}
