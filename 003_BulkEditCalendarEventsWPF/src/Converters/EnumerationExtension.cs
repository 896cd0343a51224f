/*
 * A XAML markup extension that turns an enum type into an array of name and value items for list
 * controls. Values whose DisplayAttribute is marked Unlisted are left out. Each remaining value is
 * named by the attribute's Name, or by its enum identifier when there is no attribute.
 */
using Base;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Reflection;
using Avalonia.Markup.Xaml;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class EnumerationExtension : MarkupExtension
    {
        private Type enumType;
        public EnumerationExtension(Type enumType)
        {
            EnumType = enumType ?? throw new ArgumentNullException(nameof(enumType));
        }

        public Type EnumType
        {
            get
            {
                return enumType;
            }
            private set
            {
                if (enumType == value)
                    return;

                // A nullable enum is unwrapped, so typeof(Foo?) is stored as Foo. Any other type
                // that is not an enum throws.
                var underlyingType = Nullable.GetUnderlyingType(value) ?? value;

                if (underlyingType.IsEnum == false)
                    throw new ArgumentException("Type must be an Enum.");

                this.enumType = underlyingType;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The items come in the order given by Enum.GetValues, which sorts by underlying
            // value.
            return Enum.GetValues(EnumType).Cast<object>().Where(val => { var attr = GetDisplayAttribute(val); return attr == null ? true : !attr.Unlisted; }).Select(val => new EnumerationMember { Value = val, Name = GetDisplayName(val) }).ToArray(); ;
        }

        private DisplayAttribute GetDisplayAttribute(object enumValue)
        {
            var fieldInfo = EnumType.GetField(enumValue.ToString());
            return fieldInfo.GetCustomAttributes(typeof(Base.DisplayAttribute), false).FirstOrDefault() as Base.DisplayAttribute;
        }

        private string GetDisplayName(object enumValue)
        {
            var attr = GetDisplayAttribute(enumValue);
            return attr?.Name ?? enumValue.ToString();
        }

        /// <summary>
        /// ToString returns Name, so a control without an item template shows the display name
        /// instead of the type name.
        /// </summary>
        public class EnumerationMember
        {
            public string Name { get; set; }
            public object Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
