/*
 * Counts each launch in the saved "Visits" key, then loads the "game" scene asynchronously,
 * checking once per frame until it finishes before destroying this loader object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Loadingjs : MonoBehaviour
{
    public Loadingjs()
    {
    }

    public virtual IEnumerator Start()
    {
        PlayerPrefs.SetInt("Visits", PlayerPrefs.GetInt("Visits", 0) + 1);
        yield return StartCoroutine(LoadLevelWithProgress("game"));
    }

    public virtual IEnumerator LoadLevelWithProgress(string levelToLoad)
    {
        AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
        while (!async.isDone)
            yield return null;
        Destroy(gameObject);
    }
}
