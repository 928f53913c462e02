/*
 * A button cell that raises ValueChanged whenever a value is written and whenever a read returns
 * something other than the previous read.
 */
using System;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    class DataGridViewValueChangeAwareCell : DataGridViewButtonCell
    {
        object LastValue = null;

        internal event EventHandler<EventArgs> ValueChanged;

        protected override bool SetValue(int rowIndex, object value)
        {
            // Raised before the base stores the value, so handlers still read the old value.
            this.ValueChanged?.Invoke(this, new EventArgs());
            return base.SetValue(rowIndex, value);
        }

        protected override object GetValue(int rowIndex)
        {
            var value = base.GetValue(rowIndex);
            if (LastValue?.Equals(value) != true)
            {
                LastValue = value;
                this.ValueChanged?.Invoke(this, new EventArgs());

            }
            return value;
        }
    }
}
