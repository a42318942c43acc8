/*
 * Sets a character's background for the housing stage. ChangeBg needs a ChangeBg and a
 * SpriteRenderer on the same object, gets an outcome string from ChanceManager.Instance.houseCheck
 * for the character's class, and then either passes a whole background set to
 * ChangeBg.SetupBgAppearance or swaps the renderer's sprite directly.
 */
using UnityEngine;

public class Bg_HouseCheck : MonoBehaviour
{
    /// <summary>
    /// Regular housing uses this full background set for both classes; every other outcome only
    /// replaces the sprite.
    /// </summary>
    public SO_Backgrounds bg_regular;

    public Sprite bg_rich_light_male;
    public Sprite bg_rich_light_female;
    public Sprite bg_rich_dark_male;
    public Sprite bg_rich_dark_female;

    public Sprite bg_poor_mould;
    public Sprite bg_poor_crowd;
    public Sprite bg_poor_heat;



    public void ChangeBg(CharacterInfo thisCharInfo)
    {

        // If either component is missing, the method returns before the dice check.
        ChangeBg thisChangeBg = GetComponent<ChangeBg>();
        if (thisChangeBg == null)
        {
            return;
        }

        SpriteRenderer spriteRender = GetComponent<SpriteRenderer>();
        if (spriteRender == null)
        {
            return;
        }

        string diceResult = ChanceManager.Instance.houseCheck.DiceCheck(thisCharInfo.charClass);

        switch (diceResult)
        {
            case "regular":
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_regular);
                break;

            case "moreRich":
                // The rich sprite depends on skin tone and gender; a gender other than Male or
                // Female, or a skin tone other than Light or Dark, keeps the current sprite.
                if (thisCharInfo.charSkin == Skintone.Light)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        spriteRender.sprite = bg_rich_light_male;
                    }

                    if (thisCharInfo.charGender == Gender.Female)
                    {
                        spriteRender.sprite = bg_rich_light_female;
                    }
                }
                
                if (thisCharInfo.charSkin == Skintone.Dark)
                {
                    if (thisCharInfo.charGender == Gender.Male)
                    {
                        spriteRender.sprite = bg_rich_dark_male;
                    }
                    
                    if (thisCharInfo.charGender == Gender.Female)
                    {
                        spriteRender.sprite = bg_rich_dark_female;
                    }
                }

                break;

            case "mould":
                spriteRender.sprite = bg_poor_mould;
                break;

            case "overcrowded":
                spriteRender.sprite = bg_poor_crowd;
                break;
            
            case "heating":
                spriteRender.sprite = bg_poor_heat;
                break;

        }
    }
}
