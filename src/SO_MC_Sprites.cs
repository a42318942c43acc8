/*
 * Asset holding the player's face sprite plus hair and body sprites for male and female.
 * Non-binary has a body sprite but no hair sprite.
 */
using UnityEngine;

// Create main character sprite;
[CreateAssetMenu(fileName = "Sprites", menuName = "Scriptable Objects/MCSprites")]
public class SO_MC_Sprites : ScriptableObject
{
    [Header("Sprites of Player")]
    public Sprite playerFace;
    public Sprite malePlayerHair;
    public Sprite femalePlayerHair;
    public Sprite malePlayerBody;
    public Sprite femalePlayerBody;
    public Sprite nbPlayerBody;
}
