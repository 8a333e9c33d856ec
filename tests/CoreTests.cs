/*
 * Tests core SDK pieces: request items parsed from JSON, the save round trip through PlayerPrefs
 * with a subscribed part, item payment, and a railway station taking the current player's railway
 * when a level loads. Tests that read a player first call PlayerData.Load, after seeding
 * PlayerPrefs where they need items.
 */
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.SocialPlatforms;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void LoadItemsTakesDefaultsForMissingKeys()
    {
        var request = new RequestResult();
        // An entry lacking "i" gets Id -1 and one lacking "c" gets Count 0, so {"c":3} gives (-1,
        // 3) and {"i":10} gives (10, 0).
        request.LoadItems("""[{"i":20,"c":2},{"c":3},{"i":10}]""");
        Assert.Equal(new[] { 20, -1, 10 }, System.Array.ConvertAll(request.Items, i => i.Id));
        Assert.Equal(new long[] { 2, 3, 0 }, System.Array.ConvertAll(request.Items, i => i.Count));
        Assert.Equal(ItemCategory.Tool, request.Items[0].Category);

        // Loading an empty array replaces the earlier items instead of adding to them.
        request.LoadItems("[]");
        Assert.Empty(request.Items);
    }

    [Fact]
    public void SaveRoundTripHandsNullToAPartTheSaveLacks()
    {
        PlayerPrefs.SetString(PlayerData.SaveKey, """{"items":{"1":7}}""");
        // received starts non-null, so the Null assert shows that Load itself passed null for the
        // "coreTest" part the save lacks.
        JsonObject received = new JsonObject();
        PlayerData.SerializationSubscribe("coreTest", p => new JsonObject { { "n", 5 } }, (p, data) => received = data);
        PlayerData.Load();
        Assert.Null(received);
        Assert.Equal(7, Player.Active.Items.GetCount(1));
        Assert.Same(Player.Active, Player.Current);

        // 7 + 3 = 10 survives the save and reload, and the reload hands back the {"n":5} that the
        // subscription wrote.
        Player.Active.Items.AddItem(new Item(1, 3), null, StatisticTag.Buy, ProcessMethod.Direct, DisplayType.Popup);
        PlayerData.Save();
        PlayerData.Load();
        Assert.Equal(5, received.Get<int>("n", 0));
        Assert.Equal(10, Player.Active.Items.GetCount(1));
    }

    [Fact]
    public void PaymentTakesThePriceOnlyWhenThereIsEnough()
    {
        PlayerPrefs.SetString(PlayerData.SaveKey, """{"items":{"10":30}}""");
        PlayerData.Load();
        string result = "";
        // With 30 held, the first payment leaves 10. The second fails because 10 is less than 20.
        // The third also fails, with a null failure callback, and must add nothing to result.
        Payment.Pay(new Item(10, 20), StatisticTag.Buy, () => result += "paid ", () => result += "failed ", null);
        Payment.Pay(new Item(10, 20), StatisticTag.Buy, () => result += "paid ", () => result += "failed ", null);
        Payment.Pay(new Item(10, 20), StatisticTag.Buy, () => result += "paid ", null, null);
        Assert.Equal("paid failed ", result);
        Assert.Equal(10, Player.Active.Items.GetCount(10));
    }

    [Fact]
    public void RailwayStationTakesTheCurrentPlayersRailway()
    {
        PlayerData.Load();
        var railway = new EntityRailway();
        Player.Current.Entities.Add(railway);
        // The level builds only the station, and the station must find the railway in
        // Player.Current.Entities.
        EngineHost.LevelBuilder = level => new GameObject("Station").AddComponent<RailwayStation>();
        EngineHost.LoadLevel(0);
        Assert.Same(railway, RailwayStation.Instance.railway);
    }
}
