/*
 * Picks a background for an environment event and hands it to the ChangeBg component on the same
 * object. ChangeBg asks the env check on ChanceManager for a route string based on the character's
 * class, then maps that route to one of the assigned SO_Backgrounds. For crime, public utilities
 * and banks it goes through a helper that prefers one shared asset and, only when that asset is
 * unassigned, picks a variant by police profile or gender.
 */
using UnityEngine;

/*
     This script should be attached to a GameObject that represents the abstraction of the
     contents of this background. This script should function like an API between the 
     environment dice check (via ChanceManager) and the ChangeBg.cs script which controls the specific
     BG appearance and responds to rich/poor information.
*/
public class Bg_EnvCheck : MonoBehaviour
{
    /// <summary>
    /// One asset per topic; any one assigned here overrides its variants below.
    /// </summary>
    [Header("Branching")]
    public SO_Backgrounds bg_crime;
    public SO_Backgrounds bg_pubUt;
    public SO_Backgrounds bg_banks;
    public SO_Backgrounds bg_schools;
    public SO_Backgrounds bg_food;

    /// <summary>
    /// Variants, used only when the matching asset above is null.
    /// </summary>
    [Header("More Branching")]
    public SO_Backgrounds bg_crime_profile;
    public SO_Backgrounds bg_crime_wary;
    public SO_Backgrounds bg_crime_fear;
    public SO_Backgrounds bg_crime_reg;
    public SO_Backgrounds bg_pubUt_male;
    public SO_Backgrounds bg_pubUt_female;
    public SO_Backgrounds bg_banks_male;
    public SO_Backgrounds bg_banks_female;


    // interfacing method with ChangeBg (for character/class differences)
    public void ChangeBg(CharacterInfo thisCharInfo) 
    {
        // Both components must be present; if either is missing the background stays as it is.
        if (this.GetComponent<ChangeBg>() == null)
            return;

        if (this.GetComponent<SpriteRenderer>() == null)
            return;

        // Only the class goes into the check; police profile and gender come into play later,
        // inside the helpers.
        string route = ChanceManager.Instance.envCheck.DiceCheck(thisCharInfo.charClass);
        if (route != null) {
            // Rich and poor routes of one topic lead to the same asset choice; the character info
            // is passed on unchanged with it. A null or unlisted route sets nothing.
            switch(route) {
                case "richCrime":
                    HandleCrime(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "richPublicUt":
                    HandlePublicUt(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "richBanks":
                    HandleBanks(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "richSchools":
                    this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_schools);
                    break;
                case "richFood":
                    this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_food);
                    break;

                case "poorCrime":
                    HandleCrime(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "poorPublicUt":
                    HandlePublicUt(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "poorBanks":
                    HandleBanks(this.GetComponent<ChangeBg>(), thisCharInfo);
                    break;
                case "poorSchools":
                    this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_schools);
                    break;
                case "poorFood":
                    this.GetComponent<ChangeBg>().SetupBgAppearance(thisCharInfo, bg_food);
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Example: with bg_crime unassigned and a Fear profile, bg_crime_fear is shown; with bg_crime
    /// assigned, the profile is ignored.
    /// </summary>
    private void HandleCrime(ChangeBg changeBg, CharacterInfo thisCharInfo) {
        if (bg_crime != null) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_crime);
            return;
        }

        switch (thisCharInfo.isPoliceProfiled) {
            case PoliceProfile.Distrust:
                changeBg.SetupBgAppearance(thisCharInfo, bg_crime_profile);
                break;
            case PoliceProfile.Fear:
                changeBg.SetupBgAppearance(thisCharInfo, bg_crime_fear);
                break;
            case PoliceProfile.Wary:
                changeBg.SetupBgAppearance(thisCharInfo, bg_crime_wary);
                break;
            case PoliceProfile.Trust:
                changeBg.SetupBgAppearance(thisCharInfo, bg_crime_reg);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// With bg_pubUt null and a gender other than Male or Female, no background is set.
    /// </summary>
    private void HandlePublicUt(ChangeBg changeBg, CharacterInfo thisCharInfo) {
        if (bg_pubUt != null) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_pubUt);
            return;
        }

        if (thisCharInfo.charGender == Gender.Male) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_pubUt_male);
        } if (thisCharInfo.charGender == Gender.Female) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_pubUt_female);
        }
    }

    /// <summary>
    /// Same order as public utilities: bg_banks first, then the variant for the character's gender.
    /// </summary>
    private void HandleBanks(ChangeBg changeBg, CharacterInfo thisCharInfo) {
        if (bg_banks != null) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_banks);
            return;
        }

        if (thisCharInfo.charGender == Gender.Male) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_banks_male);
        } if (thisCharInfo.charGender == Gender.Female) {
            changeBg.SetupBgAppearance(thisCharInfo, bg_banks_female);
        }
    }
}
