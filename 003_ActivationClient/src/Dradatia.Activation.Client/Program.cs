/*
 * Sets up Windows Forms rendering, then creates an ActivationClientControl and runs it on the STA
 * main thread.
 */
using System;
using System.Windows.Forms;

namespace Dradatia.Activation.Client {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main() {
			Application.EnableVisualStyles();
			// This throws once any window exists, so it must run before the control is
			// constructed.
			Application.SetCompatibleTextRenderingDefault(false);

            var control = new ActivationClientControl();
            control.Run();
		}
    }
}
