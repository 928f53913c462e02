/*
 * Sets visual styles and the text rendering default, which must happen before any window exists,
 * then hands control to AppControl.Run.
 */
using System;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            new AppControl().Run();
        }
    }
}
