using UnityEngine;

/// <summary>
/// Appearance for animatable puppet modular unit.
/// </summary>
[RequireComponent(typeof(Billboard))]
public class UnitAppearance2DPuppetMecanim : UnitAppearance
{
    /// <summary>
    /// Resets all animation triggers and sets the requested one.
    ///  The animations have already been set in an animation controller.
    /// </summary>
    public override void TriggerState(int activeStateID)
    {
        if (animator == null || !animator.isInitialized)
            return;

        // Every known trigger is cleared first, because leftover set triggers would fire a second
        // transition after the requested one.
        var states = AllAnimationStates();
        while (states.MoveNext())
        {
            animator.ResetTrigger(states.Current);
        }

        animator.SetTrigger(activeStateID);
    }

    public override void OnMove(Vector3 position, float speed = 1f)
    {
        CheckAnimDirection(position);
        TriggerState(Hash.idMove);
    }

    public override void OnStop()
    {
        // Unlike the puppet variant, this throws when idleAnimationStates is empty.
        TriggerState(customStateToHash[idleAnimationStates[Random.Range(0, idleAnimationStates.Count)]]);
    }

    public override void OnDeath() { }

    public override void OnAttack(Vector3 position) { }

    public override void OnPause() { }

    public override void TurnToPlayer() { }
    public override void Flash() { }
}
