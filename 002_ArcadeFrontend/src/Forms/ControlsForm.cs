using System;
using System.Windows.Forms;

namespace ArcadeFrontend.Forms
{
    /// <summary>
    /// Shows the keys the frontend handles.
    /// </summary>
    public partial class ControlsForm : Form
    {
        public ControlsForm()
        {
            InitializeComponent();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
