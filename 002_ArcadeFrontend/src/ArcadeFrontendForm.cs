/*
 * Runs a full-screen arcade frontend. On load it sizes three overlapping panels, applies a
 * background image from settings, reads Games.xml into game records and a list of distinct system
 * names, and installs a global keyboard hook. Navigation keys reach the hook handler, which moves
 * the selection on the current screen, toggles the menu, or launches the selected game. gameIndex,
 * systemIndex and systemName are shared state: SetSystem picks a system, RefreshGameList rebuilds
 * systemGamesList for it, and SetGame indexes that list through WrappedIndex. While a game runs,
 * gameRunning makes the hook track a three-key combination that kills the custom process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Drawing;
using Kennedy.ManagedHooks;

namespace ArcadeFrontend
{
    public partial class ArcadeFrontendForm : Form
    {
        /// <summary>
        /// Records which panel is showing, which decides how the hook handler reads the arrow and
        /// action keys.
        /// </summary>
        public enum FrontendScreenType
        {
            ListView,
            BigView,
            SystemSelect
        }

        /// <summary>
        /// Starts as ListView, which matches MaximizePanels making only listView visible.
        /// </summary>
        protected FrontendScreenType currentScreen = FrontendScreenType.ListView;
        /// <summary>
        /// Kept after LoadGameList so RefreshGameList can query the Games elements again for
        /// another system without rereading the file.
        /// </summary>
        protected XDocument xmlDocument;
        protected ArcadeFrontendSettings frontendSettings = new ArcadeFrontendSettings();
        /// <summary>
        /// Number of focus grabs grabFocusTimer_Tick may still make; each tick while no game runs
        /// uses one.
        /// </summary>
        private int grabFocusTicks = 10;
        /// <summary>
        /// Index into systemGamesList. PreviousGame and NextGame step it past either end, and
        /// SetGame folds it back into range.
        /// </summary>
        private int gameIndex = 0;
        /// <summary>
        /// SetSystem wraps a copy, so this counter itself can go below zero or past the count. The
        /// selection stays correct because each call folds it again, e.g. -1 with 3 systems selects
        /// index 2.
        /// </summary>
        private int systemIndex = 0;

        /// <summary>
        /// Compared by RefreshGameList against the SystemName text of each Games element.
        /// </summary>
        private string systemName = "";

        protected Collection<GameObject> gamesList = new Collection<GameObject>();
        /// <summary>
        /// Holds the games of systemName in document order. Index i here matches row i of
        /// listView.GameListBox, which SetGame and LaunchGame rely on.
        /// </summary>
        protected Collection<GameObject> systemGamesList = new Collection<GameObject>();
        /// <summary>
        /// Bound as the data source of the system list box, so its order is the order of the rows.
        /// </summary>
        protected List<string> systemNames = new List<string>();

        /// <summary>
        /// True during LaunchGame's wait loop. It switches the hook handler from navigation to
        /// exit-combination tracking and stops grabFocusTimer_Tick from taking focus.
        /// </summary>
        private bool gameRunning = false;

        /// <summary>
        /// Held state of D1, D2 and A, in that order. A flag is set on key down while a game runs
        /// and cleared on key up.
        /// </summary>
        private bool[] exitKeys = new bool[3];
        /// <summary>
        /// Throttle for navigation. The first hook event after each keySpamTimer tick, key down or
        /// key up, clears it. At most one key down per tick can act, so auto-repeat from a held key
        /// is slowed.
        /// </summary>
        private bool keyPressEnabled = true;

        /// <summary>
        /// process is handed to the game record and waited on. customProcess is what that call
        /// returns and is the process the exit combination kills.
        /// </summary>
        Process process;
        Process customProcess;
        /// <summary>
        /// Kept so Main_FormClosing can uninstall and dispose the hook.
        /// </summary>
        private KeyboardHook keyboardHook;

        public ArcadeFrontendForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetGame(0) reads systemGamesList, so it must run after LoadGameList. With no games it
        /// only clears both images.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            MaximizePanels();
            LoadSettings();
            LoadGameList();

            RegisterKeyboardHandler();
            
            SetGame(0);
            Cursor.Hide();
        }

        /// <summary>
        /// Each panel fills the form minus a 40-pixel margin on every side. For example, a
        /// 1280×1024 form gives 1200×944 panels at (40, 40). Only listView is made visible here;
        /// the others wait for a Show method.
        /// </summary>
        protected void MaximizePanels()
        {
            bigView.Size = this.Size;
            bigView.Top = 40;
            bigView.Left = 40;
            bigView.Height = bigView.Height - 80;
            bigView.Width = bigView.Width - 80;


            listView.Visible = true;
            listView.Size = this.Size;
            listView.Top = 40;
            listView.Left = 40;
            listView.Height = listView.Height - 80;
            listView.Width = listView.Width - 80;


            systemView.Size = this.Size;
            systemView.Top = 40;
            systemView.Left = 40;
            systemView.Height = systemView.Height - 80;
            systemView.Width = systemView.Width - 80;

        }

        /// <summary>
        /// Reloads the saved settings and resolves BackgroundImage against the startup folder. When
        /// that file exists, it becomes the form background.
        /// </summary>
        private void LoadSettings()
        {
            frontendSettings.Reload();
            Image previous = this.BackgroundImage;
            
            string backgroundImage = Path.Combine(Application.StartupPath, frontendSettings.BackgroundImage);
            if (File.Exists(backgroundImage))
            {
                if (backgroundImage != "" && File.Exists(backgroundImage))
                {
                    Bitmap b = new Bitmap(backgroundImage);
                    this.BackgroundImage = b;
                }
                else
                {
                    string backgroundsPath = Path.Combine(Application.StartupPath, "Backgrounds");
                    DirectoryInfo dirInfo = new DirectoryInfo(backgroundsPath);
                    FileInfo[] files = dirInfo.GetFiles();

                    int filesLength = files.Length;
                    if (filesLength == 0) return;

                    Random rand = new Random();
                    int bgIndex = rand.Next(filesLength);

                    Bitmap b = new Bitmap(Path.Combine(backgroundsPath, files[bgIndex].Name));
                    this.BackgroundImage = b;
                }
            }

            // The old bitmap is disposed only after the form holds its replacement, and not when
            // it is still the current image.
            if (previous != null && previous != this.BackgroundImage)
                previous.Dispose();
        }

        /// <summary>
        /// If Games.xml is missing, xmlDocument stays null and every list stays empty. SetGame and
        /// SetSystem treat that as their empty case.
        /// </summary>
        private void LoadGameList()
        {
            string gamesXMLPath = Path.Combine(Application.StartupPath, "Games.xml");
            if (File.Exists(gamesXMLPath))
            {
                xmlDocument = XDocument.Load(gamesXMLPath);

                // Each Games element is one game record. Its XML text is passed to XmlSerializer
                // as a GameObject.
                foreach (XElement e in xmlDocument.Descendants("Games"))
                {
                    GameObject m = (GameObject)DeserializeObject(e.ToString(SaveOptions.None));
                    gamesList.Add(m);
                }

                // The explicit string cast yields null for a Games element without a SystemName
                // child, instead of throwing.
                var items = (from s in xmlDocument.Descendants("Games") select (string)s.Element("SystemName")).Distinct();
                systemNames = items.ToList();
                systemView.ListBox.DataSource = systemNames;

                // Selects the first system and labels the list panel with it before the game list
                // is built.
                if (systemNames.Count > 0)
                {
                    systemView.ListBox.SelectedIndex = 0;
                    systemName = systemNames[0];
                    listView.SystemLabel = systemName;
                }

                RefreshGameList();
            }
        }

        /// <summary>
        /// Rebuilds systemGamesList and the list box rows from the same query, so their indices
        /// stay paired, then selects the first row.
        /// </summary>
        protected void RefreshGameList()
        {
            systemGamesList.Clear();

            listView.GameListBox.Items.Clear();

            var entries = xmlDocument.Descendants("Games").Where(sg => sg.Element("SystemName").Value == systemName);
            
            // The Where query is lazy and is evaluated here against the loaded document.
            foreach (XElement e in entries)
            {
                GameObject m = (GameObject)DeserializeObject(e.ToString(SaveOptions.None));
                systemGamesList.Add(m);
                listView.GameListBox.Items.Add(m.GameName);
            }

            if (listView.GameListBox.Items.Count > 0)
            {
                listView.GameListBox.SelectedIndex = 0;
                SetGame(0);
            }
        }

        #region Keyboard Navigation
        /// <summary>
        /// If creating or installing the hook throws, the error is only logged. The list boxes' own
        /// key handlers swallow keys, so keyboard navigation depends on this hook.
        /// </summary>
        public void RegisterKeyboardHandler()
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

        /// <summary>
        /// Works in two phases: first it updates the exit-key flags, then it performs at most one
        /// navigation action if the throttle is armed.
        /// </summary>
        void keyboardHook_KeyboardEvent(KeyboardEvents kEvent, Keys key)
        {
            if (kEvent == KeyboardEvents.KeyDown)
            {
                // While a game runs, holding 1, 2 and A at once kills customProcess. All three
                // flags are then reset, so the combination must be pressed again.
                if (gameRunning)
                {
                    switch (key)
                    {
                        case Keys.D1:
                            exitKeys[0] = true;
                            break;
                        case Keys.D2:
                            exitKeys[1] = true;
                            break;
                        case Keys.A:
                            exitKeys[2] = true;
                            break;
                    }
                    if (exitKeys[0] == true && exitKeys[1] == true && exitKeys[2] == true)
                    {
                        exitKeys[0] = false;
                        exitKeys[1] = false;
                        exitKeys[2] = false;
                        // Only customProcess is killed here; LaunchGame keeps waiting on process.
                        if (customProcess != null)
                        {
                            customProcess.Kill();
                            customProcess.Dispose();
                            customProcess = null;
                        }
                    }
                    switch (key)
                    {
                        case Keys.D1:
                            exitKeys[0] = true;
                            break;
                        case Keys.D2:
                            exitKeys[1] = true;
                            break;
                        case Keys.A:
                            exitKeys[2] = true;
                            break;
                    }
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


            }
            else if (kEvent == KeyboardEvents.KeyUp)
            {
                // Clears the matching flag whether or not a game runs, so the combination needs
                // all three keys down together.
                switch (key)
                {
                    case Keys.D1:
                        exitKeys[0] = false;
                        break;
                    case Keys.D2:
                        exitKeys[1] = false;
                        break;
                    case Keys.A:
                        exitKeys[2] = false;
                        break;
                }
            }

            // Any event uses up the throttle here, even a key up or a key during a game that does
            // nothing.
            if (keyPressEnabled == true)
            {
                keyPressEnabled = false;
                if (kEvent == KeyboardEvents.KeyDown && !gameRunning)
                {
                    // Escape toggles the menu bar and tool strip. When they appear, the Options
                    // drop-down opens and the cursor is shown.
                    if (key == Keys.Escape)
                    {
                        if (menuStrip.Visible)
                        {
                            toolStrip.Visible = false;
                            menuStrip.Visible = false;
                            Cursor.Hide();
                        }
                        else
                        {
                            menuStrip.Visible = true;
                            toolStrip.Visible = true;
                            optionsToolStripMenuItem.ShowDropDown();
                            Cursor.Show();
                        }
                    }
                    else if (key == Keys.Up || key == Keys.NumPad8 || key == Keys.T)
                    {
                        if (currentScreen == FrontendScreenType.ListView)
                        {
                            PreviousGame();
                        }
                        else if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            PreviousSystem();
                        }
                    }
                    else if (key == Keys.Down || key == Keys.NumPad2 || key == Keys.G)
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
                    else if ((key == Keys.Left || key == Keys.NumPad4 || key == Keys.F))
                    {
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            PreviousGame();
                        }
                    }
                    else if ((key == Keys.Right || key == Keys.NumPad6 || key == Keys.H))
                    {
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            NextGame();
                        }
                    }
                    else if (key == Keys.D)
                    {
                        if (currentScreen == FrontendScreenType.BigView)
                        {
                            ShowListView();
                        }
                        else if (currentScreen == FrontendScreenType.ListView)
                        {
                            ShowLargeView();
                        }
                        else if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            ShowListView();
                        }
                    }
                    else if (key == Keys.C)
                    {
                        if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            ShowListView();
                        }
                        else
                        {
                            ShowSystemSelect();
                        }
                    }
                    else
                    {
                        if (currentScreen == FrontendScreenType.SystemSelect)
                        {
                            ShowListView();
                        }
                        else
                        {
                            if (menuStrip.Visible != true)
                            {
                                LaunchGame(gameIndex);
                            }                            
                        }
                    }

                }
            }
        }

        #endregion

        #region Gameplay
        /// <summary>
        /// Wraps i into range, e.g. i = -1 with 5 games gives 4. It then loads the screenshot into
        /// both views, selects the row and sets the large view's label.
        /// </summary>
        private void SetGame(int i)
        {
            // Both views share one bitmap, released below once it is no longer shown.
            Image shown = bigView.Image;
            // The list box row count is used as the bound, which relies on it matching
            // systemGamesList.
            int count = listView.GameListBox.Items.Count;
            if (count > 0)
            {
                gameIndex = WrappedIndex(i, count);
                
                GameObject game = systemGamesList[gameIndex];
                string gameName = game.GameName;

                // Plain concatenation, not Path.Combine. The stored Screenshot value is appended
                // directly to the startup folder.
                string screenshotPath = Application.StartupPath + game.Screenshot;

                if (File.Exists(screenshotPath))
                {
                    Bitmap b = new Bitmap(screenshotPath);
                    bigView.Image = b;
                    listView.Image = b;
                }
                else
                {
                    // Fallback: the screenshot path without ".png" is treated as a folder holding
                    // "0000.png". If neither file exists, both views show no image.
                    string directoryPath = screenshotPath.Replace(".png","");
                    if (Directory.Exists(directoryPath))
                    {
                        string screenshotName = "0000.png";
                        screenshotPath = Path.Combine(directoryPath, screenshotName);

                        if (File.Exists(screenshotPath))
                        {

                            Bitmap b = new Bitmap(screenshotPath);
                            bigView.Image = b;
                            listView.Image = b;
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
                
                listView.GameListBox.SelectedIndex = gameIndex;
                // Once past row 20, keeps the selection 20 rows below the top visible row; e.g.
                // index 30 makes row 10 the top.
                if (gameIndex > 20) listView.GameListBox.TopIndex = gameIndex - 20;               
                bigView.TextLabel = gameName;
            }
            else
            {
                bigView.Image = null;
                listView.Image = null;
            }

            // Only bigView is compared because listView is given the same bitmap in every branch.
            if (shown != null && shown != bigView.Image)
                shown.Dispose();
        }

        /// <summary>
        /// May set gameIndex to -1 for a moment; SetGame wraps it to the last game.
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
        /// Adds or subtracts max until the index lies in [0, max). For example, (7, 3) goes 7, 4, 1
        /// and (-4, 3) goes -4, -1, 2. Callers check that the count is above zero first, because
        /// with max 0 every index is out of range and the loop would not finish.
        /// </summary>
        protected int WrappedIndex(int index, int max)
        {
            if (index < 0 || index >= max)
            {
                while (index < 0 || index >= max)
                {                    
                    if (index < 0)
                    {
                        index = (max + index);                        
                    }
                    else if (index >= max)
                    {
                        index = index - max;                        
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Runs the game on the UI thread and waits until it ends, handling the form's messages
        /// meanwhile, where the hook's key events arrive. gameRunning is set before launch so the
        /// hook handler switches to exit-combination tracking.
        /// </summary>
        private void LaunchGame(int i)
        {
            // DoEvents in the wait loop lets handlers run again, so this check stops a second
            // launch from nesting inside the first.
            if (!gameRunning)
            {
                if (systemGamesList.Count > 0)
                {
                    gameRunning = true;
                    //turn the topmost property off otherwise other windows will not by visible
                    TopMost = false;

                    // i is gameIndex, which SetGame has already wrapped into range of
                    // systemGamesList.
                    GameObject game = systemGamesList[i];
                    process = new Process();
                    customProcess = game.LaunchGame(process);

                    // If the wait throws, the error is logged and shown in a timed dialog, and the
                    // cleanup below still runs.
                    try
                    {
                        while (!process.WaitForExit(100))
                            Application.DoEvents();
                    }
                    catch (Exception e)
                    {
                        Log.Message("Process.WaitForExit shat itself: " + e.Message);

                        Forms.TimedDialog gameDeathDebugDialog = new ArcadeFrontend.Forms.TimedDialog("Error while running game", "Process.WaitForExit() died: " + e.Message);
                        gameDeathDebugDialog.ShowDialog();
                        gameDeathDebugDialog.Dispose();
                    }

                    // Clearing the flag first returns the hook handler to navigation before the
                    // processes are disposed and the window goes back on top.
                    gameRunning = false;
                    process.Dispose();
                    if (customProcess != null)
                    {
                        customProcess.Dispose();
                        customProcess = null;
                    }
                    TopMost = true;
                    // Lets messages that are still queued be processed now that the frontend is
                    // usable again.
                    Application.DoEvents();
                }
            }

        }

        /// <summary>
        /// Wraps i, selects that row in the system list box and reads the name back from the
        /// selected item. It then relabels the list panel and rebuilds the game list, which resets
        /// the game to the first one when the system has any games.
        /// </summary>
        private void SetSystem(int i)
        {
            if (systemNames.Count > 0)
            {
                i = WrappedIndex(i, systemNames.Count);
                systemView.ListBox.SelectedIndex = i;
                systemName = (string)systemView.ListBox.SelectedItem;
                listView.SystemLabel = systemName;

                listView.GameListBox.Items.Clear();
                RefreshGameList();
            }
        }

        /// <summary>
        /// Steps the system counter back; SetSystem wraps the value it is given.
        /// </summary>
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

        #endregion

        #region Body Changes
        /// <summary>
        /// Each Show method makes exactly one panel visible and records it in currentScreen for the
        /// hook handler.
        /// </summary>
        public void ShowListView()
        {
            currentScreen = FrontendScreenType.ListView;

            listView.Visible = true;
            bigView.Visible = false;
            systemView.Visible = false;
        }

        public void ShowLargeView()
        {
            currentScreen = FrontendScreenType.BigView;

            bigView.Visible = true;
            listView.Visible = false;
            systemView.Visible = false;
        }

        public void ShowSystemSelect()
        {
            currentScreen = FrontendScreenType.SystemSelect;

            systemView.Visible = true;
            bigView.Visible = false;
            listView.Visible = false;
        }

        #endregion

        #region Menus
        /// <summary>
        /// Application.Exit raises FormClosing, where the keyboard hook is removed.
        /// </summary>
        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Turns TopMost off so the modal editor can appear above the frontend. SetGame(0) then
        /// reselects the first game of the list in memory, since Games.xml is not reread here.
        /// Finally it hides the menu and cursor again.
        /// </summary>
        private void gameListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = false;
            GameListForm gameListEditor = new GameListForm();
            gameListEditor.ShowDialog();
            gameListEditor.Close();
            gameListEditor.Dispose();
            SetGame(0);
            TopMost = true;

            Refresh();

            menuStrip.Visible = false;
            toolStrip.Visible = false;
            Cursor.Hide();
        }

        /// <summary>
        /// LoadSettings after the dialog closes applies any new background, disposing the old one.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FrontendSettingsForm settingsForm = new FrontendSettingsForm();
            settingsForm.ShowDialog();
            settingsForm.Close();
            settingsForm.Dispose();
            LoadSettings();
            TopMost = true;
            Refresh();

            menuStrip.Visible = false;
            toolStrip.Visible = false;
            Cursor.Hide();
        }
        #endregion

        #region Thread Stuff
        /// <summary>
        /// Refocuses the form on each tick while no game runs and ticks remain. Once a game is
        /// running or the count reaches zero, the timer turns itself off.
        /// </summary>
        private void grabFocusTimer_Tick(object sender, EventArgs e)
        {
            if (!gameRunning && grabFocusTicks > 0)
            {
                grabFocusTicks--;
                Focus();
            }
            else
            {
                grabFocusTimer.Enabled = false;
            }
        }

        #endregion
        /// <summary>
        /// Uninstalls and disposes the global hook so it does not keep delivering events after the
        /// form closes.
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

        #region YOU STUPID BEHAVIOR, YOU!
        /// <summary>
        /// Marks every key handled so the list boxes' built-in keyboard handling does not move
        /// their selection apart from gameIndex.
        /// </summary>
        private void listBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void systemListBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void listBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-arms the navigation throttle once per timer interval.
        /// </summary>
        private void keySpamTimer_Tick(object sender, EventArgs e)
        {
            keyPressEnabled = true;
        }
        #endregion

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.TimedDialog aboutDialog = new ArcadeFrontend.Forms.TimedDialog(".NET Arcade Frontend", "Created by Jane Doe 2009.\nArcade Frontend software licensed under the GPL.\njane.doe@mail.example");
            aboutDialog.ShowDialog();
            aboutDialog.Dispose();
        }

        /// <summary>
        /// Follows the same pattern as the other option dialogs: TopMost off, modal dialog, TopMost
        /// back on, then menu and cursor hidden.
        /// </summary>
        private void controlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = false;
            Forms.ControlsForm controlsForm = new ArcadeFrontend.Forms.ControlsForm();
            controlsForm.ShowDialog();
            controlsForm.Dispose();
            TopMost = true;
            Refresh();

            menuStrip.Visible = false;
            toolStrip.Visible = false;
            Cursor.Hide();
        }

        /// <summary>
        /// Serializes with a GameObject serializer, whatever the runtime type of pObject, into
        /// UTF-8 XML returned as a string. Any exception is written to the console and null is
        /// returned.
        /// </summary>
        public string SerializeObject(object pObject)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(GameObject));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, pObject);
                return UTF8ByteArrayToString(memoryStream.ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>
        /// Turns the string into UTF-8 bytes for XmlSerializer, and the caller casts the result to
        /// GameObject. Exceptions are not caught here, so a malformed Games element stops
        /// LoadGameList or RefreshGameList.
        /// </summary>
        public object DeserializeObject(string pXmlizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(GameObject));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            return xs.Deserialize(memoryStream);
        }

        private string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        private Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }
    }
}
