/*
 * Sets the family's appearance for the housing stage. ChangeFam needs a ChangePerson on the same
 * object and gets an outcome string from ChanceManager.Instance.houseCheck for the character's
 * class. It then passes the matching SO_Person to ChangePerson.SetupFamilyAppearance. The
 * "regular" outcome is split by class, the rich upgrade by skin tone and gender, and each of the
 * three poor conditions has its own set.
 */
using UnityEngine;

public class Fam_HouseCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_Person rich_sprite_regular;
    public SO_Person rich_sprite_light_male;
    public SO_Person rich_sprite_light_female;
    public SO_Person rich_sprite_dark_male;
    public SO_Person rich_sprite_dark_female;

    [Header("Poor")]
    public SO_Person poor_sprite_regular;
    public SO_Person poor_sprite_mould;
    public SO_Person poor_sprite_overcrowd;
    public SO_Person poor_sprite_heating;

    public void ChangeFam(CharacterInfo thisCharInfo)
    {

        ChangePerson thisChangePerson = GetComponent<ChangePerson>();
        if (thisChangePerson == null)
        {
            return;
        }

        string diceResult = ChanceManager.Instance.houseCheck.DiceCheck(thisCharInfo.charClass);

        switch (diceResult)
        {
            // The same outcome string serves both classes, so class decides between the two
            // regular sets.
            case "regular":

                if(thisCharInfo.charClass == ClassHier.Rich)
                {
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_sprite_regular);
                }
                else
                {
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_sprite_regular);
                }

                break;

            // Gender is tested with an else here, so any gender other than Male takes the female
            // set; a skin tone other than Light or Dark gets no call.
            case "moreRich":

                if (thisCharInfo.charSkin == Skintone.Light)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_sprite_light_male);
                    }
                    else
                    {
                        thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_sprite_light_female);
                    }
                }
               
                if (thisCharInfo.charSkin == Skintone.Dark)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_sprite_dark_male);
                    }
                    else
                    {
                        thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_sprite_dark_female);
                    }
                }

                break;

            // Mould, overcrowding and heating use one set each, whatever the skin tone or gender.
            case "mould":
                thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_sprite_mould);
                break;

            case "overcrowded":
                thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_sprite_overcrowd);
                break;

            case "heating":
                thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_sprite_heating);
                break;

        }
    }
}
