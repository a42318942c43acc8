/*
 * After each scene load, shows a row's character name on a tag, only in parallel comics. The main
 * character's row gets its own tag and text colour.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlayerNameDisplay : MonoBehaviour
{
    [SerializeField]private bool topRow;
    private TextMeshProUGUI textBox;
    private Image textImg;
    [SerializeField]private Sprite nameMCTag;
    [SerializeField]private Sprite nameTag;

    private void Awake() 
    {
        // Both lookups include this object and return the first match, so the text and image used
        // are the first TextMeshProUGUI and the first Image found.
        textBox = GetComponentInChildren<TextMeshProUGUI>();
        textImg = GetComponentInChildren<Image>();
    }

    private void SetupCharName()
    {

        if (textBox == null)
        {
            return;
        }

        // If the scene has no PlayerSceneCont, the display is left unchanged.
        PlayerSceneCont playerCont = FindObjectOfType<PlayerSceneCont>();
        
        if (playerCont == null)
        {
            return;
        }
        
        if (!playerCont.isParallelComic)
        {
            textBox.gameObject.SetActive(false);
            textImg.gameObject.SetActive(false);
        }
        else
        {
            textBox.gameObject.SetActive(true);
            textImg.gameObject.SetActive(true);
            if (topRow){
                textBox.text = GameManager.Instance.topInfo.charName;
            } else {
                textBox.text = GameManager.Instance.bottomInfo.charName;
            }
        }

        SetNameTagColour();
    }

    /// <summary>
    /// Starts with the ordinary tag and dark red text, then gives a row flagged as main character
    /// the main-character tag and colour. If nameTag is missing, nothing changes. If only nameMCTag
    /// is missing, the ordinary look stays.
    /// </summary>
    private void SetNameTagColour()
    {
        if (nameTag == null){
            return;
        }
        
        textImg.sprite = nameTag;
        textBox.color = new Color32(130, 0, 0, 255);

        // && binds tighter than ||, so this reads as (top row and top is main) or (bottom row and
        // bottom is main).
        if (topRow && GameManager.Instance.topInfo.isMainChar ||
            !topRow && GameManager.Instance.bottomInfo.isMainChar)
        {
            if (nameMCTag == null){
            return;
            }
            textImg.sprite = nameMCTag;
            textBox.color = new Color(255f, 255f, 255f, 255f);
        }
    }

    private void OnEnable() 
    {
        // The display subscribes only while it is enabled, so a disabled display misses scene
        // loads and keeps its old text.
        EventHandler.AfterSceneLoadEvent += SetupCharName;
    }

    private void OnDisable() 
    {
        EventHandler.AfterSceneLoadEvent -= SetupCharName;
    }


    
}
