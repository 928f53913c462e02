/*
 * Merges several telegram providers into one event source and keeps a history of what they parse.
 * AddProvider subscribes to a provider's three events and RemoveProvider unsubscribes from them.
 * Sent and received data are forwarded unchanged, while parsed data must first pass the optional
 * filter. A node that passes is stored in the history when it is a NodeTelegram and is forwarded
 * in either case, with the original sender kept.
 */
using Dradatia.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    public class TelegramCollector : ITelegramProvider
    {
        public enum GroupBy
        {
            Meters,
        }

        private ILog Log { get; set; }

        public event System.EventHandler<Interfaces.Mbus.Com.DataEventArgs> DataSent;
        public event System.EventHandler<Interfaces.Mbus.Com.DataEventArgs> DataReceived;
        public event System.EventHandler<ParsedDataEventArgs> DataParsed;

        private readonly TelegramHistory<NodeTelegram> _Telegrams = new TelegramHistory<NodeTelegram>();

        private readonly List<ITelegramProvider> _TelegramProvider = new List<ITelegramProvider>();

        /// <summary>
        /// Flattens the history's per-meter collections into one sequence, evaluated lazily on each
        /// enumeration.
        /// </summary>
        public IEnumerable<Node> Telegrams => _Telegrams.Values.SelectMany((myMeterTelegrams) => myMeterTelegrams);

        public Node LastTelegram => _Telegrams.LastTelegram;

        /// <summary>
        /// Passed straight through to the history, which enforces the per-meter limit.
        /// </summary>
        public int MaxTelegramsPerMeter
        {
            get => _Telegrams.MaxTelegramsPerMeter;
            set => _Telegrams.MaxTelegramsPerMeter = value;
        }

        private TelegramFilter _Filter;



        public TelegramCollector(ILog myLog)
        {
            Log = myLog;
        }



        public void RemoveProvider(ITelegramProvider myProvider)
        {
            // Only registered providers are unsubscribed, so removing a provider twice, or one
            // never added, does nothing.
            if (_TelegramProvider.Contains(myProvider))
            {
                myProvider.DataReceived -= Provider_DataReceived;
                myProvider.DataSent -= Provider_DataSent;
                myProvider.DataParsed -= Provider_DataParsed;
                _TelegramProvider.Remove(myProvider);
            }
        }

        public void AddProvider(ITelegramProvider myProvider)
        {
            // The Contains check stops a provider from being subscribed twice, which would deliver
            // each of its events twice.
            if (!_TelegramProvider.Contains(myProvider))
            {
                myProvider.DataReceived += Provider_DataReceived;
                myProvider.DataSent += Provider_DataSent;
                myProvider.DataParsed += Provider_DataParsed;
                _TelegramProvider.Add(myProvider);
            }
        }


        private void Provider_DataSent(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            OnDataSent(sender, e);
        }

        private void Provider_DataParsed(object sender, ParsedDataEventArgs e)
        {
            if (_Filter == null || _Filter.Validate(e.ParsedData))
            {
                // Other Node types are still forwarded but not stored; only a warning is logged.
                if (e.ParsedData is NodeTelegram telegram)
                    _Telegrams.Add(telegram);
                else
                    Log.Warn("Collector Ignored Telegram of Type {0}.", e.ParsedData.GetType().ToString());

                OnDataParsed(sender, e);
            }
        }

        private void Provider_DataReceived(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            OnDataReceived(sender, e);
        }

        protected void OnDataSent(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            DataSent?.DynamicInvoke(sender, e);
        }

        protected void OnDataReceived(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            DataReceived?.DynamicInvoke(sender, e);
        }

        private void OnDataParsed(object sender, ParsedDataEventArgs e)
        {
            DataParsed?.DynamicInvoke(sender, e);
        }

        public void SetFilter(TelegramFilter filter)
        {
            // Null disables filtering; this filter applies in addition to any filter set on a
            // provider such as RawDataHandler.
            _Filter = filter;
        }

        public IEnumerable<ITelegramProvider> TelegramProviders => _TelegramProvider;
    }
}
