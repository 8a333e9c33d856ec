/*
 * Drives a puppet-style unit through its Animator. Awake records every child's local position,
 * rotation and active flag. TriggerState(string) restores that pose before playing, so a named
 * state always starts from the original rig. TriggerState(int) plays a hashed state only when the
 * animator is initialized and has that state on layer 0. Move, stop and pause map to the move
 * hash, a random idle state and the optional tap animation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Appearance for animatable puppet modular unit.
/// </summary>
[RequireComponent(typeof(Billboard))]
public class UnitAppearance2DPuppet : UnitAppearance
{
    public string OnTapAnimation;

    private Vector3[] positions;
    private Quaternion[] rotations;
    private bool[] activeFlags;
    private readonly List<Transform> transforms = new List<Transform>();

    protected override void Awake()
    {
        base.Awake();
        SavePose();
    }

    public override void TriggerState(int activeStateID)
    {
        if (animator == null || !animator.isInitialized)
            return;

        // The HasState check keeps a hash with no matching state on layer 0 from being played.
        if (animator.HasState(0, activeStateID))
            animator.Play(activeStateID, 0);
    }

    public override void TriggerState(string _stateName)
    {
        if (animator == null)
            return;
        LoadPose();
        animator.Play(_stateName);
    }

    public override void OnMove(Vector3 position, float speed = 1f)
    {
        CheckAnimDirection(position);
        TriggerState(Hash.idMove);
    }
    public void OnMove(Vector3 targetPosition, Vector3 startPosition, float speed = 1f)
    {
        // This overload passes the start position too, so direction is judged from there rather
        // than from the current position.
        CheckAnimDirection(targetPosition, startPosition);
        TriggerState(Hash.idMove);
    }

    public override void OnStop()
    {
        if (idleAnimationStates.Count > 0)
        {
            // Random.Range with integers excludes the upper bound: with three idle states it picks
            // index 0, 1 or 2.
            var item = idleAnimationStates[Random.Range(0, idleAnimationStates.Count)];
            TriggerState(customStateToHash[item]);
        }
    }

    public override void OnDeath() { }

    public override void OnAttack(Vector3 position) { }

    public override void OnPause()
    {
        if (string.IsNullOrEmpty(OnTapAnimation) == true)
            return;
        animator.Play(OnTapAnimation);
    }

    public override void TurnToPlayer() { }
    public override void Flash() { }

    void SavePose()
    {
        // Including inactive children also records parts that start hidden, so LoadPose can
        // restore their flags.
        GetComponentsInChildren(true, transforms);
        // The root's own transform is left out, so LoadPose never moves or hides the unit itself.
        transforms.Remove(transform);

        positions = new Vector3[transforms.Count];
        rotations = new Quaternion[transforms.Count];
        activeFlags = new bool[transforms.Count];
        for (int i = 0; i < transforms.Count; i++)
        {
            positions[i] = transforms[i].localPosition;
            rotations[i] = transforms[i].localRotation;
            activeFlags[i] = transforms[i].gameObject.activeSelf;
        }
    }

    void LoadPose()
    {
        if (transforms == null)
            return;

        for (int i = 0; i < transforms.Count; i++)
        {
            var transform = transforms[i];
            // Children destroyed since SavePose compare equal to null in Unity and are skipped.
            if (transform == null)
                continue;
            
            transform.localPosition = positions[i];
            transform.localRotation = rotations[i];
            transform.gameObject.SetActive(activeFlags[i]);
        }
    }
}
