/*
 * Moves the camera smoothly toward its target plus a fixed offset, leading the target along x in
 * the direction it moves. Start records the depth gap and detaches the camera from its parent.
 * Each follow step then derives a look-ahead from the x movement since the last step, SmoothDamps
 * toward the goal and applies the lockX and maxY limits.
 */
using UnityEngine;

public class TORVOROCamera2DFollow : MonoBehaviour
{
    public Transform target;
    public float damping = 0.1f;
    public float lookAheadFactor = 3f;
    public float lookAheadReturnSpeed = 0.5f;
    public float lookAheadMoveThreshold = 0.1f;
    private float m_OffsetZ;
    private Vector3 m_LastTargetPosition;
    private Vector3 m_CurrentVelocity;
    private Vector3 m_LookAheadPos;

    public Vector3 offset = new Vector3(0, 7.5f, 0);
    public bool lockX = false;
    public float maxY = 10f;
    // Use this for initialization
    private void Start()
    {
 
        // Without a target at start, the depth gap stays 0 and the camera keeps its parent.
        if (target == null)
        {
            return;
        }
        
        m_LastTargetPosition = target.position;
        m_OffsetZ = (transform.position - target.position).z;
        transform.parent = null;
    }


    // Update is called once per frame
    private void Update()
    {
        if (target == null)
        {
            return;
        }

        // only update lookahead pos if accelerating or changed direction
        float xMoveDelta = (target.position - m_LastTargetPosition).x;

        // A move larger than the threshold, e.g. +0.2 against 0.1, sets the look-ahead straight to
        // +lookAheadFactor along x; smaller moves ease it back to zero at lookAheadReturnSpeed
        // units per second.
        bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;

        if (updateLookAheadTarget)
        {
            m_LookAheadPos = lookAheadFactor*Vector3.right*Mathf.Sign(xMoveDelta);
        }
        else
        {
            m_LookAheadPos = Vector3.MoveTowards(m_LookAheadPos, Vector3.zero, Time.deltaTime*lookAheadReturnSpeed);
        }

        Vector3 newPos = target.position + m_LookAheadPos + Vector3.forward*m_OffsetZ;
        newPos += offset;

        Vector3 moveToPos = Vector3.SmoothDamp(transform.position, newPos, ref m_CurrentVelocity, damping);
        if (lockX)
        {
            moveToPos = new Vector3(0, moveToPos.y, moveToPos.z);
        }

        if (moveToPos.y > maxY)
        {
            moveToPos = new Vector3(moveToPos.x, maxY, moveToPos.z);
        }

        transform.position = moveToPos;

        m_LastTargetPosition = target.position;
    }

    private void LateUpdate()
    {
        // Repeats the follow step after all Update calls; this second pass measures x movement
        // since the first pass.
        Update();
    }

    public void showPlayerPosRightNow()
    {
        // Snaps the camera onto the target and resets the last position, so the next step measures
        // movement from here.
        transform.position = target.position;
        m_LastTargetPosition = target.position;
    }
}
