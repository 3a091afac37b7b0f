/*
 * Immutable event data for one navigation request: the starting record position, the number of
 * records to fetch, and the step that produced the request.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class NavigationEventArgs : EventArgs
    {
        private int position_ = 0;
        private int pageSize_ = 0;
        /// <summary>
        /// Stays PREPARE when the two-argument constructor is used, as NavigateToCurrentPage does.
        /// </summary>
        private NavigationStep step_ = NavigationStep.PREPARE;

        public NavigationEventArgs(int position, int pageSize)
        {
            position_ = position;
            pageSize_ = pageSize;
        }

        public NavigationEventArgs(int position, int pageSize, NavigationStep step)
            : this(position, pageSize)
        {
            step_ = step;
        }

        public int Position
        {
            get { return position_; }
        }

        public int PageSize
        {
            get { return pageSize_; }
        }

        public NavigationStep Step
        {
            get { return step_; }
        }
    }
}
