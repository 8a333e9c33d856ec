/*
 * Animates a 3D unit with the Animator plus two FloatLinearTweener components added in Awake. One
 * tweener writes the base speed field as it eases toward a target speed; the other fades the shape
 * material's color between black and white for Flash. Turning runs as a named coroutine that
 * rotates only about the vertical axis, and a second call restarts it. OnDeath stops turning,
 * triggers the dead state and disables the animator 2.5 seconds later.
 */
using System.Collections;
using UnityEngine;

public class UnitAppearance3D : UnitAppearance
{
    [SerializeField]
    Renderer shape;

    FloatLinearTweener speedTweener;
    const float angularSpeed = 4f;

    FloatLinearTweener flashTweener;
    readonly Color flashColor = Color.white;
    readonly Color tintColor = Color.black;

    protected override void Awake()
    {
        base.Awake();
        SetToFlash();
        SetSpeedControl();
    }

    void SetSpeedControl()
    {
        // Accelerate / slow down.
        speedTweener = gameObject.AddComponent<FloatLinearTweener>();
        speedTweener.Set(
          0f, 0f,
          1f, 1.5f,
          1f,
          (value) =>
          {
              speed = value;
          },
          null);

        // The tween starts from the unit's current speed value.
        speedTweener.value = speed;
    }

    public override void OnMove(Vector3 position, float targetSpeed = 1f)
    {
        if (!animator)
            return;

        // The tween restarts only when the target speed differs from its current value.
        if (speedTweener.value != targetSpeed)
        {
            speedTweener.to = targetSpeed;
            speedTweener.PlayForward();
        }
        Turn(position);
        TriggerState(Hash.idMove);
    }

    public override void OnStop()
    {
        if (!animator)
            return;
        if (speedTweener.value != 0f)
            speedTweener.PlayReverse();
        // With integers the upper bound is excluded, so any index of idleAnimationStates can be
        // chosen.
        TriggerState(customStateToHash[idleAnimationStates[Random.Range(0, idleAnimationStates.Count)]]);
    }

    public override void OnDeath()
    {
        if (!animator)
            return;

        StopTurning();
        TriggerState(Hash.idDead);

        StartCoroutine(DisposeRoutine());
    }

    public override void OnPause()
    {
        if (!animator)
            return;
        StopTurning();
        TriggerState(0);
    }

    IEnumerator DisposeRoutine()
    {
        // The wait gives the dead state time to play before the animator stops updating the pose.
        yield return new WaitForSeconds(2.5f);
        animator.enabled = false;
    }

    public override void OnAttack(Vector3 position)
    {
        if (!animator)
            return;

        Turn(position);
        TriggerState(Hash.idAttack);
    }

    public void Turn(Vector3 target)
    {
        // Starting and stopping by method name keeps at most one TurnRoutine running, so a new
        // target replaces the old one. The string must match the method name.
        StopCoroutine("TurnRoutine");
        StartCoroutine("TurnRoutine", target);
    }
    public void StopTurning()
    {
        StopCoroutine("TurnRoutine");
    }
    IEnumerator TurnRoutine(Vector3 target)
    {
        Quaternion targetRotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
        // Keeping only the yaw stops the unit from tilting toward targets above or below it.
        targetRotation.eulerAngles = new Vector3(0, targetRotation.eulerAngles.y, 0);
        while (targetRotation != transform.rotation)
        {
            // Each frame covers deltaTime × 4 of the remaining angle, about 0.067 at 60 fps. The
            // loop ends once Unity's approximate quaternion equality holds.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * angularSpeed);
            yield return null;
        }
    }

    public override void TurnToPlayer()
    {
        Turn(new Vector3(1000, 0, 1000));
    }

    void SetToFlash()
    {
        flashTweener = gameObject.AddComponent<FloatLinearTweener>();
        flashTweener.Set(
            0f, 0f,
            0.4f, 2.5f,
            1.5f,
            (value) =>
            {
                // A tween value of 0 gives the black tint and 1 gives full white.
                shape.material.color = Color.Lerp(tintColor, flashColor, value);
            },
            (direction) =>
            {
                // When the callback reports direction true, the tween plays in reverse, so a Flash
                // brightens and then fades back.
                if (direction == true)
                    flashTweener.PlayReverse();
            }
        );
        // Resetting at start leaves the material at the tint end until the first Flash.
        flashTweener.ResetToBeginning();
    }

    public override void Flash()
    {
        flashTweener.PlayForward();
    }
}
