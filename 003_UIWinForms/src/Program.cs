/*
 * Hands a new ArcadeFrontendForm to a Frontend, kept in no variable, before running the form's
 * message loop.
 */
using System;
using System.Windows.Forms;
using ArcadeFrontend;

namespace UI.WinForms
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ArcadeFrontendForm form = new ArcadeFrontendForm();
            new Frontend(form);
            Application.Run(form);
        }
    }
}
