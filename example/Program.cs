// The start: plays Unity's part. It loads "MainMenu" and runs its first frame, then reads commands
// from standard input, one a line, and runs one frame after each:
//   ManagerMainMenu.FunctionToggleControls 2   calls a public method of the live component
//   ManagerParking.FrontCollider = true        sets a public field of the live component
//   key Escape                                 the key is down during the frame
//   wait 2.5                                   runs frames for that many seconds instead
//   ads on, ads off                            whether the ad stand-ins have an ad ready
// It ends at the end of its input, or when Application.Quit is called.
using System;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;

Scenes.Register();
Engine.Load("MainMenu");
Engine.Frame();
string line;
while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (Run(words))
        {
            Engine.Frame();
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("Cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
    }
}

// Returns false when the command has run its own frames.
static bool Run(string[] words)
{
    switch (words[0])
    {
        case "key":
            Engine.Press(Enum.Parse<KeyCode>(words[1]));
            return true;
        case "wait":
            Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            return false;
        case "ads":
            Advertisement.ready = HZInterstitialAd.ready = InterstitialAd.ready = BannerView.ready =
                words[1] == "on" ? true : words[1] == "off" ? false : throw new FormatException("say on or off");
            return true;
    }
    var name = words[0].Split('.');
    var type = typeof(Engine).Assembly.GetType(name[0]) ?? throw new ArgumentException("no type " + name[0]);
    var live = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null)
        ?? throw new ArgumentException("no live " + name[0]);
    if (words.Length == 3 && words[1] == "=")
    {
        var field = type.GetField(name[1]) ?? throw new ArgumentException("no field " + name[1]);
        field.SetValue(live, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
        return true;
    }
    var method = type.GetMethod(name[1]) ?? throw new ArgumentException("no method " + name[1]);
    var parameters = method.GetParameters();
    if (parameters.Length != words.Length - 1)
    {
        throw new ArgumentException(name[1] + " takes " + parameters.Length + " argument(s)");
    }
    method.Invoke(live, parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    return true;
}
