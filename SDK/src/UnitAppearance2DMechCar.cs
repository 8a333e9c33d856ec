/*
 * Plays directional move and idle animator states for a car sprite. The direction comes from
 * projecting the path to the target onto the camera's up axis and the base class's right vector.
 * Awake caches the camera's up axis. CheckAnimDirection updates isDown and Reverted, and OnMove
 * and OnStop pick a state from isDown.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UnitAppearance2DMechCar : UnitAppearance
{
    public string AnimFwdMove = "edet_levo";
    public string AnimBackMove = "edet_pravo";
    public string AnimFwdIdle = "stoit_levo";
    public string AnimBackIdle = "stoit_pravo";

    private bool isDown = true;
    Vector3 up;

    protected override void Awake()
    {
        base.Awake();
        up = Camera.main.transform.up;
    }

    protected override void CheckAnimDirection(Vector3 targetPosition)
    {
        var dir = targetPosition - Transform.position;

        var rightCos = Vector3.Dot(right, dir);
        var upCos = Vector3.Dot(up, dir);

        // When both projections are under 0.001 the previous facing is kept, so a target at the
        // car's own position does not change it.
        if (Mathf.Abs(rightCos) >= 0.001f || Mathf.Abs(upCos) >= 0.001f)
        {
            isDown = upCos < 0;
            // Target below and to the right: isDown is true and Reverted is true XOR false, which
            // is true. Target above and to the right: true XOR true gives false.
            Reverted = rightCos > 0 ^ !isDown;
        }
    }

    public override void TriggerState(string _stateName)
    {
        animator.speed = 1;
        animator.Play(_stateName);
    }

    public override void OnMove(Vector3 position, float speed = 1)
    {
        var dir = (position - Transform.position);
        // Playback speed is 60 times the distance over speed, capped at 1. Speeds of zero or less
        // count as 3. Distance 0.01 at speed 1 gives 0.6; 0.05 gives 3, capped to 1.
        animator.speed = Mathf.Min(1f, 60f * dir.magnitude / (speed>0f? speed : 3f));
        CheckAnimDirection(position);
        animator.Play(isDown ? AnimFwdMove : AnimBackMove);
    }

    public override void OnStop()
    {
        if (animator == null)
            return;

        animator.speed = 1;
        animator.Play(isDown ? AnimFwdIdle : AnimBackIdle);
    }

    public override void OnDeath() { }
    public override void OnAttack(Vector3 position) { }
    public override void OnPause() { }
    public override void TurnToPlayer() { }
    public override void Flash() { }
}
