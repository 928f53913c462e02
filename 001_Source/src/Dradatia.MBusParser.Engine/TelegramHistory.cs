/*
 * Groups parsed telegram nodes into per-meter queues. Each queue is keyed by a string built from
 * the node's identification, manufacturer and version fields, and keeps only the newest entries
 * when a limit is set. Add(T) derives the key with GetIdOfTelegram, drops nodes whose key is
 * empty, records the node as LastTelegram, then finds or creates the queue, enqueues and trims.
 * The IDictionary members forward straight to the inner dictionary, so queues stored or replaced
 * through them skip trimming and leave LastTelegram unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    internal class TelegramHistory<T> : IDictionary<string, Queue<T>>
        where T : Node
    {
        # region Constructors

        public TelegramHistory()
        {
            // Zero turns trimming off, so queues grow without limit.
            MaxTelegramsPerMeter = 0;
        }

        /// <summary>
        /// Must be zero or positive: a negative value makes the trim loop empty the queue and then
        /// call Dequeue on an empty queue, which throws InvalidOperationException.
        /// </summary>
        public int MaxTelegramsPerMeter { get; set; }

        public TelegramHistory(int maxTelegramsPerMeter)
        {
            MaxTelegramsPerMeter = maxTelegramsPerMeter;
        }
        # endregion

        /// <summary>
        /// Typed as Node although the field holds T; it is null until the first node with a
        /// nonempty key is added.
        /// </summary>
        public Node LastTelegram
        {
            get
            {
                return _LastTelegram;
            }
        }

        private readonly Dictionary<string, Queue<T>> _Dictionary = new Dictionary<string, Queue<T>>();
        private T _LastTelegram = default(T);


        public void Add(T myTelegramNode)
        {
            var id = GetIdOfTelegram(myTelegramNode);

            // A null node, or one lacking the link identification field, gives an empty key and is
            // dropped before LastTelegram is touched.
            if (id == String.Empty)
                return;
			_LastTelegram = myTelegramNode;
            Add(id, myTelegramNode);            
        }

        private void Add(string myId, T myTelegramNode)
        {
            Queue<T> queue;
            // Checking first keeps the public Add(string, Queue) from throwing on an existing key.
            if (_Dictionary.ContainsKey(myId))
            {
                queue = _Dictionary[myId];
            }
            else
            {
                queue = new Queue<T>();
                Add(myId, queue);
            }

            queue.Enqueue(myTelegramNode);

            // Trimming after enqueueing drops the oldest entries: with a limit of 3 and a full
            // queue, the fourth node makes Count 4 and one Dequeue removes the first.
            ReduceToMaxTelegramsPerMeter(queue);
        }

        private void ReduceToMaxTelegramsPerMeter(Queue<T> myTelegramQueue)
        {
            if (MaxTelegramsPerMeter != 0)
            {
                while (myTelegramQueue.Count > MaxTelegramsPerMeter)
                {
                    myTelegramQueue.Dequeue();
                }
            }
        }

        # region IDictionary<string,Queue<T>> Members

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a key already present; a queue added here is
        /// not trimmed until the next Add(T) with that key.
        /// </summary>
        public void Add(string key, Queue<T> value)
        {
            _Dictionary.Add(key, value);
        }

        public bool ContainsKey(string key)
        {
            return _Dictionary.ContainsKey(key);
        }

        public ICollection<string> Keys
        {
            get { return _Dictionary.Keys; }
        }

        public bool Remove(string key)
        {
            return _Dictionary.Remove(key);
        }

        public bool TryGetValue(string key, out Queue<T> value)
        {
            return _Dictionary.TryGetValue(key, out value);
        }

        public ICollection<Queue<T>> Values
        {
            get { return _Dictionary.Values; }
        }

        public Queue<T> this[string key]
        {
            get
            {
                return _Dictionary[key];
            }
            // Replacing a queue here bypasses the MaxTelegramsPerMeter limit.
            set
            {
                _Dictionary[key] = value;
            }
        }

        # endregion

        # region ICollection<KeyValuePair<string,Queue<T>>> Members

        public void Add(KeyValuePair<string, Queue<T>> item)
        {
            _Dictionary.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _Dictionary.Clear();
        }

        public bool Contains(KeyValuePair<string, Queue<T>> item)
        {
            // Dictionary implements the pair-based ICollection members explicitly, so they are
            // reached through the interface; a pair matches only when both key and queue are
            // equal.
            var tempIdictionary = _Dictionary as IDictionary<string, Queue<T>>;
            return tempIdictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<string, Queue<T>>[] array, int arrayIndex)
        {
            var tempIDictionary = _Dictionary as IDictionary<string, Queue<T>>;
            tempIDictionary.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _Dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get
            {
                var tempIDictionary = _Dictionary as IDictionary<string, Queue<T>>;
                return tempIDictionary.IsReadOnly;
            }
        }

        public bool Remove(KeyValuePair<string, Queue<T>> item)
        {
            var tempIDictionary = _Dictionary as IDictionary<string, Queue<T>>;
            return tempIDictionary.Remove(item);
        }

        # endregion

        # region IEnumerable<KeyValuePair<string,Queue<T>>> Members

        public IEnumerator<KeyValuePair<string, Queue<T>>> GetEnumerator()
        {
            var tempIDictionary = _Dictionary as IDictionary<string, Queue<T>>;
            return tempIDictionary.GetEnumerator();
        }

        # endregion

        # region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Dictionary.GetEnumerator();
        }

        # endregion

        /// <summary>
        /// Builds "identification_manufacturer_version", using TPL.Identification when present and
        /// otherwise the link identification; a missing manufacturer or version becomes an empty
        /// part. Example: TPL interpreted as 12345678, M-Field as ABC and no version gives
        /// "12345678_ABC_".
        /// </summary>
        private static string GetIdOfTelegram(T myTelegramNode)
        {
			var idFromLink = String.Empty;
			var idFromWmBus = String.Empty;
	        var idManufacturer = String.Empty;
	        string idVersion = string.Empty;

	        if (myTelegramNode != null)
		        {
			        var identificationLink = myTelegramNode["WMbus.Link.Identification"];
			        var identificationWMbus = myTelegramNode["TPL.Identification"];
			        var manufacturerID = myTelegramNode["DLL.M-Field"];
					var versionOMS = myTelegramNode["WMbus.Link.Version"];

			        // TPL.Identification counts only inside this branch, so a node that has it but
			        // lacks the link identification still gets an empty key.
			        if (identificationLink != null)
			        {
				        idFromLink = identificationLink.Interpreted;

				        if (identificationWMbus != null)
					        idFromWmBus = identificationWMbus.Interpreted;
				        else
					        idFromWmBus = identificationLink.Interpreted;
			        }

			        if (manufacturerID != null)
				        idManufacturer = manufacturerID.Interpreted;

					if (versionOMS != null)
						idVersion = versionOMS.Interpreted;
		        }
	        if (idFromWmBus == String.Empty)
		        return String.Empty;
	        return $"{idFromWmBus}_{idManufacturer}_{idVersion}";
        }
    }
}
