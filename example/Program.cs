using System;
using System.Linq;

/// <summary>
/// dotnet run --project example -- &lt;scene&gt; [seconds]: builds the scene, plays it and prints what the game did.
/// The local server stand-in runs on 127.0.0.1 and WWW_REDIRECT points the game's requests at it,
/// unless WWW_REDIRECT is already set; "none" plays offline: requests go to a closed port of this machine.
/// </summary>
public static class Program
{
    /// <summary>A closed port of this machine: every request fails, as with no internet.</summary>
    public const string Offline = "http://127.0.0.1:1";

    public static int Main(string[] args)
    {
        if (args.Length == 0 || !Host.Builders.ContainsKey(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- <scene> [seconds]");
            Console.WriteLine("scenes: " + string.Join(", ", Host.Builders.Keys.OrderBy(k => k)));
            return args.Length == 0 ? 0 : 2;
        }
        float seconds = args.Length > 1 ? float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 120f;
        using (var server = LocalServer.Start())
        {
            string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
            if (redirect == null) Environment.SetEnvironmentVariable("WWW_REDIRECT", server.BaseUrl);
            else if (redirect == "none") Environment.SetEnvironmentVariable("WWW_REDIRECT", Offline);
            Console.WriteLine(Host.Run(args[0], seconds));
            // As Unity does when the game quits.
            UnityEngine.PlayerPrefs.Save();
        }
        return 0;
    }
}
