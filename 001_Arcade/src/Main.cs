/*
 * A full-screen game launcher form. A background worker reads Games.xml into the shared Games
 * table and fills the system and game list boxes; the user then picks a system, browses its games
 * on a list or large-picture screen, and launches one. Keys come from a global keyboard hook
 * rather than from the form's controls, and keyboardHook_KeyboardEvent routes them by the current
 * screen. SetSystem filters the Games view and rebuilds the game list, SetGame shows one game's
 * name and screenshot, and LaunchGame starts the program and pumps messages until it exits. Colour
 * and background come from Arcade.cfg through LoadSettings.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Kennedy.ManagedHooks;

namespace Arcade
{
    public partial class Main : Form
    {
        /// <summary>
        /// Each Show method makes its matching view the only visible one of the three.
        /// </summary>
        public enum FrontendScreenType
        {
            ListView,
            BigView,
            SystemSelect
        }

        const string CONFIG_FILENAME = "Arcade.cfg";
        const string BACKGROUNDS_DIR = "Backgrounds";
        /// <summary>
        /// Decides how navigation keys are read. It starts on the list screen, which Main_Load
        /// makes visible.
        /// </summary>
        FrontendScreenType currentScreen = FrontendScreenType.ListView;
        /// <summary>
        /// Index into the filtered Games view, not into the full table.
        /// </summary>
        int gameIndex = 0;
        int totalGames = 0;
        /// <summary>
        /// Maps each system name to its game names. NameValueCollection keeps one key per system,
        /// so Keys.Count is the number of systems.
        /// </summary>
        NameValueCollection systemGameNames = null;

        /// <summary>
        /// Packed ARGB value read from the first line of Arcade.cfg.
        /// </summary>
        int fontColor = 0;
        string backgroundPath = "";
        /// <summary>
        /// Rom name passed as the first launch argument, with .zip removed when ClipExtension is
        /// True.
        /// </summary>
        string game = "";
        Process process;
        /// <summary>
        /// Process found by name for games marked NeedsExitHook. Only this process is killed by the
        /// exit key combination.
        /// </summary>
        Process customProcess = null;
        /// <summary>
        /// True from launch until the game's process exits. It switches the key handler from
        /// navigation to exit-combination tracking and blocks a second launch.
        /// </summary>
        bool gameRunning = false;
        /// <summary>
        /// Number of focus grabs left before the focus timer turns itself off.
        /// </summary>
        int grabFocusTicks = 10;
        /// <summary>
        /// Held state of the exit keys: index 0 is 1, index 1 is 2, index 2 is A.
        /// </summary>
        bool[] exitKeys = new bool[3];
        string systemName = null;
        /// <summary>
        /// Position in the system list box. It can step out of range until SetSystem wraps it.
        /// </summary>
        int systemIndex = 0;

        private StreamWriter sWriter = null;

        KeyboardHook keyboardHook = null;

        /// <summary>
        /// The form's thread, where the loader hands its list box changes.
        /// </summary>
        SynchronizationContext formContext = null;

        public Main()
        {
            InitializeComponent();

            // Debug log in the current directory. AutoFlush writes each line as soon as it is
            // logged.
            sWriter = new System.IO.StreamWriter("debug.log");
            sWriter.AutoFlush = true;

            systemGameNames = new NameValueCollection();
            // Captured before the worker starts, because DoWork sends its list box changes through
            // this context.
            formContext = SynchronizationContext.Current;
            // The catalogue is read on the worker thread, which fills the system and game list
            // boxes through the form's thread.
            if (!loadGamesWorker.IsBusy)
                loadGamesWorker.RunWorkerAsync();

            // If the hook can't be installed, the failure is logged and the form keeps running,
            // but no key events reach keyboardHook_KeyboardEvent.
            try
            {
                keyboardHook = new KeyboardHook();
                keyboardHook.KeyboardEvent += new KeyboardHook.KeyboardEventHandler(keyboardHook_KeyboardEvent);
                keyboardHook.InstallHook();
            }
            catch (Exception e)
            {
                sWriter.WriteLine("Didn't initialize the global keyboard hook: " + e.Message);

            }

            // Reads the colour and background. A missing Arcade.cfg leaves the defaults.
            LoadSettings();

            Cursor.Hide();
        }

        /// <summary>
        /// Applies one colour to the text of all three views.
        /// </summary>
        protected void SetFontColor(System.Drawing.Color c)
        {
            bigView.FontColor = c;
            systemView.FontColor = c;
            listView.FontColor = c;
        }

        /// <summary>
        /// Sizes each view to the form minus a 40-pixel margin on every side. For example, a
        /// 1280x1024 form gives views at (40,40) sized 1200x944. Only the list view is shown,
        /// matching the starting screen.
        /// </summary>
        void Main_Load(object sender, EventArgs e)
        {
            bigView.Size = Size;
            bigView.Top = 40;
            bigView.Left = 40;
            bigView.Height -= 80;
            bigView.Width -= 80;

            listView.Visible = true;
            listView.Size = Size;
            listView.Top = 40;
            listView.Left = 40;
            listView.Height -= 80;
            listView.Width -= 80;

            systemView.Size = Size;
            systemView.Top = 40;
            systemView.Left = 40;
            systemView.Height -= 80;
            systemView.Width -= 80;
        }

        /// <summary>
        /// Selects game i of the filtered view, wrapping one step past either end, and loads its
        /// screenshot into both views. With 4 games, i = -1 becomes 3 and i = 4 becomes 0. With no
        /// games, both images are cleared and gameIndex keeps its value.
        /// </summary>
        private void SetGame(int i)
        {
            // Both views share one bitmap, released below once it is no longer shown.
            Image shown = bigView.Image;
            // Recounted on every call, because SetSystem may have changed the filter since the
            // last call.
            totalGames = Games.GetView().Count;
            if (totalGames > 0)
            {
                if (i < 0)
                    i = totalGames - 1;
                else if (i >= totalGames)
                    i = 0;

                gameIndex = i;

                string name = GetFieldString(i, "GameName");
                bigView.TextLabel = name;
                // Screenshot is appended to the startup path by plain concatenation, so the stored
                // value needs a leading separator to land under the startup folder.
                string imagePath = Application.StartupPath + GetFieldString(i, "Screenshot");

                if (File.Exists(imagePath))
                {
                    Bitmap bmpFile = new Bitmap(imagePath);
                    bigView.Image = bmpFile;
                    listView.Image = bmpFile;
                }
                else
                {
                    // Fallback layout is a folder named like the screenshot without ".png",
                    // holding 0000.png, e.g. "\Shots\pac.png" becomes "\Shots\pac\0000.png". If
                    // neither file exists, both views show no image.
                    string newPath = imagePath.Replace(".png", "");
                    if (Directory.Exists(newPath))
                    {
                        string pic = "0000.png";
                        imagePath = Path.Combine(newPath, pic);
                        if (File.Exists(imagePath))
                        {
                            Bitmap bmpFile = new Bitmap(imagePath);
                            bigView.Image = bmpFile;
                            listView.Image = bmpFile;
                        }
                        else
                        {
                            bigView.Image = null;
                            listView.Image = null;
                        }
                    }
                    else
                    {
                        bigView.Image = null;
                        listView.Image = null;
                    }
                }

                // Keeps the list box highlight on the same game the large view shows.
                listView.GameListBox.SelectedIndex = i;
            }
            else
            {
                bigView.Image = null;
                listView.Image = null;
            }

            // The previous bitmap is disposed only after both views point at the new one or at
            // null, so neither view draws a disposed image.
            if (shown != null && shown != bigView.Image)
                shown.Dispose();
        }

        /// <summary>
        /// gameIndex may drop to -1 here; SetGame wraps it to the last game.
        /// </summary>
        private void PreviousGame()
        {
            gameIndex--;
            SetGame(gameIndex);
        }

        private void NextGame()
        {
            gameIndex++;
            SetGame(gameIndex);
        }

        /// <summary>
        /// Reads from the filtered view, so i counts only the current system's games.
        /// </summary>
        private string GetFieldString(int i, string field)
        {
            return Convert.ToString(Games.GetView()[i][field]);
        }

        /// <summary>
        /// Wraps index into [0, max) by adding or subtracting max. For example, index -1 with max 5
        /// gives 4, and index 12 gives 2. max must be positive for the loop to end; SetSystem calls
        /// this only when at least one system exists.
        /// </summary>
        protected int WrappedIndex(int index, int max)
        {
            while (index < 0 || index >= max)
            {
                if (index < 0)
                    index += max;
                else if (index >= max)
                    index -= max;
            }

            return index;
        }

        /// <summary>
        /// Selects system i (wrapped), filters the Games view to it, refills the game list box from
        /// the filtered rows and shows the first game. Does nothing if no systems are loaded.
        /// </summary>
        private void SetSystem(int i)
        {
            int totalSystems = systemGameNames.Keys.Count;
            if (totalSystems > 0)
            {
                i = WrappedIndex(i, totalSystems);
                systemView.ListBox.SelectedIndex = i;

                systemIndex = i;
                // The name comes from the list box entry, not from systemGameNames, and becomes
                // the view's filter.
                systemName = (string)systemView.ListBox.SelectedItem;
                Games.SetSystem(systemName);

                listView.GameListBox.Items.Clear();
                for (int n = 0; n < Games.GetView().Count; n++)
                {
                    listView.GameListBox.Items.Add(GetFieldString(n, "GameName"));
                }

                SetGame(0);
            }
        }

        private void PreviousSystem()
        {
            systemIndex--;
            SetSystem(systemIndex);
        }

        private void NextSystem()
        {
            systemIndex++;
            SetSystem(systemIndex);
        }

        /// <summary>
        /// Starts game i of the filtered view and blocks in a message-pumping wait until it exits.
        /// Does nothing while a game is running or when the view is empty.
        /// </summary>
        private void LaunchGame(int i)
        {
            if (!gameRunning && Games.GetView().Count > 0)
            {
                // Set before any message pumping, so a key pressed during the launch can't start a
                // second game.
                gameRunning = true;

                // Lets the game's window come in front of the frontend. It is restored once the
                // game exits.
                this.TopMost = false;

                string exe = GetFieldString(i, "Executable");
                string exeDir = Path.GetDirectoryName(exe);
                string romname = GetFieldString(i, "RomName");
                string exitHook = GetFieldString(i, "NeedsExitHook");
                string processName = GetFieldString(i, "ProcessName");
                string clipExt = GetFieldString(i, "ClipExtension");
                // NeedsExitHook and ClipExtension read True or False in any case. Any other text,
                // including an empty cell, reads as False.
                bool clip;
                // For example, RomName pacman.zip with ClipExtension True passes pacman.
                if (bool.TryParse(clipExt, out clip) && clip)
                    game = romname.Replace(".zip", "");
                else
                    game = romname;

                string args = GetFieldString(i, "Arguments");

                process = new Process();
                // Executable is joined to the startup path by plain concatenation, like Screenshot
                // in SetGame.
                process.StartInfo.FileName = Application.StartupPath + exe;
                process.StartInfo.WorkingDirectory = Application.StartupPath + exeDir;
                // The game name and Arguments are separated by one space, so an empty Arguments
                // cell leaves a trailing space.
                process.StartInfo.Arguments = game + " " + args;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;

                try
                {
                    process.Start();
                }
                catch (Exception ex)
                {
                    sWriter.WriteLine("Process.Start shat itself: " + ex.Message);
                }

                bool hook;
                // For hooked games, waits half a second for the process to appear, keeps the first
                // process named ProcessName as customProcess and disposes the rest. With no match,
                // customProcess stays null and the exit combination kills nothing.
                if (bool.TryParse(exitHook, out hook) && hook)
                {
                    Thread.Sleep(500);

                    Process[] procs = Process.GetProcessesByName(processName);
                    if (procs != null)
                    {
                        foreach (Process p in procs)
                        {
                            sWriter.WriteLine("Assigned the process all good");
                            customProcess = p;
                            break;
                        }
                        foreach (Process p in procs)
                            if (p != customProcess)
                                p.Dispose();
                    }
                }

                try
                {
                    // The wait handles the form's messages, where the hook's key events arrive.
                    // gameRunning stays true for this whole wait, so key events that arrive
                    // meanwhile go to the exit-combination branch instead of navigation.
                    while (!process.WaitForExit(100))
                        Application.DoEvents();
                }
                catch (Exception ex)
                {
                    sWriter.WriteLine("Process.WaitForExit shat itself: " + ex.Message);
                }
                // Cleared only after the wait, so navigation resumes once the game is gone.
                gameRunning = false;
                process.Dispose();
                if (customProcess != null)
                {
                    customProcess.Dispose();
                    customProcess = null;
                }

                // The form goes back on top, and pending messages are handled before key handling
                // resumes.
                this.TopMost = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Each Show method sets currentScreen, which the key handler reads to decide what
        /// navigation keys do.
        /// </summary>
        private void ShowListView()
        {
            currentScreen = FrontendScreenType.ListView;
            listView.Visible = true;
            bigView.Visible = false;
            systemView.Visible = false;
        }

        private void ShowLargeView()
        {
            currentScreen = FrontendScreenType.BigView;
            bigView.Visible = true;
            listView.Visible = false;
            systemView.Visible = false;
        }

        private void ShowSystemSelect()
        {
            currentScreen = FrontendScreenType.SystemSelect;
            systemView.Visible = true;
            bigView.Visible = false;
            listView.Visible = false;
        }

        /// <summary>
        /// Handles every key event from the global hook. While a game runs, only 1, 2 and A are
        /// tracked; otherwise keys navigate or launch depending on currentScreen.
        /// </summary>
        private void keyboardHook_KeyboardEvent(KeyboardEvents kEvent, Keys key)
        {
            if (kEvent == KeyboardEvents.KeyDown)
            {
                if (gameRunning)
                {
                    // we need to close the game with a key combination
                    switch (key)
                    {
                        case Keys.D1: exitKeys[0] = true; break;
                        case Keys.D2: exitKeys[1] = true; break;
                        case Keys.A: exitKeys[2] = true; break;
                    }

                    // All three keys must be held at once, because KeyUp clears each flag. The
                    // flags reset here, so one combination kills at most one process.
                    if (exitKeys[0] == true && exitKeys[1] == true && exitKeys[2] == true)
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
                 }

                // Checked on its own rather than as an else. gameRunning stays true after a kill
                // until LaunchGame's wait sees the exit, so the key that completed the combination
                // doesn't also navigate.
                if (!gameRunning)
                {
                    if (key == Keys.Escape)
                    {
                        // Escape toggles the options menu and shows the cursor while the menu is
                        // open.
                        if (menuStrip.Visible)
                        {
                            menuStrip.Visible = false;
                            Cursor.Hide();
                        }
                        else
                        {
                            menuStrip.Visible = true;
                            optionsToolStripMenuItem.ShowDropDown();
                            Cursor.Show();
                        }
                    }
                    else if (key == Keys.Up
                        || key == Keys.NumPad8
                        || key == Keys.T)
                    {
                        // Up, NumPad8 and T move back one game on the list screen or back one
                        // system on the system screen. The large view uses Left and Right instead.
                        if (currentScreen == FrontendScreenType.ListView)
                        {
                            PreviousGame();
                        }
                        else if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            PreviousSystem();
                        }
                    }
                    else if (key == Keys.Down
                        || key == Keys.NumPad2
                        || key == Keys.G)
                    {
                        if (currentScreen == FrontendScreenType.ListView)
                        {
                            NextGame();
                        }
                        else if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            NextSystem();
                        }
                    }
                    else if (key == Keys.Left
                        || key == Keys.NumPad4
                        || key == Keys.F)
                    {
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            PreviousGame();
                        }
                    }
                    else if (key == Keys.Right
                        || key == Keys.NumPad6
                        || key == Keys.H)
                    {
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            NextGame();
                        }
                    }
                    else if (key == Keys.D)
                    {
                        // D flips between the list and the large view; from the system screen it
                        // returns to the list.
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            ShowListView();
                        }
                        else if (currentScreen == FrontendScreenType.ListView)
                        {
                            ShowLargeView();
                        }
                        else
                        {
                            ShowListView();
                        }
                    }
                    else if (key == Keys.C)
                    {
                        // C toggles the system screen, going back to the list when it is already
                        // shown.
                        if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            ShowListView();
                        }
                        else
                        {
                            ShowSystemSelect();
                        }
                    }
                    else if (currentScreen == FrontendScreenType.SystemSelect)
                    {
                        // Any other key leaves the system screen without launching.
                        ShowListView();
                    }
                    else
                    {
                        // Any other key on the list or large view launches the selected game,
                        // Enter included.
                        LaunchGame(gameIndex);
                    }
                }
            }
            else if (kEvent == KeyboardEvents.KeyUp)
            {
                // Releasing an exit key clears its flag, so the combination needs all three held
                // together.
                if (gameRunning)
                {
                    switch (key)
                    {
                        case Keys.D1: exitKeys[0] = false; break;
                        case Keys.D2: exitKeys[1] = false; break;
                        case Keys.A: exitKeys[2] = false; break;
                    }
                }
            }
        }

        private void LoadSettings()
        {
            string configPath = Path.Combine(Application.StartupPath, CONFIG_FILENAME);
            if (File.Exists(configPath))
            {
                using (StreamReader reader = new StreamReader(configPath))
                {
                    fontColor = Convert.ToInt32(reader.ReadLine().Trim());
                    SetFontColor(Color.FromArgb(fontColor));

                    backgroundPath = reader.ReadLine().Trim();
                    backgroundPath = Path.Combine(Application.StartupPath, backgroundPath);
                    if (File.Exists(backgroundPath))
                    {
                        SetBackgroundImage(backgroundPath);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Shows the named image, or, for an empty or missing name, a random file from the
        /// Backgrounds folder. An empty folder leaves the current background. backgroundPath ends
        /// up holding the file shown.
        /// </summary>
        private void SetBackgroundImage(String name)
        {
            Image previous = this.BackgroundImage;
            if (name != "" && File.Exists(name))
            {
                Bitmap bmpFile = new Bitmap(name);
                this.BackgroundImage = bmpFile;
                backgroundPath = name;
            }
            else
            {
                string path = Path.Combine(Application.StartupPath, BACKGROUNDS_DIR);
                DirectoryInfo di = new DirectoryInfo(path);
                FileInfo[] fileList = di.GetFiles();
                int fileNumber = fileList.Length;
                if (fileNumber == 0)
                    return;

                Random rand = new Random();
                int n = rand.Next(fileNumber);
                backgroundPath = Path.Combine(path, fileList[n].Name);
                Bitmap bmpFile = new Bitmap(backgroundPath);
                this.BackgroundImage = bmpFile;
            }

            // The old bitmap is disposed only after the form holds the new one.
            if (previous != null && previous != this.BackgroundImage)
                previous.Dispose();
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// TopMost is dropped so the dialog can appear above the form. After the dialog closes,
        /// SetGame(0) shows the first game of the current view again, and the menu and cursor are
        /// hidden.
        /// </summary>
        private void gameListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TopMost = false;

            GameList f = new GameList();
            f.ShowDialog();
            f.Close();
            f.Dispose();
            SetGame(0);

            this.TopMost = true;
            this.Refresh();

            menuStrip.Visible = false;
            Cursor.Hide();
        }

        /// <summary>
        /// Follows the same pattern as the game list dialog; LoadSettings rereads Arcade.cfg so the
        /// changes apply at once.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TopMost = false;

            Settings f = new Settings();
            f.ShowDialog();
            f.Close();
            f.Dispose();
            LoadSettings();

            this.TopMost = true;
            this.Refresh();

            menuStrip.Visible = false;
            Cursor.Hide();
        }

        /// <summary>
        /// Refocuses the form on each tick while no game runs, at most grabFocusTicks times (10 at
        /// start). The first tick during a game, or after the count runs out, disables the timer.
        /// </summary>
        private void grabFocusTimer_Tick(object sender, EventArgs e)
        {
            if (!gameRunning && grabFocusTicks > 0)
            {
                grabFocusTicks--;
                this.Focus();
            }
            else
            {
                grabFocusTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the global hook so it doesn't outlive the form.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (keyboardHook != null)
            {
                keyboardHook.UninstallHook();
                keyboardHook.Dispose();
                keyboardHook = null;
            }
        }

        /// <summary>
        /// Marking list box keys as handled stops the box from moving its own selection. Selection
        /// changes only through SetGame and SetSystem, driven by the hook.
        /// </summary>
        private void listBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void systemListBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Also swallows typed characters, so the box doesn't jump to an entry by its first letter.
        /// </summary>
        private void listBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the first game once the catalogue is loaded.
        /// </summary>
        private void loadGamesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // With an empty catalogue, this clears both images.
            SetGame(0);
        }

        /// <summary>
        /// Runs on the worker thread. It rebuilds the Games table, reads Games.xml from the startup
        /// folder, and adds each row's system to systemGameNames and, through formContext.Send, to
        /// the system list box. Send waits for the form thread, so the box is updated before the
        /// next row is read.
        /// </summary>
        private void loadGamesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Constructing Games replaces its static table and view, so this must happen before
            // any Games call below.
            new Games();

            string xmlPath = Application.StartupPath + "\\Games.xml";
            if (File.Exists(xmlPath))
            {
                Games.GetTable().ReadXml(xmlPath);

                for (int i = 0; i < Games.GetTable().Rows.Count; i++)
                {
                    string game = Games.GetFieldString(i, "GameName");
                    string system = Games.GetFieldString(i, "SystemName");
                    systemGameNames.Add(system, game);

                    // The Contains check keeps one list box entry per system, in order of first
                    // appearance.
                    formContext.Send(delegate
                    {
                        if (!systemView.ListBox.Items.Contains(system))
                            systemView.ListBox.Items.Add(system);
                    }, null);
                }
            }

            // Selects the first system and filters to it directly, without SetSystem, then lists
            // that system's games. Without Games.xml, both boxes stay empty.
            formContext.Send(delegate
            {
                if (systemView.ListBox.Items.Count > 0)
                {
                    systemView.ListBox.SelectedIndex = 0;
                    systemName = systemGameNames.Keys[0];
                    Games.SetSystem(systemName);
                }

                for (int i = 0; i < Games.GetView().Count; i++)
                {
                    listView.GameListBox.Items.Add(GetFieldString(i, "GameName"));
                }
            }, null);
        }
    }
}
