// The example: plays the Unity host's part for the menu. It builds the menu scene, runs Awake and Start, then reads
// one line at a time: a MenuHandler method name is a click ("true"/"false" after a toggle's name), "type FIELD TEXT"
// types into an input, "back" presses the Android back key for one frame, "offline"/"online" set the network.
// After each line the clock steps 1 s and it prints what a player sees. Yes (Application.Quit) ends it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        MenuScene scene = MenuScene.Build();
        scene.Launch();
        Show(scene.menu, scene.rulesButtonText);
        string line;
        while (!EngineHost.quitting && (line = Console.ReadLine()) != null) {
            string[] words = line.Trim().Split(' ', 3);
            FieldInfo input = typeof(MenuHandler).GetField(words.Length > 1 ? words[1] : "");
            MethodInfo click = typeof(MenuHandler).GetMethod(words[0]);
            if (words[0] == "back") {
                EngineHost.Frame(KeyCode.Escape);
            }
            else if (words[0] == "offline" || words[0] == "online") {
                Application.internetReachability = words[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            else if (words[0] == "type" && input != null && input.FieldType == typeof(InputField)) {
                ((InputField)input.GetValue(scene.menu)).text = words.Length > 2 ? words[2] : "";
            }
            else if (click != null) {
                click.Invoke(scene.menu, click.GetParameters().Length == 1 ? new object[] { words.Length > 1 && words[1] == "true" } : null);
            }
            else {
                Console.WriteLine("  ? no such click: " + line);
                continue;
            }
            EngineHost.Step(1f);
            Show(scene.menu, scene.rulesButtonText);
        }
    }

    static bool Visible(Transform transform) {
        return transform == null || transform.gameObject.activeSelf && Visible(transform.parent);
    }

    static void Show(MenuHandler menu, Text rulesButtonText) {
        foreach (string report in EngineHost.reports) {
            Console.WriteLine("  > " + report);
            if (report.StartsWith("LoadScene")) {
                Console.WriteLine("    the board reads: GameType " + PlayerPrefs.GetInt("GameType") + ", NoOfPlayers " + PlayerPrefs.GetInt("NoOfPlayers") + ", PlayerColor " + PlayerPrefs.GetString("PlayerColor")
                    + ", names " + string.Join("/", PlayerPrefs.GetString("player1name"), PlayerPrefs.GetString("player2name"), PlayerPrefs.GetString("player3name"), PlayerPrefs.GetString("player4name")));
            }
        }
        EngineHost.reports.Clear();
        List<string> open = new List<string>();
        List<string> texts = new List<string>();
        foreach (FieldInfo field in typeof(MenuHandler).GetFields()) {
            object value = field.GetValue(menu);
            if (value is GameObject panel && Visible(panel.transform)) {
                open.Add(field.Name);
            }
            else if (value is Text text && text.text != "" && text.gameObject.activeSelf) {
                texts.Add(field.Name + " \"" + text.text + "\"");
            }
        }
        if (menu.moreButton.gameObject.activeSelf) {
            open.Add("moreButton");
        }
        Console.WriteLine("  open: " + string.Join(", ", open));
        Console.WriteLine("  texts: " + string.Join(", ", texts) + ", rulesButton \"" + rulesButtonText.text + "\"");
        Console.WriteLine("  music " + menu.musicImage.sprite.name + ", sound " + menu.soundImage.sprite.name + ", video button " + (menu.adsButton.interactable ? "on" : "off"));
        Console.WriteLine("  coins: " + menu.scoreText.text);
    }
}
