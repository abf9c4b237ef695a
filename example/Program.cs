using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// the host: loads scene 0, then plays a command from each line of standard input
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ? Report() : "can't read: " + line);
        }
    }

    // "click NAME" calls a button's method; "[N] KEY..." holds the keys for N frames
    static bool Play(string[] words)
    {
        if (words.Length == 2 && words[0] == "click")
        {
            // The first script, in scene order, with a public method of that name is clicked, and
            // the method is invoked with no arguments.
            MonoBehaviour button = Engine.scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().GetMethod(words[1]) != null);
            if (button == null)
            {
                return false;
            }
            button.GetType().GetMethod(words[1]).Invoke(button, null);
            // One frame after the click lets a scene load that the button asks for take place
            // before the report.
            Engine.Frame();
            return true;
        }
        // A leading number is a frame count: "30 D" holds D for 30 frames, and an empty line plays
        // one frame with nothing held.
        int first = words.Length > 0 && int.TryParse(words[0], out _) ? 1 : 0;
        int frames = first == 1 ? int.Parse(words[0]) : 1;
        KeyCode[] keys = new KeyCode[words.Length - first];
        for (int i = first; i < words.Length; i++)
        {
            // IsDefined turns away numbers such as "7", which TryParse would accept.
            if (!Enum.TryParse(words[i], true, out keys[i - first]) || !Enum.IsDefined(keys[i - first]))
            {
                return false;
            }
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
        return true;
    }

    // the scene, the player's state in the level, and the clips started and objects destroyed since the last report
    static string Report()
    {
        string report = "scene " + SceneManager.GetActiveScene().buildIndex;
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            Vector3 at = player.transform.position;
            report += $" player ({at.x:F2}, {at.y:F2}) lives {GameObject.Find("Lives").GetComponent<Animator>().GetFloat("Lives")} stars {GameObject.Find("StarNumber").GetComponent<Text>().text}";
        }
        report += " clips [" + string.Join(" ", Engine.started) + "] destroyed [" + string.Join(" ", Engine.destroyed) + "]";
        Engine.started.Clear();
        Engine.destroyed.Clear();
        return report;
    }
}
