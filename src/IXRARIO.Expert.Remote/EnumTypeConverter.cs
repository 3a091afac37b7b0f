/*
 * Converts enum values to and from display strings. It prefers each field's DescriptionAttribute
 * text and falls back to the plain field name when a field has no description.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;

namespace IXRARIO.Expert.Remote
{
    internal class EnumTypeConverter : EnumConverter
    {
        /// <summary>
        /// 지정된 Context정보로 Value를 지정된 타입으로 컨버팅한다.
        /// </summary>
        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destType)
        {
            // Resolves the enum field from the value's name so its attributes can be read.
            // destType is never consulted, and both branches return a string.
            FieldInfo fi = EnumType.GetField(Enum.GetName(EnumType, value));
            DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(
                fi, typeof(DescriptionAttribute));

            if (dna != null)
                return dna.Description;
            else
                return Enum.GetName(EnumType, value);
        }

        public override object ConvertFrom(
            ITypeDescriptorContext context, CultureInfo culture,
            object value)
        {
            // Scans the public fields for a Description equal to the given text, using a
            // case-sensitive string.Compare. The first matching field wins.
            foreach (FieldInfo fi in EnumType.GetFields())
            {
                DescriptionAttribute dna =
                    (DescriptionAttribute)Attribute.GetCustomAttribute(
                        fi, typeof(DescriptionAttribute));

                if ((dna != null) && (string.Compare((string)value, dna.Description) == 0))
                    return Enum.Parse(EnumType, fi.Name);
            }

            // When no description matches, the text is parsed as a member name. For example, a
            // member Red described as "Red color" converts from either string.
            return Enum.Parse(EnumType, value.ToString());
        }

        /// <summary>
        /// Initializes a new instance of the EnumTypeConverter class.
        /// </summary>
        public EnumTypeConverter(Type enumType)
            : base(enumType)
        {
        }
    }
}
