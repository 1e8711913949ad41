/*
 * Declares the event delegates, the MoveDirection passed to MoveHandle, and the screen contract;
 * GameObjectHandler is the only delegate with a result, so GetGame is the one event that hands
 * data back to the screen.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ArcadeFrontend
{
    public delegate void StringHandler(string value);
    public delegate void IndexHandler(int index);
    public delegate GameObject GameObjectHandler(int index);
    public delegate void FrontendEvent();
    public delegate void ToggleEvent(bool show);

    public enum MoveDirection
    {
        Up,
        Down,
        Left,
        Right
    }

    /// <summary>
    /// A screen of the frontend: it raises events for what it needs, and Frontend tells it what
    /// to show.
    /// </summary>
    public interface IUserInterface
    {
        event StringHandler UpdateSystem;
        event IndexHandler RunGame;
        /// <summary>
        /// With several handlers, raising GetGame returns only the last one's GameObject; with
        /// none, invoking the event throws NullReferenceException.
        /// </summary>
        event GameObjectHandler GetGame;
        event FrontendEvent UpdateGameList;
        event FrontendEvent ReloadSettings;
        event ToggleEvent ToggleMenu;

        void SetSystemList(List<string> list);
        void SetGameList(List<string> list);
        void SetBackground(Image image);
        void GameStart();
        void GameEnd();
        void MoveHandle(MoveDirection direction);
        void ShowMenu(bool show);
        void ChangeGamesView();
        void SystemSelect();
        void Action();
    }
}
