using UnityEngine;

public class PlayGlassCracking : MonoBehaviour
{
    private void OnEnable() 
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySound("glassCrack");
    }
}
