/*
 * Runs the kiosk form built by a new Controller as the main window.
 */
using System;
using System.Windows.Forms;

namespace FENVETOR._0
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Controller().getKioskForm());
        }
    }
}
