/*
 * Plays the glassBreak sound through SoundManager each time this object is enabled.
 */
using UnityEngine;

public class PlayGlassBreaking : MonoBehaviour
{
    private void OnEnable() 
    {
        SoundManager.Instance.PlaySound("glassBreak");
    }
}
