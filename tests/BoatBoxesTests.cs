/*
 * Tests a boat box that takes payment for a railway request when it is tapped. BoxFor seeds a
 * save, loads it, builds level 0 and binds the scene's first box to a request. Each test then taps
 * the box through GameCamera and checks the request, the player's item count, the box's bubble and
 * open toggle, the sound line written to the console and the puff taken from the "particles" pool.
 */
using System;
using System.IO;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using UnityEngine;
using Xunit;

public class BoatBoxesTests
{
    static BoatBoxes BoxFor(EntityRailway.Request request)
    {
        // The save holds 30 of item 10, so a request for 25 can be paid (leaving 5) and one for 31
        // cannot.
        PlayerPrefs.SetString(PlayerData.SaveKey, """{"items":{"10":30}}""");
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        var box = Scene.Boxes[0];
        box.Init(request);
        return box;
    }

    static bool IsOpen(BoatBoxes box)
    {
        // The true argument includes inactive children, and the first SpriteToggle's Active flag
        // is read as the box being open.
        return box.GetComponentsInChildren<SpriteToggle>(true)[0].Active;
    }

    [Fact]
    public void PaidTapCompletesOpensPuffsAndSoundsOnce()
    {
        var request = new EntityRailway.Request { Item = new Item(10, 25) };
        var box = BoxFor(request);
        EntityRailway.Request completed = null;
        box.OnComplete = r => completed = r;
        var log = new StringWriter();
        var console = Console.Out;
        // Console output is captured to check the sound line, and the previous writer is put back
        // right after the taps.
        Console.SetOut(log);
        GameCamera.Tap(box.gameObject);
        // The second tap must neither pay nor sound again, so the count ends at 30 - 25 = 5 and
        // the log holds exactly one line.
        GameCamera.Tap(box.gameObject);
        Console.SetOut(console);

        Assert.True(request.IsComplete);
        Assert.Same(request, completed);
        Assert.Equal(5, Player.Active.Items.GetCount(10));
        Assert.False(box.bubble.Active);
        Assert.True(IsOpen(box));
        Assert.Equal("Sound: box" + Environment.NewLine, log.ToString());
        // The puff must be the only active particle system in the pool, playing, with its parent
        // at Vector3.up.
        var puff = PoolManager.Pools["particles"].GetComponentsInChildren<ParticleSystem>(false);
        Assert.True(Assert.Single(puff).isPlaying);
        Assert.Equal(Vector3.up, puff[0].transform.parent.position);
        // After 41 frames no particle system in the pool is active.
        EngineHost.RunFrames(41);
        Assert.Empty(PoolManager.Pools["particles"].GetComponentsInChildren<ParticleSystem>(false));
    }

    [Fact]
    public void TapWhileAnotherCityIsShownDoesNothing()
    {
        var request = new EntityRailway.Request { Item = new Item(10, 25) };
        var box = BoxFor(request);
        // Player.Current becomes a new player while Player.Active stays the loaded one, and the
        // tap must leave the request and the 30 items untouched.
        Player.Current = new Player();
        GameCamera.Tap(box.gameObject);
        Assert.False(request.IsComplete);
        Assert.Equal(30, Player.Active.Items.GetCount(10));
    }

    [Fact]
    public void TapWithoutEnoughChangesNothing()
    {
        // 31 is more than the 30 held, so payment fails and the bubble stays shown with the box
        // closed.
        var request = new EntityRailway.Request { Item = new Item(10, 31) };
        var box = BoxFor(request);
        GameCamera.Tap(box.gameObject);
        Assert.False(request.IsComplete);
        Assert.True(box.bubble.Active);
        Assert.False(IsOpen(box));
        Assert.Equal(30, Player.Active.Items.GetCount(10));
    }
}
