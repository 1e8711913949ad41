/*
 * Each test starts from a fresh catalogue, builds the form and a Frontend on it, and presses keys
 * by calling the Frontend's private hook handler directly. It then checks the form's private
 * controls. xUnit creates a new instance for each test, so the constructor and Dispose bracket
 * every test, and every test must call Start before Dispose runs.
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
    /// Part 003: the form and a Frontend on it as Program joins them, keys sent through the
    /// Frontend's own hook handler.
    /// </summary>
    public class UIWinFormsTests : IDisposable
    {
        UI.WinForms.ArcadeFrontendForm form;
        Frontend frontend;

        public UIWinFormsTests()
        {
            Fixture.WriteCatalogue();
            ArcadeFrontendTests.SaveBackground("");
        }

        public void Dispose()
        {
            // The keyboard hook is released first. This depends on Start having set frontend.
            Fixture.Get<KeyboardHook>(frontend, "keyboardHook").Dispose();
            // The exit menu test may already have disposed the form.
            if (!form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            ArcadeFrontendTests.SaveBackground("");
        }

        void Start()
        {
            form = new UI.WinForms.ArcadeFrontendForm();
            frontend = new Frontend(form);
            form.Show();
            // Handles the messages Show queued, so loading has finished before the asserts.
            Application.DoEvents();
        }

        /// <summary>
        /// Each property reads the private field again on every access.
        /// </summary>
        ListView List { get { return Fixture.Get<ListView>(form, "listView"); } }
        BigView Big { get { return Fixture.Get<BigView>(form, "bigView"); } }
        SystemView Systems { get { return Fixture.Get<SystemView>(form, "systemView"); } }
        MenuStrip Menu { get { return Fixture.Get<MenuStrip>(form, "menuStrip"); } }

        void Send(KeyboardEvents kEvent, Keys key)
        {
            Fixture.Call(frontend, "keyboardHook_KeyboardEvent", kEvent, key);
        }

        /// <summary>
        /// Down then up leaves no key held; tests that need held keys use Send.
        /// </summary>
        void Press(Keys key)
        {
            Send(KeyboardEvents.KeyDown, key);
            Send(KeyboardEvents.KeyUp, key);
        }

        [Fact]
        public void Start_ListsSystemsFirstSystemsGamesScreenshotAndBackground()
        {
            ArcadeFrontendTests.SaveBackground("Backgrounds/bg.png");
            Start();
            // Only the first system's games are listed at start, so the Console's Moon Kart is
            // absent.
            Assert.Equal(new[] { "Arcade", "Console" }, Systems.ListBox.Items.Cast<string>());
            Assert.Equal(new[] { "Pac Runner", "Star Blaster" }, List.GameListBox.Items.Cast<string>());
            Assert.Equal("Arcade", List.SystemLabel);
            // Red is pac.png, the first game's screenshot.
            Assert.Equal(Color.Red.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(form.BackgroundImage).ToArgb());
        }

        [Fact]
        public void Browse_UpIsNextInTheListAndLeftRightInTheBigView()
        {
            Start();
            Image first = List.Image;
            Press(Keys.Up);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            // Blue is Shots/star/0000.png, Star Blaster's first screenshot.
            Assert.Equal(Color.Blue.ToArgb(), Fixture.Pixel(List.Image).ToArgb());
            // The screenshot left behind is released.
            Assert.Throws<ArgumentException>(() => first.Width);
            // From index 1, NumPad8 moves to 0 and G moves back to 1; D switches to the big view.
            Press(Keys.NumPad8);
            Assert.Equal(0, List.GameListBox.SelectedIndex);
            Press(Keys.G);
            Assert.Equal(1, List.GameListBox.SelectedIndex);
            Press(Keys.D);
            Assert.True(Big.Visible && !List.Visible);
            // From Star Blaster, Right shows Pac Runner and NumPad4 returns to Star Blaster.
            Press(Keys.Right);
            Assert.Equal("Pac Runner", Big.TextLabel);
            Press(Keys.NumPad4);
            Assert.Equal("Star Blaster", Big.TextLabel);
            Press(Keys.D);
            Assert.True(List.Visible);
        }

        [Fact]
        public void SystemSelect_ThenAnyKeyFillsTheListWithThatSystemsGames()
        {
            Start();
            // C opens the system view, and Up selects the Console there.
            Press(Keys.C);
            Assert.True(Systems.Visible);
            Press(Keys.Up);
            Assert.Equal("Console", List.SystemLabel);
            // X closes the system view, and the list then holds only the Console's game.
            Press(Keys.X);
            Assert.True(List.Visible && !Systems.Visible);
            Assert.Equal(new[] { "Moon Kart" }, List.GameListBox.Items.Cast<string>());
            Assert.Equal("Moon Kart", Big.TextLabel);
            // Closing the view with X did not launch anything.
            Assert.Empty(Fixture.Args());
        }

        [Fact]
        public void RunGame_StartsEmulatorInItsFolderWithClippedRomAndArguments()
        {
            Start();
            Press(Keys.Return);
            // Two lines from run.sh: the clipped ROM name plus arguments, then the working
            // directory, which is the emulator's own folder.
            Assert.Equal(new[] { "pac -f -x", Path.Combine(Fixture.Dir, "Emu") }, Fixture.Args());
            // run.sh exits at once, so the flag is already false again.
            Assert.True(Fixture.Get<bool>(form, "gameRunning") == false);
        }

        [Fact]
        public void EndGame_HoldingOneTwoAKillsTheNamedProcess()
        {
            Start();
            // Up selects Star Blaster, the game that has NeedsExitHook and ProcessName fakeemu;
            // Space launches it.
            Press(Keys.Up);
            Fixture.EndGameWithOneTwoA(form, frontend, () => Press(Keys.Space));
        }

        [Fact]
        public void Menu_EscapeTogglesAndGameListHidesItAfter()
        {
            Start();
            // The third Escape shows the menu again before the Game List item is clicked.
            Press(Keys.Escape);
            Assert.True(Menu.Visible);
            Press(Keys.Escape);
            Assert.False(Menu.Visible);
            Press(Keys.Escape);
            // Registered before the click, because the dialog is modal and the click returns only
            // after it closes.
            Fixture.WhenShown<GameListForm>(f => f.Close());
            Fixture.Call(form, "gameListToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(Menu.Visible);
            Press(Keys.Escape);
            Assert.True(Menu.Visible);
        }

        [Fact]
        public void Menu_ControlsShowsAndHidesTheMenuAfter()
        {
            Start();
            Press(Keys.Escape);
            bool shown = false;
            // The flag proves the dialog opened during the click's modal call.
            Fixture.WhenShown<ControlsForm>(f => { shown = true; f.Close(); });
            Fixture.Call(form, "controlsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(shown);
            Assert.False(Menu.Visible);
        }

        [Fact]
        public void Menu_AppearanceAppliesTheBackgroundThroughReloadSettings()
        {
            Start();
            Press(Keys.Escape);
            Fixture.WhenShown<FrontendSettingsForm>(f =>
            {
                // Runs inside the dialog's modal loop, so the save takes effect before the click
                // returns.
                Fixture.Get<TextBox>(f, "backgroundTextBox").Text = "Backgrounds/bg.png";
                Fixture.Call(f, "saveButton_Click", null, EventArgs.Empty);
            });
            Fixture.Call(form, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(Color.Green.ToArgb(), Fixture.Pixel(form.BackgroundImage).ToArgb());
            Assert.False(Menu.Visible);
        }

        [Fact]
        public void Menu_AboutShowsTheTimedDialogAndExitCloses()
        {
            Start();
            string title = null;
            Fixture.WhenShown<TimedDialog>(d => { title = d.Text; d.Close(); });
            Fixture.Call(form, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(".NET Arcade Frontend", title);
            Fixture.Call(form, "exitToolStripMenuItem_Click_1", null, EventArgs.Empty);
            // Closing finishes through window messages, so the test pumps until the form is
            // hidden.
            Assert.True(Fixture.Pump(() => !form.Visible));
        }

        [Fact]
        public void ExitKeys_AllThreeMustBeHeldAndOtherKeysWaitWhileAGameRuns()
        {
            Start();
            // A separate Process object watches the same id, so the exit is seen independently of
            // the object the Frontend holds.
            Process game = Process.Start("sleep", "30");
            Process watcher = Process.GetProcessById(game.Id);
            // These two fields make the Frontend act as if this sleep were the running game.
            Fixture.Set(frontend, "gameRunning", true);
            Fixture.Set(frontend, "customProcess", game);
            // Down while a game runs must not move the list, as checked below.
            Send(KeyboardEvents.KeyDown, Keys.Down);
            Send(KeyboardEvents.KeyDown, Keys.D1);
            // Releasing 1 means only 2 and A are held after the next two sends, so nothing is
            // killed yet.
            Send(KeyboardEvents.KeyUp, Keys.D1);
            Send(KeyboardEvents.KeyDown, Keys.D2);
            Send(KeyboardEvents.KeyDown, Keys.A);
            Assert.False(watcher.HasExited);
            Assert.Equal(0, List.GameListBox.SelectedIndex);
            // Now 1, 2 and A are all held, so the process is killed and the field is cleared.
            Send(KeyboardEvents.KeyDown, Keys.D1);
            Assert.True(watcher.WaitForExit(5000));
            Assert.Null(Fixture.Get<Process>(frontend, "customProcess"));
        }

        [Fact]
        public void Start_WithoutGamesXmlListsNothingAndActionRunsNothing()
        {
            // Deleted after the constructor wrote it, so the form starts with no catalogue.
            File.Delete(Path.Combine(Fixture.Dir, "Games.xml"));
            Start();
            Assert.Empty(Systems.ListBox.Items);
            Assert.Empty(List.GameListBox.Items);
            // Return with no game selected must leave gameRunning false.
            Press(Keys.Return);
            Assert.False(Fixture.Get<bool>(frontend, "gameRunning"));
        }
    }
}
