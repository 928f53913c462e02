/*
 * Extension methods that turn an enum value into text, either through the type converter
 * registered for its enum type or through the DisplayAttribute on its member.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Dradatia.MBusParser.Engine.Extensions.Enum
{
    public static class ExtensionsEnum
    {
        public static string ToStringTranslated(this System.Enum myEnum) { return TypeDescriptor.GetConverter(myEnum.GetType()).ConvertToString(myEnum); }

        public static string ToDisplayName(this System.Enum myEnum) { return myEnum.GetType().GetMember(myEnum.ToString()).First().GetCustomAttribute<DisplayAttribute>().Name; }
    }
}
