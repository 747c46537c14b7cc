// The host's part for spAce-Croissant: each scene's objects, scripts and inspector values, as the Unity editor's scenes hold them.
// Missing art is a blank sprite: a SpriteRenderer that draws nothing.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Engine.LoadScene clears the old objects and then calls Build; each GameObject made here joins
/// Engine.objects at once, in the order made, and the frame loop and the printed screen follow that
/// order.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        // Made before the switch, so every scene, an unknown name too, has a camera; it is tagged
        // MainCamera, the tag Unity's Camera.main looks for, and Engine.Visibility skips all
        // OnBecameInvisible checks when there is no main camera.
        Add<Camera>(Obj("Main Camera", 0, 0, "MainCamera")).transform.position = new Vector3(0, 0, -10);
        switch (name)
        {
            case "TitleScene": TitleScene(); break;
            case "SelectScene2": SelectScene2(); break;
            case "SelectScene": SelectScene(); break;
            case "gamescene": GameScene(); break;
            case "EndingScene": EndingScene(); break;
            case "SoloScene": SoloScene<sentou3, sentou4, EASYManager>(); break;
            case "SoloScene2": SoloScene<sentousolo2, sentou5, HardManager>(); break;
            case "SoloScene3":
                // The timer is built first so that SoloScene's player can be handed it; the
                // player's Awake has already run by then, so only its Start and later calls see
                // hellTimer.
                var timer = Add<HellTimer>(Obj("HellTimer", 0, 0));
                timer.timerText = Label("Timer", "", 6, 3.5f);
                SoloScene<sentou3, sentou5, HellManager>().hellTimer = timer;
                break;
            case "SoloEndingScene": SoloEndingScene("GAME OVER"); break;
            case "SoloEndingScene2": SoloEndingScene("CLEAR"); break;
            // An unknown name leaves a scene with only the camera, and the frames still run.
            default: Console.WriteLine("example/ does not build the scene " + name); break;
        }
    }

    static void TitleScene()
    {
        Add<ArrowMove>(Sprite("Arrow", -4, 1.5f));
        var press = Sprite("press Space", 0, -3.5f);
        var blink = Add<NewGame>(press);
        Set(blink, "_target", press.GetComponent<Renderer>());
        Set(blink, "_cycle", 1f);
    }

    static void SelectScene2()
    {
        Add<EventSystem>(Obj("EventSystem", 0, 0));
        Button easy = ButtonAt("Easy", 1.5f), hard = ButtonAt("Hard", 0.5f), hell = ButtonAt("Hell", -0.5f), select = ButtonAt("Select", -1.5f);
        Add<SelectSceneManager>(Obj("SelectSceneManager", 0, 0)).firstButton = easy.gameObject;
        var modes = Add<ModeSelectionManager>(Obj("ModeSelectionManager", 0, 0));
        modes.mode1Button = easy;
        modes.mode2Button = hard;
        modes.mode3Button = hell;
        modes.mode4Button = select;
        // If these names reach Build, each must match one of its cases exactly, or only the camera
        // is built.
        modes.SoloScene = "SoloScene";
        modes.SoloScene2 = "SoloScene2";
        modes.SoloScene3 = "SoloScene3";
        modes.SoloScene4 = "SelectScene";
    }

    static void SelectScene()
    {
        Add<EventSystem>(Obj("EventSystem", 0, 0));
        Button versus = ButtonAt("Versus", 0.5f), title = ButtonAt("Title", -0.5f);
        Add<SelectSceneManagaer2>(Obj("SelectSceneManagaer2", 0, 0)).firstButton = versus.gameObject;
        var select = Add<Mselect>(Obj("Mselect", 0, 0));
        select.mode1Button = versus;
        select.mode2Button = title;
        select.SoloScene = "gamescene";
        select.SoloScene2 = "TitleScene";
        Add<esc>(Obj("esc", 0, 0));
    }

    static void GameScene()
    {
        var ui = Add<UIManager>(Obj("UIManager", 0, 0));
        ui.healthBarP1 = Add<Slider>(Obj("P1 HP", -6, -4.5f));
        ui.healthBarP2 = Add<Slider>(Obj("P2 HP", 6, 4.5f));
        Add<GameSceneManager>(Obj("GameSceneManager", 0, 0));
        Add<GameSceneManager2>(Obj("GameSceneManager2", 0, 0));
        Add<CountdownTimer>(Obj("CountdownTimer", 0, 0)).countdownText = Label("Countdown", "", 0, 0);
        Tiles();
        var hit = new AudioClip { name = "hit" };
        // P1's shots carry the tag Enemy2 and P2's the tag Enemy; a player and its companion share
        // one prefab, and one AudioClip serves all four fighters.
        GameObject shot1 = Bullet<Bullet1>("P1 Bullet", "Enemy2"), shot2 = Bullet<bullet2>("P2 Bullet", "Enemy");
        Fighter<Player1, sentou>("P1", 0, -4, "Player1", 1, shot1, hit);
        Fighter<Player2, sentou2>("P2", 0, 4, "Player2", 2, shot2, hit);
        Fighter<Player3, nakamadown>("P1 Companion", -4, -3, "nakama12", 3, shot1, hit);
        Fighter<Player, nakamaup>("P2 Companion", -4, 3, "nakama34", 4, shot2, hit);
    }

    static void EndingScene()
    {
        var ending = Add<EndingManager>(Obj("EndingManager", 0, 0));
        ending.hiddenObject = Label("P1 WIN", "P1 WIN", 0, 0).gameObject;
        ending.hiddenObject2 = Label("P2 WIN", "P2 WIN", 0, 0).gameObject;
    }

    /// <summary>
    /// Returns the player script so SoloScene3 can set its hellTimer; the new() constraints let Add
    /// create each script.
    /// </summary>
    static TPlayer SoloScene<TPlayer, TBoss, TManager>() where TPlayer : MonoBehaviour, new() where TBoss : MonoBehaviour, new() where TManager : MonoBehaviour, new()
    {
        var ui = Add<UIManager1>(Obj("UIManager1", 0, 0));
        ui.healthBarP3 = Add<Slider>(Obj("Player HP", -6, -4.5f));
        ui.healthBarP4 = Add<Slider>(Obj("Boss HP", 6, 4.5f));
        // The manager's object is named GameManager whichever of the three types TManager is.
        Add<TManager>(Obj("GameManager", 0, 0));
        var fade = Add<Fadetext>(Obj("Fadetext", 0, 0));
        fade.textComponent1 = Label("Text 1", "10秒経過", 0, 1);
        fade.textComponent2 = Label("Text 2", "20秒経過", 0, 0);
        fade.textComponent3 = Label("Text 3", "30秒経過", 0, -1);
        Tiles();
        var player = Add<TPlayer>(Body("Player", 0, -4, "Player3"));
        Set(player, "bulletObjA", Bullet<Bullet3>("Player Bullet", "Enemy2"));
        Set(player, "maxShotDelay", 0.25f);
        var boss = Add<TBoss>(Body("Boss", 0, 3.5f, "Player4"));
        Set(boss, "bulletObjA", Bullet<Bullet4>("Boss Bullet", "Enemy"));
        Set(boss, "maxShotDelay", 0.25f);
        return player;
    }

    static void SoloEndingScene(string text)
    {
        Label(text, text, 0, 0);
        Add<esc>(Obj("esc", 0, 0));
    }

    static void Tiles()
    {
        // Three background tiles about 9.94 apart: -7.07 to 2.87 is 9.94, and 2.87 to 12.8 is
        // 9.93.
        Add<Haikei_A>(Sprite("Haikei_A", 0, -7.07f));
        Add<Haikei_B>(Sprite("Haikei_B", 0, 2.87f));
        Add<Haikei_C>(Sprite("Haikei_C", 0, 12.8f));
    }

    // A player (PlayerNo 1, 2) with two damage marks, or a companion (3, 4) kept on screen by gamen.
    static void Fighter<TMove, TShoot>(string name, float x, float y, string tag, int no, GameObject shot, AudioClip hit)
        where TMove : MonoBehaviour, new() where TShoot : MonoBehaviour, new()
    {
        // Fighters get a Collider2D but no Rigidbody2D, so Engine.Physics never moves them by
        // velocity; only bullets, which have one, fly.
        var o = Body(name, x, y, tag);
        Set(Add<TMove>(o), "PlayerNo", no);
        var shooter = Add<TShoot>(o);
        Set(shooter, "bulletObjA", shot);
        Set(shooter, "maxShotDelay", 0.25f);
        // Damage marks are separate objects placed once, 0.3 to each side: P1 at (0, -4) gets them
        // at (-0.3, -4) and (0.3, -4), and nothing here moves them with the fighter.
        if (no <= 2) Set(shooter, "hiddenObject", new[] { Sprite(name + " damage 1", x - 0.3f, y), Sprite(name + " damage 2", x + 0.3f, y) });
        else Add<gamen>(o);
        Add<CollisionBGM>(o).bgmClip = hit;
    }

    // A bullet prefab: a trigger that flies, with its two hit effect prefabs.
    static GameObject Bullet<T>(string name, string tag) where T : MonoBehaviour, new()
    {
        // A prefab is not in Engine.objects, and its AddComponent sends no Awake, so it takes no
        // part in frames; Instantiate's clones join the scene and get Awake.
        var o = Engine.Prefab(name);
        o.tag = tag;
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Rigidbody2D>();
        // As a trigger, any overlap with a body sends OnTriggerEnter2D to both objects, never
        // OnCollisionEnter2D.
        o.AddComponent<Collider2D>().isTrigger = true;
        var bullet = Add<T>(o);
        // Each effect name is also the field of T that Set fills; a T without hitEffect or
        // hitEffect2 makes GetField give null, and the build throws.
        foreach (var effect in new[] { "hitEffect", "hitEffect2" })
        {
            var prefab = Engine.Prefab(effect);
            prefab.AddComponent<SpriteRenderer>();
            Add<Effect>(prefab);
            Set(bullet, effect, prefab);
        }
        return o;
    }

    static GameObject Body(string name, float x, float y, string tag)
    {
        var o = Sprite(name, x, y, tag);
        o.AddComponent<Collider2D>();
        return o;
    }

    static GameObject Sprite(string name, float x, float y, string tag = "Untagged")
    {
        var o = Obj(name, x, y, tag);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static Button ButtonAt(string name, float y) => Add<Button>(Obj(name, 0, y));

    static Text Label(string name, string text, float x, float y)
    {
        var label = Add<Text>(Obj(name, x, y));
        label.text = text;
        return label;
    }

    static GameObject Obj(string name, float x, float y, string tag = "Untagged")
    {
        // The GameObject constructor adds the object to Engine.objects, so it is in the scene from
        // here on.
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y);
        return o;
    }

    // As Unity's loader: the serialized fields that the scene leaves unset are empty arrays and "" strings.
    static T Add<T>(GameObject o) where T : Component, new()
    {
        // AddComponent sends Awake before the loop below and before any later Set, so Awake sees
        // those fields still null; Start, on the first Step, sees them filled.
        var component = o.AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Only null fields change: fields that already hold a value keep it, and null fields
            // of other types, such as object references, stay null.
            if (field.GetValue(component) != null) continue;
            if (field.FieldType == typeof(string)) field.SetValue(component, "");
            // A GameObject[] field, for one, becomes a GameObject[] of length 0.
            if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
        }
        return component;
    }

    // Sets a serialized field, private ones too, as the inspector does.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
