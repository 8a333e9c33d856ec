/*
 * Checks that ShopButton sets its Instance when the level loads and that Reset gives it the Button
 * on its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopButtonTests
{
    [Fact]
    public void AwakeSetsInstanceAndResetTakesOwnButton()
    {
        Button button = null;
        EngineHost.LevelBuilder = level =>
        {
            var go = new GameObject("Shop");
            button = go.AddComponent<Button>();
            go.AddComponent<ShopButton>();
        };
        EngineHost.LoadLevel(0);
        EngineHost.Reset(ShopButton.Instance);

        Assert.Same(button, ShopButton.Instance.Button);
    }
}
