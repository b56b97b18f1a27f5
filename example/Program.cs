// Plays Unity's part for the scripts, as on a phone: creates their objects and sends Start, Update and OnDestroy.
using System;
using System.Collections.Generic;
using com.syderex.utils;
using UnityEngine;

Application.platform = RuntimePlatform.Android;
Screen.SetResolution(2272, 1280, true);

// The launch scene.
new GameObject("PreLoad").AddComponent<KMPreLoad>().gameObject.SendMessage("Start");
Console.WriteLine("Loaded level: " + Application.loadedLevelName);

// The "Menus" scene.
GameObject sdk = new GameObject("SDK");
sdk.AddComponent<KM3rdSDKManager>();
sdk.AddComponent<ActionManager>();
sdk.SendMessage("Start");
sdk.SendMessage("Update");

// As the game's other scripts call the manager.
KM3rdSDKManager manager = KM3rdSDKManager.Instance;
manager.GALevelStart("1");
manager.GALevelCompleted("1");
manager.GALevelEvent("Win", "1");
manager.GAChargeRequest("coins_100", 0.99, 100);
manager.GAExchangeGodJades(50);

// A click at (1200, 700) on a hidden button laid at (568, 320, 100, 50) in the 1136x640 layout.
GUI.click = new Vector3(1200, 700, 0);
Console.WriteLine("Hidden button pressed: " + KMTools.GUIHiddenButton(568, 320, 100, 50));
Console.WriteLine("Child added: " + KMTools.AddChild<ActionManager>(sdk).gameObject.name);
Console.WriteLine("Random item: " + new List<string> { "Gold", "GodJade", "Hint" }.RandomItem());

sdk.SendMessage("OnDestroy");
