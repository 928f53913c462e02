/*
 * Looks up localized strings from the Language resources embedded in this assembly and lists the
 * cultures those resources exist for. CreateInstance hands out one shared instance, created on its
 * first call. The public constructor still allows separate instances.
 */
using Dradatia.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Dradatia.MBusParser.Engine
{
    public class ResourceFormatter
    {
        //Konstruktor
        public ResourceFormatter()
        {
        }

        private static ResourceFormatter _rsfLanguage = null;

        public static ResourceFormatter CreateInstance()
        {
            if (_rsfLanguage == null)
            {
                _rsfLanguage = new ResourceFormatter();
            }

            return _rsfLanguage;
        }

        public string getString(string strIdentification, ILog myLog = null)
        {
            string strRes = strIdentification;

            try
            {
                var rsmLanguage = new ResourceManager(GetType().Namespace + ".Language",
                    Assembly.GetExecutingAssembly());

                // GetString without a culture argument uses the current UI culture and falls back
                // to the neutral resources.
                strRes = rsmLanguage.GetString(strIdentification);

                if (strRes == null)
                {
                    //Ressource konnte NICHT gefunden werden
                    if (myLog != null)
                        myLog.Debug("Die Sprachressource '{0}' konnte nicht bezogen werden!", strIdentification);

                    // A missing resource, and any exception above, both leave the identifier
                    // itself as the result, so callers get the key back instead of null.
                    strRes = strIdentification;
                }
            }
            catch (Exception ex)
            {
                //Ueberpruefung bei der Programmentwicklung
                if (myLog != null)
                    myLog.Error("Die Sprachressource '{0}' konnte nicht bezogen werden!", ex, strIdentification);
            }

            return strRes;
        }

        public List<CultureInfo> getSupportedLanguages()
        {
            var rm = new ResourceManager(GetType().Namespace + ".Language", Assembly.GetExecutingAssembly());
            var cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);

            var supportCultures = new List<CultureInfo>();

            foreach (var culture in cultures)
            {
                // tryParents is false, so only cultures with their own resource set are counted,
                // not cultures that would fall back to a parent.
                var resourceSet = rm.GetResourceSet(culture, true, false);
                if (resourceSet == null) continue;
                // The invariant culture has an empty name; its neutral resources are reported as
                // English.
                if (culture.ToString() != "")
                { 
                    supportCultures.Add(culture);
                }
                else
                {
                    supportCultures.Add(new CultureInfo("en"));
                }

            }

            return supportCultures;

        }
    }
}
