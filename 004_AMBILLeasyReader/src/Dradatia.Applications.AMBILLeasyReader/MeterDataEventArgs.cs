using System;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// Klasse für benutzerdefinierte Eventargs, die über das komplette 
    /// Application-Projekt hinweg benötigt werden können (Sender/Receiver)
    /// 
    /// ist dier Enum in der EventArg-Klasse selbst nicht so ohne weiteres zu realisieren
    /// geht nur über eine Hilfsklasse (Memberwert der Klasse übergeben von den Methoden)
    /// </summary>
    internal class MeterDataEventArgs : EventArgs
    {
        public enum enuMeterDataType { NewData, ExistingData, FilteredData };

        /// <summary>
        /// The setter is private, so only the constructor sets the type and no handler can change
        /// it for the others.
        /// </summary>
        public enuMeterDataType MeterDataType { get; private set; }

        public MeterDataEventArgs(enuMeterDataType myMeterDataType)
        {
            MeterDataType = myMeterDataType;
        }

    }
}
