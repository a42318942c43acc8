using UnityEngine;

// Create scriptable object for NPC  sprites;
// And character location to post the NPCs;
[CreateAssetMenu(fileName = "Person", menuName = "Scriptable Objects/Person")]
public class SO_Person : ScriptableObject
{
    [Header("Sprites of Person")]
    public Sprite face;
    public Sprite hair;
    public Sprite hairMale;
    public Sprite body;
    public Sprite bodyMale;
    public Sprite bodyNB;

    [Header("Location of Person")]
    public Vector2 v2;
}
