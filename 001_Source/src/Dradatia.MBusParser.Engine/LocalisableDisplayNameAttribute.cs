/*
 * Lets a display name come from a static string property of a resource type. The constructor text
 * serves as a key that LocalisationResourceType resolves to a property, whose value replaces the
 * name on first read and is then cached.
 */
using System;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    public class LocalisableDisplayNameAttribute : DisplayNameAttribute
    {
        private Type _localisationResourceType;
        private System.Reflection.PropertyInfo _localisationProperty;
        private bool _resolved = false;

        public LocalisableDisplayNameAttribute(string displayName) : base(displayName)
        {
        }

        public override string DisplayName
        {
            get
            {
                if (!_resolved)
                {
                    // With no resource type set, or no matching property, the constructor text is
                    // the display name.
                    if (_localisationProperty == null)
                    {
                        return base.DisplayName;
                    }

                    var str = (string)_localisationProperty.GetValue(_localisationProperty.DeclaringType, null);
                    // Storing into DisplayNameValue lets base.DisplayName return the localised
                    // text.
                    DisplayNameValue = str;

                    _resolved = true;
                }

                return base.DisplayName;
            }
        }

        public Type LocalisationResourceType
        {
            get => _localisationResourceType;
            set
            {
                _localisationResourceType = value;

                _localisationProperty =
                    _localisationResourceType.GetProperty(DisplayName,
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

                // Clearing the flag makes the next read fetch from the new resource type.
                _resolved = false;
            }
        }
    }
}
