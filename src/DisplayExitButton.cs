/*
 * Hides the exit and sound buttons in the starting scene and shows them in every other scene,
 * rechecking after each scene load.
 */
using UnityEngine;

public class DisplayExitButton : MonoBehaviour
{
    [SerializeField] private GameObject exitButton;
    [SerializeField] private GameObject soundButton;

    private void ShowButton()
    {
        if (GameManager.Instance.currentScene == SceneName.StartingScene)
        {
            exitButton.SetActive(false);
            soundButton.SetActive(false);
        }
        else
        {
            exitButton.SetActive(true);
            soundButton.SetActive(true);
        }
    }

    private void OnEnable()
    {
        EventHandler.AfterSceneLoadEvent += ShowButton;
    }

    /// <summary>
    /// Unsubscribing keeps the static event from calling into a disabled object.
    /// </summary>
    private void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= ShowButton;
    }
}
