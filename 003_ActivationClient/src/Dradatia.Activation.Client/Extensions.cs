using System.Runtime.InteropServices;

namespace Dradatia.Activation.Client
{
    internal static class Extensions
    {
        /// <summary>
        /// Win32 edit-control message that sets the grey hint text shown while the box is empty.
        /// </summary>
        private const uint EM_SETCUEBANNER = 0x1501;

        #region Public Methods

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg,
            System.IntPtr wParam, string lParam);
        /// <summary>
        /// Extention called by text field objet to create a Cue-banner
        /// </summary>
        /// <param name="textbox">the textbox.</param>
        /// <param name="showcuewhenfocus">if set to <c>true</c> shows the cue even when focus.</param>
        /// <param name="cuetext">The cue text.</param>
        public static void CueBanner(this System.Windows.Forms.TextBox textbox, bool showcuewhenfocus, string cuetext)
        {
            uint wParam = 0;

            if (showcuewhenfocus)
            {
                // A non-zero wParam keeps the cue visible while the box has focus; zero hides it
                // once focused.
                wParam = 0x01;
            }

            try
            {
                // Reading Handle creates the window handle if it does not exist yet.
                SendMessage(textbox.Handle, EM_SETCUEBANNER, (System.IntPtr)wParam, cuetext);
            }
            catch (System.TypeLoadException) { } // user32 missing (Mono): no cue banner
        }

        #endregion

    }


}
