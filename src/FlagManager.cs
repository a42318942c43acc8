/*
 * Applies story flags raised from Yarn dialogue to the two characters held by GameManager, top and
 * bottom, and shows a matching status notice on the current panel. CharacterFlags picks a stat
 * change by the trigger string and a side by comparing "theMC" or "notMC" with each character's
 * isMainChar. It then calls PopUpEffect and finally GameManager.AddHealthDebtEffect. PopUpEffect
 * finds the panel for the current panel and set numbers and chooses the upper or lower one by its
 * y position. PoliceProfiling separately classifies each character from class, gender, skin tone
 * and a policeProfiling score against Settings thresholds, and writes the result into that side's
 * memory storage.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Yarn.Unity;

/// <summary>
/// Declares no fields; every read and write goes through GameManager.Instance and
/// Settings.Instance.
/// </summary>
public class FlagManager : SingletonMonoBehaviour<FlagManager> {
    /// <summary>
    /// Registered as the Yarn command charFlagTrigger, taking two strings from the dialogue script;
    /// every comparison below is exact and case-sensitive, so an unknown flag or side changes no
    /// stat.
    /// </summary>
    [YarnCommand("charFlagTrigger")]
    public void CharacterFlags(string triggerFlag, string isMC) {

        // Each block tests triggerFlag on its own, but at most one can match a given string.
        // "healthAdd" lowers health by one: with "theMC" on the character whose isMainChar is
        // true, with "notMC" on the one whose isMainChar is false.
        if (triggerFlag == "healthAdd") {
            if (isMC == "theMC") {
                // Top and bottom are tested independently, so if both had the same isMainChar
                // value, both would change.
                if (GameManager.Instance.topInfo.isMainChar == true) {
                    GameManager.Instance.topInfo.health -= 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == true) {
                    GameManager.Instance.bottomInfo.health -= 1;
                    }
                }

            if (isMC == "notMC") {
                if (GameManager.Instance.topInfo.isMainChar == false) {
                    GameManager.Instance.topInfo.health -= 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == false) {
                    GameManager.Instance.bottomInfo.health -= 1;
                    }
                }

            // Clamp both sides to zero after the decrement, e.g. health 0 becomes -1 and is reset
            // to 0; both sides are checked regardless of which one changed.
            if (GameManager.Instance.topInfo.health < 0) {
                GameManager.Instance.topInfo.health = 0;
                }

            if (GameManager.Instance.bottomInfo.health < 0) {
                GameManager.Instance.bottomInfo.health = 0;
                }

            PopUpEffect(triggerFlag, isMC);
            }

        // "healthHit" raises health by one with no upper bound or clamp; side selection works as
        // above.
        if (triggerFlag == "healthHit") {
            if (isMC == "theMC") {
                if (GameManager.Instance.topInfo.isMainChar == true) {
                    GameManager.Instance.topInfo.health += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == true) {
                    GameManager.Instance.bottomInfo.health += 1;
                    }
                }

            if (isMC == "notMC") {
                if (GameManager.Instance.topInfo.isMainChar == false) {
                    GameManager.Instance.topInfo.health += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == false) {
                    GameManager.Instance.bottomInfo.health += 1;
                    }
                }

            PopUpEffect(triggerFlag, isMC);
            }

        // "goodEducation" and "poorEducation" move educationLvl up or down by one; unlike health,
        // it is not clamped here.
        if (triggerFlag == "goodEducation") {
            if (isMC == "theMC") {
                if (GameManager.Instance.topInfo.isMainChar == true) {
                    GameManager.Instance.topInfo.educationLvl += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == true) {
                    GameManager.Instance.bottomInfo.educationLvl += 1;
                    }
                }

            if (isMC == "notMC") {
                if (GameManager.Instance.topInfo.isMainChar == false) {
                    GameManager.Instance.topInfo.educationLvl += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == false) {
                    GameManager.Instance.bottomInfo.educationLvl += 1;
                    }
                }

            PopUpEffect(triggerFlag, isMC);
            }

        if (triggerFlag == "poorEducation") {
            if (isMC == "theMC") {
                if (GameManager.Instance.topInfo.isMainChar == true) {
                    GameManager.Instance.topInfo.educationLvl -= 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == true) {
                    GameManager.Instance.bottomInfo.educationLvl -= 1;
                    }
                }

            if (isMC == "notMC") {
                if (GameManager.Instance.topInfo.isMainChar == false) {
                    GameManager.Instance.topInfo.educationLvl -= 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == false) {
                    GameManager.Instance.bottomInfo.educationLvl -= 1;
                    }
                }

            PopUpEffect(triggerFlag, isMC);
            }

        // "inDebt" adds one to debt on the chosen side, with no cap.
        if (triggerFlag == "inDebt") {
            if (isMC == "theMC") {
                if (GameManager.Instance.topInfo.isMainChar == true) {
                    GameManager.Instance.topInfo.debt += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == true) {
                    GameManager.Instance.bottomInfo.debt += 1;
                    }
                }

            if (isMC == "notMC") {
                if (GameManager.Instance.topInfo.isMainChar == false) {
                    GameManager.Instance.topInfo.debt += 1;
                    }

                if (GameManager.Instance.bottomInfo.isMainChar == false) {
                    GameManager.Instance.bottomInfo.debt += 1;
                    }
                }

            PopUpEffect(triggerFlag, isMC);
            }

        // The three police flags change no stat here; they only show the notice, while the profile
        // itself is computed in PoliceProfiling.
        if (triggerFlag == "policeDistrust" || triggerFlag == "policeWary" || triggerFlag == "policeFear") {
            PopUpEffect(triggerFlag, isMC);
            }

        // Handled separately because this flag also writes into memory storage before its popup.
        if (triggerFlag == "isParentalCarer") {
            IsParentalCarerPopUp(isMC);
            }

        // Runs after every call, including ones with an unrecognised flag or side, so it always
        // sees the stats after this command's change.
        GameManager.Instance.AddHealthDebtEffect();
        }

    /// <summary>
    /// Marks the chosen side as a parental carer and records "yes" under "$isCaretaker" in that
    /// side's storage (memStorageTop or memStorageBottom). The flag is only ever set to true, so
    /// repeating the command just shows another notice.
    /// </summary>
    void IsParentalCarerPopUp(string isMC) {
        if (isMC == "theMC") {
            if (GameManager.Instance.topInfo.isMainChar == true) {
                GameManager.Instance.topInfo.isParentalCarer = true;
                GameManager.Instance.memStorageTop.SetValue("$isCaretaker", "yes");
                }

            if (GameManager.Instance.bottomInfo.isMainChar == true) {
                GameManager.Instance.bottomInfo.isParentalCarer = true;
                GameManager.Instance.memStorageBottom.SetValue("$isCaretaker", "yes");
                }
            }

        if (isMC == "notMC") {
            if (GameManager.Instance.topInfo.isMainChar == false) {
                GameManager.Instance.topInfo.isParentalCarer = true;
                GameManager.Instance.memStorageTop.SetValue("$isCaretaker", "yes");
                }

            if (GameManager.Instance.bottomInfo.isMainChar == false) {
                GameManager.Instance.bottomInfo.isParentalCarer = true;
                GameManager.Instance.memStorageBottom.SetValue("$isCaretaker", "yes");
                }
            }

        PopUpEffect("isParentalCarer", isMC);
        }


    /// <summary>
    /// Shows the notice on one panel at most. The loop stops at the first PanelInfo whose panelNum
    /// and panelSetNum equal GameManager's current values and whose half matches the chosen side. A
    /// panel with y above 0 counts as top and one below 0 as bottom; a panel exactly at y 0 never
    /// matches, and if none qualifies nothing is shown.
    /// </summary>
    public void PopUpEffect(string triggerFlag, string isMC) {

        PanelInfo[] foundPanels = FindObjectsOfType < PanelInfo > (); //This takes all the PanelInfos across scenes, which makes it easy to track if dialogues go across levels

        for (int panelLoopVar = 0; panelLoopVar < foundPanels.Length; panelLoopVar++) {
            if (foundPanels[panelLoopVar].panelNum == GameManager.Instance.panelNum && foundPanels[panelLoopVar].panelSetNum == GameManager.Instance.panelSetNum) {

                // Each check pairs the side chosen by isMC with that side's isMainChar and the
                // panel's vertical half, e.g. "theMC" with topInfo.isMainChar true picks the upper
                // panel.
                if (isMC == "theMC" && GameManager.Instance.topInfo.isMainChar == true && foundPanels[panelLoopVar].gameObject.transform.position.y > 0) {
                    foundPanels[panelLoopVar].ActivateStatusNotice(triggerFlag);
                    break;
                    }

                if (isMC == "theMC" && GameManager.Instance.bottomInfo.isMainChar == true && foundPanels[panelLoopVar].gameObject.transform.position.y < 0) {
                    foundPanels[panelLoopVar].ActivateStatusNotice(triggerFlag);
                    break;
                    }

                if (isMC == "notMC" && GameManager.Instance.topInfo.isMainChar == false && foundPanels[panelLoopVar].gameObject.transform.position.y > 0) {
                    foundPanels[panelLoopVar].ActivateStatusNotice(triggerFlag);
                    break;
                    }

                if (isMC == "notMC" && GameManager.Instance.bottomInfo.isMainChar == false && foundPanels[panelLoopVar].gameObject.transform.position.y < 0) {
                    foundPanels[panelLoopVar].ActivateStatusNotice(triggerFlag);
                    break;
                    }
                }
            }
        }

    /// <summary>
    /// Must run after the characters' class, gender, skin and policeProfiling are set. It stores
    /// each side's result in isPoliceProfiled and mirrors it as "$isPoliceProfiled" in that side's
    /// storage.
    /// </summary>
    public void PoliceProfiling() {
        GameManager.Instance.topInfo.isPoliceProfiled = CheckCharInfoForPoliceProfile(GameManager.Instance.topInfo);
        GameManager.Instance.bottomInfo.isPoliceProfiled = CheckCharInfoForPoliceProfile(GameManager.Instance.bottomInfo);

        // Trust has no branch, so a Trust result leaves any earlier "$isPoliceProfiled" value in
        // storage unchanged.
        if (GameManager.Instance.topInfo.isPoliceProfiled == PoliceProfile.Distrust) {
            GameManager.Instance.memStorageTop.SetValue("$isPoliceProfiled", "distrust");
            }

        if (GameManager.Instance.topInfo.isPoliceProfiled == PoliceProfile.Wary) {
            GameManager.Instance.memStorageTop.SetValue("$isPoliceProfiled", "wary");
            }

        if (GameManager.Instance.topInfo.isPoliceProfiled == PoliceProfile.Fear) {
            GameManager.Instance.memStorageTop.SetValue("$isPoliceProfiled", "fear");
            }

        if (GameManager.Instance.bottomInfo.isPoliceProfiled == PoliceProfile.Distrust) {
            GameManager.Instance.memStorageBottom.SetValue("$isPoliceProfiled", "distrust");
            }

        if (GameManager.Instance.bottomInfo.isPoliceProfiled == PoliceProfile.Wary) {
            GameManager.Instance.memStorageBottom.SetValue("$isPoliceProfiled", "wary");
            }

        if (GameManager.Instance.bottomInfo.isPoliceProfiled == PoliceProfile.Fear) {
            GameManager.Instance.memStorageBottom.SetValue("$isPoliceProfiled", "fear");
            }
        }

    /// <summary>
    /// Picks a threshold pair from Settings by class (Rich or anything else), gender and skin tone,
    /// then compares policeProfiling with strict less-than. Below the first threshold gives
    /// Distrust, below the second gives Wary, and otherwise Trust. With thresholds 3 and 6, a score
    /// of 2 gives Distrust, 4 gives Wary and 6 gives Trust.
    /// </summary>
    PoliceProfile CheckCharInfoForPoliceProfile(CharacterInfo thisCharInfo) {
        // Every class other than Rich uses the Poor thresholds in the else branch.
        if (thisCharInfo.charClass == ClassHier.Rich) {

            // A gender and skin combination not matched by any of the four pairs falls through to
            // Trust.
            if (thisCharInfo.charGender == Gender.Male && thisCharInfo.charSkin == Skintone.Light) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichLightMale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichLightMaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            if (thisCharInfo.charGender == Gender.Female && thisCharInfo.charSkin == Skintone.Light) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichLightFemale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichLightFemaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            if (thisCharInfo.charGender == Gender.Male && thisCharInfo.charSkin == Skintone.Dark) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichDarkMale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichDarkMaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            if (thisCharInfo.charGender == Gender.Female && thisCharInfo.charSkin == Skintone.Dark) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichDarkFemale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfileRichDarkFemaleWary) {
                    return PoliceProfile.Wary;
                    }
                }
            }

        else {
            if (thisCharInfo.charGender == Gender.Male && thisCharInfo.charSkin == Skintone.Light) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorLightMale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorLightMaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            if (thisCharInfo.charGender == Gender.Female && thisCharInfo.charSkin == Skintone.Light) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorLightFemale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorLightFemaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            if (thisCharInfo.charGender == Gender.Male && thisCharInfo.charSkin == Skintone.Dark) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorDarkMale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorDarkMaleWary) {
                    return PoliceProfile.Wary;
                    }
                }

            // Only this combination has a Fear step, tested between Distrust and Wary. Fear is
            // returned for a score at or above policeProfilePoorDarkFemale but below
            // policeProfilePoorDarkFemaleFear, so Wary is reached only at or above the Fear
            // threshold.
            if (thisCharInfo.charGender == Gender.Female && thisCharInfo.charSkin == Skintone.Dark) {
                if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorDarkFemale) {
                    return PoliceProfile.Distrust;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorDarkFemaleFear) {
                    return PoliceProfile.Fear;
                    }
                else if (thisCharInfo.policeProfiling < Settings.Instance.policeProfilePoorDarkFemaleWary) {
                    return PoliceProfile.Wary;
                    }
                }
            }

        // Reached when no threshold was passed or no gender and skin pair matched.
        return PoliceProfile.Trust;
        }

    }
