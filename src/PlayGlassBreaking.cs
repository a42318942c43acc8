using UnityEngine;

public class PlayGlassBreaking : MonoBehaviour
{
    private void OnEnable() 
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySound("glassBreak");
    }
}
