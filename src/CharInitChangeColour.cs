/*
 * Recolours a player part that enters this trigger, using the Inspector colour newColor.
 */
using UnityEngine;

public class CharInitChangeColour : MonoBehaviour
{
    [SerializeField] Color newColor;

    public void OnTriggerEnter2D (Collider2D collider)
    {
        if (collider.gameObject.name == "PlayerShirt" || collider.gameObject.name == "PlayerTeleporter")
        {
            // The search starts at the parent, so a CharInitPanel on this object itself is
            // skipped. Panel 2 recolours only PlayerShirt and panel 3 only PlayerTeleporter; any
            // other panel number takes either.
            CharInitPanel cip = gameObject.transform.parent.GetComponentInParent<CharInitPanel>();

            if (cip != null)
            {
                if (cip.panelNum == 2 && collider.gameObject.name != "PlayerShirt")
                {
                    return;
                }
                else if (cip.panelNum == 3 && collider.gameObject.name != "PlayerTeleporter")
                {
                    return;
                }
                collider.gameObject.GetComponent<SpriteRenderer>().color = newColor;
            }
        }
    }
}
