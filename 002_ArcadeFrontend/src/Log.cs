using System;
using System.IO;

namespace ArcadeFrontend
{
    public static class Log
    {
        /// <summary>
        /// Appends the line to debug.log in the current working directory, the file Arcade.Main
        /// logs to.
        /// </summary>
        public static void Message(string message)
        {
            File.AppendAllText("debug.log", message + Environment.NewLine);
        }
    }
}
