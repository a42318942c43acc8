/*
 * Asset that places one panel by scene, set and number; PlayerSceneCont reads its dialogueStart
 * when an auto-start trigger is entered.
 */
using UnityEngine;

//Creating panel load location;

[CreateAssetMenu(fileName = "Panel", menuName = "Scriptable Objects/Panel")]
public class SO_Panel : ScriptableObject
{
    [Header("Scene")]
    public SceneName SceneName;
    public int panelSetNum;
    public int panelNum; 

    [Header("Dialogue Auto-Start")]
    public string dialogueStart = "";
}
