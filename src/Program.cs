/*
 * Runs Form1 as the application's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Fiery_Essential_Config_Editor_2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
