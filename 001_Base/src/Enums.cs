/*
 * Maps enum values to and from text through reflection over the enum's fields, preferring
 * DisplayAttribute names.
 */
using System;

namespace Base
{
    public static class Enums
    {
        // This method returns a T type of enum from an enum field's value
        public static T GetEnumValue<T>(this object obj, bool caseInsensitive = true)
        {
            // Goes through ToString, so an enum value or its name both work. A null obj throws
            // NullReferenceException.
            return GetEnumValue<T>(obj.ToString(), caseInsensitive);
        }

        // This method returns a T type of enum from an enum field's value's string representation
        public static T GetEnumValue<T>(string name, bool caseInsensitive = true)
        {
            var stringComparison = caseInsensitive ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture;

            if (!typeof(T).IsEnum)
            {
                throw new InvalidOperationException();
            }
            // Non-enum T throws InvalidOperationException. For each field, an exact,
            // case-sensitive display-name match is tried before the field name, which follows
            // caseInsensitive. No match throws ArgumentOutOfRangeException.
            foreach (var field in typeof(T).GetFields())
            {
                var displayAttribute = Attribute.GetCustomAttribute(field, typeof(DisplayAttribute)) as DisplayAttribute;
                if (displayAttribute != null && displayAttribute.Name == name)
                {
                    return (T)field.GetValue(null);
                }

                if (field.Name.Equals(name, stringComparison))
                {
                    return (T)field.GetValue(null);
                }
            }
            throw new ArgumentOutOfRangeException("name");
        }

        public static string GetEnumDisplay<T>(T enumValue)
        {
            if (!typeof(T).IsEnum)
            {
                throw new InvalidOperationException();
            }
            foreach (var field in typeof(T).GetFields())
            {
                // Field names are compared with the value's ToString. A combined flags value or an
                // undefined number matches no field and falls through to its plain ToString.
                if (field.Name == enumValue.ToString())
                {
                    var displayAttribute = Attribute.GetCustomAttribute(field, typeof(DisplayAttribute)) as DisplayAttribute;
                    // An attribute without a Name falls back to the field name.
                    if (displayAttribute?.Name != null)
                    {
                        return displayAttribute.Name;
                    }
                    else
                    {
                        return field.Name;
                    }
                }
            }
            return enumValue.ToString();
        }
    }
}
