/*
 * Decides whether a parsed telegram's identification matches a pattern with * and ? wildcards.
 * setFilter normalizes and stores the pattern, WildcardToRegex turns it into an anchored regex,
 * and Validate matches it against the link or transport-layer identification.
 */
using System;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    public class TelegramFilter
    {
        private string _myIDFilter = "????????";
        private bool _myIDFilterEnabled = false;

        public static string WildcardToRegex(string pattern)
        {
            // Regex.Escape turns * into \* and ? into \?, so *12?4* becomes ^.*12.4.*$.
            return "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") +
                   "$";

        }

        public bool setFilter(string filter, bool filterEnabled)
        {
            // The enabled flag is stored before the pattern is checked. A pattern containing
            // anything other than digits, spaces, ? and * returns false and keeps the previous
            // pattern.
            _myIDFilterEnabled = filterEnabled;

            // Leading zeros become *, so 00123456 turns into **123456 and, after wrapping,
            // ***123456*. The first nonzero digit ends this; spaces, which become ?, and wildcards
            // do not.
            var firstZeroReplaced = true;
            var ret = new System.Text.StringBuilder(filter, 8);
            for (var i = 0; i < ret.Length; i++)
            {
                if (ret[i]== ' ')
                    ret[i] = '?';
                else if (ret[i] == '?' || ret[i] == '*')
                    continue;

                else if (firstZeroReplaced && ret[i] == '0')
                    ret[i] = '*';
                else if (ret[i] >= '0' && ret[i] <= '9')
                {
                    ret[i] = filter[i];
                    firstZeroReplaced = false;
                } 

                else
                    return false;
            }
            
            ret.Insert(0, "*");
            ret.Append("*"); 

            _myIDFilter = ret.ToString();
            return  true;
        }

        public bool Validate(Node myTelegram)
        {
            var idNode = myTelegram["WMbus.Link.Identification"];
            var appIdNode = myTelegram["TPL.Identification"];

            // A telegram whose Length is 2 or less never passes, even with the filter disabled.
            if (myTelegram.Length > 2
                && (!_myIDFilterEnabled
                    || (idNode != null && System.Text.RegularExpressions.Regex.IsMatch(idNode.Interpreted, WildcardToRegex(_myIDFilter)))
                    || (appIdNode != null && System.Text.RegularExpressions.Regex.IsMatch(appIdNode.Interpreted, WildcardToRegex(_myIDFilter))))
                )
            {
                return true;
            }

            return false;
        }
    }
}
