/*
 * Carries the old and new receiver state for the ReceiverStateChanging event; both are fixed at
 * construction and are read-only afterwards.
 */
using System;
namespace Dradatia.MBusParser.Engine.Receiver {
    public class ReceiverStateChangingEventArgs : EventArgs {

        private ReceiverState _eOldState;
        private ReceiverState _eNewState;

        public ReceiverStateChangingEventArgs(ReceiverState oldState, ReceiverState newState)
        {
            _eOldState = oldState;
            _eNewState = newState;
        }

        public ReceiverState OldState
        {
            get { return _eOldState; }
        }

        public ReceiverState NewState
        {
            get { return _eNewState; }
        }
    }
}
