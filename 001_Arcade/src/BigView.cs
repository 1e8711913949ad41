/*
 * A user control that shows one game's picture above its name, passing each property straight
 * through to the designer's picture box and label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Arcade
{
    public partial class BigView : UserControl
    {
        private Color fontColor = Color.White;
        /// <summary>
        /// The colour is kept in a field as well as on the label, so the getter returns the last
        /// colour set.
        /// </summary>
        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                fontColor = value;
                gameLabel.ForeColor = fontColor;
            }
        }

        public Image Image 
        {
            get
            {
                return imageBox.Image;
            }
            set
            {
                imageBox.Image = value;
            }
        }

        /// <summary>
        /// The text of the game label under the picture.
        /// </summary>
        public string TextLabel
        {
            get { return gameLabel.Text; }
            set { gameLabel.Text = value; }
        }

        public BigView()
        {
            InitializeComponent();
        }
    }
}
