// Unity's part, run from the console: starts at the menu scene, then reads commands from standard
// input, one a line, until `quit` or the end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: wait S | key W S | key Escape | click Component.Method [arg] | touch Name | leave Name | show Name[/Child] | quit";

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Runs one command; a click, touch or leave happens within a frame.</summary>
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string first = words.Length > 1 ? words[1] : "", second = words.Length > 2 ? words[2] : null;
        string name = string.Join(' ', words.Skip(1));
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(first, CultureInfo.InvariantCulture));
                break;
            case "key":
                Engine.Hold(Enum.Parse<KeyCode>(first), second == null ? 0 : float.Parse(second, CultureInfo.InvariantCulture));
                break;
            case "click":
                Click(first, second);
                Frame();
                break;
            case "touch":
            case "leave":
                Touch(words[0] == "touch", GameObject.Find(name) ?? throw new ArgumentException("no active object " + name));
                Frame();
                break;
            case "show":
                Show(name);
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>Ends the frame of the input; where that loads a scene, its first frame runs too.</summary>
    static void Frame()
    {
        var objects = Engine.Objects;
        Engine.Frame();
        if (Engine.Objects != objects) Engine.Frame();
    }

    /// <summary>What a UI button does: calls the method on the active object that holds the component.</summary>
    static void Click(string target, string argument)
    {
        var names = target.Split('.');
        var component = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == names[0]) ?? throw new ArgumentException("no active object holds " + names[0]);
        var method = component.GetType().GetMethod(names.Last()) ?? throw new ArgumentException("no method " + target);
        var args = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    /// <summary>The player meets or leaves the object: a collision with Walls, else a trigger.</summary>
    static void Touch(bool enter, GameObject other)
    {
        var player = GameObject.Find("Player") ?? throw new ArgumentException("no active Player");
        var collider = other.GetComponent<Collider>();
        if (!enter) player.SendMessage("OnTriggerExit", collider);
        else if (other.tag == "Walls") player.SendMessage("OnCollisionEnter", new Collision(collider));
        else
        {
            player.SendMessage("OnTriggerEnter", collider);
            player.SendMessage("OnTriggerStay", collider);
        }
    }

    /// <summary>An object of the scene, inactive ones too, by name or by a path of child names.</summary>
    public static GameObject Get(string path)
    {
        var names = path.Split('/');
        var found = Engine.Objects.FirstOrDefault(o => o.name == names[0]);
        foreach (var name in names.Skip(1)) found = found?.transform.Find(name)?.gameObject;
        return found;
    }

    static void Show(string path)
    {
        var o = Get(path);
        if (o == null)
        {
            Console.WriteLine("no object " + path);
            return;
        }
        var t = o.transform;
        var line = $"{path}: active={o.activeInHierarchy} position={t.position} scale={t.localScale} rotation={t.rotation.eulerAngles}";
        if (o.GetComponent<Text>() is Text text) line += $" text=\"{text.text}\"";
        if (o.GetComponent<Image>() is Image image) line += $" color={image.color} fill={image.fillAmount:F2}";
        if (o.GetComponent<Button>() is Button button) line += $" interactable={button.interactable}";
        if (o.GetComponent<Slider>() is Slider slider) line += $" slider={slider.value}";
        if (o.GetComponent<Renderer>() is Renderer renderer) line += $" material={renderer.material?.name}";
        if (o.GetComponent<Animator>() is Animator animator) line += " animator=" + string.Join(",", animator.bools.Select(p => p.Key + "=" + p.Value));
        if (o.GetComponent<AudioSource>() is AudioSource sound) line += $" played={sound.timesPlayed}";
        Console.WriteLine(line);
    }
}
