using UnityEngine;

// Create background category base on story's progress;
[CreateAssetMenu(fileName = "Sprites", menuName = "Scriptable Objects/Backgrounds")]
public class SO_Backgrounds : ScriptableObject
{
    [Header("Sprites of Backgrounds")]
    public Sprite richBg;
    public Sprite poorBg;
}
