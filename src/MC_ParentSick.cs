using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this scene. This script should function like an API between the 
     Dice_ParentSick.cs mechanics and the ChangePlayer.cs script which controls the specific
     MC appearance and responds to rich/poor information.
*/
public class MC_ParentSick : MonoBehaviour
{
    public SO_MC_Sprites rich_parentsick;

    public SO_MC_Sprites poor_parentsick;
    
    
    // interfacing method with ChangePlayer (for character/class differences)
    public void ChangeMC(CharacterInfo thisCharInfo) 
    {
        // Without a ChangePlayer on this object, nothing changes.
        if (this.GetComponent<ChangePlayer>() == null)
            return;

        // rich 
        if (thisCharInfo.charClass == ClassHier.Rich) {
            this.GetComponent<ChangePlayer>().SetupPlayerAppearance(thisCharInfo, rich_parentsick); // call ChangePlayer to add the sprites/display
            return;
        }

        // poor
        this.GetComponent<ChangePlayer>().SetupPlayerAppearance(thisCharInfo, poor_parentsick); // call ChangePlayer to add the sprites/display
    }
}
