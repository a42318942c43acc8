using UnityEngine;
public class Dice_NatDiCheck : MonoBehaviour
{
    public string DiceCheck(CharacterInfo info) 
    {
        int randomNum = SingletonMonoBehaviour<GameManager>.Instance.randomChance;
        string path = "richFlood";

        if (info.charClass == ClassHier.Rich) 
        {
            //Rich chances
            if (randomNum < SingletonMonoBehaviour<Settings>.Instance.flood) 
            {
                path = "richFlood";
                info.finalDisaster = DisasterChosen.Flood;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.flood 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.earth) 
            {
                path = "richEarthquake";
                info.finalDisaster = DisasterChosen.Earthquake;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.earth 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.accident) 
            {
                path = "richAccident";
                info.finalDisaster = DisasterChosen.Accident;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.accident 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.pandemic) 
            {
                path = "richPandemic";
                info.finalDisaster = DisasterChosen.Pandemic;
            }
        } 
        else 
        {
            //Poor chances        
            if (randomNum < SingletonMonoBehaviour<Settings>.Instance.flood) 
            {
                path = "poorFlood";
                info.finalDisaster = DisasterChosen.Flood;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.flood 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.earth) 
            {
                path = "poorEarthquake";
                info.finalDisaster = DisasterChosen.Earthquake;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.earth 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.accident) 
            {
                path = "poorAccident";
                info.finalDisaster = DisasterChosen.Accident;
            }
            if (randomNum >= SingletonMonoBehaviour<Settings>.Instance.accident 
                && randomNum < SingletonMonoBehaviour<Settings>.Instance.pandemic) 
            {
                path = "poorPandemic";
                info.finalDisaster = DisasterChosen.Pandemic;
            }
        }
        return path;
    }
}
