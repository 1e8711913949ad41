/*
 * Drives Main under xUnit: each test rewrites the catalogue, shows Main, waits for its loader to
 * select the first game, and calls its private keyboardHook_KeyboardEvent handler with KeyDown and
 * KeyUp back to back. The checks cover the views, the emulator's recorded arguments and folder,
 * Games.xml and Arcade.cfg after the menu dialogs, and the private WrappedIndex and LoadSettings
 * called by name. Main's sWriter is closed by hand before Main is closed, in Dispose and before
 * Exit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Kennedy.ManagedHooks;
using Xunit;

namespace Arcade.Tests
{
    /// <summary>
    /// Part 001: Main as Program starts it, its keys sent through its own hook handler.
    /// </summary>
    public class ArcadeTests : IDisposable
    {
        Main main;

        public ArcadeTests()
        {
            Fixture.WriteCatalogue();
        }

        public void Dispose()
        {
            if (main != null && !main.IsDisposed)
            {
                Fixture.Get<StreamWriter>(main, "sWriter").Close();
                main.Close();
                main.Dispose();
            }
        }

        void Start()
        {
            main = new Main();
            main.Show();
            // Loading runs on loadGamesWorker, so messages are pumped until it has selected the
            // first game.
            Assert.True(Fixture.Pump(() => GameListBox.SelectedIndex == 0), "the first game is selected once loaded");
        }

        ListBox GameListBox { get { return Fixture.Get<ListView>(main, "listView").GameListBox; } }
        ListView List { get { return Fixture.Get<ListView>(main, "listView"); } }
        BigView Big { get { return Fixture.Get<BigView>(main, "bigView"); } }
        SystemView Systems { get { return Fixture.Get<SystemView>(main, "systemView"); } }

        /// <summary>
        /// There is no wait between events: the consecutive presses below each take effect, unlike
        /// with the spam timer of ArcadeFrontendForm.
        /// </summary>
        void Press(Keys key)
        {
            Fixture.Call(main, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyDown, key);
            Fixture.Call(main, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyUp, key);
        }

        [Fact]
        public void Start_LoadsCatalogueShowsFirstGameAndAppliesSettings()
        {
            // Arcade.cfg holds the font colour as an ARGB integer, here -256 (0xFFFFFF00), then
            // the background path.
            File.WriteAllLines(Path.Combine(Fixture.Dir, "Arcade.cfg"), new[] { "-256", "Backgrounds/bg.png" });
            Start();
            Assert.Equal(new[] { "Arcade", "Console" }, Systems.ListBox.Items.Cast<string>());
            Assert.Equal(new[] { "Pac Runner", "Star Blaster" }, GameListBox.Items.Cast<string>());
            Assert.Equal(Color.Red.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            // Both views share one screenshot Image object.
            Assert.Same(List.Image, Big.Image);
            Assert.Equal(-256, List.FontColor.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(main.BackgroundImage).ToArgb());

            // The loader, run once more with the window up, changes the list boxes on its thread.
            BackgroundWorker loader = Fixture.Get<BackgroundWorker>(main, "loadGamesWorker");
            Exception error = null;
            bool loaded = false;
            loader.RunWorkerCompleted += (s, e) => { error = e.Error; loaded = true; };
            // With the check on, a control touched from the worker thread throws and the error
            // reaches RunWorkerCompleted; finally restores false even if the wait fails.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                loader.RunWorkerAsync();
                Assert.True(Fixture.Pump(() => loaded));
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            Assert.Null(error);
        }

        [Fact]
        public void Browse_WrapsInBothViewsAndDSwitchesViews()
        {
            Start();
            // With two Arcade games, Down moves 0 to 1 with the blue screenshot, G wraps 1 to 0,
            // and Up wraps 0 to 1.
            Press(Keys.Down);
            Assert.Equal(1, GameListBox.SelectedIndex);
            Assert.Equal(Color.Blue.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            Press(Keys.G);
            Assert.Equal(0, GameListBox.SelectedIndex);
            Press(Keys.Up);
            Assert.Equal(1, GameListBox.SelectedIndex);

            // In the big view Right wraps 1 to 0 and shows Pac Runner, F moves 0 to 1, and Up
            // leaves the selection unchanged.
            Press(Keys.D);
            Assert.True(Big.Visible && !List.Visible);
            Press(Keys.Right);
            Assert.Equal(0, GameListBox.SelectedIndex);
            Assert.Equal("Pac Runner", Big.TextLabel);
            Press(Keys.F);
            Assert.Equal(1, GameListBox.SelectedIndex);
            Press(Keys.Up);
            Assert.Equal(1, GameListBox.SelectedIndex);
            Press(Keys.D);
            Assert.True(List.Visible && !Big.Visible);
        }

        [Fact]
        public void SystemSelect_ChosenSystemFillsTheListAndAnyKeyReturns()
        {
            Start();
            // C shows the system view; Down picks Console and refills the list at once with Moon
            // Kart, which has no image.
            Press(Keys.C);
            Assert.True(Systems.Visible && !List.Visible);
            Press(Keys.Down);
            Assert.Equal("Console", Systems.ListBox.SelectedItem);
            Assert.Equal(new[] { "Moon Kart" }, GameListBox.Items.Cast<string>());
            Assert.Null(List.Image);
            // Any key, here X, returns to the list without launching anything.
            Press(Keys.X);
            Assert.True(List.Visible && !Systems.Visible);
            Assert.Empty(Fixture.Args());
        }

        [Fact]
        public void RunGame_StartsEmulatorInItsFolderWithClippedRomAndArguments()
        {
            Start();
            // Pac Runner's pac.zip is clipped to pac, giving "pac -f -x", and the emulator runs in
            // the Emu folder.
            Press(Keys.Return);
            Assert.Equal(new[] { "pac -f -x", Path.Combine(Fixture.Dir, "Emu") }, Fixture.Args());
            Assert.False(Fixture.Get<bool>(main, "gameRunning"));

            // Empty flags read as False: the ROM keeps its ".zip" and the frontend comes back.
            Games.GetTable().Rows[0]["ClipExtension"] = "";
            Games.GetTable().Rows[0]["NeedsExitHook"] = "";
            Press(Keys.Return);
            // Args now holds both launches, arguments then folder for each, so index 2 is the
            // second launch: "pac.zip" plus " -f -x".
            Assert.Equal("pac.zip -f -x", Fixture.Args()[2]);
            Assert.False(Fixture.Get<bool>(main, "gameRunning"));
        }

        [Fact]
        public void EndGame_HoldingOneTwoAKillsTheNamedProcess()
        {
            Start();
            // Down selects Star Blaster; here Space is the press the helper uses to launch it.
            Press(Keys.Down);
            Fixture.EndGameWithOneTwoA(main, main, () => Press(Keys.Space));
        }

        [Fact]
        public void Menu_EscapeTogglesItAndGameListAddsAndSaves()
        {
            Start();
            MenuStrip menu = Fixture.Get<MenuStrip>(main, "menuStrip");
            Press(Keys.Escape);
            Assert.True(menu.Visible);
            Fixture.WhenShown<GameList>(f =>
            {
                // Add then Save writes a New game row beside the catalogue's games.
                Fixture.Call(f, "addButton_Click", null, EventArgs.Empty);
                Fixture.Call(f, "saveButton_Click", null, EventArgs.Empty);
                f.Close();
            });
            Fixture.Call(main, "gameListToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(menu.Visible);
            string xml = File.ReadAllText(Path.Combine(Fixture.Dir, "Games.xml"));
            Assert.Contains("<GameName>New game</GameName>", xml);
            Assert.Contains("<GameName>Moon Kart</GameName>", xml);
            // The dialog left the menu hidden, so two more Escapes show it and hide it again.
            Press(Keys.Escape);
            Press(Keys.Escape);
            Assert.False(menu.Visible);
        }

        [Fact]
        public void Menu_SettingsSavesColourAndBackgroundAndMainAppliesThem()
        {
            Start();
            Fixture.WhenShown<Settings>(f =>
            {
                // Cyan is typed as its ARGB integer; Save writes it and the path as the two lines
                // of Arcade.cfg, which Main applies after the dialog.
                Fixture.Get<TextBox>(f, "fontColorTextBox").Text = Color.Cyan.ToArgb().ToString();
                Fixture.Get<TextBox>(f, "backgroundTextBox").Text = "Backgrounds/bg.png";
                Fixture.Call(f, "saveButton_Click", null, EventArgs.Empty);
            });
            Fixture.Call(main, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Color.Cyan.ToArgb().ToString(), "Backgrounds/bg.png" }, File.ReadAllLines(Path.Combine(Fixture.Dir, "Arcade.cfg")));
            Assert.Equal(Color.Cyan.ToArgb(), List.FontColor.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(main.BackgroundImage).ToArgb());
        }

        [Fact]
        public void Menu_ExitClosesTheProgram()
        {
            Start();
            Fixture.Get<StreamWriter>(main, "sWriter").Close();
            Fixture.Call(main, "exitToolStripMenuItem_Click_1", null, EventArgs.Empty);
            Assert.True(Fixture.Pump(() => !main.Visible));
        }

        [Fact]
        public void WrappedIndex_FoldsByWholeTurns()
        {
            Start();
            // WrappedIndex folds by whole turns of the count: -1 + 5 = 4, 12 - 2 × 5 = 2, and 3,
            // already in 0..4, stays.
            Assert.Equal(4, Fixture.Call(main, "WrappedIndex", -1, 5));
            Assert.Equal(2, Fixture.Call(main, "WrappedIndex", 12, 5));
            Assert.Equal(3, Fixture.Call(main, "WrappedIndex", 3, 5));
        }

        [Fact]
        public void SetSystem_SystemNameWithApostropheFilters()
        {
            string path = Path.Combine(Fixture.Dir, "Games.xml");
            // Renames Console to Sam's, so the system filter must handle an apostrophe and still
            // find Moon Kart.
            File.WriteAllText(path, File.ReadAllText(path).Replace("Console", "Sam's"));
            Start();
            Press(Keys.C);
            Press(Keys.Down);
            Assert.Equal(new[] { "Moon Kart" }, GameListBox.Items.Cast<string>());
        }

        [Fact]
        public void Screenshot_FolderWithoutFirstFrameShowsNoImage()
        {
            // With the first frame 0000.png gone from the star shot folder, selecting Star Blaster
            // leaves both views without an image.
            File.Delete(Path.Combine(Fixture.Dir, "Shots", "star", "0000.png"));
            Start();
            Press(Keys.Down);
            Assert.Equal(1, GameListBox.SelectedIndex);
            Assert.Null(List.Image);
            Assert.Null(Big.Image);
        }

        [Fact]
        public void LoadSettings_AbsoluteBackgroundAppliesAndAMissingOneKeepsTheCurrent()
        {
            string cfg = Path.Combine(Fixture.Dir, "Arcade.cfg");
            // An absolute background path is used as is.
            File.WriteAllLines(cfg, new[] { "-1", Path.Combine(Fixture.Dir, "Backgrounds", "bg.png") });
            Start();
            Image background = main.BackgroundImage;
            Assert.NotNull(background);
            // The relative path names a missing file, so LoadSettings keeps the current background
            // object while still applying -65536 (0xFFFF0000) as the font colour.
            File.WriteAllLines(cfg, new[] { "-65536", "Backgrounds/none.png" });
            Fixture.Call(main, "LoadSettings");
            Assert.Same(background, main.BackgroundImage);
            Assert.Equal(-65536, Big.FontColor.ToArgb());
        }
    }
}
