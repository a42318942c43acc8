/*
 * Holds Inspector switches for testing and maps the skip flags to the name of the scene to start
 * in.
 */
using UnityEngine;

public class TestManager : SingletonMonoBehaviour<TestManager>
{
    [Header("Start at certain scenes")]
    public bool skipSetupScene;
    public bool skipHospitalScene;
    public bool skipBabyScene;
    public bool skipWorkScene;

    [Header("Remove certain branches for testing")]
    public bool turnOffKids;
    public bool turnOffParentsSick;
    public bool turnOffBurglary;

    [Header("Simple/Proper Choose Char")]
    public bool testCharChoose;

    // determines which scene to start
    public string ChooseStartScene()
    {
        // The flags are checked in order and each later one overrides the earlier ones, so the
        // furthest enabled skip wins. For example, with skipHospitalScene and skipWorkScene both
        // set, the result is final.
        string startScene = "startLife";

        if(skipSetupScene)
        {
            startScene = "atHospital";
        }
        if(skipHospitalScene)
        {
            startScene = "childhood";
        }
        if(skipBabyScene)
        {
            startScene = "job";
        }
        if(skipWorkScene)
        {
            // Skipping to final also sets both characters' finalDisaster to Flood, which changes
            // GameManager state as a side effect.
            startScene = "final";
            GameManager.Instance.topInfo.finalDisaster = DisasterChosen.Flood;
            GameManager.Instance.bottomInfo.finalDisaster = DisasterChosen.Flood;
        }

        return startScene;
    }
}
