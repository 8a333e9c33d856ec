/*
 * Tests debug keys in the built scene: Alpha3 makes the HUD counter climb, and Alpha0 deletes the
 * save and builds a new scene with a new HUD.
 */
using Mimenia.SDK;
using UnityEngine;
using Xunit;

public class ParticlesTestTests
{
    [Fact]
    public void KeyThreeCountsTheHudUpAndKeyZeroClearsTheSave()
    {
        PlayerPrefs.SetString(PlayerData.SaveKey, "{}");
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        EngineHost.Press(KeyCode.Alpha3);
        EngineHost.RunFrames();
        Assert.Equal("0", HUD.instance.Counter.text);
        EngineHost.RunFrames(10);
        Assert.Equal("15", HUD.instance.Counter.text);
        EngineHost.Press(KeyCode.Alpha3);
        EngineHost.RunFrames(11);
        Assert.Equal("30", HUD.instance.Counter.text);

        var hud = HUD.instance;
        EngineHost.Press(KeyCode.Alpha0);
        EngineHost.RunFrames();
        Assert.False(PlayerPrefs.HasKey(PlayerData.SaveKey));
        // The old HUD compares equal to null, as a destroyed Unity object does, while HUD.instance
        // is a new one.
        Assert.True(hud == null);
        Assert.NotNull(HUD.instance);
    }
}
