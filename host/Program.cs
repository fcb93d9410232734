// Starts the game on the Unity stand-in: dotnet run --project host [data-folder] [--OPTION ...],
// where each option is a command carried out before the first scene (--arcade for the arcade build,
// --language NAME, --screensize W H, --frametime S, --quality N, ...). Then commands on standard
// input: tap X Y, key NAME, hold NAME, release NAME, drag X Y, press OBJECTNAME, type TEXT (into the
// showing input field), contact A B [Enter|Stay|Exit] (a name with spaces in double quotes), wait
// SECONDS, screen, load SCENE, quit; the device: language NAME, screensize W H, frametime S,
// quality [N]; the ad network: video available|none|watched|closed, interstitial ready|none,
// banner ready|none; remote config: config KEY VALUE; the promo SDK: gdpr yes|no, consent yes|no,
// promo loaded|failed|closed.
namespace Host
{
    using System;
    using System.IO;
    using System.Linq;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var adConfig = new AdConfigServer(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "adconfig.json")));
            SDKManager.configUrl = adConfig.Url;
            string options = string.Join(" ", args.SkipWhile(a => !a.StartsWith("--")));
            GameHost.Start(args.Length > 0 && !args[0].StartsWith("--") ? args[0] : "data",
                options.Split("--", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
            GameHost.Run(Console.In, Console.Out);
            adConfig.Stop();
        }
    }
}
