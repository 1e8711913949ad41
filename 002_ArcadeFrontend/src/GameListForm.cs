using System.IO;
using System.Windows.Forms;
using Arcade;

namespace ArcadeFrontend
{
    /// <summary>
    /// Arcade's game list editor on the games of Games.xml beside the exe. Without the file it
    /// starts empty, and Save creates it.
    /// </summary>
    public class GameListForm : GameList
    {
        public GameListForm()
        {
            new Games();
            string gamesXMLPath = Path.Combine(Application.StartupPath, "Games.xml");
            if (File.Exists(gamesXMLPath))
                Games.GetTable().ReadXml(gamesXMLPath);
        }
    }
}
