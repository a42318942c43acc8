using UnityEngine;


/*
    Should be used to assign/activate/de-activate all the Health & Debt pips based on
    the current data (which is constantly tracked during runtime) of a certain character
    in scene.

    Therefore, this script should only be attached to a gamobject that has a character in it.
*/    
public class AddHealthDebtPanelSet : MonoBehaviour
{
    /// <summary>
    /// Only Start can set this to true; it never sets it to false, so a value ticked in the
    /// inspector is kept even at y &lt;= 0.
    /// </summary>
    public bool isTop;

    public GameObject[] health;
    public GameObject[] debt;


    public void Start() {
        // A world y of exactly 0 counts as the bottom character.
        if (transform.position.y > 0) {
            isTop = true;
        }
        AddHealthDebt();
    }

    // activates as many pips in each panel set as the character has health and debt
    public void AddHealthDebt() {
        // Clear first so pips left from an earlier, higher value don't stay lit.
        ClearAllHealthDebt();

        CharacterInfo thisChar = GameManager.Instance.bottomInfo;
        if (isTop) {
            thisChar = GameManager.Instance.topInfo;
        }

        // Values above the array length are capped, e.g. health 5 with 3 pips shows 3. Zero or
        // negative values show none.
        for (int i = 0; i < thisChar.health; i++) {
            if (i < health.Length) {
                health[i].SetActive(true);
            }
        }
        for (int i = 0; i < thisChar.debt; i++) {
            if (i < debt.Length) {
                debt[i].SetActive(true);
            }
        }
    }

    public void ClearAllHealthDebt() {
        for (int i = 0; i < health.Length; i++) {
            health[i].SetActive(false);
        }
        for (int i = 0; i < debt.Length; i++) {
            debt[i].SetActive(false);
        }
    }
}
