using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Allows to work with enum definitions with descriptions.
    /// </summary>
    public class DescriptionEnumConverter : EnumConverter
    {
        public DescriptionEnumConverter(Type type)
            : base(type)
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        [SuppressMessage("Blocker Code Smell", "S2955", Justification = "At this point we do not know if value is a Type reference.")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // value must not be null, since GetType is called on it. Matching runs in three passes
            // of decreasing strictness: exact description, member name, then description
            // substring.
            if (value.GetType() == typeof(string))
            {
                // Only public static fields are scanned, which for an enum are exactly its
                // members. Each loop returns the first match in declaration order.
                foreach (var field in this.EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // Check for an exact description attribute
                    if ((string) value == GetDescriptionAttribute(field)?.Description)
                    {
                        return Enum.Parse(this.EnumType, field.Name);
                    }
                }

                // Check for a name via the base enum converter
                try
                {
                    // A failed name parse is swallowed so the looser substring pass can still run.
                    // Non-string input skips all three passes.
                    return base.ConvertFrom(context, culture, value);
                }
                catch { }

                // Check for a description attribute that contains the string
                foreach (var field in this.EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // The substring match is ordinal and case-sensitive. A short text can hit
                    // several descriptions, and the earliest member wins.
                    if (GetDescriptionAttribute(field)?.Description?.Contains((string)value) == true)
                    {
                        return Enum.Parse(this.EnumType, field.Name);
                    }
                }
            }

            // Fallback - maybe this even works when value is not of type string
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Note that here we should not bother checking if the value is of defined type become EnumConverter takes care of that.
                var enumValue = value as Enum;
                return GetDescription(enumValue);
            }

            // Fallback - maybe this even works when value is not of type string
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returns a description attribute's string if available otherwise the string represenation of the enum variable's value. 
        /// </summary>
        private static string GetDescription(Enum value)
        {
            // A combined flags value or an undefined number has no matching field, so GetField
            // returns null and the plain ToString text is used, e.g. an undefined 42 gives "42".
            var enumFieldInfo = value.GetType().GetField(value.ToString());
            var enumDescriptionAttribute = GetDescriptionAttribute(enumFieldInfo);
            return enumDescriptionAttribute == null ? value.ToString() : enumDescriptionAttribute.Description;
        }

        /// <summary>
        /// Gets the description attibute of the field. Returns null when the field is null or has no description attribute.
        /// </summary>
        [SuppressMessage("Style", "IDE0019:Use pattern matching", Justification = "Would look like shit with pattern matching.")]
        private static DescriptionAttribute GetDescriptionAttribute(FieldInfo field)
        {
            if (field != null)
            {
                var attributes = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                return attributes as DescriptionAttribute;
            }
            
            return null;
        }
    }

}
