/*
 * Edits the background image path of ArcadeFrontendSettings: the box is filled from it when the
 * form is built, and only Save writes the edited text back, while Close discards edits.
 */
using System;
using System.Windows.Forms;

namespace ArcadeFrontend
{
    /// <summary>
    /// Shows and sets the background image of ArcadeFrontendSettings, relative to the exe's folder.
    /// </summary>
    public partial class FrontendSettingsForm : Form
    {
        ArcadeFrontendSettings frontendSettings = new ArcadeFrontendSettings();

        public FrontendSettingsForm()
        {
            InitializeComponent();
            backgroundTextBox.Text = frontendSettings.BackgroundImage;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Trims the text, so " bg.png " is stored as "bg.png".
            frontendSettings.BackgroundImage = backgroundTextBox.Text.Trim();
            frontendSettings.Save();
            Close();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
