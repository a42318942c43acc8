/*
 * Dresses a family member for the final disaster. It reruns Dice_NatDiCheck on the shared roll,
 * which also rewrites thisCharInfo.finalDisaster, and passes the matching rich or poor SO_Person
 * asset to the ChangePerson component on this object.
 */
using UnityEngine;

public class Fam_NatDiCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_Person rich_flood;
    public SO_Person rich_quake;
    public SO_Person rich_pandemic;
    public SO_Person rich_acc;

    [Header("Poor")]
    public SO_Person poor_flood;
    public SO_Person poor_quake;
    public SO_Person poor_pandemic;
    public SO_Person poor_acc;

    public void ChangeFam(CharacterInfo thisCharInfo) {
        ChangePerson changePerson = GetComponent<ChangePerson>();
        // Without ChangePerson the method returns before rolling, so finalDisaster is not touched
        // here.
        if (changePerson == null) {
            return;
        }
        string path = ChanceManager.Instance.natDiCheck.DiceCheck(thisCharInfo);
        if (path != null) 
        {
            // Each of the eight paths has its own asset, unlike Bg_NatDiCheck, which shares one
            // background between rich and poor. An unmatched path changes nothing.
            switch (path) {
                case "richFlood":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_flood);
                    break;
                case "richEarthquake":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_quake);
                    break;
                case "richAccident":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_acc);
                    break;
                case "richPandemic":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_pandemic);
                    break;
                case "poorFlood":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_flood);
                    break;
                case "poorEarthquake":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_quake);
                    break;
                case "poorAccident":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_acc);
                    break;
                case "poorPandemic":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_pandemic);
                    break;
            }
        }
    }
}
