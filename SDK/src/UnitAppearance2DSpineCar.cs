/*
 * Picks Spine skeleton animations for a car from its direction relative to the camera. It uses the
 * same projection rule as the sprite car but sets SkeletonAnimation.AnimationName. Awake sets up
 * the skeleton, Transform, ScalingNode and both camera axes itself. TriggerState(int) does
 * nothing, so hashed states have no effect here.
 */
using Spine.Unity;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Billboard))]
public class UnitAppearance2DSpineCar : UnitAppearance
{
    public string AnimFwdMove = "edet_levo";
    public string AnimBackMove = "edet_pravo";
    public string AnimFwdIdle = "stoit_levo";
    public string AnimBackIdle = "stoit_pravo";
    public SkeletonAnimation skeleton;

    private bool isDown = true;
    Vector3 up;

    private void Reset()
    {
        // Unity calls Reset when the component is added or reset in the editor, so the skeleton
        // field is filled there, inactive children included.
        skeleton = GetComponentInChildren<SkeletonAnimation>(true);
    }

    protected override void Awake()
    {
        // A skeleton left unassigned in the inspector is searched for again at runtime.
        if (skeleton == null)
            skeleton = GetComponentInChildren<SkeletonAnimation>(true);

        Transform = transform;

        // ScalingNode falls back to this object's own transform when none is assigned.
        if (ScalingNode == null)
            ScalingNode = Transform;

        right = Camera.main.transform.right;
        up = Camera.main.transform.up;
    }

    public override void TriggerState(int activeStateID)
    {
    }

    protected override void CheckAnimDirection(Vector3 targetPosition)
    {
        var dir = targetPosition - Transform.position;

        var rightCos = Vector3.Dot(right, dir);
        var upCos = Vector3.Dot(up, dir);

        // Below 0.001 on both axes the last direction stays, so idle after arriving keeps the
        // facing of the final move.
        if (Mathf.Abs(rightCos) >= 0.001f || Mathf.Abs(upCos) >= 0.001f)
        {
            isDown = upCos < 0;
            Reverted = rightCos > 0 ^ !isDown;
        }
    }

    public override void OnMove(Vector3 position, float speed = 1)
    {
        CheckAnimDirection(position);
        // isDown picks between the two move names, and Reverted is left to the base class to
        // apply.
        skeleton.AnimationName = isDown ? AnimFwdMove : AnimBackMove;
    }

    public override void OnStop()
    {
        skeleton.AnimationName = isDown ? AnimFwdIdle : AnimBackIdle;
    }

    public override void OnDeath() { }
    public override void OnAttack(Vector3 position) { }
    public override void OnPause() { }
    public override void TurnToPlayer() { }
    public override void Flash() { }
}
