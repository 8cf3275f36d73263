/*
 * Starts the Windows Forms application with visual styles on, then runs Form_Main from
 * My.MyProject.Forms as the main window, so the message loop ends when that form closes.
 */
using System;
using System.Windows.Forms;

namespace FruitBox
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(My.MyProject.Forms.Form_Main);
        }
    }
}
