/*
 * Lets a description come from a static string property of a resource type. Setting
 * LocalisationResourceType finds a property named by the constructor text, and the first
 * Description read copies that property's value in and caches it.
 */
using System;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    public class LocalisableDescriptionAttribute : DescriptionAttribute
    {
        private Type _localisationResourceType;
        private System.Reflection.PropertyInfo _localisationProperty;
        private bool _resolved = false;

        public LocalisableDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // After the first successful lookup, reads return the cached text without
                // reflection.
                if (!_resolved)
                {
                    if (_localisationProperty == null)
                    {
                        return base.Description;
                    }

                    // For a static property the target argument is ignored, so key "Unit" yields
                    // the static Unit property's value.
                    var str = (string)_localisationProperty.GetValue(_localisationProperty.DeclaringType, null);
                    DescriptionValue = str;

                    _resolved = true;
                }

                return base.Description;
            }
        }

        public Type LocalisationResourceType
        {
            get => _localisationResourceType;
            set
            {
                _localisationResourceType = value;

                // If no static property has this name, GetProperty returns null and Description
                // keeps returning the constructor text.
                _localisationProperty =
                    _localisationResourceType.GetProperty(Description,
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

                _resolved = false;
            }
        }
    }
}
