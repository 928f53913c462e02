using System;
using Dradatia.MBusParser.Engine.Receiver;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// Klasse für benutzerdefinierte Eventargs, die über das komplette 
    /// Application-Projekt hinweg benötigt werden können (Sender/Receiver)
    /// 
    /// ist dier Enum in der EventArg-Klasse selbst nicht so ohne weiteres zu realisieren
    /// geht nur über eine Hilfsklasse (Memberwert der Klasse übergeben von den Methoden)
    /// </summary>
    internal class ReceiverEventArgs : EventArgs
    {
        /// <summary>
        /// Public setters let any handler replace either receiver.
        /// </summary>
        public IReceiver OldReceiver { get; set; }

        public IReceiver NewReceiver { get; set; }

        /// <summary>
        /// Both parameters share one type, so swapping old and new still compiles, and neither is
        /// checked for null.
        /// </summary>
        public ReceiverEventArgs(IReceiver myOldReceiver, IReceiver myNewReceiver)
        {
            OldReceiver = myOldReceiver;
            NewReceiver = myNewReceiver;
        }

    }
}
