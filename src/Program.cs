/*
 * Runs frm_main as the main window, on a single-threaded apartment thread as Windows Forms needs.
 */
using System;
using System.Windows.Forms;

namespace ClubSystemConfig
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frm_main());
        }
    }
}
