// Starts the game on the Unity stand-in: dotnet run --project host [data-folder], then commands
// on standard input (tap X Y, key NAME, hold NAME, release NAME, drag X Y, press OBJECTNAME, type
// TEXT (into the showing input field), contact A B [Enter|Stay|Exit] (a name with spaces in double
// quotes), wait SECONDS, screen, load SCENE, quit).
namespace Host
{
    using System;
    using System.IO;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var adConfig = new AdConfigServer(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "adconfig.json")));
            SDKManager.configUrl = adConfig.Url;
            GameHost.Start(args.Length > 0 ? args[0] : "data");
            GameHost.Run(Console.In, Console.Out);
            adConfig.Stop();
        }
    }
}
