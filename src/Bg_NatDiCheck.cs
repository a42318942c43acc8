/*
 * Picks a background for a character from the disaster result that Dice_NatDiCheck derives from
 * the shared roll in GameManager. It hands the matching asset to the ChangeBg component on the
 * same object.
 */
using UnityEngine;

public class Bg_NatDiCheck : MonoBehaviour
{
    public SO_Backgrounds bg_flood;
    public SO_Backgrounds bg_earth;
    public SO_Backgrounds bg_accident;
    public SO_Backgrounds bg_pandemic;

    public void ChangeBg(CharacterInfo thisCharInfo) {
        ChangeBg changeBg = GetComponent<ChangeBg>();
        if (changeBg == null) {
            return;
        }
        // Both ChangeBg and a SpriteRenderer must be on this object. If either is missing, the
        // method returns before DiceCheck runs, so finalDisaster is not written here.
        if (GetComponent<SpriteRenderer>() == null){
            return;
        }

        string path = ChanceManager.Instance.natDiCheck.DiceCheck(thisCharInfo);
        if (path != null) {
            // Rich and poor paths share one background per disaster, so "richFlood" and
            // "poorFlood" both use bg_flood. A path that matches no case leaves the background as
            // it is.
            switch (path) {
                case "richFlood":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_flood);
                    break;
                case "richEarthquake":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_earth);
                    break;
                case "richAccident":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_accident);
                    break;
                case "richPandemic":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_pandemic);
                    break;
                case "poorFlood":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_flood);
                    break;
                case "poorEarthquake":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_earth);
                    break;
                case "poorAccident":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_accident);
                    break;
                case "poorPandemic":
                    changeBg.SetupBgAppearance(thisCharInfo, bg_pandemic);
                    break;
            }
        }   
    }
}
