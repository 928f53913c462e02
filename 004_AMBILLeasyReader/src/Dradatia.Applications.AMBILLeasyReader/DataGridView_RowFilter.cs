/*
 * Types describing a single column filter: a property, a comparison value and an operator whose
 * numeric value is its character code, for example Contains is '*' (42).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader {
    public enum StringSplitOptions {
        None,
        RemoveEmptyEntries
    }

    public enum FilterOperator {
        EqualTo = '=',
        LessThan = '<',
        GreaterThan = '>',
        Contains = '*',
        None = ' '
    }

    public struct SingleFilterInfo {
        internal string PropName;
        internal PropertyDescriptor PropDesc;
        internal object CompareValue;
        internal FilterOperator OperatorValue;
    }
}
