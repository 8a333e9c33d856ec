/*
 * A tappable box shows a request's item in a bubble until the active player pays for it. Tapping
 * leads to Pay, whose callback marks the request complete, re-runs Init and raises OnComplete.
 * Init is the one place that switches the bubble and sprite, and OnLoad and Load call it again
 * after loading. _imClose records whether the box was last shown closed, so the puff and sound
 * play only when a pending request turns complete.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

public class BoatBoxes : MonoBehaviour, IClickable
{
    public BoatBubble bubble;
    [SerializeField]
    private SpriteToggle spriteToggle;

    [NonSerialized]
    public EntityRailway.Request TargetRequest;

    public System.Action<EntityRailway.Request> OnComplete;
    bool _imClose = true;

    void IClickable.OnTap()
    {
        // Taps are ignored unless the current player is the active one.
        if (Player.Current != Player.Active)
            return;

        if (TargetRequest != null && !TargetRequest.IsComplete)
            Pay();
    }

    void Pay()
    {
        Payment.Pay(TargetRequest.Item, StatisticTag.Buy, () =>
        {
            TargetRequest.IsComplete = true;
            // Init runs after IsComplete is set, so it takes the completed branch while _imClose
            // is still false, and the opening effect plays.
            Init(TargetRequest);
            if(OnComplete != null)
                OnComplete.Invoke(TargetRequest);
        }, null, this.gameObject);
    }

    public void Init(EntityRailway.Request _request)
    {
        // A null request or an unavailable steamship hides the box and leaves TargetRequest as it
        // was.
        if (_request == null || !Steamship.instance.available)
        {
            Hide();
            return;
        }

        TargetRequest = _request;

        if (!TargetRequest.IsComplete)
        {
            _imClose = false;
            bubble.Init(_request.Item);
            spriteToggle.Active = false;
        }
        else
        {
            bubble.Active = false;

            var _tool = TargetRequest.Rewards.ToList().Find(x => x.Category == ItemCategory.Tool);

            // For example, after Pay on a pending box _imClose is false, so the effect plays.
            // After loading an already complete request it is still true, so only the sprite
            // changes.
            if (!_imClose)
            {
                spriteToggle.Active = true;
                PlayEffect();
                AudioController.Play("box");
            }
            else
            {
                spriteToggle.Active = true;
            }

            _imClose = true;
        }
    }
    void PlayEffect()
    {
        var _pool = PoolManager.Pools["particles"];
        var puff = _pool.Spawn("Puff");

        puff.transform.position = this.transform.position + Vector3.up;
        var _particles = puff.GetComponentsInChildren<ParticleSystem>(true);
        foreach (var _p in _particles)
            _p.Play();
        _pool.Despawn(puff, 4);
    }

    public void OnLoad()
    {
        if (TargetRequest != null)
            Init(TargetRequest);
    }

    public void Load()
    {
        // Only a completed request goes through Init here. Otherwise the box is shown closed and
        // the bubble and _imClose are left untouched.
        if (TargetRequest != null && TargetRequest.IsComplete)
            Init(TargetRequest);
        else
        {
            this.gameObject.SetActive(true);
            spriteToggle.Active = false;
        }    
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
