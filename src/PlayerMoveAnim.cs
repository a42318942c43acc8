/*
 * Sets walking animation flags from the Horizontal and Vertical input axes each frame. This runs
 * only after AllowMovement and while GameManager reports no dialogue; StopMovement locks it again
 * and clears the flags.
 */
using UnityEngine;

public class PlayerMoveAnim : MonoBehaviour
{
    [SerializeField]
    private Animator playerAnim;

    private bool isMoving;

    void Update()
    {
        if (GameManager.Instance.isDialogueOn == false && isMoving == true)
        {
            Movement();
        }
    }

    private void Movement()
    {
        if (playerAnim == null)
            return;

        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        // Both up and down input set WalkingDown; there is no separate flag for walking up.
        if (moveVertical > 0)
        {
            playerAnim.SetBool("WalkingDown", true);
        }

        if (moveVertical < 0)
        {            
            playerAnim.SetBool("WalkingDown", true);
        }

        if (moveHorizontal > 0)
        {
            playerAnim.SetBool("WalkingRight", true);
        }

        if (moveHorizontal < 0)
        {
            playerAnim.SetBool("WalkingLeft", true);
        }

        //Reset Animation if no input
        if (moveVertical == 0 && moveHorizontal == 0)
        {
            // The flags stay set while either axis is non-zero and are cleared only when both axes
            // read exactly 0.
            playerAnim.SetBool("WalkingDown", false);
            playerAnim.SetBool("WalkingLeft", false);
            playerAnim.SetBool("WalkingRight", false);
        }
    }

    public void AllowMovement()
    {
        isMoving = true;
    }

    //Lock animation entirely
    public void StopMovement()
    {
        isMoving = false;
        StopAnimation();
    }

    /// <summary>
    /// Clears the flags without changing isMoving, so input can set them again on the next frame.
    /// </summary>
    public void StopAnimation()
    {
        if (playerAnim == null)
            return;

        playerAnim.SetBool("WalkingDown", false);
        playerAnim.SetBool("WalkingLeft", false);
        playerAnim.SetBool("WalkingRight", false);
    }
}
