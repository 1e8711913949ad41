/*
 * A user control holding one black, borderless list box filling the control, exposed whole, whose
 * text colour follows FontColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Arcade
{
    /// <summary>
    /// The system panel: the list box of the catalogue's systems.
    /// </summary>
    public partial class SystemView : UserControl
    {
        private Color fontColor = Color.White;
        public Color FontColor
        {
            get { return fontColor; }
            // Setting FontColor repaints the list box's text colour at once, and the getter
            // returns the stored value.
            set
            {
                fontColor = value;
                listBox.ForeColor = fontColor;
            }
        }

        /// <summary>
        /// Gives callers the list box itself, so they fill its items and read its selection
        /// directly.
        /// </summary>
        public ListBox ListBox
        {
            get { return listBox; }
        }

        public SystemView()
        {
            InitializeComponent();
        }
    }
}
