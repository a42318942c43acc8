using UnityEngine;

public class Bg_NatDiCheck : MonoBehaviour
{
    public SO_Backgrounds bg_flood;
    public SO_Backgrounds bg_earth;
    public SO_Backgrounds bg_accident;
    public SO_Backgrounds bg_pandemic;

    public void ChangeBg(CharacterInfo thisCharInfo) {
        ChangeBg bgOn = GetComponent<ChangeBg>();
        if (bgOn == null) {
            return;
        }
        if (GetComponent<SpriteRenderer>() == null){
            return;
        }

        string path = ChanceManager.Instance.natDiCheck.DiceCheck(thisCharInfo);
        if (path != null) {
            switch (path) {
                case "richFlood":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_flood);
                    break;
                case "richEarthquake":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_earth);
                    break;
                case "richAccident":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_accident);
                    break;
                case "richPandemic":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_pandemic);
                    break;
                case "poorFlood":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_flood);
                    break;
                case "poorEarthquake":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_earth);
                    break;
                case "poorAccident":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_accident);
                    break;
                case "poorPandemic":
                    bgOn.SetupBgAppearance(thisCharInfo, bg_pandemic);
                    break;
            }
        }   
    }
}
