using System;
using System.IO;
using System.Windows.Forms;

namespace Arcade
{
    /// <summary>
    /// Edits the games of the shared table: a row a game, a column a field. Save writes the table
    /// to Games.xml beside the exe.
    /// </summary>
    public partial class GameList : Form
    {
        public GameList()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gameGrid.DataSource = Games.GetTable();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The two flags read True or False; a new game has both False.
            Games.GetTable().Rows.Add("New game", "", "", "", "", "", "False", "", "False");
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            CurrencyManager games = (CurrencyManager)BindingContext[gameGrid.DataSource];
            if (games.Count > 0)
                games.RemoveAt(games.Position);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            gameGrid.EndEdit();
            BindingContext[gameGrid.DataSource].EndCurrentEdit();
            Games.GetTable().WriteXml(Path.Combine(Application.StartupPath, "Games.xml"));
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
