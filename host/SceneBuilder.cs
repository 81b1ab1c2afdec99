using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DiscoDave;
using FENBENOR;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that Unity would load: objects, components and their serialized
/// references, filled with children named after the fields.
/// </summary>
public static class SceneBuilder
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// The handlers that the scene gives a screen's button other than by its name (_xButton to
    /// XButtonHandler).
    /// </summary>
    static readonly Dictionary<string, string> Wiring = new Dictionary<string, string>
    {
        ["GameOverScreen._giftButton"] = "FreeGiftButtonHandler",
        ["GameOverScreen._videoButton"] = "RewardedVideoButtonHandler",
        ["GiftScreen._continueButton"] = "BackButtonHandler",
    };

    /// <summary>
    /// Public handlers that the scene gives no button: the gift screen opens its gift itself.
    /// </summary>
    public static readonly string[] Unwired = { "OpenGiftButtonHandler" };

    /// <summary>
    /// The public handler that the scene wires to the screen's Button field, or null (ShopScreen
    /// wires its own).
    /// </summary>
    static string Handler(Type screen, string button)
    {
        if (!Wiring.TryGetValue(screen.Name + "." + button, out string handler))
        {
            handler = char.ToUpper(button[1]) + button.Substring(2) + "Handler";
        }
        return screen.GetMethod(handler, Type.EmptyTypes) != null ? handler : null;
    }

    /// <summary>
    /// Builds the whole scene, then activates it as a scene load does: camera, scene, Main (whose
    /// Awake runs here).
    /// </summary>
    public static void Build(BuildConfigType config)
    {
        var camera = Root("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<ScreenshotTaker>();
        var toneChanger = Part(camera, typeof(ToneChanger));
        Set(toneChanger, "_toneTransitionTime", 0.5f);
        Set(toneChanger, "_normalColor", Color.white);
        Set(toneChanger, "_tonedColor", new Color(0.3f, 0.3f, 0.3f));

        var scene = Root("Scene");
        var environment = Part(Child(scene, "Environment"), typeof(DiscoEnvironment));
        var spectrum = Child(Get<GameObject>(environment, "_mainSet"), "Spectrum");
        Part(spectrum, typeof(SpectrumProcessor));
        var visualizer = Part(Child(spectrum, "Visualizer"), typeof(Visualizer));
        var bars = new Transform[4];
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i] = Child(visualizer.gameObject, "Bar" + i).transform;
            bars[i].gameObject.AddComponent<Renderer>();
        }
        Set(visualizer, "_array", bars);
        Set(visualizer, "_height", 10f);
        Part(Child(spectrum, "Membrane"), typeof(Membrane));
        Environment(environment);
        var fpsCounter = Part(Child(scene, "FPSCounter"), typeof(FPSCounter));
        fpsCounter.gameObject.SetActive(false);

        var main = Root("Main");
        main.AddComponent<MainThreadDispatcher>();
        main.AddComponent<AppLovinListener>();
        var game = main.AddComponent<Main>();
        Set(game, "_buildConfigType", config);
        Set(game, "_sceneParent", scene);
        Set(game, "_environment", environment);
        Set(game, "_fpsCounter", fpsCounter);
        Set(game, "_discoAudio", Part(Child(scene, "Audio"), typeof(DiscoAudio)));
        Set(game, "_boardPrefab", Prefab(Part(Root("Board"), typeof(Board)).gameObject));
        Set(game, "_characterPrefab", Prefab(Part(Root("CharacterHolder"), typeof(Character)).gameObject));
        Fill(game, 0);

        // The panels start hidden: the screen stack shows them. Their buttons call the handlers.
        foreach (var field in typeof(Main).GetFields(Fields))
        {
            if (typeof(IScreen).IsAssignableFrom(field.FieldType))
            {
                var screen = (Component)field.GetValue(game);
                screen.gameObject.SetActive(false);
                Wire(screen);
            }
        }
        SceneValues(game, scene);

        camera.SetActive(true);
        scene.SetActive(true);
        main.SetActive(true);
    }

    static void Wire(Component screen)
    {
        foreach (var button in Buttons(screen).Where(b => b.Handler != null))
        {
            var method = screen.GetType().GetMethod(button.Handler, Type.EmptyTypes);
            button.Button.onClick.AddListener(() => method.Invoke(screen, null));
        }
    }

    /// <summary>
    /// The screen's Button fields, each with the handler that the scene wires to it (or null).
    /// </summary>
    public static (string Field, string Handler, Button Button)[] Buttons(object screen)
    {
        return screen.GetType().GetFields(Fields)
            .Where(f => f.FieldType == typeof(Button))
            .Select(f => (f.Name, Handler(screen.GetType(), f.Name), (Button)f.GetValue(screen)))
            .ToArray();
    }

    /// <summary>
    /// The environment's pieces: in the main set a crowd of dancers and the turning disco ball; in
    /// the Halloween set the ghost piano and the tomb candles, switched by the theme as one piece.
    /// </summary>
    static void Environment(Component environment)
    {
        var mainSet = Get<GameObject>(environment, "_mainSet");
        var crowd = Part(Child(mainSet, "Crowd"), typeof(Crowd)).gameObject;
        foreach (var dancer in Children(crowd, "Dancer", 3))
        {
            dancer.AddComponent<CrowdAnimation>().GetComponent<Animation>().SetClip("Dance", 1f);
            Child(dancer, "Body").AddComponent<Renderer>();
        }
        Part(Child(mainSet, "DiscoBall"), typeof(DiscoBall)).gameObject.AddComponent<RotateScript>();

        var graveyard = Part(Child(Get<GameObject>(environment, "_halloweenSet"), "Graveyard"), typeof(Crowd)).gameObject;
        var piano = Part(Child(graveyard, "GhostPiano"), typeof(GhostPiano));
        Set(piano, "_keys", Children(piano.gameObject, "Key", 8));
        Set(piano, "_keystrokeCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)));
        var tomb = Part(Child(graveyard, "TombParticles"), typeof(TombParticles));
        Set(tomb, "_candlelights", Children(tomb.gameObject, "Candle", 6).Select(c => c.AddComponent<ParticleSystem>()).ToArray());
    }

    static GameObject[] Children(GameObject parent, string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Child(parent, name + i)).ToArray();
    }

    /// <summary>
    /// The scene values that the code needs above zero, the logo in the 3D scene (it slides out
    /// to its hidden anchor after the menu hides) sized to the screen, the play button's
    /// localized label, the Hack screen's typed message, the selection's item prefab, and the
    /// texts that TextLocalizer relocalizes.
    /// </summary>
    static void SceneValues(Main game, GameObject scene)
    {
        var menu = Get<MainMenuScreen>(game, "_mainMenuPanel");
        var logo = Get<LogoAnimation>(menu, "_logoAnimation");
        logo.transform.SetParent(scene.transform, false);
        Set(logo, "_speed", 2f);
        Get<Transform>(logo, "_logoHidden").localPosition = new Vector3(0, 10, 0);
        Get<Transform>(logo, "_logo").gameObject.AddComponent<ScreenSizeScaler>();
        Child(Get<GameObject>(menu, "_playButton"), "Label").AddComponent<LocalizedText>().localizedKey = "PLAY";
        var message = Child(Get<HackScreen>(game, "_hackPanel").gameObject, "Message").AddComponent<Text>();
        message.text = GameCharacters.Hacker.Description;
        message.gameObject.AddComponent<TypewriterEffect>();
        Set(Get<ReviveScreen>(game, "_revivePanel"), "_reviveTime", 5);
        Get<Animation>(Get<GiftScreen>(game, "_giftPanel"), "_giftAnimation").SetClip("Take 001", 2f);
        Get<Animation>(Get<RewardedVideoScreen>(game, "_rewardedVideoPanel"), "_giftAnimation").SetClip("Take 001", 2f);
        var item = Get<UICharacterWrapper>(Get<CharacterIAPScreen>(game, "_characterSelectionScreen"), "_characterItemComponentPrefab");
        Prefab(item.gameObject);

        Tag(Get<GameObject>(menu, "_tapToPlay"), "TAP_TO_PLAY");
        Tag(Child(Get<GameObject>(menu, "_statsBanner"), "Best"), "BEST");
        Tag(Child(Get<GameOverScreen>(game, "_gameOverPanel").gameObject, "Title"), "GAME_OVER");
        Tag(Child(Get<PauseScreen>(game, "_pausePanel").gameObject, "Title"), "PAUSED");
        Tag(Child(Get<LocalizationScreen>(game, "_localizationPanel").gameObject, "Title"), "SETTINGS");
    }

    static void Tag(GameObject go, string key)
    {
        Set(go.AddComponent<TextLocalizerTag>(), "_key", key);
    }

    /// <summary>
    /// A root object kept inactive while it is built, so no Awake runs before its references are
    /// set.
    /// </summary>
    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Component Part(GameObject go, Type type)
    {
        var component = go.AddComponent(type);
        Fill(component, 1);
        return component;
    }

    /// <summary>
    /// Makes the object an asset, taken out of the scene, active when instantiated.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        go.transform.SetParent(null);
        EngineHost.MakePrefab(go);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Fills each null [SerializeField] reference: a GameObject or Transform with a child named
    /// after the field, a component with such a child carrying it (filled in turn; a Button gets a
    /// Text child), and a curve without keys with a straight line from (0, 0) to (1, 1).
    /// </summary>
    public static void Fill(Component component, int depth)
    {
        for (var type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (var field in type.GetFields(Fields))
            {
                object value = field.GetValue(component);
                if (field.IsDefined(typeof(SerializeField)) && (value == null || value is AnimationCurve curve && curve.length == 0))
                {
                    field.SetValue(component, Make(component.gameObject, field.Name, field.FieldType, depth));
                }
            }
        }
    }

    static object Make(GameObject parent, string name, Type type, int depth)
    {
        if (type == typeof(AnimationCurve))
        {
            return AnimationCurve.Linear(0, 0, 1, 1);
        }
        if (type == typeof(GameObject))
        {
            return Child(parent, name);
        }
        if (type == typeof(Transform))
        {
            return Child(parent, name).transform;
        }
        if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || depth > 5)
        {
            return null;
        }
        var component = Child(parent, name).AddComponent(type);
        if (component is Button)
        {
            Child(component.gameObject, "Text").AddComponent<Text>();
        }
        if (component is MonoBehaviour)
        {
            Fill(component, depth + 1);
        }
        return component;
    }

    static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, Fields).GetValue(owner);
    }

    static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, Fields).SetValue(owner, value);
    }
}
