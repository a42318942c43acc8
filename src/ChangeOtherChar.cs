/*
 * Dresses a character rig as whichever of GameManager's two characters is not the main character.
 * At Start it finds child SpriteRenderers named Face, Hair and Body. It then passes them, with the
 * other character's info, to LooksManager to set the sprites and tints.
 */
using UnityEngine;

public class ChangeOtherChar : MonoBehaviour
{
    [Header("MC Sprites")]
    public SO_MC_Sprites mcSprites;

    private SpriteRenderer playerFace;
    private SpriteRenderer playerHair;
    private SpriteRenderer playerBody;

    // Start is called before the first frame update
    void Start()
    {
        // If a named child is missing, its renderer stays null and is passed on as null; if a name
        // appears twice, the last match wins.
        SpriteRenderer[] sprRend = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();

        for(int i = 0; i < sprRend.Length; i++)
        {
            if(sprRend[i].gameObject.name == "Face") playerFace = sprRend[i];
            if(sprRend[i].gameObject.name == "Hair") playerHair = sprRend[i];
            if(sprRend[i].gameObject.name == "Body") playerBody = sprRend[i];
        }

        // When the top slot is the main character the bottom one is drawn, and otherwise the top
        // one is.
        if(GameManager.Instance.topInfo.isMainChar)
        {
            LooksManager.Instance.SetupPlayerAppearance(GameManager.Instance.bottomInfo, mcSprites, playerFace, playerHair, playerBody);
            LooksManager.Instance.TintFaceHair(GameManager.Instance.bottomInfo, playerFace, playerHair);
        }
        else
        {
            LooksManager.Instance.SetupPlayerAppearance(GameManager.Instance.topInfo, mcSprites, playerFace, playerHair, playerBody);
            LooksManager.Instance.TintFaceHair(GameManager.Instance.topInfo, playerFace, playerHair);
        }
    }
}
