// The start: plays the engine's part - builds the scene's objects, runs frames and delivers input -
// and prints what the scripts show.
using System;
using UnityEngine;
using UnityEngine.UI;

EngineHost.LevelBuilder = level =>
{
    var shop = new GameObject("ShopButton");
    shop.AddComponent<Button>();
    shop.AddComponent<ShopButton>();
};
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
