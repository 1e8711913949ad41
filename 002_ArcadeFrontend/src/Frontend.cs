using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Kennedy.ManagedHooks;

namespace ArcadeFrontend
{
    /// <summary>
    /// The frontend behind an IUserInterface: reads the catalogue and the settings, maps the keys
    /// to the screen's calls, and runs the games the screen asks for.
    /// </summary>
    public class Frontend
    {
        private IUserInterface userInterface;
        private ArcadeFrontendSettings frontendSettings = new ArcadeFrontendSettings();
        private List<GameObject> gamesList = new List<GameObject>();
        private List<GameObject> systemGamesList = new List<GameObject>();
        private string systemName = "";
        private bool menuVisible = false;
        private bool gameRunning = false;

        /// <summary>
        /// Index 0 is key 1, index 1 is key 2, index 2 is key A; true while held during a game.
        /// </summary>
        private bool[] exitKeys = new bool[3];
        private Process customProcess;
        private KeyboardHook keyboardHook;

        public Frontend(IUserInterface userInterface)
        {
            this.userInterface = userInterface;
            userInterface.UpdateSystem += delegate(string name) { systemName = name; };
            userInterface.UpdateGameList += RefreshGameList;
            userInterface.GetGame += delegate(int i) { return systemGamesList[i]; };
            userInterface.RunGame += RunGame;
            userInterface.ReloadSettings += LoadSettings;
            userInterface.ToggleMenu += ShowMenu;

            LoadGameList();
            LoadSettings();
            RegisterKeyboardHandler();
        }

        /// <summary>
        /// Reads Games.xml beside the exe, gives the screen the distinct system names in document
        /// order and the first system's games.
        /// </summary>
        private void LoadGameList()
        {
            string gamesXMLPath = Path.Combine(Application.StartupPath, "Games.xml");
            if (File.Exists(gamesXMLPath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GameObject));
                foreach (XElement e in XDocument.Load(gamesXMLPath).Descendants("Games"))
                    gamesList.Add((GameObject)serializer.Deserialize(e.CreateReader()));
            }

            List<string> systemNames = gamesList.Select(g => g.SystemName).Distinct().ToList();
            userInterface.SetSystemList(systemNames);
            systemName = systemNames.FirstOrDefault() ?? "";
            RefreshGameList();
        }

        private void RefreshGameList()
        {
            systemGamesList = gamesList.Where(g => g.SystemName == systemName).ToList();
            userInterface.SetGameList(systemGamesList.Select(g => g.GameName).ToList());
        }

        /// <summary>
        /// The background path is taken relative to the exe's folder; a missing file leaves the
        /// background as it is.
        /// </summary>
        private void LoadSettings()
        {
            frontendSettings.Reload();
            string backgroundImage = Path.Combine(Application.StartupPath, frontendSettings.BackgroundImage);
            if (File.Exists(backgroundImage))
                userInterface.SetBackground(new Bitmap(backgroundImage));
        }

        private void RegisterKeyboardHandler()
        {
            try
            {
                keyboardHook = new KeyboardHook();
                keyboardHook.KeyboardEvent += new KeyboardHook.KeyboardEventHandler(keyboardHook_KeyboardEvent);
                keyboardHook.InstallHook();
            }
            catch (Exception ex)
            {
                Log.Message("Didn't initialize the global keyboard hook: " + ex.Message);
            }
        }

        private void ShowMenu(bool show)
        {
            menuVisible = show;
            userInterface.ShowMenu(show);
        }

        /// <summary>
        /// While a game runs only 1, 2 and A count: held together they end the process that
        /// GameObject.LaunchGame returned. Otherwise each key down is handed to the screen.
        /// </summary>
        private void keyboardHook_KeyboardEvent(KeyboardEvents kEvent, Keys key)
        {
            // Key-ups clear their flag whether or not a game runs, as in ArcadeFrontendForm.
            int exitKey = Array.IndexOf(new[] { Keys.D1, Keys.D2, Keys.A }, key);
            if (exitKey >= 0 && (gameRunning || kEvent == KeyboardEvents.KeyUp))
                exitKeys[exitKey] = kEvent == KeyboardEvents.KeyDown;

            if (gameRunning)
            {
                if (exitKeys[0] && exitKeys[1] && exitKeys[2])
                {
                    exitKeys[0] = false;
                    exitKeys[1] = false;
                    exitKeys[2] = false;
                    if (customProcess != null)
                    {
                        customProcess.Kill();
                        customProcess.Dispose();
                        customProcess = null;
                    }
                }
                return;
            }

            if (kEvent != KeyboardEvents.KeyDown)
                return;

            if (key == Keys.Escape)
                ShowMenu(!menuVisible);
            else if (key == Keys.Up || key == Keys.NumPad8 || key == Keys.T)
                userInterface.MoveHandle(MoveDirection.Up);
            else if (key == Keys.Down || key == Keys.NumPad2 || key == Keys.G)
                userInterface.MoveHandle(MoveDirection.Down);
            else if (key == Keys.Left || key == Keys.NumPad4 || key == Keys.F)
                userInterface.MoveHandle(MoveDirection.Left);
            else if (key == Keys.Right || key == Keys.NumPad6 || key == Keys.H)
                userInterface.MoveHandle(MoveDirection.Right);
            else if (key == Keys.D)
                userInterface.ChangeGamesView();
            else if (key == Keys.C)
                userInterface.SystemSelect();
            else
                userInterface.Action();
        }

        /// <summary>
        /// Runs game i of the listed system and waits for it on the calling thread, handling the
        /// screen's messages meanwhile, where the hook's key events arrive.
        /// </summary>
        private void RunGame(int i)
        {
            if (gameRunning || systemGamesList.Count == 0)
                return;

            gameRunning = true;
            userInterface.GameStart();

            Process process = new Process();
            customProcess = systemGamesList[i].LaunchGame(process);
            try
            {
                while (!process.WaitForExit(100))
                    Application.DoEvents();
            }
            catch (Exception e)
            {
                Log.Message("Process.WaitForExit shat itself: " + e.Message);
            }

            gameRunning = false;
            process.Dispose();
            if (customProcess != null)
            {
                customProcess.Dispose();
                customProcess = null;
            }
            userInterface.GameEnd();
        }
    }
}
