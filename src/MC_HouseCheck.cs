/*
 * Sets the main character's sprites for the housing stage. ChangeMC needs a ChangePlayer on the
 * same object and gets an outcome string from ChanceManager.Instance.houseCheck for the
 * character's class. It then passes the matching SO_MC_Sprites to
 * ChangePlayer.SetupPlayerAppearance. Regular housing is split by class, the rich upgrade by skin
 * tone and gender, and each poor condition has its own set.
 */
using UnityEngine;

public class MC_HouseCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_MC_Sprites rich_sprite_regular;
    public SO_MC_Sprites rich_sprite_light_male;
    public SO_MC_Sprites rich_sprite_light_female;
    public SO_MC_Sprites rich_sprite_dark_male;
    public SO_MC_Sprites rich_sprite_dark_female;

    [Header("Poor")]
    public SO_MC_Sprites poor_sprite_regular;
    public SO_MC_Sprites poor_sprite_mould;
    public SO_MC_Sprites poor_sprite_overcrowd;
    public SO_MC_Sprites poor_sprite_heating;


    public void ChangeMC(CharacterInfo thisCharInfo)
    {
        ChangePlayer thisChangePlayer = GetComponent<ChangePlayer>();
        if (thisChangePlayer == null)
        {
            return;
        }


        string diceResult = ChanceManager.Instance.houseCheck.DiceCheck(thisCharInfo.charClass);

        switch (diceResult)
        {
            // The outcome string is shared by both classes, so class picks the regular set.
            case "regular":
                if (thisCharInfo.charClass == ClassHier.Rich)
                {
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_sprite_regular);
                }
                else
                {
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_sprite_regular);
                }

                break;

            // Male and Female are each tested explicitly, unlike in Fam_HouseCheck, so any other
            // gender, or a skin tone other than Light or Dark, gets no new sprites.
            case "moreRich":
                if (thisCharInfo.charSkin == Skintone.Light)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_sprite_light_male);
                    }

                    if (thisCharInfo.charGender == Gender.Female)
                    {
                        thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_sprite_light_female);
                    }
                }

                if (thisCharInfo.charSkin == Skintone.Dark)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_sprite_dark_male);
                    }
                    
                    if (thisCharInfo.charGender == Gender.Female)
                    {
                        thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_sprite_dark_female);
                    }
                }

                break;

            // Each poor condition uses one set, whatever the skin tone or gender.
            case "mould":
                thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_sprite_mould);
                break;

            case "overcrowded":
                thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_sprite_overcrowd);
                break;

            case "heating":
                thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_sprite_heating);
                break;

        }
    }
}
