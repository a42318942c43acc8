using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this scene. This script should function like an API between the 
     Dice_ParentSick.cs mechanics and the ChangePerson.cs script which controls the specific
     person appearance and responds to rich/poor information.
*/
public class Fam_ParentSick : MonoBehaviour
{
    public SO_Person rich_sprite_parentsick;

    public SO_Person poor_sprite_parentsick;
    
    
    // interfacing method with ChangePerson (for character/class differences)
    public void SetupFamilyAppearance(CharacterInfo thisCharInfo) 
    {
        // Without a ChangePerson on this object, nothing changes.
        if (this.GetComponent<ChangePerson>() == null)
            return;

        // rich 
        if (thisCharInfo.charClass == ClassHier.Rich) {
            this.GetComponent<ChangePerson>().SetupFamilyAppearance(thisCharInfo, rich_sprite_parentsick); // call ChangePerson to add the sprites/display
            return;
        }

        // poor
        this.GetComponent<ChangePerson>().SetupFamilyAppearance(thisCharInfo, poor_sprite_parentsick); // call ChangePerson to add the sprites/display
    }
}
