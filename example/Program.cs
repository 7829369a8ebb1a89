// The example host: it does the engine's part, which Unity does on the phone. It builds in code the scene
// Unity would load (Scene.cs), then runs the frames from typed commands, one a line:
//   tap X Y (a touch at screen pixels, origin bottom left), back (the Back key), wait S (S seconds), look, quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

Player.f_Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ralvoro", "Balloons", "PlayerPrefs.txt"));
Scene.f_Build();
Player.f_Frame();
string line;
while (!Player.f_IsQuit() && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    if (command == "quit") break;
    else if (command == "tap" && words.Length == 3) Player.f_Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
    else if (command == "back") Player.f_Key(KeyCode.Escape);
    else if (command == "wait" && words.Length == 2) Player.f_Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    else
    {
        Player.f_Frame();
        if (command == "look") f_Look();
        else Console.WriteLine("commands: tap X Y | back | wait S | look | quit");
    }
}

//What the screen shows: each visible sprite's object, sprite, screen position and alpha; the sounds playing
static void f_Look()
{
    foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
    {
        Vector3 p = Camera.main.WorldToScreenPoint(r.transform.position);
        if (r.sprite != null && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
            Console.WriteLine(FormattableString.Invariant($"  {r.gameObject.name}: {r.sprite.name} at {p.x:F0} {p.y:F0}, alpha {r.color.a:F2}"));
    }
    Console.WriteLine("  sounds: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name)));
}
