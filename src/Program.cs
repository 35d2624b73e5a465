using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace CrudeModStarter
{
    class Program
    {
        private const string _modName = "DOW2Reincarnate";

        static void Main(string[] args)
        {
            Console.WriteLine("Brix's Crude DoW2 ModLauncher");
            Console.WriteLine("-----------------------------");
            Console.WriteLine("Searching for STEAM...");

            var steamExePath = GetSteamExe();

            if (steamExePath == null)
            {
                Console.WriteLine("Could not find STEAM!\nPlease ensure that STEAM is installed.\nPress any key to continue...");
                // Console.Read blocks until Enter is pressed, which keeps the window open long
                // enough to read the message.
                Console.Read();
                return;
            }

            Console.WriteLine("Starting DOW2Reincarnate...");

            var shellArguments = "-applaunch 56400 -modname DOW2Reincarnate";

            if (args.Length > 0)
            {
                shellArguments += ' ';
                foreach (var arg in args)
                {
                    // Each argument is appended unquoted and followed by a space. An argument that
                    // contains spaces therefore reaches Steam as several arguments, and the final
                    // string ends in a space.
                    shellArguments += arg + ' ';
                }
            }

            Process.Start(steamExePath, shellArguments);
        }

        static string GetSteamExe()
        {
            var regKey = Registry.CurrentUser.OpenSubKey("Software\\Valve\\Steam");
            // Null when either the Steam key or its SteamExe value is absent; Main treats null as
            // not installed.
            if (regKey == null || regKey.GetValue("SteamExe") == null)
            {
                return null;
            }

            return regKey.GetValue("SteamExe").ToString();
        }
    }
}
