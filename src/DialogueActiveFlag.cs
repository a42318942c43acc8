/*
 * Reports dialogue on to the GameManager while this object is enabled, and off when it is
 * disabled.
 */
using UnityEngine;

public class DialogueActiveFlag : MonoBehaviour
{
    public GameManager gameManager;

    private void OnEnable()
    {
        gameManager.IsDialogueOnOff(true);
    }

    private void OnDisable()
    {
        gameManager.IsDialogueOnOff(false);
    }
}
