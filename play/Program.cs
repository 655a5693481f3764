// The program's start: does the engine's part on the stand-in of stubs/UnityEngine. It loads the
// first scene (or the one named), then reads commands, one a line:
//   run N          run N frames with the keys held now
//   hold KEY...    hold these keys from now on (KeyCode names); hold alone lets all go
//   click NAME     press the button wired to the public method NAME of a script in the open scene
//   show           print the open scene and its active objects
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
Application.quitting += () => Environment.Exit(0);
SceneManager.LoadScene(args.Length > 0 ? args[0] : Scenes.First);
SceneManager.LoadPending();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "run":
            for (int i = int.Parse(words[1]); i > 0; i--)
            {
                Engine.Frame();
            }
            break;
        case "hold":
            Input.held.Clear();
            Input.held.UnionWith(words.Skip(1).Select(Enum.Parse<KeyCode>));
            break;
        case "click":
            Click(words[1]);
            break;
        case "show":
            Show();
            break;
        case null:
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
}

static void Click(string name)
{
    var scripts = SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>());
    foreach (var script in scripts)
    {
        MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public);
        if (method != null)
        {
            method.Invoke(script, null);
            return;
        }
    }
    Console.WriteLine("no button for " + name + " in " + SceneManager.sceneName);
}

static void Show()
{
    Console.WriteLine(SceneManager.sceneName);
    foreach (var obj in SceneManager.objects.Where(o => o.activeSelf))
    {
        var p = obj.transform.position;
        var text = obj.GetComponent<Text>();
        var image = obj.GetComponent<Image>();
        Console.WriteLine($"  {obj.name} [{obj.tag}] ({p.x:0.##}, {p.y:0.##})"
            + (text != null ? $" text \"{text.text}\" {text.color}" : "")
            + (image != null ? $" fill {image.fillAmount:0.##}" : ""));
    }
}
