/*
 * Base for named keys: it holds key bytes fixed at construction and a settable name, and leaves
 * ordering to subclasses through IComparable.
 */
using System;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public abstract class TelegramKeyAbstract : IComparable
    {
        [Browsable(false)]
        public string Name { get; set; }

        public abstract int CompareTo(object obj);
        public byte[] Key { get; }

        protected TelegramKeyAbstract(string name, byte[] key)
        {
            Name = name;
            Key = key;
        }
    }
}
