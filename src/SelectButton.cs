/*
 * Three character-select buttons that differ only in the Load.StyleNumber they store, 3 for
 * MikoButton, 1 for SamuraiButton and 2 for SinobiButton, before loading the Load scene
 * asynchronously; GameManager and MapPlayer read that number later to pick prefab and sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MikoButton : MonoBehaviour
{
    public void OnClick()
    {
        Load.StyleNumber = 3;
        StartCoroutine(LoadSceneAsync("Load"));
    }

    /// <summary>
    /// Yields once per frame until the load reports done; nothing runs after the wait.
    /// </summary>
    private System.Collections.IEnumerator LoadSceneAsync(string sceneName)
    {
        var asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}

public class SamuraiButton : MonoBehaviour
{
    public void OnClick()
    {
        Load.StyleNumber = 1;
        StartCoroutine(LoadSceneAsync("Load"));
    }

    private System.Collections.IEnumerator LoadSceneAsync(string sceneName)
    {
        var asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}

public class SinobiButton : MonoBehaviour
{
    public void OnClick()
    {
        Load.StyleNumber = 2;
        StartCoroutine(LoadSceneAsync("Load"));
    }

    private System.Collections.IEnumerator LoadSceneAsync(string sceneName)
    {
        var asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
