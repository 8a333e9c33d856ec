// The start: plays the engine's part - builds the scene's objects, runs frames and delivers input -
// and prints what the scripts show.
using System;
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using Firebase.Invites;
using Firebase.Messaging;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;
using Mimenia.SDK.SocialPlatforms;
using UnityEngine;
using UnityEngine.UI;

// The device holds the active player's save; the game's start loads it. Of its Polo entries one has
// expired, one was awarded long ago and one is fresh, clicked and installed; an award item is held.
long now = Clocks.UnixTime;
// The raw strings use $$, so single braces stay literal JSON and only {{...}} is filled in; each
// "t" is now minus a fixed offset, so the entries are 300000, 9000000 and 3600 seconds old
// whenever this runs.
PlayerPrefs.SetString(PlayerData.SaveKey, $$"""{"items":{"1":120,"10":40},"polo":{"polo":[{"b":"com.partner.expired","p":"1","t":"{{now - 300000}}"},""" +
    $$"""{"b":"com.partner.old","p":"4","t":"{{now - 9000000}}"},{"b":"com.partner.fresh","p":"3","t":"{{now - 3600}}"}""" + """],"itm":{"i":2,"c":5}}}""");
// Load makes one new Player both Active and Current and hands each subscriber its part; the
// "items" subscriber gives 120 of item 1 and 40 of item 10. A key subscribed later still gets its
// part, since loaded stays set.
PlayerData.Load();
var railway = new EntityRailway();
railway.Requests.Add(new EntityRailway.Request { Item = new Item(10, 25), Rewards = new[] { new Item(20, 1) } });
railway.Requests.Add(new EntityRailway.Request { Item = new Item(11, 30) });
Player.Active.Entities.Add(railway);

EngineHost.LevelBuilder = Scene.Build;
EngineHost.LoadLevel(0);
EngineHost.RunFrames();

// The editor's Reset fills the shop button's Button.
EngineHost.Reset(ShopButton.Instance);
Console.WriteLine("Shop button: " + ShopButton.Instance.Button.gameObject.name);

global::Random.OnNext += (value, trace) => Console.WriteLine("  OnNext heard " + value);
global::Random.seed = 7;
Console.WriteLine("Range(1, 7) = " + global::Random.Range(1, 7));
Console.WriteLine("Range(0.5, 2.5) = " + global::Random.Range(0.5f, 2.5f));
Console.WriteLine("value = " + global::Random.value);
Console.WriteLine("insideUnitCircle = " + global::Random.insideUnitCircle);
Console.WriteLine("Range(3, 3) = " + global::Random.Range(3, 3));

Console.WriteLine("Coins: " + Player.Active.Items.GetCount(1) + ", wood: " + Player.Active.Items.GetCount(10));
Console.WriteLine("Station has the railway: " + (RailwayStation.Instance.railway == railway) + ", requests: " + RailwayStation.Instance.railway.Requests.Count);
var request = new RequestResult();
// The second array's entry has no "i" key; where it is read through Item(JsonObject), its id falls
// back to -1 and its category comes from ItemDatabase's lookup of that id.
foreach (var json in new[] { """[{"i":10,"c":5},{"i":20,"c":1}]""", """[{"c":3}]""", "[]" })
{
    request.LoadItems(json);
    Console.WriteLine("Request items " + json + ": [" + string.Join(", ", request.Items.Select(i => i.Id + " x" + i.Count + " " + i.Category)) + "]");
}

// The upgrade window of the sawmill, opened from its info window.
var sawmill = Scene.Sawmill();
// WindowBase.Open closes every other open window; the print after the upgrade window closes shows
// whether the info window is back.
Scene.BuildingInfo.Open();
Console.WriteLine("Upgrade window opens for the sawmill: " + Scene.UpdateWindow.Open(sawmill, Scene.BuildingInfo));
PrintUpdateWindow();
foreach (int choice in new[] { 0, 1 })
{
    // choice picks both the row and the dialog button: the first in the first round, the second in
    // the second.
    Rows()[choice].UpdateButton.onClick.Invoke();
    Console.WriteLine("Dialog: " + Scene.Dialog.Title.text + " - " + Scene.Dialog.Text.text + " for " + Scene.Dialog.Price.text
        + " [" + string.Join(", ", Scene.Dialog.Buttons.Select(b => b.GetComponent<Text>().text + " (" + b.GetComponent<Image>().sprite.name + ")")) + "]");
    Console.WriteLine("Clicked " + Scene.Dialog.Buttons[choice].GetComponent<Text>().text);
    // The listener that Show attached closes the dialog first when CloseOnClick is set, then runs
    // the button's Action.
    Scene.Dialog.Buttons[choice].onClick.Invoke();
    EngineHost.RunFrames();
    Console.WriteLine("Coins: " + Player.Active.Items.GetCount(1));
    PrintUpdateWindow();
}
Scene.UpdateWindow.Close(false);
EngineHost.RunFrames();
Console.WriteLine("Upgrade window closed; building info open again: " + Scene.BuildingInfo.gameObject.activeSelf);
Console.WriteLine("Upgrade window opens for the railway (no job queue): " + Scene.UpdateWindow.Open(railway, Scene.BuildingInfo));
// Settings reads the owner component's object, so this change is seen through every data of the
// same ComponentJobQueue.
sawmill.GetData<ComponentJobQueueData>().Settings.AllowUpdates = false;
Console.WriteLine("Upgrade window opens for the sawmill with updates not allowed: " + Scene.UpdateWindow.Open(sawmill, Scene.BuildingInfo));

// Polo: the cross-promotion bonus restored from the save.
Console.WriteLine("Polo: state " + Polo.state + ", bonus count " + Polo.BonusCount + ", second copy kept: " + (new GameObject("Polo2").AddComponent<Polo>() != null));
Polo.BonusCount = 5;
Polo.AddItems();
Polo.AddItems();
Console.WriteLine("Polo: award granted, crystals: " + Player.Active.Items.GetCount(2) + ", state " + Polo.state + ", x" + Polo.GetMuxCount(new Item(2, 3)));
EngineHost.Pause(true);
EngineHost.Pause(false);
Polo.ShowBanner();
// Save runs every serializer over Player.Active, leaves out null parts and replaces loaded; the
// read below needs a "polo" key, which exists only when that serializer returned a part.
PlayerData.Save();
Console.WriteLine("Saved polo part: " + ((JsonObject)JsonObject.FromJson(PlayerPrefs.GetString(PlayerData.SaveKey, ""))["polo"]).ToJson());
Polo.SetBonus(new Item(1, 10));
Console.WriteLine("Polo: prize set, state " + Polo.state + ", bonus count " + Polo.BonusCount);

// Two tutorial stages, each showing a training animation until its OK button is clicked.
foreach (var stage in Scene.TutorialStages)
{
    // Run marks the stage running and not complete before Begin; Complete acts only while it is
    // running, so once it ends the stage, further Complete calls change nothing.
    stage.Run();
    var training = Scene.TrainingWindow;
    // IsLocked is true while any owner holds a lock from GameCamera.Allow.
    Console.WriteLine("Tutorial: [" + training.TitleText.text + "] camera locked: " + GameCamera.IsLocked + ", OK shown: " + training.okButton.gameObject.activeSelf);
    float start = Time.time;
    while (!training.okButton.gameObject.activeSelf)
        EngineHost.RunFrames();
    Console.WriteLine("  OK shown after " + (Time.time - start).ToString("F1") + " s; stage complete: " + stage.IsComplete);
    training.okButton.onClick.Invoke();
    Console.WriteLine("  OK clicked: window open: " + training.gameObject.activeSelf + ", stage complete: " + stage.IsComplete + ", camera locked: " + GameCamera.IsLocked);
}

// Boat boxes: each shows a railway request; a tap by the active player pays it.
for (int i = 0; i < Scene.Boxes.Length; i++)
{
    Scene.Boxes[i].Init(railway.Requests[i]);
    Scene.Boxes[i].OnComplete = r => Console.WriteLine("  OnComplete: request for item " + r.Item.Id);
}
PrintBoxes("Boxes");
// Payment.Pay takes from Player.Current, so a fresh Player here stands for viewing another city;
// Current is restored before the next taps.
Player.Current = new Player();
// Tap reaches the box's IClickable only if every held lock lists the box among its allowed
// objects.
GameCamera.Tap(Scene.Boxes[0].gameObject);
Player.Current = Player.Active;
PrintBoxes("Tapped box 1 while another city is shown");
// Against the loaded counts, TakeItem can cover box 1's 25 of item 10 (40 held, 15 left) but not
// box 2's 30 of item 11 (none held); a failed take changes nothing.
foreach (var box in Scene.Boxes)
    GameCamera.Tap(box.gameObject);
PrintBoxes("Tapped both");
EngineHost.RunFrames(41);
PrintBoxes("4 s later");
Scene.Boxes[1].Init(null);
PrintBoxes("Box 2 given no request");

void PrintBoxes(string when)
{
    // Only particle systems that are active and playing under the particles pool are counted; each
    // box's look is its first SpriteToggle's sprite, searched among inactive children too.
    Console.WriteLine(when + ": wood " + Player.Active.Items.GetCount(10) + ", stone " + Player.Active.Items.GetCount(11) + ", puffs playing "
        + PoolManager.Pools["particles"].GetComponentsInChildren<ParticleSystem>(false).Count(p => p.isPlaying));
    foreach (var box in Scene.Boxes)
        Console.WriteLine("  " + box.name + ": " + (box.gameObject.activeSelf ? box.GetComponentsInChildren<SpriteToggle>(true)[0].Image.sprite.name
            + (box.bubble.Active ? ", asks " + box.bubble.Label.text : "") + (box.TargetRequest.IsComplete ? ", complete" : "") : "hidden"));
}

// Firebase: a token, two messages, a data-only message, invites and an error, as the device delivers them.
FirebaseMessaging.DeliverToken("token-42");
foreach (var body in new[] { "Your farm is ready!", "The steamship has arrived." })
{
    FirebaseMessaging.Deliver(new FirebaseMessage { From = "city-news", Notification = new FirebaseNotification { Body = body } });
    PrintFirebase();
}
FirebaseMessaging.Deliver(new FirebaseMessage { From = "city-data" });
PrintFirebase();
FirebaseInvites.Deliver(new InviteReceivedEventArgs { InvitationId = "inv-7", DeepLink = new Uri("https://city.example/invite?ref=friend") });
PrintFirebase();
FirebaseInvites.Deliver(new InviteReceivedEventArgs { InvitationId = "", DeepLink = new Uri("https://city.example/invite?ref=ad") });
PrintFirebase();
FirebaseInvites.Deliver(null);
FirebaseInvites.DeliverError("network unreachable");

void PrintFirebase()
{
    Console.WriteLine("  Soaring text: " + SoaringText.instance.Label.text + "; ref_source: " + FirebaseAnalytics.UserProperties.GetValueOrDefault("ref_source")
        + "; converted: " + string.Join(", ", FirebaseInvites.Converted));
}

// The debug keys: 3 and 4 send resource particles to and from the HUD counter; 0 deletes the save and reloads.
foreach (var key in new[] { KeyCode.Alpha3, KeyCode.Alpha3, KeyCode.Alpha4 })
{
    EngineHost.Press(key);
    EngineHost.RunFrames(5);
    // Fly sets the counter to from + (int)((to - from) * t / FlyTime) each frame, so 100 to 200
    // halfway reads 150; after the flight it shows to exactly and despawns the particle.
    Console.Write("Key " + key + ": HUD counter " + HUD.instance.Counter.text);
    EngineHost.RunFrames(10);
    Console.WriteLine(" ... " + HUD.instance.Counter.text);
}
Console.WriteLine("Save on the device: " + PlayerPrefs.HasKey(PlayerData.SaveKey));
var oldHud = HUD.instance;
EngineHost.Press(KeyCode.Alpha0);
EngineHost.RunFrames();
// Unity's == treats a destroyed object as null, so oldHud == null means the old HUD was destroyed,
// and a non-null HUD.instance means a new HUD woke.
Console.WriteLine("Key Alpha0: save on the device: " + PlayerPrefs.HasKey(PlayerData.SaveKey) + ", level rebuilt: " + (oldHud == null && HUD.instance != null));

UIUpdateInterfaceButton[] Rows()
{
    // Passing false skips inactive rows, which GUIList.Clear hides rather than destroys, so only
    // rows of the current fill are listed.
    return Scene.UpdateWindow.UpdateList.GetComponentsInChildren<UIUpdateInterfaceButton>(false);
}

void PrintUpdateWindow()
{
    var window = Scene.UpdateWindow;
    Console.WriteLine("[" + window.Name.text + "] " + window.Description.text + " Level " + window.UpdateLevel.text + (window.gameObject.activeSelf ? "" : " (closed)"));
    // A row with no complete icon reads greyed when its button Image has any material, such as the
    // one Materials.Get returns, and upgrade when it has none.
    foreach (var row in Rows())
        Console.WriteLine("  " + row.Image.sprite.name + " " + row.Text.text + ": " + (row.UpdateCompleteIcon.activeSelf ? "complete"
            : row.UpdateButton.GetComponent<Image>().material == null ? "upgrade" : "greyed") + (row.UpdateLevelPanel.activeSelf ? ", level " + row.UpdateLevelText.text : ""));
}
