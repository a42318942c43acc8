/*
 * Moves the player's Rigidbody2D from the input axes in FixedUpdate and mirrors the direction in
 * animator flags. Movement needs AllowMovement, no dialogue, a hidden name-entry screen and an
 * unfinished panel. Dialogue also zeroes the velocity.
 */
using UnityEngine;

public class PlayerMoveCont : MonoBehaviour
{
    [Header("Movement")]
    public float moveSpeed = 5f;

    /// <summary>
    /// When true the input vector is negated, so the body moves opposite to the input.
    /// </summary>
    public bool isMovingTheBg;

    private Rigidbody2D rb;

    [Header("Misc")]
    private bool isMoving;

    /// <summary>
    /// Set by PanelFinished and never cleared here, so once it is true FixedUpdate returns at once
    /// from then on.
    /// </summary>
    private bool isDone;

    [Header("Movement")]
    [SerializeField]
    private Animator playerAnim;
    private float moveHorizontal;
    private float moveVertical;

    // Start is called before the first frame update
    void Start()
    {
        rb = this.GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        //If enter name screen has not been inactive, diasble movement
        if (UIManager.Instance.enterNameScreen.activeSelf)
            return;

        if (isDone == true)
            return;

        //Need these lines to stop animation during transition
        if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
        {
            moveHorizontal = 0;
            StopAnimation();
        }
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S))
        {
            moveVertical = 0;
            StopAnimation();
        }

        if (GameManager.Instance.isDialogueOn == false && isMoving == true)
        {           
            Movement();
        }
        else if (GameManager.Instance.isDialogueOn)
        {
            // While dialogue runs the body is held still. When movement is merely not allowed, the
            // last velocity is left as it was.
            rb.velocity = Vector2.zero;
        }
    }

    private void Movement()
    {
        //Gets Horizontal and Vertical movement.
        moveHorizontal = Input.GetAxis("Horizontal");
        moveVertical = Input.GetAxis("Vertical");

        //Puts it in my custom vector2
        Vector2 movement = new Vector2(moveHorizontal, moveVertical);

        // For example, axes (0.5, -1) become (-0.5, 1), giving a velocity of (-2.5, 5) at the
        // default moveSpeed of 5.
        if (isMovingTheBg) movement = new Vector2(moveHorizontal * -1, moveVertical * -1);

        rb.velocity = movement * moveSpeed;

        // Velocity is applied before this check, so movement still works without an Animator.
        if (playerAnim == null)
            return;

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
            StopAnimation();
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
        rb.velocity = Vector2.zero;
        StopAnimation();
        // Also ends the panel, so AllowMovement alone cannot restart movement afterwards.
        PanelFinished();
    }

    public void StopAnimation()
    {
        if (playerAnim == null)
            return;

        playerAnim.SetBool("WalkingDown", false);
        playerAnim.SetBool("WalkingLeft", false);
        playerAnim.SetBool("WalkingRight", false);
    }

    public void PanelFinished()
    {
        isDone = true;
    }
}
