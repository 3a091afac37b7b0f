/*
 * Int32 converter that offers the fixed values 10, 20, 50, 75 and 100 as standard values and marks
 * them exclusive, so a property grid shows a drop-down limited to that list.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Collections;
    using System.ComponentModel;

    class LimitTypeConverter : Int32Converter
    {
        private ArrayList values_ = new ArrayList { 10, 20, 50, 75, 100 };

        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(values_);
        }
    }
}
