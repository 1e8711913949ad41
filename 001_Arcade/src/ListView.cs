using System.Drawing;
using System.Windows.Forms;

namespace Arcade
{
    /// <summary>
    /// The list panel: the system's name above the games' list box, and the selected game's
    /// screenshot beside it.
    /// </summary>
    public partial class ListView : UserControl
    {
        private Color fontColor = Color.White;
        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                fontColor = value;
                systemLabel.ForeColor = fontColor;
                gameListBox.ForeColor = fontColor;
            }
        }

        /// <summary>
        /// Stored in the picture box, which zooms it to fit.
        /// </summary>
        public Image Image
        {
            get { return imageBox.Image; }
            set { imageBox.Image = value; }
        }

        public ListBox GameListBox
        {
            get { return gameListBox; }
        }

        public string SystemLabel
        {
            get { return systemLabel.Text; }
            set { systemLabel.Text = value; }
        }

        public ListView()
        {
            InitializeComponent();
        }
    }
}
