// The engine's part, and no more: loads the scene as the engine would from its scene file, runs the
// frames and routes typed commands to the UI. The tests load the same scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Main and Run advance every frame by this fixed step of one sixtieth of a second, and wait
    /// turns seconds into frames with it: wait 1 runs Round(1 / (1/60)) = 60 frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    /// <summary>
    /// Set by Load. View, Run and Print find views under it by name, so Load must run before any of
    /// them.
    /// </summary>
    private static GameObject sUIRoot;

    public static void Main()
    {
        Load();
        // One frame runs before the first print, so the first state shown is the one after the
        // scene's first frame.
        Engine.Frame(FrameTime);
        Print();
        string line;
        // Reads commands until input ends or the game quits, and prints the open views and the
        // state after each one.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // A bad number given to wait or resize, or a wait or resize with too few words,
                // lands here; any other exception ends the program.
                Console.WriteLine("usage: tap | click View.Method | toggle View.field | back | wait S | resize W H");
            }
            Print();
        }
        if (Engine.HasQuit)
        {
            Console.WriteLine("The game quit.");
        }
    }

    /// <summary>
    /// Builds the scene: "UI Root" with every view, inactive until shown, and their widgets; the
    /// audio, the snakes and the screen controller. Then it wakes, as a loaded scene does.
    /// </summary>
    public static void Load()
    {
        // Load may run more than once, so the previous scene is unloaded before the new objects
        // are made.
        Engine.Unload();
        sUIRoot = new GameObject("UI Root");
        GameObject audio = new GameObject("AudioManager");
        GameObject snakes = new GameObject("SnakeManager");
        GameObject screen = new GameObject("ScreenController");
        GameObject[] roots = { sUIRoot, audio, snakes, screen };
        // The roots stay inactive while scripts are added and wired, so no Awake runs before Wire
        // and the menu setup below have filled the fields; the last loop activates them all.
        foreach (GameObject root in roots)
        {
            root.SetActive(false);
        }
        // ScreenController is added but not wired, unlike the two managers.
        Wire(audio.AddComponent<Audio.AudioManager>());
        Wire(snakes.AddComponent<SnakeManager>());
        screen.AddComponent<ScreenController>();

        foreach (UIInfo info in Enum.GetValues<UIInfo>())
        {
            // Each view is a child named after its UIInfo value, which is how View, Run and
            // UIManager.ShowUI find it.
            GameObject view = Child(sUIRoot.transform, info.ToString());
            view.SetActive(false);
            // The script is the class of that name in the Game assembly; a value with no such
            // class gets a plain BaseView, so every view has a BaseView for Run and Print.
            Wire(view.AddComponent(Type.GetType(info + ", Game") ?? typeof(BaseView)));
        }

        MainMenuUIRoot menu = View<MainMenuUIRoot>();
        // The mode toggle starts on. The toggle tween moves between two marker children, with the
        // endless side 120 units along x.
        menu.modeToggle.value = true;
        menu.toggleChangeTween.from = Child(menu.transform, "LevelSide").transform;
        menu.toggleChangeTween.to = Child(menu.transform, "EndlessSide").transform;
        menu.toggleChangeTween.to.localPosition = new Vector3(120f, 0f, 0f);

        SettingMenuUIRoot setting = View<SettingMenuUIRoot>();
        // The handlers are attached before activation, and UIToggle notifies on Start, so each
        // handler also runs once when the scene wakes.
        setting.MusicToggle.onChange += setting.MusicSettingChange;
        setting.SoundToggle.onChange += setting.SoundSettingChange;
        setting.ShakeToggle.onChange += setting.ShakeSettingChange;

        foreach (UIInfo pop in new[] { UIInfo.SettingMenuUIRoot, UIInfo.RateUsPop, UIInfo.QuitConfirmPop, UIInfo.GainSkinConfirmPop })
        {
            // Find relies on the views made above, so this loop must come after them.
            Child(sUIRoot.transform.Find(pop.ToString()), "Window").AddComponent<OpenShakePage>();
        }
        // The panels and the background are extra children of UI Root, not views; Print reads the
        // two panels' x scale.
        Child(sUIRoot.transform, "PortraitPanel").AddComponent<ScaleUIPortrait>();
        Child(sUIRoot.transform, "LandscapePanel").AddComponent<ScaleUILandscape>();
        GameObject background = Child(sUIRoot.transform, "Background");
        background.AddComponent<UIWidget>();
        background.AddComponent<SetAnchorToUIRoot>();

        foreach (GameObject root in roots)
        {
            root.SetActive(true);
        }
    }

    /// <summary>
    /// Works only for a type named after a UIInfo value, since Load makes only those view objects.
    /// </summary>
    public static T View<T>() where T : BaseView
    {
        return sUIRoot.transform.Find(typeof(T).Name).GetComponent<T>();
    }

    /// <summary>
    /// Runs one command, then a frame; `wait S` runs S seconds of frames.
    /// </summary>
    public static void Run(string line)
    {
        // Splits on spaces and drops empty words: "click SkinMenuUIRoot.ResetScrollViewPosition"
        // gives the target {SkinMenuUIRoot, ResetScrollViewPosition}.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string[] target = words.Length > 1 ? words[1].Split('.') : new string[0];
        Transform viewObject = target.Length == 2 ? sUIRoot.transform.Find(target[0]) : null;
        // The view counts only when it is active itself, so a closed view takes no click or
        // toggle. The method must be public and take no parameters. The field must be public and
        // hold a UIToggle.
        BaseView view = viewObject != null && viewObject.gameObject.activeSelf ? viewObject.GetComponent<BaseView>() : null;
        MethodInfo method = view?.GetType().GetMethod(target[1], Type.EmptyTypes);
        UIToggle toggle = view?.GetType().GetField(target[1])?.GetValue(view) as UIToggle;
        KeyCode key = KeyCode.None;
        // An empty line gives null here, which falls to default.
        switch (words.FirstOrDefault())
        {
            case "tap":
                GameObject button = View<MainMenuUIRoot>().TouchStartButton;
                // tap presses and releases the start button within one frame, but only while the
                // button is active in the hierarchy; otherwise the frame still runs.
                if (button.activeInHierarchy)
                {
                    UIEventListener.Get(button).onPress(button, true);
                    UIEventListener.Get(button).onPress(button, false);
                }
                break;
            // A click whose method was not found, or whose view is closed, falls to default and
            // runs no frame.
            case "click" when method != null:
                // DoNotWrapExceptions lets an exception from the view's method come out as itself
                // instead of inside a TargetInvocationException.
                method.Invoke(view, BindingFlags.DoNotWrapExceptions, null, null, null);
                break;
            case "toggle" when toggle != null:
                // Setting value makes the toggle notify its onChange, as a tap on it would.
                toggle.value = !toggle.value;
                break;
            case "back":
                // The frame runs with Escape as the key, which UIManager reads in Update.
                key = KeyCode.Escape;
                break;
            case "wait":
                // wait 0.5 runs Round(0.5 / (1/60)) = 30 frames and stops early if the game quits.
                // It returns without the extra frame that the other commands get.
                for (int i = (int)Math.Round(float.Parse(words[1]) / FrameTime); i > 0 && !Engine.HasQuit; i--)
                {
                    Engine.Frame(FrameTime);
                }
                return;
            case "resize":
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
                // The resolution changes first, so the resize listeners see the new size before
                // the frame runs.
                UICamera.onScreenResize?.Invoke();
                break;
            default:
                Console.WriteLine("Nothing open takes: " + line);
                return;
        }
        Engine.Frame(FrameTime, key);
    }

    /// <summary>
    /// Prints each open view with its labels and toggles, then the game's state.
    /// </summary>
    private static void Print()
    {
        // Views are printed in UIInfo order, and only those active themselves.
        foreach (Transform child in Enum.GetValues<UIInfo>().Select(info => sUIRoot.transform.Find(info.ToString())).Where(t => t.gameObject.activeSelf))
        {
            BaseView view = child.GetComponent<BaseView>();
            // Goes through the public fields: a label with text prints its name and quoted text, a
            // toggle prints on or off, and anything else is dropped.
            var widgets = view.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(field => field.GetValue(view) switch
            {
                UILabel label when label.text != "" => field.Name + " \"" + label.text + "\"",
                UIToggle toggle => field.Name + (toggle.value ? " on" : " off"),
                _ => null
            });
            Console.WriteLine("[" + child.gameObject.name + "] " + string.Join(", ", widgets.Where(w => w != null)));
        }
        // The scales are rounded to two places, so a scale of 0.8333 prints as 0.83.
        Console.WriteLine(string.Format("mode {0}, scene {1}, snake {2}, music {3}, UI scale {4:0.##} portrait {5:0.##} landscape",
            Singleton<Game>.Instance.Mode, SingletonUnity<SceneManager>.Instance.CurrentSceneID,
            SingletonUnity<SnakeManager>.Instance.MainSnake.Length, SingletonUnity<Audio.AudioManager>.Instance.BGSource.isPlaying ? "on" : "off",
            sUIRoot.transform.Find("PortraitPanel").localScale.x, sUIRoot.transform.Find("LandscapePanel").localScale.x));
    }

    /// <summary>
    /// Always makes a new object, even when the parent already has a child of that name.
    /// </summary>
    private static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Wires each public widget field of a script to a child named after the field, as its prefab
    /// would: one widget in a list, and a blank placeholder for each sound.
    /// </summary>
    private static void Wire(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An array field is wired by its element type.
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            object value;
            if (type == typeof(AudioClip))
            {
                value = new AudioClip { name = field.Name };
            }
            else if (type == typeof(GameObject))
            {
                value = Child(script.transform, field.Name);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // UITweener is abstract, so a TweenAlpha is added for such a field.
                value = Child(script.transform, field.Name).AddComponent(type == typeof(UITweener) ? typeof(TweenAlpha) : type);
            }
            else
            {
                continue;
            }
            if (field.FieldType.IsArray)
            {
                // An array field gets a one-element array; an AudioClip[] field named sounds, for
                // example, gets a single clip named sounds.
                Array list = Array.CreateInstance(type, 1);
                list.SetValue(value, 0);
                value = list;
            }
            field.SetValue(script, value);
        }
    }
}
