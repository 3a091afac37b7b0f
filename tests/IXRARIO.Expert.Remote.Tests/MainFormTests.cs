/*
 * Drives the program's real WinForms windows and checks what they expose. The main form is shown,
 * and its tabs are clicked through tab strips found by walking its control tree; after each click
 * the caption, menus, status items, selected options object and hosted controls are checked. Other
 * tests run a progress dialog to its end, open and close grid context menus through Methods, and
 * fill in the about box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the program's singletons and its configuration file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IXRARIO.Expert.Remote.Tests
{
    public class MainFormTests
    {
        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Walks the tree in pre-order, with each child just before its own descendants. The
            // query is lazy, so the tree is read when the caller enumerates it and includes any
            // controls a click has just added or removed.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        private static void ClickTab(MainForm form, string text)
        {
            // Single throws unless exactly one IdentifiableTabStripButton across all strips has
            // this text, so each tab text must be unique over every strip.
            Descendants(form).OfType<TabStrip>().SelectMany(strip => strip.Items.OfType<IdentifiableTabStripButton>())
                             .Single(button => button.Text == text).PerformClick();
        }

        private static string[] Texts(object items)
        {
            // Expects the property to hold a ToolStripItem[]; any other type throws
            // InvalidCastException and fails the test.
            return ((ToolStripItem[])items).Select(item => item.Text).ToArray();
        }

        [Fact]
        public void OpensWithItsTabsAndATabPutsItsControlInTheMainWindow()
        {
            using (var form = new MainForm())
            {
                form.Show();
                ClickTab(form, "TTD");
                string[] tabs = Descendants(form).OfType<TabStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Select(item => item.Text).ToArray();
                // Sorting makes the check ignore how the four items are split over the strips and
                // in what order they appear.
                Assert.Equal(new[] { "Compare", "Search", "TTD", "TTR" }, tabs.OrderBy(text => text));

                ClickTab(form, "Search");
                Assert.Equal("IXRARIO TTD Service Client", form.MainCaption);
                Assert.Equal(new[] { "&File", "&Tools", "&Help" }, Texts(form.MainMenuItems));
                Assert.IsType<TTDSearchOptions>(form.SelectedObject);
                Assert.Equal("Disconnected", Texts(form.StatusControls)[0]);
                Assert.Single(Descendants(form).OfType<TTDSearchControl>());
                ToolStripItem[] searchStatus = (ToolStripItem[])form.StatusControls;

                ClickTab(form, "Compare");
                Assert.IsType<TTDCompareOptions>(form.SelectedObject);
                Assert.Contains("&Open", ((ToolStripMenuItem)((ToolStripItem[])form.MainMenuItems)[0]).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
                // Compare must bring its own first status item rather than keep the one Search
                // showed.
                Assert.NotSame(searchStatus[0], ((ToolStripItem[])form.StatusControls)[0]);
                Assert.Single(Descendants(form).OfType<TTDCompareControl>());

                ClickTab(form, "TTR");
                Assert.Equal("IXRARIO TTR Service Client", form.MainCaption);
                Assert.IsType<TTRSearchOptions>(form.SelectedObject);
                Assert.Single(Descendants(form).OfType<TTRControl>());
                Assert.Empty(Descendants(form).OfType<TTDControl>());

                // Back to TTD, which shows Compare again: its page navigator is hosted in the status strip again.
                ClickTab(form, "TTD");
                Assert.IsType<TTDCompareOptions>(form.SelectedObject);
                ToolStripControlHost navigatorHost = ((ToolStripItem[])form.StatusControls).OfType<ToolStripControlHost>().Single();
                // The strip holding the host must also be the parent of the navigator control, so
                // the navigator sits in the status strip and not in an earlier parent.
                Assert.Same(navigatorHost.GetCurrentParent(), navigatorHost.Control.Parent);
            }
        }

        [Fact]
        public void FileExitCloses()
        {
            // There is no using block because the test expects E&xit itself to dispose the form.
            var form = new MainForm();
            form.Show();

            ToolStripMenuItem fileMenu = (ToolStripMenuItem)((ToolStripItem[])form.MainMenuItems)[0];
            fileMenu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "E&xit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ProgressRunsItsWorkOffTheWindowThreadAndClosesWhenItIsDone()
        {
            // workThread starts equal to windowThread, so the last assert fails if the work never
            // ran or ran on the window thread.
            int windowThread = Thread.CurrentThread.ManagedThreadId, workThread = windowThread;
            bool done = false, shown = false;
            System.Action work = () => { Thread.Sleep(300); workThread = Thread.CurrentThread.ManagedThreadId; done = true; };
            using (var progress = new ProgressForm(0, work))
            {
                progress.Shown += (sender, args) => shown = true;
                // ShowDialog blocks until the form closes, so this test hangs unless ProgressForm
                // closes itself once the work is done.
                progress.ShowDialog();
            }

            Assert.True(shown);
            Assert.True(done);
            Assert.NotEqual(windowThread, workThread);
        }

        [Fact]
        public void AClosedContextMenuIsReleasedAndItsItemsShowInTheNext()
        {
            using (var form = new Form())
            using (var grid = new DataGridView() { ColumnCount = 1, Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                grid.Rows.Add("dia");
                form.Show();
                // The same array is passed to both menus, so the second menu must take over the
                // item that the first one held.
                var items = new ToolStripItem[] { new ToolStripMenuItem("Copy") };

                Methods.ShowCellContextMenu(grid, MouseButtons.Right, 0, 0, System.Drawing.Point.Empty, items, items);
                var cellMenu = (ToolStripDropDown)items[0].Owner;
                cellMenu.Close();
                // Lets the pending close messages run before the next menu opens and before the
                // disposal checks.
                Application.DoEvents();
                Methods.ShowRowContextMenu(grid, MouseButtons.Right, 0, System.Drawing.Point.Empty, items, items);
                var rowMenu = (ToolStripDropDown)items[0].Owner;
                rowMenu.Close();
                Application.DoEvents();

                Assert.True(cellMenu.IsDisposed);
                Assert.True(rowMenu.IsDisposed);
                // Both menus are disposed once closed, while the item they shared is not.
                Assert.False(items[0].IsDisposed);
            }
        }

        [Fact]
        public void AboutShowsTheProgramsProductVersionAndCopyright()
        {
            using (var about = new AboutForm())
            {
                about.InitializeInfo();
                string[] texts = Descendants(about).OfType<Label>().Select(label => label.Text).ToArray();

                Assert.Equal("About IXRARIO Expert Remote", about.Text);
                Assert.Contains("Version 1.0.0.0", texts);
                Assert.Contains("Copyright \u00a9 IXRARIO", texts);
            }
        }
    }
}
