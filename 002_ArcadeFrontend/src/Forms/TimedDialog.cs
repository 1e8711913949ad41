using System;
using System.Windows.Forms;

namespace ArcadeFrontend.Forms
{
    /// <summary>
    /// Shows a message under a title and closes itself after a few seconds.
    /// </summary>
    public partial class TimedDialog : Form
    {
        public TimedDialog(string title, string message)
        {
            InitializeComponent();
            Text = title;
            titleLabel.Text = title;
            messageLabel.Text = message;
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            closeTimer.Stop();
            Close();
        }
    }
}
