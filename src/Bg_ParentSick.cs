using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this background. This script should function like an API between the 
     Dice_ParentSick.cs mechanics and the ChangeBg.cs script which controls the specific
     BG appearance and responds to rich/poor information.
*/
public class Bg_ParentSick : MonoBehaviour
{
    public SO_Backgrounds bg_parentSick;

    
    // interfacing method with ChangeBg (for character/class differences)
    public void ChangeBg(CharacterInfo thisCharInfo) 
    {
        // Needs both a ChangeBg and a SpriteRenderer on this object, otherwise nothing changes.
        if (this.GetComponent<ChangeBg>() == null)
            return;

        if (this.GetComponent<SpriteRenderer>() == null)
            return;
            
        // When the parent is not sick, the background is left as it was.
        if (GameManager.Instance.isParentSick) {
            this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_parentSick);
        }
    }
}
