using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ArcadeFrontend
{
    /// <summary>
    /// One Games element of Games.xml.
    /// </summary>
    [XmlRoot("Games")]
    public class GameObject
    {
        public string GameName;
        public string RomName;
        public string Executable;
        public string Screenshot;
        public string Arguments;
        public string SystemName;
        public string NeedsExitHook;
        public string ProcessName;
        public string ClipExtension;

        /// <summary>
        /// Starts the given process for this game as Arcade.Main.LaunchGame does, and returns the
        /// process that the exit combination kills: with NeedsExitHook True, the first one named
        /// ProcessName half a second after the start; else null.
        /// </summary>
        public Process LaunchGame(Process process)
        {
            // The flags read True or False in any case; any other text reads as False.
            bool clip, hook;
            string game = bool.TryParse(ClipExtension, out clip) && clip ? RomName.Replace(".zip", "") : RomName;

            // Joined to StartupPath by plain concatenation, as the catalogue's paths start with a
            // separator.
            process.StartInfo.FileName = Application.StartupPath + Executable;
            process.StartInfo.WorkingDirectory = Application.StartupPath + Path.GetDirectoryName(Executable);
            process.StartInfo.Arguments = game + " " + Arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;

            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                Log.Message("Process.Start shat itself: " + ex.Message);
            }

            if (bool.TryParse(NeedsExitHook, out hook) && hook)
            {
                Thread.Sleep(500);
                Process[] found = Process.GetProcessesByName(ProcessName);
                foreach (Process p in found.Skip(1))
                    p.Dispose();
                return found.FirstOrDefault();
            }
            return null;
        }
    }
}
