using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Starts the game as the example does and drives it with the example's commands.</summary>
static class Play
{
    static Play() => Scenes.Register();

    /// <summary>Starts at the menu with the given save, or a new one.</summary>
    public static void Start(UserData save = null)
    {
        File.Delete(Application.persistentDataPath + "/userData.gd");
        if (save != null) LocalData.Save(save);
        Time.timeScale = 1;
        Engine.QuitRequested = false;
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) Program.Execute(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Get(string path) => Program.Get(path);
    public static bool Shown(string path) => Get(path).activeInHierarchy;
    public static string Text(string path) => Get(path).GetComponent<Text>().text;
    public static Vector3 Position(string path) => Get(path).transform.position;
    public static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
    public static GameObject[] Parts => Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
}
