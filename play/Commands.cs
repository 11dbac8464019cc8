/*
 * Carries out one typed command the way a player would trigger it, then prints how the game's
 * state changed. Run takes a flat name-to-text snapshot with State before and after the command
 * and compares the two. Do picks the command. Click and touch find a script type in the game's
 * assembly and call a method on its live instance inside one Engine frame. Call refuses a handler
 * whose button field is off or hidden. "show" prints the snapshot without running a frame, and a
 * bad command prints the usage line with no diff.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns a typed line into what the engine would do for a player: a button's OnClick, a key press, a contact,
/// frames passing; then prints what changed.
/// </summary>
public static class Commands
{
    const string Usage = "commands: click Type.method [arg] | press Name | touch Type tag | wait seconds | show | quit";

    public static void Run(string line)
    {
        // With a count of 3 the last word keeps the rest of the line, so "touch Ball Enemy Wall"
        // gives the argument "Enemy Wall".
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The snapshot is taken before the "show" check so that "show" can print it as it is.
        var before = State();
        if (words[0] == "show")
        {
            foreach (var entry in before) Engine.Print(entry.Key + " = " + entry.Value);
            return;
        }
        // Every command except "show" needs at least a second word.
        if (words.Length < 2 || !Do(words[0], words[1], words.Length > 2 ? words[2] : null))
        {
            Engine.Print(Usage);
            return;
        }
        var after = State();
        // A key that is new after the command prints as "= value", and a changed one prints as
        // "old -> new".
        foreach (var entry in after)
            if (!before.TryGetValue(entry.Key, out var old)) Engine.Print(entry.Key + " = " + entry.Value);
            else if (old != entry.Value) Engine.Print(entry.Key + ": " + old + " -> " + entry.Value);
        // Keys only in the first snapshot, such as destroyed objects, print as gone.
        foreach (var key in before.Keys.Where(k => !after.ContainsKey(k))) Engine.Print(key + ": gone");
    }

    /// <summary>The handlers of the buttons the scripts switch off, with the button's field: as in Unity's event
    /// system, a button that is not interactable or not active in the hierarchy runs no OnClick.</summary>
    static readonly Dictionary<string, string> Gates = new Dictionary<string, string>
    {
        ["MainMenuButtons.RewardButonu"] = "rewardButton",
        ["MainMenuButtons.firtsStartGift"] = "firstStart",
        ["MainMenuButtons.On_BreakPiece"] = "on_break",
        ["MainMenuButtons.Elli_BreakPiece"] = "elli_break",
        ["MainMenuButtons.Yuz_BreakPiece"] = "yuz_break",
        ["MainMenuButtons.IkıElli_BreakPiece"] = "ikielli_break",
        ["MainMenuButtons.Besyuz_BreakPiece"] = "besyuz_break",
        ["Buttons.destroyAll"] = "destroyButton",
        ["Buttons.meteorShower"] = "meteorButton",
        ["Buttons.superBall"] = "meteorButton",
    };

    static bool Do(string command, string what, string arg)
    {
        switch (command)
        {
            case "press":
                Engine.Press(what);
                return true;
            case "wait":
                // Invariant culture makes "0.5" parse in any locale; Engine.Run turns it into 30
                // frames of 1/60 s.
                if (!float.TryParse(what, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return false;
                Engine.Run(seconds);
                return true;
            case "click":
                var names = what.Split('.');
                var type = Script(names[0]);
                // "Buttons.destroyAll.x" splits into three names and is refused.
                if (type == null || names.Length != 2) return false;
                // Arguments are built inside the frame's input step, so an int.Parse failure on a
                // non-numeric argument is printed by Engine instead of ending the run.
                Engine.Frame(() => Call(type, names[1], parameter => Argument(parameter, arg)));
                return true;
            case "touch":
                var toucher = Script(what);
                if (toucher == null || arg == null) return false;
                // The contact is a prefab outside the loaded objects, so it never shows in State;
                // each handler parameter gets a fresh Collider2D added to it.
                var contact = Engine.Prefab(arg);
                contact.tag = arg;
                Engine.Frame(() => Call(toucher, "OnTriggerEnter2D", _ => contact.AddComponent<Collider2D>()));
                return true;
        }
        return false;
    }

    /// <summary>Calls the method on the active script of the type, each argument made from its parameter's type,
    /// unless it is the handler of a button that is off or hidden.</summary>
    static void Call(Type type, string method, Func<Type, object> argument)
    {
        var target = UnityEngine.Object.FindObjectOfType(type);
        // GetMethod without binding flags finds only public methods, so a private handler is
        // reported as missing.
        var found = type.GetMethod(method);
        if (target == null || found == null) Engine.Print("no active " + type.Name + " with " + method);
        else if (Gates.TryGetValue(type.Name + "." + method, out var field) && type.GetField(field).GetValue(target) is Button gate
            && !(gate.interactable && gate.gameObject.activeInHierarchy))
            Engine.Print(gate.name + " button is off");
        else Engine.Call(target, method, found.GetParameters().Select(p => argument(p.ParameterType)).ToArray());
    }

    /// <summary>
    /// A bare class name resolves because the game's types are looked up in GameManager's assembly.
    /// </summary>
    static Type Script(string name) => typeof(GameManager).Assembly.GetType(name);

    /// <summary>
    /// A missing int argument becomes 0; any parameter that is neither int nor string gets a new
    /// PointerEventData.
    /// </summary>
    static object Argument(Type type, string arg) =>
        type == typeof(int) ? int.Parse(arg ?? "0") : type == typeof(string) ? arg : new PointerEventData();

    /// <summary>The active objects with their texts, buttons, image alpha, animator triggers and the scripts'
    /// plain public fields, then the saved PlayerPrefs.</summary>
    static Dictionary<string, string> State()
    {
        var state = new Dictionary<string, string> { ["scene"] = SceneManager.GetActiveScene().name };
        foreach (var o in Engine.Active())
        {
            string key = o.name;
            // Same-named objects become Ball, Ball#2, Ball#3 in Active order, so destroying the
            // first renumbers the rest and they show as changed.
            for (int n = 2; state.ContainsKey(key); n++) key = o.name + "#" + n;
            state[key] = o.transform.position + (o.transform.eulerAngles.z != 0 ? " turned " + Format(o.transform.eulerAngles.z) : "");
            // Only the public, primitive or string instance fields a game script declares itself
            // are recorded.
            foreach (var c in Engine.Components(o))
                if (c is Text text) state[key + " text"] = text.enabled ? "\"" + text.text + "\"" : "hidden";
                else if (c is Button button) state[key + " button"] = button.interactable ? "on" : "off";
                else if (c is Image image) state[key + " alpha"] = Format(image.color.a);
                else if (c is Animator animator) state[key + " animator"] = animator.triggers;
                else if (c.GetType().Assembly == typeof(GameManager).Assembly)
                    foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (f.FieldType.IsPrimitive || f.FieldType == typeof(string))
                            state[key + " " + c.GetType().Name + "." + f.Name] = Format(f.GetValue(c));
        }
        // The "saved " prefix keeps PlayerPrefs keys apart from object names.
        foreach (var pref in PlayerPrefs.All) state["saved " + pref.Key] = Format(pref.Value);
        return state;
    }

    /// <summary>
    /// Floats are rounded to two decimals, so a change smaller than about 0.005 leaves the text
    /// unchanged and is not reported.
    /// </summary>
    static string Format(object value) => value is float f ? f.ToString("0.##", CultureInfo.InvariantCulture) : value.ToString();
}
