using System.Collections.Generic; //lists
using UnityEngine;
using TMPro; //using TMpro text

public class PlayerManager : SingletonMonoBehaviour<PlayerManager> {

    /*this isn't used at the moment because dead as the edge*/
    public Sprite deathPanel;

    public void CheckPlayerDeath() 
    {
        if(!CheckIfDeathMoment()) { return; }

        if(!GameManager.Instance.topInfo.isDead) {
            if(!IsPlayerDead(GameManager.Instance.topInfo)) {
                if(!GameManager.Instance.bottomInfo.isDead) {
                    IsPlayerDead(GameManager.Instance.bottomInfo);
                }
            }
        }
    }

    /*check if the panel that is currently active is not just passing through, then it if it reach it -- even if just disease, it still means rolling the dice. no dice rolling if already dying anyway*/
    private bool CheckIfDeathMoment() {
        PlayerSceneCont playerCont = Object.FindObjectOfType<PlayerSceneCont>();
        if(playerCont == null) {return false;}

        /* only from panels with the ENDING disease that results in point towards the terminal.. because this will execute immidiately within scripts. */
        if(!playerCont.isParallelComic) { return false;}

        //check if current panel is with dangerous stuff or not
        PanelInfo[] foundPanels = Object.FindObjectsOfType<PanelInfo>();
        for(int i = 0; i < foundPanels.Length; i ++)
        {
            if(foundPanels[i].panelNum == GameManager.Instance.panelNum) {
                if(foundPanels[i].panelSetNum == GameManager.Instance.panelSetNum) {
                    //if there is disease or debt, it stops here coz death gonna happen
                    if(foundPanels[i].nameOfIncident != EventCheck.none
                    || foundPanels[i].nameOfDisaster != DisasterCheck.none) {
                        return false;
                    }
                }
            }
        }

        /* at hospital get away with burglary because assume got at home, this is hospital, and cannot be burglaried..
        but if at a dangerous job or something, then will still die */
        if(GameManager.Instance.currentScene == SceneName.Hospital1) { return false; }

        /* starting panels:
        any disease turning into fatal dmg in babyscene: 
        --the first 4 panels in first panel set are the safe ones....
        */
        if(GameManager.Instance.currentScene == SceneName.Baby1) {
            if(GameManager.Instance.panelSetNum == 0) {
                if(GameManager.Instance.panelNum < 5) {return false;}
            }
        }

        /* work scene, --
        1st panel set is checking unemployment -- 
        2nd panel set, have to go forward, just cuz it's the start of game, no backing out */
        if(GameManager.Instance.currentScene == SceneName.Work1) {
            if(GameManager.Instance.panelSetNum == 0) { return false;}
            else if(GameManager.Instance.panelSetNum == 1) {//end of panelset
                if(GameManager.Instance.panelNum < 2) {//ending panels
                    return false;
                }
            }
        }
        return true;
    }

    /*multipy death risk by 2, 5, 8 for debt depending on how much */
    private bool IsPlayerDead(CharacterInfo info) {
        if(info.health == 0) { info.deathChance = 0.01f; }
        if(info.health == 1) { info.deathChance = 0.1f; }
        if(info.health == 2) { info.deathChance = 1f; }
        if(info.health == 3) { info.deathChance = 10f; }
        if(info.health == 4) { info.deathChance = 20f; }

        if(info.debt == 1) { info.deathChance = info.deathChance*2; }
        if(info.debt == 2) { info.deathChance = info.deathChance*5; }
        if(info.debt == 3) { info.deathChance = info.deathChance*8; }

        /* health + debt = 5 is auto dead. */
        if(info.health+info.debt >= 5) { info.deathChance = 100; }

        bool isDead = false;
        if(Random.Range(0f, 100f) < info.deathChance || info.deathChance >= 100) { isDead = true; }
        if(isDead) { info.isDead = true; FixDeadCharInfo(info); }
        return isDead;
    }

    private void FixDeadCharInfo(CharacterInfo info) {
       if(info.isDead) {
            Object.FindObjectOfType<PlayerSceneCont>().SetupPanelDeath(GameManager.Instance.panelSetNum,
                                                                GameManager.Instance.panelNum);
        }

        /*game over if mc dead*/
        if((GameManager.Instance.topInfo.isDead && GameManager.Instance.topInfo.isMainChar)
            || (GameManager.Instance.bottomInfo.isDead && GameManager.Instance.bottomInfo.isMainChar))
        {
            Debug.Log("MC has died. Quit.");
            //MC is dead then go to charc create thing
            GameManager.Instance.ChangeScene("charCreate");
        }
        
        /*continue if other's dead or mc alive..*/
        if((GameManager.Instance.bottomInfo.isDead && GameManager.Instance.bottomInfo.isMainChar == false)
        || (GameManager.Instance.topInfo.isDead && GameManager.Instance.topInfo.isMainChar == false)){
            Debug.Log("Other has died. MC can cont.");
        }
    }
}
