/*
 * Asset that places one dice-roll incident by scene, panel set and panel, with the incident's name
 * and a secret flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DiceRoll", menuName = "Scriptable Objects/DiceRoll")]
public class SO_DiceRoll : ScriptableObject
{
    [Header("Panel Details")]
    public SceneName currentScene = SceneName.Hospital1;
    public int panelSetNum;
    public int panelNum;
    
    [Header("Other")]
    public string nameOfIncident = "";
    public bool isSecret;
}
