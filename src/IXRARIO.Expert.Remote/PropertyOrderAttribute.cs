/*
 * Attribute holding an integer order that is given at construction and read back through Order.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Without an AttributeUsage, it may go on any target, once per target, and it is inherited.
    /// </summary>
    internal class PropertyOrderAttribute : Attribute
    {
        private int value_ = 0;

        public PropertyOrderAttribute(int order)
        {
            this.value_ = order;
        }

        public int Order
        {
            get
            {
                return this.value_;
            }
        }
    }
}
