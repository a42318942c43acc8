/*
 * Copies another renderer's colour onto this one every frame, so both renderers must be assigned.
 */
using UnityEngine;

public class SetShirtColour : MonoBehaviour
{
    [SerializeField]private SpriteRenderer sprRend;
    [SerializeField]private SpriteRenderer copySprRend;

    private void Update() 
    {
        sprRend.color = copySprRend.color;
    }
}
