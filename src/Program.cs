/*
 * Entry point: runs Fmain as the main window on a single-threaded apartment thread, which Windows
 * Forms requires.
 */
using System;
using System.Windows.Forms;

namespace PlaData
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Fmain());
        }
    }
}
