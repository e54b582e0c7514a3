/*
 * Starts loading the Map scene asynchronously and yields once per frame until the operation
 * reports done, at which point Unity activates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LoadNextSceneAsync());
    }

    IEnumerator LoadNextSceneAsync()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Map");

        while(!asyncLoad.isDone)
        {
            yield return null;
        }
    }

}
