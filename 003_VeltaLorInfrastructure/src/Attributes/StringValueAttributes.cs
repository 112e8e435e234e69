/*
 * Lets enum members carry a text value through StringValueAttribute and maps between members and
 * that text in both directions. Also declares an empty marker attribute.
 */
using System;
using System.Windows;

namespace VeltaLor.Infrastructure.Attributes
{
    public static class EnumExtensioncs
    {
        public static string GetStringValue(this Enum value)
        {
            var type = value.GetType();
            var field = type.GetField(value.ToString());
            // Only the first attribute counts; the result is null when the member has none.
            var attributes = field.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];

            // Return the first if there was a match.
            return attributes.Length == 0 ? null : attributes[0].StringValue;
        }

        public static Enum ParseEnum(Type enumType, string stringValue)
        {
            // Walks the members in value order and returns the first whose text matches
            // case-insensitively, so "BUY" matches a member marked "buy". Returns null when none
            // match.
            foreach (Enum value in Enum.GetValues(enumType))
            {
                var compareString = value.GetStringValue();
                if (compareString != null && compareString.ToLower() == stringValue.ToLower())
                    return value;

            }

            return null;
        }
    }

    public class StringValueAttribute : Attribute
    {
        public string StringValue { get; protected set; }
        public StringValueAttribute(string value)
        {
            StringValue = value;
        }

    }

    /// <summary>
    /// A marker attribute with no data that may be placed on any target.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CoreModuleAttribute : Attribute
    {
        public CoreModuleAttribute()
        {
        }
    }
}
