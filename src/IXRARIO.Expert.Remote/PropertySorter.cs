/*
 * Type converter that makes an object expandable in a property grid and orders its properties by
 * PropertyOrderAttribute.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    internal class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            ArrayList orderList = new ArrayList();
            ArrayList orderComparators = new ArrayList();
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attr = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attr != null)
                {
                    PropertyOrderAttribute poAttr = (PropertyOrderAttribute)attr;
                    orderComparators.Add(new PropertyOrderComparator(pd.Name, poAttr.Order));
                }
                else
                    orderComparators.Add(new PropertyOrderComparator(pd.Name, 0));
            }
            // Sorts the entries with PropertyOrderComparator's own comparison; the resulting name
            // order then drives pdc.Sort.
            orderComparators.Sort();
            foreach (PropertyOrderComparator poComparator in orderComparators)
                orderList.Add(poComparator.Name);
            // Every property name appears in the list, so the collection comes back entirely in
            // the sorted order.
            return pdc.Sort((string[])orderList.ToArray(typeof(string)));
        }
    }
}
