// The host's part, played for Unity: builds the menu scene in code as the Unity scene holds it, and launches it.
// The example and the tests build it through this same code.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class MenuScene {
    public MenuHandler menu;
    public SingletonPersistanceClass singleton;
    public Text rulesButtonText;

    /// <summary>
    /// Reset comes first, so each build starts with an empty scene, no timers, cleared prefs and
    /// the device online.
    /// </summary>
    public static MenuScene Build() {
        EngineHost.Reset();
        MenuScene scene = new MenuScene();
        // The persistence object stays in the live scene, while each manager made by Prefab below
        // is taken out, so a manager appears there only as a copy made by Instantiate.
        scene.singleton = new GameObject("SingletonPersistance").AddComponent<SingletonPersistanceClass>();
        scene.singleton.soundManagerInstance = Prefab("sound");
        SoundsManager sounds = scene.singleton.soundManagerInstance.AddComponent<SoundsManager>();
        sounds.musicSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.soundSource = sounds.gameObject.AddComponent<AudioSource>();
        // Runs after both sources are set, so Fill skips them and creates only the four clips,
        // each named after its field, e.g. coinClip, the name AudioSource reports when it plays.
        Fill(sounds);
        // Fill never touches the source's own clip, so it is named here; the tests expect "plays
        // musicClip" when music comes back on.
        sounds.musicSource.clip = new AudioClip { name = "musicClip" };
        scene.singleton.scoreManagerInstance = Prefab("score");
        scene.singleton.scoreManagerInstance.AddComponent<ScoreManager>();
        scene.singleton.admobManagerInstance = Prefab("admob");
        scene.singleton.admobManagerInstance.AddComponent<AdmobManager>();
        scene.singleton.firebaseManagerInstance = Prefab("firebase");

        MenuHandler menu = scene.menu = new GameObject("MenuHandler").AddComponent<MenuHandler>();
        Fill(menu);
        // The image template leaves the live scene, so only its copies become live objects.
        EngineHost.Prefab(menu.imagePrefab.gameObject);
        menu.button2p.gameObject.AddComponent<Outline>();
        menu.button3p.gameObject.AddComponent<Outline>();
        menu.button4p.gameObject.AddComponent<Outline>();
        // Parented under rulesButton, so it is reached only through that button's children; the
        // tests expect it to read CLOSE while the rules panel is open.
        scene.rulesButtonText = new GameObject("rulesButtonText").AddComponent<Text>();
        scene.rulesButtonText.text = "RULES";
        scene.rulesButtonText.transform.SetParent(menu.rulesButton.transform, false);
        foreach (GameObject panel in new[] { menu.player2Selection, menu.comingSoonPanelChild, menu.colorSelectionPanel, menu.scoreCollectionChildPanel, menu.coinChildPanel }) {
            panel.AddComponent<Animation>();
        }
        // Each inner panel shows only while its outer panel does.
        foreach (string[] pair in new[] {
                new[] { "panelPlayer2Selection", "panelSelectionParent" }, new[] { "panelPlayer3Selection", "panelSelectionParent" },
                new[] { "panelPlayerColorSelection", "panelSelectionParent" }, new[] { "player2Selection", "panelPlayer2Selection" },
                new[] { "colorSelectionPanel", "panelPlayerColorSelection" }, new[] { "panel2p", "panelPlayer3Selection" },
                new[] { "panel3p", "panelPlayer3Selection" }, new[] { "panel4p", "panelPlayer3Selection" },
                new[] { "comingSoonPanelChild", "comingSoonPanel" }, new[] { "scoreCollectionChildPanel", "scoreCollectionPanel" },
                new[] { "escapeChildPanel", "escapePanel" }, new[] { "coinChildPanel", "coinPanel" } }) {
            // Fields are looked up by name, so a misspelled name makes GetField return null and
            // Build throw. Program's Visible walks up parents, so an inner panel counts as open
            // only while every outer one is active.
            GameObject inner = (GameObject)typeof(MenuHandler).GetField(pair[0]).GetValue(menu);
            inner.transform.SetParent(((GameObject)typeof(MenuHandler).GetField(pair[1]).GetValue(menu)).transform, false);
        }
        menu.updateDialogPanel.SetActive(false);
        menu.panelUpdateDialog.SetActive(false);
        menu.dailyBonusPanel.SetActive(false);
        return scene;
    }

    /// <summary>
    /// Awake of every script in the scene, then Start, as Unity runs them when the scene loads.
    /// </summary>
    public void Launch() {
        // Every Awake runs before any Start, and the singleton wakes before the menu.
        EngineHost.Send(singleton, "Awake");
        EngineHost.Send(menu, "Awake");
        EngineHost.Send(menu, "Start");
    }

    /// <summary>
    /// For "sound" this makes a "soundManager" object tagged "sound"; the tag is set after removal
    /// yet still reaches each instance, since Clone copies it.
    /// </summary>
    static GameObject Prefab(string tag) {
        GameObject prefab = EngineHost.Prefab(new GameObject(tag + "Manager"));
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// Gives each empty public field of a script an object of its own, named after the field.
    /// </summary>
    static void Fill(MonoBehaviour script) {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) {
                continue;
            }
            // Sprites and clips are assets rather than components, so they are made bare and named
            // after the field; Program prints sprite names such as musicOnSprite.
            if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(AudioClip)) {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                asset.name = field.Name;
                field.SetValue(script, asset);
                continue;
            }
            GameObject gameObject = new GameObject(field.Name);
            if (field.FieldType == typeof(GameObject)) {
                field.SetValue(script, gameObject);
            }
            else if (field.FieldType == typeof(RectTransform)) {
                // A RectTransform field gets the new object's own transform, since every
                // GameObject creates one; adding another would leave it unlinked from the object.
                field.SetValue(script, gameObject.transform);
            }
            else {
                field.SetValue(script, gameObject.AddComponent(field.FieldType));
            }
        }
    }
}
