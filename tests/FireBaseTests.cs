/*
 * Tests the Firebase message and invite handlers in the built scene. A message with a notification
 * body shows that body as soaring text, and a data-only message leaves the text as it was. An
 * invite with an empty id sets no analytics property. One with an id sets "ref_source" to its deep
 * link and is recorded as converted.
 */
using System;
using Firebase.Analytics;
using Firebase.Invites;
using Firebase.Messaging;
using Mimenia.SDK;
using UnityEngine;
using Xunit;

public class FireBaseTests
{
    [Fact]
    public void MessageShowsItsBodyAndInviteWithIdSetsRefSource()
    {
        PlayerData.Load();
        EngineHost.LevelBuilder = Scene.Build;
        EngineHost.LoadLevel(0);
        EngineHost.RunFrames();
        FirebaseMessaging.Deliver(new FirebaseMessage { From = "news", Notification = new FirebaseNotification { Body = "Harvest!" } });
        Assert.Equal("Harvest!", SoaringText.instance.Label.text);
        FirebaseMessaging.Deliver(new FirebaseMessage { From = "data-only" });
        Assert.Equal("Harvest!", SoaringText.instance.Label.text);

        // Clearing user properties first keeps a ref_source left from earlier code from passing
        // the check below.
        FirebaseAnalytics.UserProperties.Clear();
        FirebaseInvites.Deliver(new InviteReceivedEventArgs { InvitationId = "", DeepLink = new Uri("https://city.example/a") });
        Assert.False(FirebaseAnalytics.UserProperties.ContainsKey("ref_source"));
        FirebaseInvites.Deliver(new InviteReceivedEventArgs { InvitationId = "inv-1", DeepLink = new Uri("https://city.example/b") });
        Assert.Equal("https://city.example/b", FirebaseAnalytics.UserProperties["ref_source"]);
        Assert.Contains("inv-1", FirebaseInvites.Converted);
    }
}
