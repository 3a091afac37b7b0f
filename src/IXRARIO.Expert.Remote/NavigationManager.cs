/*
 * Tracks paging over TotalCount records shown Limit at a time, starting from Offset. Each move is
 * reported to a callback as a NavigationEventArgs carrying the new position and page size. Callers
 * set Limit, Offset and TotalCount, then call PrepareNavigation to reset the position and compute
 * the short last page, and only then call NavigateTo. The page-info properties are recomputed from
 * currentPosition_ on every read.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class NavigationManager : INavigationSettings, INavigationInfo, INavigationManager
    {
        /// <summary>
        /// Size of the partial last page, computed as totalCount_ % limit_; zero means the last
        /// page is full. Only PrepareNavigation sets it.
        /// </summary>
        protected int tail_ = 0;
        protected int limit_ = 0;
        protected int offset_ = 0;
        protected int totalCount_ = 0;
        protected int currentPosition_ = 0;
        protected Action<NavigationEventArgs> navigationCallback_ = null;

        public NavigationManager(Action<NavigationEventArgs> navigationCallback)
        {
            navigationCallback_ = navigationCallback;
        }

        public int Limit
        {
            get { return limit_; }
            set { limit_ = value; }
        }

        public int Offset
        {
            get { return offset_; }
            set { offset_ = value; }
        }

        public int TotalCount
        {
            get { return totalCount_; }
            set { totalCount_ = value; }
        }

        protected virtual int GetPageEnd()
        {
            if (IsLastPage) return totalCount_;
            return currentPosition_ + limit_;
        }

        protected virtual int GetPageStart()
        {
            return currentPosition_ + 1;
        }

        protected virtual int GetPageIndex()
        {
            if (IsFirstPage) return 1;
            else if (IsLastPage) return PageCount;
            // Example with offset 0: limit 10 and position 20 give page 20/10+1 = 3.
            return (currentPosition_ / limit_) + 1;
        }

        protected virtual int GetPageCount()
        {
            // Example: 25 records with limit 10 give a value of 2 and a tail of 5, so there are 3
            // pages. With 20 records the tail is 0 and the count stays 2. The result depends on
            // tail_ having been set by PrepareNavigation.
            int value = totalCount_ / limit_;
            if (tail_ > 0) return value + 1;
            return value;
        }

        public int PageEnd
        {
            get { return GetPageEnd(); }
        }

        public int PageStart
        {
            get { return GetPageStart(); }
        }

        public int PageIndex
        {
            get { return GetPageIndex(); }
        }

        public int PageCount
        {
            get { return GetPageCount(); }
        }

        public bool IsLastPage
        {
            // True when the records left from the current position fit in one page. For example, a
            // total of 25, limit 10 and position 20 leave 5 records, which is at most 10.
            get { return (totalCount_ - currentPosition_ <= limit_); }
        }

        public bool IsFirstPage
        {
            get { return currentPosition_ == offset_; }
        }


        protected virtual void NavigateToCurrentPage()
        {
            // Requests the page starting at offset_ without moving currentPosition_. The event
            // carries the default PREPARE step.
            navigationCallback_(new NavigationEventArgs(offset_, limit_));
        }

        protected virtual void NavigateToLastPage()
        {
            if (tail_ > 0)
            {
                // Example: 25 records with limit 10 give a tail of 5, so the last page starts at
                // 20 and requests 5 records.
                currentPosition_ = totalCount_ - tail_;
                navigationCallback_(new NavigationEventArgs(currentPosition_, tail_, NavigationStep.LAST_PAGE));
            }
            else
            {
                currentPosition_ = totalCount_ - limit_;
                navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.LAST_PAGE));
            }
        }

        protected virtual void NavigateToNextPage()
        {
            currentPosition_ += limit_;
            // A step that lands at or past TotalCount is redirected to the last page. For example,
            // moving from 20 with 25 records lands on 30, which falls back to 20.
            if (currentPosition_ >= totalCount_)
            {
                NavigateToLastPage();
                return;
            }

            navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.NEXT_PAGE));
        }

        protected virtual void NavigateToFirstPage()
        {
            currentPosition_ = offset_;
            navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.FIRST_PAGE));
        }

        protected virtual void NavigateToPreviousPage()
        {
            currentPosition_ -= limit_;
            // Stepping back before Offset snaps to the first page instead of requesting a position
            // ahead of the offset.
            if (currentPosition_ < offset_)
            {
                NavigateToFirstPage();
                return;
            }

            navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.PREVIOUS_PAGE));
        }

        #region INavigationManager Members

        public virtual void PrepareNavigation()
        {
            currentPosition_ = offset_;
            // Must run after TotalCount and Limit are set, because tail_ feeds both GetPageCount
            // and NavigateToLastPage.
            tail_ = totalCount_ % limit_;
        }

        public virtual void NavigateTo(NavigationStep step)
        {
            switch (step)
            {
                case NavigationStep.FIRST_PAGE: NavigateToFirstPage(); break;
                case NavigationStep.PREVIOUS_PAGE: NavigateToPreviousPage(); break;
                case NavigationStep.NEXT_PAGE: NavigateToNextPage(); break;
                case NavigationStep.LAST_PAGE: NavigateToLastPage(); break;
                // Any other step, including PREPARE, requests the page at offset_ again without
                // changing the position.
                default: NavigateToCurrentPage(); break;
            }
        }
        #endregion
    }
}
