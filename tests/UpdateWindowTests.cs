/*
 * Tests the window for upgrading a building's job queue. OpenSawmill seeds and loads a save,
 * builds the scene and opens the window for the scene's sawmill on top of the building info
 * window. Row reads the active rows of the update list. Upgrade clicks a row's button, confirms
 * with the dialog's first button and runs a frame. The tests cover when the window refuses to
 * open, paying for levels, how rows are drawn, and bringing back the remembered window.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpdateWindowTests
{
    static EntityBase OpenSawmill(string save)
    {
        PlayerPrefs.SetString(PlayerData.SaveKey, save);
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        var sawmill = Scene.Sawmill();
        // Building info is opened first and passed to Open, and the last test checks that it comes
        // back a frame after the update window closes.
        Scene.BuildingInfo.Open();
        Assert.True(Scene.UpdateWindow.Open(sawmill, Scene.BuildingInfo));
        return sawmill;
    }

    static UIUpdateInterfaceButton Row(int index)
    {
        return Scene.UpdateWindow.UpdateList.GetComponentsInChildren<UIUpdateInterfaceButton>(false)[index];
    }

    static void Upgrade(int row)
    {
        Row(row).UpdateButton.onClick.Invoke();
        Scene.Dialog.Buttons[0].onClick.Invoke();
        EngineHost.RunFrames();
    }

    [Fact]
    public void DoesNotOpenWithoutJobDataOrWithUpdatesNotAllowed()
    {
        var sawmill = OpenSawmill("{}");
        // An entity without job queue data is refused, and so is the sawmill once AllowUpdates is
        // false.
        Assert.False(Scene.UpdateWindow.Open(new EntityBase(), null));
        sawmill.GetData<ComponentJobQueueData>().Settings.AllowUpdates = false;
        Assert.False(Scene.UpdateWindow.Open(sawmill, null));
    }

    [Fact]
    public void UpgradePaysAndRaisesTheTypeOnlyWithEnough()
    {
        // With 60 of item 1, the first upgrade leaves 10. The second row's upgrade, checked as
        // Capacity, then leaves both the level and the count unchanged.
        var job = OpenSawmill("""{"items":{"1":60}}""").GetData<ComponentJobQueueData>();
        Upgrade(0);
        Assert.Equal(1, job.GetUpdateLevel(ComponentJobQueue.UpdateType.Speed));
        Assert.Equal(10, Player.Active.Items.GetCount(1));
        // The window stays open after a paid upgrade.
        Assert.True(Scene.UpdateWindow.gameObject.activeSelf);

        Upgrade(1);
        Assert.Equal(0, job.GetUpdateLevel(ComponentJobQueue.UpdateType.Capacity));
        Assert.Equal(10, Player.Active.Items.GetCount(1));
    }

    [Fact]
    public void RowsShowCompleteIconAndGreyedButton()
    {
        OpenSawmill("""{"items":{"1":60}}""");
        Assert.Null(Row(0).UpdateButton.GetComponent<Image>().material);
        Assert.Equal("-10%", Row(2).Text.text);
        // Row 2 is drawn greyed: its image gets a material and stops taking raycasts, while row
        // 0's image has no material.
        Assert.NotNull(Row(2).UpdateButton.GetComponent<Image>().material);
        Assert.False(Row(2).UpdateButton.GetComponent<Image>().raycastTarget);

        Upgrade(0);
        // Once upgraded, row 0 hides its button, shows the complete icon, and the window's level
        // text reads 1.
        Assert.True(Row(0).UpdateCompleteIcon.activeSelf);
        Assert.False(Row(0).UpdateButton.gameObject.activeSelf);
        Assert.Equal("1", Scene.UpdateWindow.UpdateLevel.text);
    }

    [Fact]
    public void RememberedWindowReopensWhenNoOtherWindowIsOpen()
    {
        OpenSawmill("{}");
        Row(1).UpdateButton.onClick.Invoke();
        EngineHost.RunFrames();
        // Clicking a row's button hides building info a frame later.
        Assert.False(Scene.BuildingInfo.gameObject.activeSelf);

        // The dialog's second button is clicked instead of the first. Close(false) does not bring
        // building info back at once; the following frame does.
        Scene.Dialog.Buttons[1].onClick.Invoke();
        Scene.UpdateWindow.Close(false);
        Assert.False(Scene.BuildingInfo.gameObject.activeSelf);
        EngineHost.RunFrames();
        Assert.True(Scene.BuildingInfo.gameObject.activeSelf);
    }
}
