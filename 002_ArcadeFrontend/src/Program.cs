/*
 * Runs ArcadeFrontendForm as the main window, with no Frontend attached.
 */
using System;
using System.Windows.Forms;

namespace ArcadeFrontend
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ArcadeFrontendForm());
        }
    }
}
