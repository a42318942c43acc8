/*
 * Sets the sprite on each child SpriteRenderer whose GameObject is named PanelBg. It uses richBg
 * when CharInitManager's initClass is Rich and poorBg for any other class.
 */
using UnityEngine;

public class AutoSeqChangeBg : MonoBehaviour
{
    [SerializeField] private Sprite richBg;
    [SerializeField] private Sprite poorBg;

    public void ChangeAutoSequenceBg()
    {
        SpriteRenderer[] spr = gameObject.GetComponentsInChildren<SpriteRenderer>();

        if(spr == null) return;

        for(int i = 0; i < spr.Length; i++)
        {
            if(spr[i].gameObject.name == "PanelBg")
            {
                if(CharInitManager.Instance.initClass == ClassHier.Rich)
                {
                    spr[i].sprite = richBg;
                }
                else
                {
                    spr[i].sprite = poorBg;
                }
            }
        }
    }
}
