/*
 * Applies a character's look to its sprite renderers. SetupPlayerAppearance picks body, face and
 * hair sprites from a sprite set, and TintFaceHair colours face and hair from the palettes held on
 * GameManager. One sets only .sprite and the other only .color, so they can run in either order.
 */
using System.Collections.Generic; //lists
using UnityEngine;
using TMPro; //using TMpro text

/*this takes care of resources related to the "color palette' and sprites for the mc */
public class LooksManager : SingletonMonoBehaviour<LooksManager>
{
    /// <summary>
    /// Changes nothing, face and hair included, unless the sprite set and both gendered body
    /// sprites are present. Any Gender other than Male gets the female sprites.
    /// </summary>
    public void SetupPlayerAppearance(CharacterInfo thisCharInfo, SO_MC_Sprites mcSprites, SpriteRenderer playerFace, SpriteRenderer playerHair, SpriteRenderer playerBody)
    {
        //setup sprites
        if(mcSprites != null && mcSprites.malePlayerBody != null && mcSprites.femalePlayerBody != null) {
            if(thisCharInfo.charGender == Gender.Male) { playerBody.sprite = mcSprites.malePlayerBody; }
            else { playerBody.sprite = mcSprites.femalePlayerBody; }
            // Runs after the gender choice, so a non-binary character's body is replaced only when
            // the set has a non-binary body.
            if(thisCharInfo.isNonBinary && mcSprites.nbPlayerBody != null) { playerBody.sprite = mcSprites.nbPlayerBody; }

            //fill them in
            if(mcSprites.playerFace != null) { playerFace.sprite = mcSprites.playerFace; }

            // There is no non-binary hair, so such a character keeps the hair chosen by
            // charGender.
            if(mcSprites.femalePlayerHair != null && mcSprites.malePlayerHair != null) {
                if(thisCharInfo.charGender == Gender.Male) { playerHair.sprite = mcSprites.malePlayerHair; }
                else { playerHair.sprite = mcSprites.femalePlayerHair; }
            }
        }
    }

    /* setup for skin and hair */
    public void TintFaceHair(CharacterInfo thisCharInfo, SpriteRenderer playerFace, SpriteRenderer playerHair) {
        // If either renderer is null, neither one is tinted.
        if(playerFace != null && playerHair != null) {
            // skinColor and hairColor index the chosen arrays and must be below their lengths; for
            // example, Light with skinColor 2 reads lightSkinOptions[2]. Any other Skintone uses
            // the dark arrays.
            if(thisCharInfo.charSkin == Skintone.Light) { 
                playerFace.color = GameManager.Instance.lightSkinOptions[thisCharInfo.skinColor]; 
                playerHair.color = GameManager.Instance.lightHairOptions[thisCharInfo.hairColor];

            }//if light
            else { 
                playerFace.color = GameManager.Instance.darkSkinOptions[thisCharInfo.skinColor];
                playerHair.color = GameManager.Instance.darkHairOptions[thisCharInfo.hairColor];
            }//if dark
        }
    }
}
