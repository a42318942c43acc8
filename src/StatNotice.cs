/*
 * Shows a stat-change icon with a sound and a short upward pop. ActivateNotice maps a key string
 * to one of the assigned sprites and to a good or bad ping through SoundManager, then moves this
 * object upward with LeanTween. The renderer is cached in Awake, so calls must come after it.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class StatNotice : MonoBehaviour
{
    private SpriteRenderer statNoticeSprRend;
    public Sprite healthDown;
    public Sprite healthAdd;
    public Sprite goodEdu;
    public Sprite poorEdu;
    public Sprite inDebt;
    public Sprite isParentalCarer;
    public Sprite policeWary;
    public Sprite policeFear;
    public Sprite policeDistrust;

    private void Awake() 
    {
        // Needs a SpriteRenderer on this same object.
        statNoticeSprRend = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Keys must match exactly, including case. An unknown key, or a key whose sprite is not
    /// assigned, changes no sprite and plays no sound, but the pop below still runs. Only healthAdd
    /// and goodEducation play goodPing.
    /// </summary>
    public void ActivateNotice(string statChange)
    {
        switch (statChange)
        {
            case "healthHit":
                if(healthDown != null)
                {
                    statNoticeSprRend.sprite = healthDown;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;

            case "healthAdd":
                if(healthAdd != null)
                {
                    statNoticeSprRend.sprite = healthAdd;
                    SoundManager.Instance.PlaySound("goodPing");
                }
                break;

            case "goodEducation":
                if(goodEdu != null)
                {
                    statNoticeSprRend.sprite = goodEdu;
                    SoundManager.Instance.PlaySound("goodPing");
                }
                break;

            case "poorEducation":
                if(poorEdu != null)
                {
                    statNoticeSprRend.sprite = poorEdu;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;

            case "inDebt":
                if(inDebt != null)
                {
                    statNoticeSprRend.sprite = inDebt;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;

            case "policeWary":
                if(policeWary != null)
                {
                    statNoticeSprRend.sprite = policeWary;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;

            case "policeFear":
                if(policeFear != null)
                {
                    statNoticeSprRend.sprite = policeFear;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;

            case "policeDistrust":
                if(policeDistrust != null)
                {
                    statNoticeSprRend.sprite = policeDistrust;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;
            
            case "isParentalCarer":
                if(isParentalCarer != null)
                {
                    statNoticeSprRend.sprite = isParentalCarer;
                    SoundManager.Instance.PlaySound("badPing");
                }
                break;
        }

        // The target is taken from the current position, so a second call before the object is
        // moved back lifts it another 0.9 units. For example, starting at y 1.0, two calls end at
        // 2.8.
        var tweenHeight = 0.9f;

        var tweenPos = new Vector3(gameObject.transform.position.x,
                                    gameObject.transform.position.y + tweenHeight, 
                                    gameObject.transform.position.z);

        // Moves over 0.4 s, overshooting past the target with strength 3 before it settles. It
        // ignores Time.timeScale, so it still plays while the time scale is 0.
        LeanTween.move(this.gameObject, tweenPos, 0.4f).setEaseOutBack().setOvershoot(3f).setIgnoreTimeScale(true);
    }
}
