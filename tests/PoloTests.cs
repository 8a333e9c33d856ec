/*
 * Tests Polo, which keeps bonus entries and an optional "itm" award in the "polo" part of the
 * save. LoadPolo writes three entries stamped relative to Clocks.UnixTime and loads the scene. The
 * tests check which entries survive a save, how state and BonusCount follow the entries and the
 * award, and that the award is granted only once.
 */
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;
using UnityEngine;
using Xunit;

public class PoloTests
{
    // Loads a save with an expired unawarded entry, an old awarded one and a fresh clicked-and-installed one.
    static void LoadPolo(string award)
    {
        long now = Clocks.UnixTime;
        PlayerPrefs.SetString(PlayerData.SaveKey, "{\"polo\":{\"polo\":[{\"b\":\"expired\",\"p\":\"3\",\"t\":\"" + (now - 260000) + "\"},"
            + "{\"b\":\"old\",\"p\":\"4\",\"t\":\"" + (now - 9000000) + "\"},{\"b\":\"fresh\",\"p\":\"3\",\"t\":\"" + now + "\"}]" + award + "}}");
        // The scene's station needs a player; the second load hands the save to the scene's Polo.
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        PlayerData.Load();
    }

    static string SavedPolo()
    {
        PlayerData.Save();
        // Saves, then returns only the "polo" part, serialized again, for the asserts to search as
        // text.
        return ((JsonObject)JsonObject.FromJson(PlayerPrefs.GetString(PlayerData.SaveKey, ""))["polo"]).ToJson();
    }

    [Fact]
    public void SaveDropsExpiredUnawardedEntryAndKeepsOldAwardedOne()
    {
        LoadPolo(",\"itm\":{\"i\":2,\"c\":5}");
        string saved = SavedPolo();
        Assert.DoesNotContain("expired", saved);
        Assert.Contains("\"old\"", saved);
        Assert.Contains("\"fresh\"", saved);
        Assert.Contains("\"itm\":{\"i\":2,\"c\":5}", saved);
    }

    [Fact]
    public void StateBonusCountAndSetBonus()
    {
        LoadPolo("");
        Assert.Equal(PoloState.roll, Polo.state);
        // The count is 2, matching the two entries with "p" 3 ("expired" and "fresh").
        Assert.Equal(2, Polo.BonusCount);

        // SetBonus moves "fresh" to "p" 4, leaving one such entry, and switches state to getprize.
        Polo.SetBonus(new Item(1, 10));
        Assert.Equal(PoloState.getprize, Polo.state);
        Assert.Equal(1, Polo.BonusCount);
        Assert.Contains("{\"b\":\"fresh\",\"p\":\"4\"", SavedPolo());
        // Setting 5 leaves the count at 1, so this setter does not raise it.
        Polo.BonusCount = 5;
        Assert.Equal(1, Polo.BonusCount);
    }

    [Fact]
    public void AddItemsGrantsTheAwardOnce()
    {
        LoadPolo(",\"itm\":{\"i\":2,\"c\":5}");
        Polo.AddItems();
        // The second call must grant nothing: the count of item 2 stays 5, "itm" is gone from the
        // save and state returns to roll.
        Polo.AddItems();
        Assert.Equal(5, Player.Current.Items.GetCount(2));
        Assert.Equal(PoloState.roll, Polo.state);
        Assert.DoesNotContain("itm", SavedPolo());
        Polo.BonusCount = -1;
        // Two decrements take the count from 2 to 0, and state becomes none.
        Polo.BonusCount = -1;
        Assert.Equal(0, Polo.BonusCount);
        Assert.Equal(PoloState.none, Polo.state);
    }
}
