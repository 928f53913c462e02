/*
 * Helpers for WinForms controls: a Win32 cue-banner call on text boxes and extraction of a
 * property name from a lambda.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    internal static class Extensions
    {
        /// <summary>
        /// Win32 edit-control message that sets the grey hint text shown while the box is empty.
        /// </summary>
        const uint EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, string lParam);
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public static void CueBanner(this TextBox textbox, bool showcuewhenfocus, string cuetext)
        {
            uint myParam = 0;
            // A wParam of 1 keeps the hint visible while the box has focus; 0 hides it on focus.
            if (showcuewhenfocus)
            {
                myParam = 1;
            }
            // Set the Watermark (Cue Prompting) text for the TextBox using 
            //  the EM_SETCUEBANNER message.
            try
            {
                // Reading Handle creates the native window if it does not exist yet.
                SendMessage(textbox.Handle, EM_SETCUEBANNER, (IntPtr)myParam, cuetext);
            }
            catch (TypeLoadException) { } // user32 missing (Mono): no cue banner
        }

        /// <summary>
        /// Returns only the last member name of the lambda body: () =&gt; order.Total gives
        /// "Total", while a body that is a method call or a constant throws ArgumentException.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> propertyLambda) {
          // Parameter is null
          if( propertyLambda == null )
            throw new ArgumentNullException( "You must pass a lambda of the form: '() => Class.Property' or '() => object.Property'" );

          // Parameter is not a body expression
          var memberExpression = propertyLambda.Body as MemberExpression;
          if( memberExpression == null ) {
            throw new ArgumentException( "You must pass a lambda of the form: '() => Class.Property' or '() => object.Property'" );
          }

          return memberExpression.Member.Name;
        }
    }
}
