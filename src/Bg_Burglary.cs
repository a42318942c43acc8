using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this background. This script should function like an API between the 
     Dice_Burglary.cs mechanics and the ChangeBg.cs script which controls the specific
     BG appearance and responds to rich/poor information.
*/
public class Bg_Burglary : MonoBehaviour
{
    public SO_Backgrounds bg_burglary;

    
    // interfacing method with ChangeBg (for character/class differences)
    public void ChangeBg(CharacterInfo thisCharInfo) 
    {
        // Needs both a ChangeBg and a SpriteRenderer on this object, otherwise nothing changes.
        if (this.GetComponent<ChangeBg>() == null)
            return;

        if (this.GetComponent<SpriteRenderer>() == null)
            return;
        
        // true burglary check can go in this way
        if (GameManager.Instance.isBurglared) {
            this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_burglary);
            return;
        }
    }
}
