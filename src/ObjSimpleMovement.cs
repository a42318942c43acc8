/*
 * Moves its own transform in simple loops during FixedUpdate, with each kind of motion switched on
 * by its own flag. The motions are up-down and left-right sway, rocking between two angles, full
 * spins, and rising or falling to a limit and then jumping back. OnEnable zeroes the offsets,
 * records the start height and starts movement, and OnDisable stops it. SetSnow and ResetAll let
 * other code change the motion at run time. Up-down sway and rise/fall share yDist, and the two
 * rotation modes share angDist.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ObjSimpleMovement : MonoBehaviour
{
    [Header("Move Up&Down")]
    [SerializeField] private bool isMovingUpDown = false; 
    [SerializeField] private float yMoveSpeed = 0.001f;
    [SerializeField] private float xMoveSpeed = 0.001f;
    [SerializeField] private float yMoveDistance = 0.001f;
    [SerializeField] private float xMoveDistance = 0.001f;
    [SerializeField] private bool isMovingLeftRight = false;
    /// <summary>
    /// These are per-step offsets, not positions. Each one is added to the position on every
    /// physics step, so the object moves back and forth while the offset swings between its
    /// positive and negative limits.
    /// </summary>
    private float xDist = 0;
    private float yDist = 0;
    private bool isAddingY = false;
    private bool isAddingX = false;
    [Header("RotateOnPivot")]
    [SerializeField] private bool isRotateOnPivot = false;
    [SerializeField] private bool isRotate360 = false;
    [SerializeField] private float rotateSpeed = 10f;
    [SerializeField] private float minRotAng = -1f;
    [SerializeField] private float maxRotAng = 1f;
    private float angDist = 0;
    private bool isAddingAng = false;
    [Header("Rise/Fall Then Return")]
    [SerializeField] private bool isRiseReturn = false;
    [SerializeField] private bool isFallReturn = false;
    [SerializeField] private float riseFallSpeed = 0.01f;
    [SerializeField] private float startyLoc;
    [SerializeField] private float endyLoc;
    [Header("Misc")]
    private Transform ownTransform;
    public bool isMoving;

    private void FixedUpdate()
    {
        if (isMoving)
        {
            if (isMovingUpDown)
            {
                // yDist starts at 0 with isAddingY false, so it first goes negative. With a 0.02 s
                // step and a speed of 0.001, it changes by 0.00002 per step and passes -0.001
                // after 51 steps, then turns and climbs.
                if (isAddingY)
                {
                    yDist += Time.fixedDeltaTime * yMoveSpeed;
                }
                else
                {
                    yDist -= Time.fixedDeltaTime * yMoveSpeed;
                }
                transform.position = new Vector3(transform.position.x, transform.position.y + yDist, transform.position.z);
                if (yDist > yMoveDistance)
                {
                    isAddingY = false;
                }
                else if (yDist < yMoveDistance * -1)
                {
                    isAddingY = true;
                }
            }
            if (isMovingLeftRight)
            {
                if (isAddingX)
                {
                    xDist += Time.fixedDeltaTime * xMoveSpeed;
                }
                else
                {
                    xDist -= Time.fixedDeltaTime * xMoveSpeed;
                }
                transform.position = new Vector3(transform.position.x + xDist, transform.position.y, transform.position.z);
                if (xDist > xMoveDistance)
                {
                    isAddingX = false;
                }
                else if (xDist < xMoveDistance * -1)
                {
                    isAddingX = true;
                }
            }
            // Rocks about z between minRotAng and maxRotAng degrees. The rotation is set outright,
            // replacing any other rotation on the transform.
            if (isRotateOnPivot)
            {
                if (isAddingAng)
                {
                    angDist += Time.fixedDeltaTime * rotateSpeed;
                }
                else
                {
                    angDist -= Time.fixedDeltaTime * rotateSpeed;
                }
                transform.rotation = Quaternion.Euler(0, 0, angDist);
                if (angDist > maxRotAng)
                {
                    isAddingAng = false;
                }
                else if (angDist < minRotAng)
                {
                    isAddingAng = true;
                }
            }
            if (isRotate360)
            {
                angDist += Time.fixedDeltaTime * rotateSpeed;
                transform.rotation = Quaternion.Euler(0, 0, angDist);
                // With a speed of 10 and a 0.02 s step, the angle grows 0.2 degrees per step, so
                // one full turn takes 1800 steps, or 36 s, before it wraps to 0.
                if (angDist > 360)
                {
                    angDist = 0;
                }
            }
            // Here yDist only grows, so the object speeds up each step until it passes endyLoc. It
            // then snaps back to the height recorded at enable, and the speed restarts from 0.
            // Rising needs endyLoc above the start, and falling needs it below.
            if (isRiseReturn || isFallReturn)
            {
                if (isRiseReturn){
                    yDist += Time.fixedDeltaTime * riseFallSpeed;
                    transform.position = new Vector3(transform.position.x, transform.position.y + yDist, transform.position.z);
                    if (ownTransform.position.y > endyLoc)
                    {
                        ownTransform.position = new Vector3(transform.position.x, startyLoc, transform.position.z);
                        yDist = 0;
                    }
                }
                if (isFallReturn){
                     yDist += Time.fixedDeltaTime * riseFallSpeed;
                    transform.position = new Vector3(transform.position.x, transform.position.y - yDist, transform.position.z);
                    if (ownTransform.position.y < endyLoc)
                    {
                        ownTransform.position = new Vector3(transform.position.x, startyLoc, transform.position.z);
                        yDist = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A preset that clears every mode and then sets a small vertical sway with a wider horizontal
    /// one. The current offsets are not zeroed.
    /// </summary>
    public void SetSnow()
    {
        ResetAll();
        isMovingUpDown = true;
        yMoveSpeed = 0.001f;
        yMoveDistance = 0.001f;
        isMovingLeftRight = true;
        xMoveSpeed = 0.005f;
        xMoveDistance = 0.005f;
    }

    public void ResetAll()
    {
        isMovingUpDown = false;
        isMovingLeftRight = false;
        isRotateOnPivot = false;
        isRotate360 = false;
        isRiseReturn = false;
        isFallReturn = false;
    }

    private void OnEnable() 
    {
        ownTransform = GetComponent<Transform>();
        isMoving = true;
        xDist = 0;
        yDist = 0;
        angDist = 0;
        // Replaces any startyLoc set in the inspector with the height at the moment the object is
        // enabled.
        startyLoc = ownTransform.position.y;
    }

    private void OnDisable() 
    {
        isMoving = false;
    }
}
