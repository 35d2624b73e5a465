/*
 * Reads the Steam executable path from the current user's registry and starts it with a fixed
 * -applaunch id, a -modname switch and any command-line arguments, or waits for Enter and exits if
 * Steam isn't found.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace CrudeModStarter
{
    class Program
    {
        /// <summary>
        /// The startup message writes the same name as its own literal, so both must change
        /// together.
        /// </summary>
        private const string _modName = "DOW2Reincarnate";

        static void Main(string[] args)
        {
            Console.WriteLine("Brix's Crude DoW2 ModLauncher");
            Console.WriteLine("-----------------------------");
            Console.WriteLine("Searching for STEAM...");

            var steamExePath = GetSteamExe();

            if (steamExePath == null)
            {
                Console.WriteLine("Could not find STEAM!\nPlease ensure that STEAM is installed.\nPress Enter to continue...");
                // Console input is line-buffered, so this holds the window open until Enter is
                // pressed.
                Console.Read();
                return;
            }

            Console.WriteLine("Starting DOW2Reincarnate...");

            var shellArguments = "-applaunch 56400 -modname " + _modName;

            // With no arguments the string ends right after the mod name, with no trailing space.
            if (args.Length > 0)
            {
                shellArguments += ' ';
                foreach (var arg in args)
                {
                    // Each argument is followed by a space, and one that contains spaces is put in
                    // double quotes so that it reaches Steam whole. The final string ends in a space.
                    shellArguments += (arg.Contains(" ") ? '"' + arg + '"' : arg) + ' ';
                }
            }

            // The launcher does not wait for Steam and ends once the process starts.
            Process.Start(steamExePath, shellArguments);
        }

        static string GetSteamExe()
        {
            // Returns null if either the key or its SteamExe value is missing.
            var regKey = Registry.CurrentUser.OpenSubKey("Software\\Valve\\Steam");
            if (regKey == null || regKey.GetValue("SteamExe") == null)
            {
                return null;
            }

            return regKey.GetValue("SteamExe").ToString();
        }
    }
}
