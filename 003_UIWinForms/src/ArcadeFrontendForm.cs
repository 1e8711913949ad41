/*
 * Runs a borderless, maximized front end with three panels (a game list, a large single-game view
 * and a system picker), only one of them visible at a time. The host fills it through
 * SetSystemList and SetGameList and drives it with MoveHandle, Action, ChangeGamesView and
 * SystemSelect; choices go back out through events such as RunGame, UpdateSystem and GetGame.
 * While the menu is shown or a game is running, these navigation calls do nothing. The current
 * game and system are held as indices that wrap around the list ends. SetGame asks GetGame for
 * each game's data and loads its screenshot into both game views, disposing the bitmap they showed
 * before.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ArcadeFrontend;
using ArcadeFrontend.Forms;

namespace UI.WinForms
{
  /// <summary>
  /// A graphical User Interface for a WinForms application.
  /// </summary>
  public partial class ArcadeFrontendForm : Form, IUserInterface
  {
    // Events defined in the interface
    public event StringHandler UpdateSystem;
    /// <summary>
    /// RunGame receives the current gameIndex from Action, and GetGame is asked for the game at an
    /// index by SetGame; a null GetGame or a null result leaves the views unchanged.
    /// </summary>
    public event IndexHandler RunGame;
    public event GameObjectHandler GetGame;
    public event FrontendEvent UpdateGameList;
    public event FrontendEvent ReloadSettings;
    public event ToggleEvent ToggleMenu;

    /// <summary>
    /// The screen kind decides how MoveHandle maps directions and what Action does.
    /// </summary>
    public enum FrontendScreenType {
      ListView,
      BigView,
      SystemSelect
    }

    /// <summary>
    /// Starts as ListView, the enum's default value, until one of the Show methods sets it.
    /// </summary>
    protected FrontendScreenType currentScreen;
    private bool menuVisible = false;
    private bool gameRunning = false;
    /// <summary>
    /// NextGame and PreviousGame step this first, and SetGame stores back the wrapped value; with
    /// an empty game list the stepped value is kept as is.
    /// </summary>
    private int gameIndex = 0;
    /// <summary>
    /// SetSystem wraps only a local copy, so this keeps counting past the list ends, and
    /// WrappedIndex maps it on each call; for example, with 4 systems, -1 selects the last one.
    /// </summary>
    private int systemIndex = 0;
    private string systemName = "";
    /// <summary>
    /// Number of refocus attempts grabFocusTimer_Tick makes before it turns the timer off.
    /// </summary>
    private int grabFocusTicks = 10;
    private bool[] exitKeys = new bool[3];

    public ArcadeFrontendForm()
    {
      InitializeComponent();
    }

    private void Main_Load(object sender, EventArgs e)
    {
      // The cursor stays hidden for keyboard or controller use; ShowMenu shows it again.
      MaximizePanels();
      Cursor.Hide();
    }

    /// <summary>
    /// Each panel is sized to the form and then shrunk by 80 pixels at position 40,40, leaving a
    /// 40-pixel margin on every side; for example, a 1920x1080 form gives 1840x1000 panels. Only
    /// listView is made visible, which matches the default ListView screen.
    /// </summary>
    protected void MaximizePanels()
    {
      // Maximize all panels
      bigView.Size = this.Size;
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
    /// Set the systems list.
    /// </summary>
    /// <param name="list">A list of system names</param>
    public void SetSystemList(List<string> list)
    {
      // Selects the first system and shows its name on the list view; UpdateSystem is not raised
      // here.
      systemView.ListBox.DataSource = list;
      if (list.Count > 0) {
        systemView.ListBox.SelectedIndex = 0;
        systemName = list[0];
        listView.SystemLabel = systemName;
      }
    }

    /// <summary>
    /// Set the games list.
    /// </summary>
    /// <param name="list">A list of game names</param>
    public void SetGameList(List<string> list)
    {
      listView.GameListBox.DataSource = list;
      if (list.Count > 0) {
        listView.GameListBox.SelectedIndex = 0;
      }
      // Called even for an empty list, so SetGame then clears both game images.
      SetGame(0);
    }

    /// <summary>
    /// Set the background image.
    /// </summary>
    /// <param name="image"></param>
    public void SetBackground(Image image)
    {
      // A null image is ignored and the current background stays; the old image is disposed after
      // the swap, unless it is the same instance.
      if (image != null) {
        Image previous = BackgroundImage;
        BackgroundImage = image;
        if (previous != null && previous != image) {
          previous.Dispose();
        }
      }
    }

    /// <summary>
    /// Call when starting a game.
    /// </summary>
    public void GameStart()
    {
      // Dropping TopMost lets the launched game's window come to the front.
      TopMost = false;
      gameRunning = true;
    }

    /// <summary>
    /// Call when a game has ended.
    /// </summary>
    public void GameEnd()
    {
      // Pending messages are processed before the form takes focus back and returns to the top.
      Application.DoEvents();
      Focus();
      TopMost = true;
      gameRunning = false;
    }

    /// <summary>
    /// The movement handle.
    /// </summary>
    /// <param name="direction"></param>
    public void MoveHandle(MoveDirection direction)
    {
      // In the list view Up goes to the next index and Down to the previous one; the big view uses
      // Left and Right instead.
      if (!menuVisible && !gameRunning) {
        if (currentScreen == FrontendScreenType.ListView) {
          switch (direction) {
            case MoveDirection.Up:
              NextGame();
              break;
            case MoveDirection.Down:
              PreviousGame();
              break;
            default:
              break;
          }
        }
        else if (currentScreen == FrontendScreenType.BigView) {
          switch (direction) {
            case MoveDirection.Left:
              PreviousGame();
              break;
            case MoveDirection.Right:
              NextGame();
              break;
            default:
              break;
          }
        }
        else if (currentScreen == FrontendScreenType.SystemSelect) {
          switch (direction) {
            case MoveDirection.Up:
              NextSystem();
              break;
            case MoveDirection.Down:
              PreviousSystem();
              break;
            default:
              break;
          }
        }
      }
    }

    /// <summary>
    /// Show or hide the menu.
    /// </summary>
    /// <param name="show"></param>
    public void ShowMenu(bool show)
    {
      // Both branches check the menu's actual visibility, so repeated calls don't unbalance the
      // counted Cursor.Show and Cursor.Hide calls.
      if (show && !menuStrip.Visible) {
        menuStrip.Visible = true;
        Cursor.Show();
        menuVisible = true;
      }
      else if (!show && menuStrip.Visible) {
        menuStrip.Visible = false;
        Cursor.Hide();
        menuVisible = false;
      }
    }

    /// <summary>
    /// Does nothing on the system select screen.
    /// </summary>
    public void ChangeGamesView()
    {
      if (!menuVisible && !gameRunning) {
        if (currentScreen == FrontendScreenType.ListView) {
          ShowLargeView();
        }
        else if (currentScreen == FrontendScreenType.BigView) {
          ShowListView();
        }
      }
    }

    public void SystemSelect()
    {
      if (!menuVisible && !gameRunning) {
        if (currentScreen == FrontendScreenType.SystemSelect) {
          ShowListView();
        }
        else {
          ShowSystemSelect();
        }
      }
    }

    /// <summary>
    /// On the system screen this confirms the system and asks the host to reload the games; on any
    /// other screen it launches the current game.
    /// </summary>
    public void Action()
    {
      if (!menuVisible && !gameRunning) {
        if (currentScreen == FrontendScreenType.SystemSelect) {
          ShowListView();
          if (UpdateGameList != null) {
            UpdateGameList();
          }
        }
        else {
          if (RunGame != null) {
            RunGame(gameIndex);
          }
        }
      }
    }

    // Set the current game to the index
    // <param name="i">A game index</param>
    private void SetGame(int i)
    {
      // Both views share one bitmap, released below once it is no longer shown.
      Image shown = bigView.Image;
      // Get a game object
      if (listView.GameListBox.Items.Count > 0) {
        // Examples with 5 games: -1 becomes 4 and 5 becomes 0.
        gameIndex = WrappedIndex(i, listView.GameListBox.Items.Count);
        if (GetGame != null) {
          GameObject game = GetGame(gameIndex);
          if (game != null) {
            string gameName = game.GameName;
            // The screenshot path is joined to the startup path by plain concatenation, with no
            // separator added.
            string screenShot = Application.StartupPath + game.Screenshot;
            if (File.Exists(screenShot)) {
              // The same Bitmap instance goes to both views, so it is disposed only once, at the
              // end of this method.
              Bitmap img = new Bitmap(screenShot);
              bigView.Image = img;
              listView.Image = img;
            }
            else {
              // Fallback: a folder named like the screenshot without ".png", whose first frame is
              // "0000.png". If neither file exists, both views show no image.
              string screenShotDir = screenShot.Replace(".png", "");
              if (Directory.Exists(screenShotDir)) {
                string screenShotName = "0000.png";
                screenShot = Path.Combine(screenShotDir, screenShotName);
                if (File.Exists(screenShot)) {
                  Bitmap img = new Bitmap(screenShot);
                  bigView.Image = img;
                  listView.Image = img;
                }
                else {
                  bigView.Image = null;
                  listView.Image = null;
                }
              }
              else {
                bigView.Image = null;
                listView.Image = null;
              }
            }
            listView.GameListBox.SelectedIndex = gameIndex;
            // Scrolls so the selected row sits 20 rows below the top; for example, index 35 gives
            // TopIndex 15.
            if (gameIndex > 20) {
              listView.GameListBox.TopIndex = gameIndex - 20;
            }
            bigView.TextLabel = gameName;
          }
        }
      }
      else {
        bigView.Image = null;
        listView.Image = null;
      }
      // The earlier bitmap is disposed only after it has been replaced; when nothing changed,
      // shown still equals bigView.Image and is kept.
      if (shown != null && shown != bigView.Image) {
        shown.Dispose();
      }
    }

    // Set the current game to the previous one
    private void PreviousGame()
    {
      gameIndex--;
      SetGame(gameIndex);
    }

    // Set the current game to the next
    private void NextGame()
    {
      gameIndex++;
      SetGame(gameIndex);
    }

    // Returns a wrapped index
    protected int WrappedIndex(int index, int max)
    {
      // The loop handles indices more than one length out of range; for example, -7 with max 5
      // becomes -2 and then 3. Callers check that the count is above zero, because a max of 0
      // would never end the loop.
      while (index < 0 || index >= max) {
        if (index < 0) {
          index = max + index;
        }
        else if (index >= max) {
          index -= max;
        }
      }
      return index;
    }

    // Set the system to the index
    // <param name="i">A system index to change to</param>
    private void SetSystem(int i)
    {
      // Raises UpdateSystem with the new name; the game list is only reloaded later, through
      // Action.
      if (systemView.ListBox.Items.Count > 0) {
        i = WrappedIndex(i, systemView.ListBox.Items.Count);
        systemView.ListBox.SelectedIndex = i;
        systemName = (string)systemView.ListBox.SelectedItem;
        listView.SystemLabel = systemName;
        if (UpdateSystem != null) {
          UpdateSystem(systemName);
        }
      }
    }

    // Set the system to the previous one
    private void PreviousSystem()
    {
      systemIndex--;
      SetSystem(systemIndex);
    }

    // Set the system to the next
    private void NextSystem()
    {
      systemIndex++;
      SetSystem(systemIndex);
    }

    // Show list view
    public void ShowListView()
    {
      // Each Show method sets currentScreen together with the visibility of all three panels,
      // keeping the two in step.
      currentScreen = FrontendScreenType.ListView;
      listView.Visible = true;
      bigView.Visible = false;
      systemView.Visible = false;
    }

    // Show large view
    public void ShowLargeView()
    {
      currentScreen = FrontendScreenType.BigView;
      bigView.Visible = true;
      listView.Visible = false;
      systemView.Visible = false;
    }

    // Show system select screen
    public void ShowSystemSelect()
    {
      currentScreen = FrontendScreenType.SystemSelect;
      systemView.Visible = true;
      bigView.Visible = false;
      listView.Visible = false;
    }

    /// <summary>
    /// Exit application
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void exitToolStripMenuItem_Click_1(object sender, EventArgs e) {
      Application.Exit();
    }

    /// <summary>
    /// Game list manager
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gameListToolStripMenuItem_Click(object sender, EventArgs e) {
      // TopMost is lowered so the modal dialog can appear above the form. Afterwards SetGame(0)
      // returns to the first game, since the list may have changed, and ToggleMenu(false) asks the
      // host to hide the menu.
      TopMost = false;
      GameListForm gamelist = new GameListForm();
      gamelist.ShowDialog();
      gamelist.Close();
      gamelist.Dispose();
      SetGame(0);
      TopMost = true;
      Refresh();
      if (ToggleMenu != null) {
        ToggleMenu(false);
      }
    }

    /// <summary>
    /// Main settings form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
      TopMost = false;
      FrontendSettingsForm settings = new FrontendSettingsForm();
      settings.ShowDialog();
      settings.Close();
      settings.Dispose();
      // Raised only after the dialog has closed, so the host reloads the settings saved there.
      if (ReloadSettings != null) {
        ReloadSettings();
      }
      TopMost = true;
      Refresh();
      if (ToggleMenu != null) {
        ToggleMenu(false);
      }
    }

    private void grabFocusTimer_Tick(object sender, EventArgs e)
    {
      // Stops for good once a game is running or the remaining attempts reach zero.
      if (!gameRunning && grabFocusTicks > 0) {
        grabFocusTicks--;
        Focus();
      }
      else {
        grabFocusTimer.Enabled = false;
      }
    }

    private void Main_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void listBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Marking the key handled stops the list box's own keyboard navigation, so the selection
      // moves only through MoveHandle and SetGame.
      e.Handled = true;
    }

    private void systemListBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Same as for the game list, so the system selection changes only through SetSystem.
      e.Handled = true;
    }

    private void listBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = true;
    }

    private void listBox_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void keySpamTimer_Tick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Shows a timed about dialog and disposes it once it closes.
    /// </summary>
    private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
      TimedDialog about = new TimedDialog(".NET Arcade Frontend",
        "Created by Sam Example 2009." + "\n" +
        "Arcade Frontend software licensed under the GPL." + "\n" +
        "author@mail.example");
      about.ShowDialog();
      about.Dispose();
    }

    /// <summary>
    /// Works like the other option dialogs but reloads neither games nor settings.
    /// </summary>
    private void controlsToolStripMenuItem_Click(object sender, EventArgs e) {
      TopMost = false;
      ControlsForm controls = new ControlsForm();
      controls.ShowDialog();
      controls.Dispose();
      TopMost = true;
      Refresh();
      if (ToggleMenu != null) {
        ToggleMenu(false);
      }
    }
  }
}
