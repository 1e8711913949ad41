using System;
using System.IO;
using System.Windows.Forms;

namespace Arcade
{
    /// <summary>
    /// Edits Arcade.cfg as Main.LoadSettings reads it: line 1 the font colour as an ARGB integer,
    /// line 2 the background image path, relative to the exe's folder or absolute.
    /// </summary>
    public partial class Settings : Form
    {
        string configPath = Path.Combine(Application.StartupPath, "Arcade.cfg");

        public Settings()
        {
            InitializeComponent();
            if (File.Exists(configPath))
            {
                string[] lines = File.ReadAllLines(configPath);
                fontColorTextBox.Text = lines.Length > 0 ? lines[0].Trim() : "";
                backgroundTextBox.Text = lines.Length > 1 ? lines[1].Trim() : "";
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            int fontColor;
            if (!int.TryParse(fontColorTextBox.Text.Trim(), out fontColor))
            {
                MessageBox.Show("The font colour is an ARGB integer, such as -1 for white.", Text);
                return;
            }
            File.WriteAllLines(configPath, new string[] { fontColor.ToString(), backgroundTextBox.Text.Trim() });
            Close();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
