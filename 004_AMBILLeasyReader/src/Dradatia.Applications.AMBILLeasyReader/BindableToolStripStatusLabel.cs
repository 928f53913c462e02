using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// ToolStripStatusLabel is not a Control and has no DataBindings of its own. Implementing
    /// IBindableComponent lets Binding objects target its properties.
    /// </summary>
    public class BindableToolStripStatusLabel : ToolStripStatusLabel, IBindableComponent
    {
        #region Auto-generated Bindable Property Code
        // The BindingContext is implemented by IBindableComponent.
        BindingContext bindingContext;

        // The DataBindings property is also implemented by IBindableComponent
        // and contains all the bindings for this control.
        ControlBindingsCollection dataBindings;

        // Provide a public implementation of the bindingContext member variable.
        [Browsable(false)]
        public BindingContext BindingContext
        {
            get
            {
                if (bindingContext == null)
                {
                    bindingContext = new BindingContext();
                }

                return bindingContext;
            }
            set { bindingContext = value; }
        }

        // Provide a public implementation of the dataBindings member variable.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (dataBindings == null)
                {
                    dataBindings = new ControlBindingsCollection(this);
                }

                return dataBindings;
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the right and bottom border lines inside the item's
            // bounds.
            var r = new Rectangle(0, 0, Width - 1, Height - 1);

            // Fill with the background color.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), r);

            // The cast relies on both enums using the same bit values for Left, Top, Right and
            // Bottom (1, 2, 4, 8).
            if (BorderSides != ToolStripStatusLabelBorderSides.None)
                ControlPaint.DrawBorder3D(e.Graphics, r, BorderStyle, (Border3DSide)BorderSides);

            // Paint the label text.
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), 0, 0);
        }
    }
}
