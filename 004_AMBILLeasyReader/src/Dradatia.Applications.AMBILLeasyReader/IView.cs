/*
 * Pairs a view model with the control showing it, both settable.
 */
namespace Dradatia.Applications.AMBILLeasyReader {
    internal interface IView<TViewModel,TControl> {
        TViewModel Model {
            get; set;
        }

        TControl Control {
            get; set;
        }
    }
}
