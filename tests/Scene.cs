/*
 * Reads what the tests check off the live scene through Game.find and Game.command, and performs
 * the login steps the account tests share.
 */
using System.Collections.Generic;
using System.Linq;
using DORVONIX;
using UnityEngine.UI;

/// <summary>What the tests read off the example's scene.</summary>
static class Scene
{
    public static string text(string path) => Game.find<Text>(path).text;
    /// <summary>
    /// Only active lines of the log panel count, in panel order.
    /// </summary>
    public static List<string> log() => Game.find<TextControl>("textControl").content_texts.Where(t => t.gameObject.activeSelf).Select(t => t.text).ToList();
    /// <summary>
    /// The floating messages are whatever Game.command returns for show parentTra.
    /// </summary>
    public static string messages() => Game.command("show parentTra");
    public static bool pressable(string path) => Game.find<Button>(path).interactable;

    /// <summary>Logs in from the system panel.</summary>
    public static void login(string name, string password)
    {
        // The system tab must be opened first so the login fields can be typed into.
        Game.command("click system_btn");
        Game.command("type account_input " + name);
        Game.command("type password_input " + password);
        Game.command("click login_btn");
    }
}
