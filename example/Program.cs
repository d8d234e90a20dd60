// The host's part: what Unity and the phone would do. Starts the game, then takes one user action
// a line from standard input: click PATH, send NAME [BODY], login, logout, frames N, show.
using System;
using UnityEngine;
using UnityEngine.UI;

new GameObject("Game").AddComponent<Launcher>();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var rest = words.Length > 1 ? words[1] : null;
    try
    {
        switch (words[0])
        {
            case "click":
                var target = GameObject.Find(rest);
                var button = target?.GetComponent<Button>();
                if (button != null && button.interactable && target.activeInHierarchy)
                    button.onClick.Invoke();
                else
                    Console.WriteLine("cannot click " + rest);
                break;
            case "send":
                var message = rest.Split(' ', 2);
                object body = message.Length < 2 ? null : int.TryParse(message[1], out var number) ? number : message[1];
                AppFacade.Instance.SendMessageCommand(message[0], body);
                break;
            case "login":
                FBAgent.main.Login();
                break;
            case "logout":
                FBAgent.main.Logout();
                break;
            case "frames":
                for (int i = 0; i < int.Parse(rest); i++)
                    FrameLoop.RunFrame();
                break;
            case "show":
                foreach (var root in new[] { "NormalRoot", "PopUpRoot" })
                    if (GameObject.Find(root) is GameObject found)
                        Show(found.transform, root);
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
    }
    catch (Exception e)
    {
        // As Unity does, an exception is logged and the game goes on.
        Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
    }
}

// Prints each active object under t with its text, button state and sprite.
static void Show(Transform t, string path)
{
    if (!t.gameObject.activeSelf)
        return;
    var text = t.GetComponent<Text>();
    var button = t.GetComponent<Button>();
    var image = t.GetComponent<Image>();
    Console.WriteLine(path
        + (text != null ? " = " + text.text : "")
        + (button == null ? "" : button.interactable ? " [button]" : " [button, not interactable]")
        + (image?.sprite != null ? " (" + image.sprite.name + ")" : ""));
    for (int i = 0; i < t.childCount; i++)
        Show(t.GetChild(i), path + "/" + t.GetChild(i).gameObject.name);
}
