using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this scene. This script should function like an API between the 
     Dice_Burglary.cs mechanics and the ChangePlayer.cs script which controls the specific
     MC appearance and responds to rich/poor information.
*/
public class MC_Burglary : MonoBehaviour
{
    public SO_MC_Sprites rich_burglary;

    public SO_MC_Sprites poor_burglary;
    
    
    // interfacing method with ChangePlayer (for character/class differences)
    public void ChangeMC(CharacterInfo thisCharInfo) 
    {
        // Without a ChangePlayer on this object, nothing changes.
        if (this.GetComponent<ChangePlayer>() == null)
            return;

        // rich 
        if (thisCharInfo.charClass == ClassHier.Rich) {
            this.GetComponent<ChangePlayer>().SetupPlayerAppearance(thisCharInfo, rich_burglary); // call ChangePlayer to add the sprites/display
            return;
        }

        // poor
        this.GetComponent<ChangePlayer>().SetupPlayerAppearance(thisCharInfo, poor_burglary); // call ChangePlayer to add the sprites/display
    }
}
