/*
 * Tests a tutorial stage that fills the training window and locks the camera. It shows the ok
 * button only after a delay. Clicking ok completes the stage, closes the window and unlocks the
 * camera.
 */
using Mimenia.SDK;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void StageCompletesWhenOkClosesTheWindowAndReleasesTheCamera()
    {
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        var stage = Scene.TutorialStages[0];
        var ok = Scene.TrainingWindow.okButton;
        stage.Run();
        Assert.Equal("The first steps", Scene.TrainingWindow.TitleText.text);
        Assert.True(GameCamera.IsLocked);

        // The ok button is still hidden after 20 frames and shown after 26, so the delay falls
        // between the two.
        EngineHost.RunFrames(20);
        Assert.False(ok.gameObject.activeSelf);
        Assert.False(stage.IsComplete);
        EngineHost.RunFrames(6);
        Assert.True(ok.gameObject.activeSelf);
        Assert.True(GameCamera.IsLocked);

        ok.onClick.Invoke();
        Assert.True(stage.IsComplete);
        Assert.False(Scene.TrainingWindow.gameObject.activeSelf);
        Assert.False(GameCamera.IsLocked);
    }
}
