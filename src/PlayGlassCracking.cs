/*
 * Plays the glassCrack sound through SoundManager each time this object is enabled.
 */
using UnityEngine;

public class PlayGlassCracking : MonoBehaviour
{
    private void OnEnable() 
    {
        SoundManager.Instance.PlaySound("glassCrack");
    }
}
