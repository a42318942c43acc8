/*
 * Runs a scene switch as one coroutine chain: fade the fader canvas to opaque, unload the current
 * scene if it is loaded, load the new scene additively and make it active, raise the after-load
 * event, then fade back to clear. Fade sets isFading and blocks raycasts only while it runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControllerManager : SingletonMonoBehaviour<SceneControllerManager>
{
    public bool isFading;
    [SerializeField] private float fadeDuration = 1f;
    [SerializeField] public CanvasGroup faderCanvasGroup;

    // Ignored while a fade runs; the switch itself runs over the next frames
    public void FadeAndLoadScene(string currentSceneName, string sceneName)
    {
        if (!isFading)
        {
            StartCoroutine(FadeAndSwitchScenes(currentSceneName, sceneName));
        }
    }

    private IEnumerator FadeAndSwitchScenes(string currentSceneName, string sceneName)
    {
        yield return StartCoroutine(Fade(1f));

        if (SceneManager.GetSceneByName(currentSceneName).isLoaded)
        {
            yield return SceneManager.UnloadSceneAsync(currentSceneName);
        }

        yield return StartCoroutine(LoadSceneAndSetActive(sceneName));

        EventHandler.CallAfterSceneLoadEvent();

        yield return StartCoroutine(Fade(0f));
    }

    private IEnumerator LoadSceneAndSetActive(string sceneName)
    {
        yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

        // The scene just loaded additively is taken to be the last one in the scene list, and
        // making it active is what lets it receive newly created objects.
        Scene newlyLoadedScene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
        SceneManager.SetActiveScene(newlyLoadedScene);
    }

    // Moves the fader's alpha to finalAlpha over fadeDuration seconds
    public IEnumerator Fade(float finalAlpha)
    {
        isFading = true;
        faderCanvasGroup.blocksRaycasts = true;

        // Speed covers the whole distance in fadeDuration: alpha 0 to 1 over 1 second gives 1 per
        // second, about 0.017 per frame at 60 fps. MoveTowards lands exactly on finalAlpha, so the
        // loop ends.
        float fadeSpeed = Mathf.Abs(faderCanvasGroup.alpha - finalAlpha) / fadeDuration;

        while (!Mathf.Approximately(faderCanvasGroup.alpha, finalAlpha))
        {
            faderCanvasGroup.alpha = Mathf.MoveTowards(faderCanvasGroup.alpha, finalAlpha, fadeSpeed * Time.deltaTime);
            yield return null;
        }

        isFading = false;
        faderCanvasGroup.blocksRaycasts = false;
    }
}
