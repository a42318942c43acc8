/*
 * Sets the floor Image to the uncracked sprite only when both the top and bottom characters are
 * Rich; any other mix gets the cracked sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeGlassFloor : MonoBehaviour
{
    [SerializeField] private Sprite crackedFloor;
    [SerializeField] private Sprite notCrackedFloor;

    private void SetupFloor()
    {
        Image floorSpr = GetComponent<Image>();

        if(GameManager.Instance.topInfo.charClass == ClassHier.Rich && GameManager.Instance.bottomInfo.charClass == ClassHier.Rich)
        {
            floorSpr.sprite = notCrackedFloor;
        }
        else
        {
            floorSpr.sprite = crackedFloor;
        }
    }

    void OnEnable()
    {
        // SetupFloor runs on each AfterSceneLoadEvent while this component is enabled, and
        // OnDisable unsubscribes it.
        EventHandler.AfterSceneLoadEvent += SetupFloor;
    }

    void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= SetupFloor;
    }
}
