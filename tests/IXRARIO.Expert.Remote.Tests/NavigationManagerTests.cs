/*
 * Checks NavigationManager's paging arithmetic by recording every NavigationEventArgs it passes to
 * its callback in pages_. After each NavigateTo, the test compares the event's step, zero-based
 * position and page size with the manager's one-based PageStart, PageEnd and PageIndex. xUnit
 * creates a new instance for each test, so pages_ starts empty each time. PrepareNavigation adds
 * no entry: the first NavigateTo lands in pages_[0].
 */
using System.Collections.Generic;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Expert.Remote.Tests
{
    public class NavigationManagerTests
    {
        private readonly List<NavigationEventArgs> pages_ = new List<NavigationEventArgs>();

        private NavigationManager Prepare(int totalCount, int limit)
        {
            var manager = new NavigationManager(pages_.Add) { Offset = 0, Limit = limit, TotalCount = totalCount };
            manager.PrepareNavigation();
            return manager;
        }

        private void AssertPage(NavigationManager manager, NavigationStep step, int position, int pageSize, int start, int end, int index)
        {
            manager.NavigateTo(step);
            NavigationEventArgs page = pages_[pages_.Count - 1];
            // Boxed as object[] so that the enum and the two ints compare in one assert.
            Assert.Equal(new object[] { step, position, pageSize }, new object[] { page.Step, page.Position, page.PageSize });
            Assert.Equal(new[] { start, end, index }, new[] { manager.PageStart, manager.PageEnd, manager.PageIndex });
        }

        [Fact]
        public void PagesThroughAShortLastPage()
        {
            NavigationManager manager = Prepare(25, 10);

            Assert.Equal(3, manager.PageCount);
            Assert.True(manager.IsFirstPage);
            Assert.Equal(new[] { 1, 10, 1 }, new[] { manager.PageStart, manager.PageEnd, manager.PageIndex });

            AssertPage(manager, NavigationStep.NEXT_PAGE, 10, 10, 11, 20, 2);
            AssertPage(manager, NavigationStep.NEXT_PAGE, 20, 10, 21, 25, 3);
            Assert.True(manager.IsLastPage);
            // LAST_PAGE on 25 items reports size 5 (25 − 20), while the NEXT_PAGE that reached the
            // same page reported the limit, 10.
            AssertPage(manager, NavigationStep.LAST_PAGE, 20, 5, 21, 25, 3);
            AssertPage(manager, NavigationStep.PREVIOUS_PAGE, 10, 10, 11, 20, 2);
            AssertPage(manager, NavigationStep.FIRST_PAGE, 0, 10, 1, 10, 1);
        }

        [Fact]
        public void StopsAtTheEnds()
        {
            NavigationManager manager = Prepare(25, 10);

            manager.NavigateTo(NavigationStep.PREVIOUS_PAGE);
            // PREVIOUS_PAGE from the first page is still raised, but turned into FIRST_PAGE at
            // position 0.
            Assert.Equal(NavigationStep.FIRST_PAGE, pages_[0].Step);
            Assert.Equal(0, pages_[0].Position);

            manager.NavigateTo(NavigationStep.LAST_PAGE);
            manager.NavigateTo(NavigationStep.NEXT_PAGE);
            Assert.Equal(NavigationStep.LAST_PAGE, pages_[2].Step);
            // NEXT_PAGE past the end becomes LAST_PAGE; it is pages_[2] because LAST_PAGE before
            // it was pages_[1].
            Assert.Equal(new[] { 20, 5 }, new[] { pages_[2].Position, pages_[2].PageSize });
        }

        [Fact]
        public void FullLastPageAndPrepare()
        {
            NavigationManager manager = Prepare(20, 10);

            Assert.Equal(2, manager.PageCount);
            // With 20 items the last page is full, so its size is 10 and it spans 11–20.
            AssertPage(manager, NavigationStep.LAST_PAGE, 10, 10, 11, 20, 2);

            manager.NavigateTo(NavigationStep.PREPARE);
            // PREPARE resets to position 0 with the full limit of 10 and is raised like any other
            // step.
            Assert.Equal(new object[] { NavigationStep.PREPARE, 0, 10 }, new object[] { pages_[1].Step, pages_[1].Position, pages_[1].PageSize });
        }
    }
}
