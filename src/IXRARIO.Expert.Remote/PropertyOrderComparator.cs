/*
 * Sort key for named properties that orders items by an integer rank first and by name second.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class PropertyOrderComparator : IComparable
    {
        private int order_ = 0;
        private string name_ = string.Empty;
        public PropertyOrderComparator(string name, int order)
        {
            name_ = name;
            order_ = order;
        }
        public string Name
        {
            get { return name_; }
        }
        /// <summary>
        /// Lower order_ sorts first, so order 1 against order 2 gives -1. Equal orders fall back to
        /// string.Compare on the names. obj must be a PropertyOrderComparator.
        /// </summary>
        public int CompareTo(object obj)
        {
            int otherOrder = ((PropertyOrderComparator)obj).order_;
            if (otherOrder == order_)
            {
                string otherName = ((PropertyOrderComparator)obj).name_;
                return string.Compare(name_, otherName);
            }
            else if (otherOrder > order_) return -1;
            return 1;
        }
    }
}
