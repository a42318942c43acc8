/*
 * Maps the shared roll in GameManager.randomChance onto consecutive bands bounded by the Settings
 * values flood, earth, accident and pandemic. It records the disaster in info.finalDisaster and
 * returns a path prefixed "rich" for Rich characters and "poor" otherwise; both classes use the
 * same thresholds.
 */
using UnityEngine;
public class Dice_NatDiCheck : MonoBehaviour
{
    public string DiceCheck(CharacterInfo info) 
    {
        int randomNum = GameManager.Instance.randomChance;
        string path = "richFlood";

        // With thresholds 25, 50, 75 and 100, a roll of 60 falls in [50, 75) and gives Accident. A
        // roll at or above pandemic matches no band, leaving path at its initial value and
        // finalDisaster unchanged. The bands are contiguous only when the thresholds ascend.
        if (info.charClass == ClassHier.Rich) 
        {
            //Rich chances
            if (randomNum < Settings.Instance.flood) 
            {
                path = "richFlood";
                info.finalDisaster = DisasterChosen.Flood;
            }
            if (randomNum >= Settings.Instance.flood 
                && randomNum < Settings.Instance.earth) 
            {
                path = "richEarthquake";
                info.finalDisaster = DisasterChosen.Earthquake;
            }
            if (randomNum >= Settings.Instance.earth 
                && randomNum < Settings.Instance.accident) 
            {
                path = "richAccident";
                info.finalDisaster = DisasterChosen.Accident;
            }
            if (randomNum >= Settings.Instance.accident 
                && randomNum < Settings.Instance.pandemic) 
            {
                path = "richPandemic";
                info.finalDisaster = DisasterChosen.Pandemic;
            }
        } 
        else 
        {
            //Poor chances        
            if (randomNum < Settings.Instance.flood) 
            {
                path = "poorFlood";
                info.finalDisaster = DisasterChosen.Flood;
            }
            if (randomNum >= Settings.Instance.flood 
                && randomNum < Settings.Instance.earth) 
            {
                path = "poorEarthquake";
                info.finalDisaster = DisasterChosen.Earthquake;
            }
            if (randomNum >= Settings.Instance.earth 
                && randomNum < Settings.Instance.accident) 
            {
                path = "poorAccident";
                info.finalDisaster = DisasterChosen.Accident;
            }
            if (randomNum >= Settings.Instance.accident 
                && randomNum < Settings.Instance.pandemic) 
            {
                path = "poorPandemic";
                info.finalDisaster = DisasterChosen.Pandemic;
            }
        }
        return path;
    }
}
