/*
 * Drives ArcadeFrontendForm under xUnit: each test rewrites the catalogue, clears the stored
 * background, shows the form and calls its private keyboardHook_KeyboardEvent handler, then checks
 * views, launch arguments, saved files and menus. Private members are reached by name through
 * Fixture.Get and Fixture.Call. A modal dialog is answered in a Fixture.WhenShown callback, which
 * must be registered before the call that opens it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcadeFrontend;
using ArcadeFrontend.Forms;
using Kennedy.ManagedHooks;
using Xunit;

namespace Arcade.Tests
{
    /// <summary>
    /// Part 002: ArcadeFrontendForm as Program starts it, its keys sent through its own hook handler.
    /// </summary>
    public class ArcadeFrontendTests : IDisposable
    {
        /// <summary>
        /// Set only by Start, so Dispose does nothing for a test that never showed the form.
        /// </summary>
        ArcadeFrontendForm form;

        public ArcadeFrontendTests()
        {
            // Tests rewrite Games.xml and save a background, so each one starts from the catalogue
            // and an empty background path.
            Fixture.WriteCatalogue();
            SaveBackground("");
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            // Clears the path again so a background saved by a test does not outlive it.
            SaveBackground("");
        }

        internal static void SaveBackground(string path)
        {
            ArcadeFrontendSettings settings = new ArcadeFrontendSettings();
            settings.BackgroundImage = path;
            settings.Save();
        }

        void Start()
        {
            form = new ArcadeFrontendForm();
            form.Show();
            Application.DoEvents();
        }

        ListView List { get { return Fixture.Get<ListView>(form, "listView"); } }
        BigView Big { get { return Fixture.Get<BigView>(form, "bigView"); } }
        SystemView Systems { get { return Fixture.Get<SystemView>(form, "systemView"); } }
        MenuStrip Menu { get { return Fixture.Get<MenuStrip>(form, "menuStrip"); } }

        /// <summary>
        /// keySpamTimer frees one event a tick, so each event waits for a tick.
        /// </summary>
        void Press(Keys key)
        {
            foreach (KeyboardEvents kEvent in new[] { KeyboardEvents.KeyDown, KeyboardEvents.KeyUp })
            {
                Fixture.Wait(150);
                Fixture.Call(form, "keyboardHook_KeyboardEvent", kEvent, key);
            }
        }

        [Fact]
        public void Start_LoadsCatalogueShowsFirstGameAndBackground()
        {
            // Saved before the form is built, as a path relative to the program folder; the green
            // pixel shows that the form loaded it at start.
            SaveBackground("Backgrounds/bg.png");
            Start();
            // Systems in catalogue order, the Arcade games in the list with the first one named in
            // the big view, and its red screenshot.
            Assert.Equal(new[] { "Arcade", "Console" }, Systems.ListBox.Items.Cast<string>());
            Assert.Equal(new[] { "Pac Runner", "Star Blaster" }, List.GameListBox.Items.Cast<string>());
            Assert.Equal("Arcade", List.SystemLabel);
            Assert.Equal("Pac Runner", Big.TextLabel);
            Assert.Equal(Color.Red.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(form.BackgroundImage).ToArgb());
        }

        [Fact]
        public void Browse_WrapsInBothViewsAndBigViewShowsTheName()
        {
            Start();
            // With two Arcade games, NumPad2 moves 0 to 1 and shows the blue screenshot, Down
            // wraps 1 to 0, and T moves 0 to 1.
            Press(Keys.NumPad2);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            Assert.Equal(Color.Blue.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            Press(Keys.Down);
            Assert.Equal(0, List.GameListBox.SelectedIndex);
            Press(Keys.T);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            // D swaps the list for the big view; there H steps from Star Blaster to Pac Runner,
            // Left steps back, and D swaps again.
            Press(Keys.D);
            Assert.True(Big.Visible && !List.Visible);
            Press(Keys.H);
            Assert.Equal("Pac Runner", Big.TextLabel);
            Press(Keys.Left);
            Assert.Equal("Star Blaster", Big.TextLabel);
            Press(Keys.D);
            Assert.True(List.Visible && !Big.Visible);
        }

        [Fact]
        public void SystemSelect_RefillsTheListAndSetsTheSystemLabel()
        {
            Start();
            // C shows the system view; Up moves from Arcade to Console, which refills the list at
            // once with its one game, and that game shows no image.
            Press(Keys.C);
            Assert.True(Systems.Visible);
            Press(Keys.Up);
            Assert.Equal("Console", List.SystemLabel);
            Assert.Equal(new[] { "Moon Kart" }, List.GameListBox.Items.Cast<string>());
            Assert.Null(Big.Image);
            // Return only leaves the system view: Fixture.Args stays empty, so no game was
            // launched.
            Press(Keys.Return);
            Assert.True(List.Visible && !Systems.Visible);
            Assert.Empty(Fixture.Args());
        }

        [Fact]
        public void RunGame_StartsEmulatorInItsFolderWithClippedRomAndArguments()
        {
            Start();
            Press(Keys.Space);
            // Pac Runner's ROM pac.zip is clipped to pac and joined to its arguments as "pac -f
            // -x"; the emulator runs in the catalogue's Emu folder.
            Assert.Equal(new[] { "pac -f -x", Path.Combine(Fixture.Dir, "Emu") }, Fixture.Args());
        }

        [Fact]
        public void EndGame_HoldingOneTwoAKillsTheNamedProcess()
        {
            Start();
            // Down selects Star Blaster; the lambda is the key press the helper uses to launch it
            // before sending 1 + 2 + A.
            Press(Keys.Down);
            Fixture.EndGameWithOneTwoA(form, form, () => Press(Keys.Return));
        }

        [Fact]
        public void RunGame_MissingExecutableShowsTimedDialogAndGoesOn()
        {
            string path = Path.Combine(Fixture.Dir, "Games.xml");
            // Every /Emu/run.sh executable is pointed at a file that does not exist, so
            // Process.Start throws inside LaunchGame.
            File.WriteAllText(path, File.ReadAllText(path).Replace("/Emu/run.sh", "/Emu/missing.sh"));
            Start();
            string title = null;
            // Registered before Space, as the dialog opens during the key press; the callback
            // records its title and closes it.
            Fixture.WhenShown<TimedDialog>(d => { title = d.Text; d.Close(); });
            Press(Keys.Space);
            Assert.Equal("Error while running game", title);
            // Down still moves the selection after the failed launch, and the failure was appended
            // to debug.log in the fixture folder.
            Press(Keys.Down);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            Assert.Contains("Process.Start", File.ReadAllText(Path.Combine(Fixture.Dir, "debug.log")));
        }

        [Fact]
        public void Menu_EscapeTogglesItAndGameListSaves()
        {
            Start();
            Press(Keys.Escape);
            Assert.True(Menu.Visible);
            Fixture.WhenShown<GameListForm>(f =>
            {
                // Removes the selected game, Pac Runner, then saves Games.xml; Moon Kart of the
                // other system stays.
                Fixture.Call(f, "removeButton_Click", null, EventArgs.Empty);
                Fixture.Call(f, "saveButton_Click", null, EventArgs.Empty);
                f.Close();
            });
            Fixture.Call(form, "gameListToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(Menu.Visible);
            string xml = File.ReadAllText(Path.Combine(Fixture.Dir, "Games.xml"));
            Assert.DoesNotContain("Pac Runner", xml);
            Assert.Contains("<GameName>Moon Kart</GameName>", xml);
        }

        [Fact]
        public void Menu_ControlsListsTheKeysAndHidesTheMenuAfter()
        {
            Start();
            Press(Keys.Escape);
            string keys = null;
            Fixture.WhenShown<ControlsForm>(f => { keys = Fixture.Get<Label>(f, "keysLabel").Text; f.Close(); });
            Fixture.Call(form, "controlsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("1 + 2 + A", keys);
            Assert.False(Menu.Visible);
        }

        [Fact]
        public void Menu_AppearanceSavesTheBackgroundAndAppliesIt()
        {
            Start();
            Assert.Null(form.BackgroundImage);
            // The callback does not close the dialog: saveButton_Click saves and closes it.
            Fixture.WhenShown<FrontendSettingsForm>(f =>
            {
                Fixture.Get<TextBox>(f, "backgroundTextBox").Text = "Backgrounds/bg.png";
                Fixture.Call(f, "saveButton_Click", null, EventArgs.Empty);
            });
            Fixture.Call(form, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
            // Once the dialog has closed, the form shows the newly saved green background, and a
            // new settings object reads the saved path.
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(form.BackgroundImage).ToArgb());
            Assert.Equal("Backgrounds/bg.png", new ArcadeFrontendSettings().BackgroundImage);
        }

        [Fact]
        public void Menu_AboutClosesItselfAndExitCloses()
        {
            Start();
            Stopwatch watch = Stopwatch.StartNew();
            Fixture.Call(form, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);
            // The About dialog holds the call for 2 to 10 seconds and then closes itself.
            Assert.InRange(watch.Elapsed.TotalSeconds, 2, 10);
            Fixture.Call(form, "exitToolStripMenuItem_Click_1", null, EventArgs.Empty);
            Assert.True(Fixture.Pump(() => !form.Visible));
        }

        [Fact]
        public void GameListForm_WithoutGamesXmlStartsEmptyAndSaveCreatesIt()
        {
            string path = Path.Combine(Fixture.Dir, "Games.xml");
            File.Delete(path);
            // Games.xml was deleted, so the constructor leaves the games table empty; the form is
            // shown modally once the callback is registered.
            GameListForm f = new GameListForm();
            Fixture.WhenShown<GameListForm>(shown =>
            {
                Assert.Empty(Games.GetTable().Rows);
                Fixture.Call(shown, "addButton_Click", null, EventArgs.Empty);
                Fixture.Call(shown, "saveButton_Click", null, EventArgs.Empty);
                shown.Close();
            });
            Fixture.Wait(200);
            f.ShowDialog();
            // Add put a row named New game in the table, and Save created Games.xml with it.
            Assert.Contains("<GameName>New game</GameName>", File.ReadAllText(path));
        }

        [Fact]
        public void SerializeObject_RoundTripsEveryField()
        {
            Start();
            // Every public field is set, the name carrying an apostrophe and an ampersand that XML
            // must escape, to check that each comes back equal.
            GameObject game = new GameObject { GameName = "A'B & C", RomName = "r.zip", Executable = "/e", Screenshot = "/s.png", Arguments = "-x", SystemName = "Sys", NeedsExitHook = "True", ProcessName = "p", ClipExtension = "False" };
            string xml = (string)Fixture.Call(form, "SerializeObject", game);
            Assert.Contains("<Games", xml);
            GameObject back = (GameObject)Fixture.Call(form, "DeserializeObject", xml.Substring(xml.IndexOf("<Games")));
            foreach (var field in typeof(GameObject).GetFields())
                Assert.Equal(field.GetValue(game), field.GetValue(back));
        }

        [Fact]
        public void LaunchGame_KeepsZipWithoutClipAndReturnsNoProcessWithoutExitHook()
        {
            // An empty ClipExtension reads as False, so the ROM stays moon.zip and the arguments
            // are "moon.zip -a"; NeedsExitHook False returns no process.
            GameObject game = new GameObject { RomName = "moon.zip", Executable = "/Emu/run.sh", Arguments = "-a", NeedsExitHook = "False", ClipExtension = "" };
            Process process = new Process();
            Assert.Null(game.LaunchGame(process));
            process.WaitForExit();
            Assert.Equal("moon.zip -a", Fixture.Args()[0]);
        }

        [Fact]
        public void KeySpam_OneEventATick()
        {
            Start();
            Fixture.Wait(150);
            // Two KeyDowns in one tick move the selection once, 0 to 1; after another wait the
            // next Down wraps it to 0.
            Fixture.Call(form, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyDown, Keys.Down);
            Fixture.Call(form, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyDown, Keys.Down);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            Fixture.Wait(150);
            Fixture.Call(form, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyDown, Keys.Down);
            Assert.Equal(0, List.GameListBox.SelectedIndex);
        }
    }
}
