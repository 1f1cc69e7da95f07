/*
 * Fades the whole screen to black, loads a scene and fades back in. OnGUI draws the overlay, and
 * one persistent instance is reached through the singleton base.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
    Texture2D blackTexture;
    float fadeAlpha;
    bool isFading;

    public void Awake()
    {
        // A second copy removes only this component; the survivor persists across loads, so its
        // coroutine outlives the scene change.
        if (this != Instance)
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);

        blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        blackTexture.SetPixel(0, 0, Color.white);
        blackTexture.Apply();
    }

    public void OnGUI()
    {
        if (!isFading) return;

        // GUI.color tints the texture black, and fadeAlpha sets its opacity.
        GUI.color = new Color(0, 0, 0, fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
    }

    public void LoadLevel(string scene, float interval)
    {
        StartCoroutine(TransScene(scene, interval));
    }

    private IEnumerator TransScene(string scene, float interval)
    {
        isFading = true;
        float time = 0;
        // Alpha rises linearly, for example 0.25 a quarter second into a 1 s interval; the loop
        // after the load lowers it the same way.
        while (time <= interval)
        {
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }

        SceneManager.LoadScene(scene);

        time = 0;
        while (time <= interval)
        {
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        isFading = false;
    }
}
