using System;
using System.ComponentModel;

namespace Dradatia.Applications.AMBILLeasyReader {
    /// <summary>
    ///   A binding list that shows those items of <see cref="OriginalList"/> that pass <see cref="Filter"/>.
    ///   Adding, inserting, removing and clearing reach <see cref="OriginalList"/>; each of its changes and each
    ///   change of the filter resets the list.
    /// </summary>
    public class FilteredBindingList<T> : BindingList<T> {
        private string _Filter = string.Empty;
        private SingleFilterInfo _FilterInfo = new SingleFilterInfo() { OperatorValue = FilterOperator.None };

        public FilteredBindingList() {
            // Item edits are not filtered again. An edited item stays shown even if it no longer
            // passes, until the next structural change or filter change.
            this.OriginalList.ListChanged += (s, e) => {
                if (e.ListChangedType != ListChangedType.ItemChanged) this.ApplyFilter();
            };
        }

        /// <summary>
        ///   Every item, filtered or not.
        /// </summary>
        public BindingList<T> OriginalList { get; } = new BindingList<T>();

        /// <summary>
        ///   "Property op 'value'", op one of <see cref="FilterOperator"/> ('*': the property's text contains the value;
        ///   '=', '&lt;', '&gt;': compared as text, ignoring case), or "" for no filter.
        /// </summary>
        public string Filter {
            get { return this._Filter; }
            set {
                this._Filter = value ?? string.Empty;
                var info = new SingleFilterInfo() { OperatorValue = FilterOperator.None };
                // The first operator character splits the text. For example, "Name * 'abc'" gives
                // property Name, Contains and value abc. No operator, or one at position 0, means
                // no filter.
                int at = this._Filter.IndexOfAny(new[] { '=', '<', '>', '*' });
                if (at > 0) {
                    info.PropName = this._Filter.Substring(0, at).Trim();
                    info.PropDesc = TypeDescriptor.GetProperties(typeof(T))[info.PropName];
                    info.OperatorValue = (FilterOperator)this._Filter[at];
                    // Whitespace is trimmed before the quotes, so spaces inside the quotes stay.
                    info.CompareValue = this._Filter.Substring(at + 1).Trim().Trim('\'');
                }
                this._FilterInfo = info;
                this.ApplyFilter();
            }
        }

        private bool Passes(T item) {
            if (this._FilterInfo.OperatorValue == FilterOperator.None) return true;
            string value = Convert.ToString(this._FilterInfo.PropDesc.GetValue(item)) ?? string.Empty;
            string compareValue = (string)this._FilterInfo.CompareValue;
            // This is text order, not numeric order: "10" sorts before "9".
            int order = string.Compare(value, compareValue, StringComparison.OrdinalIgnoreCase);
            switch (this._FilterInfo.OperatorValue) {
                case FilterOperator.Contains: return value.IndexOf(compareValue, StringComparison.OrdinalIgnoreCase) >= 0;
                case FilterOperator.LessThan: return order < 0;
                case FilterOperator.GreaterThan: return order > 0;
                default: return order == 0;
            }
        }

        /// <summary>
        /// Uses the base methods, because the overrides write to OriginalList. Events are off
        /// during the rebuild so bound controls get a single reset.
        /// </summary>
        private void ApplyFilter() {
            this.RaiseListChangedEvents = false;
            base.ClearItems();
            foreach (T item in this.OriginalList) {
                if (this.Passes(item)) base.InsertItem(this.Count, item);
            }
            this.RaiseListChangedEvents = true;
            this.ResetBindings();
        }

        /// <summary>
        /// Inserts into OriginalList before the item shown at index, or appends. The list then
        /// rebuilds, and the new item is shown only if it passes.
        /// </summary>
        protected override void InsertItem(int index, T item) {
            this.OriginalList.Insert(index < this.Count ? this.OriginalList.IndexOf(this[index]) : this.OriginalList.Count, item);
        }

        /// <summary>
        /// Removes the first item in OriginalList that equals the shown one.
        /// </summary>
        protected override void RemoveItem(int index) {
            this.OriginalList.Remove(this[index]);
        }

        protected override void ClearItems() {
            this.OriginalList.Clear();
        }
    }
}
