/*
 * Asset grouping one scene's panel assets under a single set number.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PanelSet", menuName = "Scriptable Objects/PanelSet")]
public class SO_PanelSet : ScriptableObject
{
    public SceneName sceneName;
    public int panelSetNum;
    public SO_Panel[] panelList;
}
