/*
 * Returns the text of an enum value's DisplayText attribute, or its ToString name when the
 * matching field has no attribute or doesn't exist.
 */
using System;
using System.Reflection;

namespace J5.Extensions
{
    public static class EnumExtensions
    {
        public static string ToDescription(this Enum value)
        {
            var displayText = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayText>();
            return displayText == null ? value.ToString() : displayText.Text;
        }
    }
}
