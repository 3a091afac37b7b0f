/*
 * Dialog that pages through index records for a set of topologies, showing one page in a grid and
 * the selected rows as formatted text in the pane below. The constructor builds the property
 * notifiers, context menus and navigator before binding them, then stores the connection and
 * paging arguments. AddContent seeds the navigator with offset, limit and total count and fills
 * the grid. Each navigation posts Methods.IndexTTD with fillDataGridView as its callback, which
 * rebuilds the grid and refreshes the bound label and enabled state. Selecting rows renders them
 * as RTF, grouped by their hidden ID column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
    public partial class TTDIndexesForm : Form
    {
        /// <summary>
        /// Starting offset and page size from the constructor; they reach the navigator only in
        /// AddContent.
        /// </summary>
        private int limit_ = 0;
        private int offset_ = 0;

        private Guid connectionID_ = Guid.Empty;

        private bool userRegistered_ = false;

        /// <summary>
        /// Snapshot of the topology source taken in the constructor and sent with every navigation
        /// request.
        /// </summary>
        private Guid[] topologyIdentifiers_ = null;

        /// <summary>
        /// Two menu variants handed to Methods.ShowCellContextMenu; the full one adds Select All,
        /// and both arrays hold the same copyMenuItem_ instance.
        /// </summary>
        private ToolStripItem[] contextMenuItems_ = null;
        private ToolStripItem[] fullContextMenuItems_ = null;
        private ToolStripMenuItem copyMenuItem_ = null;
        private ToolStripMenuItem viewMenuItem_ = null;
        private ToolStripMenuItem viewFullMenuItem_ = null;
        private ToolStripMenuItem viewSelectedMenuItem_ = null;
        private ToolStripMenuItem selectAllMenuItem_ = null;

        /// <summary>
        /// Both lambdas read fields when the notifiers evaluate them, not when they are created, so
        /// dataNavigator_ and userRegistered_ can still be unset when this runs.
        /// </summary>
        private void InitializePropertyNotifications()
        {
            navigationEnabled_ = new ConditionalPropertyChanged(() => userRegistered_);
            navigationInfo_ = new GeneratorPropertyChanged<string>
                (
                    () =>
                    {
                        // A total count below one shows only the no-results text, with no page
                        // numbers.
                        if (dataNavigator_.NavigationSettings.TotalCount < 1) return string.Format("{0}", "No results");
                        else if (!userRegistered_)
                        {
                            // Without registration the page counts are left out, e.g. 1 - 50 / 120
                            // record(s).
                            return string.Format("{0} - {1} / {2} record(s).",
                                                 dataNavigator_.NavigationInfo.PageStart,
                                                 dataNavigator_.NavigationInfo.PageEnd,
                                                 dataNavigator_.NavigationSettings.TotalCount);
                        }
                        // With PageStart 1, PageEnd 50, TotalCount 120, PageIndex 1 and PageCount
                        // 3 this reads 1 - 50 / 120 record(s); 1 / 3 page(s).
                        return string.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart,
                                             dataNavigator_.NavigationInfo.PageEnd,
                                             dataNavigator_.NavigationSettings.TotalCount,
                                             dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount);
                    }
                );
        }
        /// <summary>
        /// Must run after InitializePropertyNotifications and InitializeNavigationControls, which
        /// create the notifiers and dataNavigator_ used here; before them these fields are null.
        /// </summary>
        private void InitializeBindings()
        {
            dataNavigator_.DataBindings.Add("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName);
            indexesNavigationLabel.DataBindings.Add("Text", navigationInfo_, navigationInfo_.PropertyName);
        }
        private void InitializeContextMenuItems()
        {
            copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
            selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);

            // Built only after both items are created, so the arrays hold the items rather than
            // nulls.
            contextMenuItems_ = BuildContextMenuItems();
            fullContextMenuItems_ = BuildFullContextMenuItems();
        }
        /// <summary>
        /// The navigator is hosted in indexesNavigationStrip, and its Navigation event triggers the
        /// remote page requests.
        /// </summary>
        private void InitializeNavigationControls()
        {
            dataNavigator_ = new ToolStripNavigator();
            dataNavigator_.NavigationTextVisible = false;
            dataNavigator_.Navigation += dataNavigator_Navigation;

            indexesNavigationStrip.Items.AddRange(BuildNavigationControls());
        }
        private ToolStripItem[] BuildContextMenuItems()
        {
            return new ToolStripItem[]
            {
                copyMenuItem_,
                new ToolStripSeparator(),
            };
        }
        private ToolStripItem[] BuildFullContextMenuItems()
        {
            return new ToolStripItem[]
            {
                copyMenuItem_,
                new ToolStripSeparator(),
                selectAllMenuItem_,
            };
        }
        private ToolStripItem[] BuildNavigationControls()
        {
            return new ToolStripItem[]{
                new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_),
            };
        }

        private ToolStripNavigator dataNavigator_ = null;
        private ConditionalPropertyChanged navigationEnabled_ = null;
        private GeneratorPropertyChanged<string> navigationInfo_ = null; 

        /// <summary>
        /// Initialization order matters, see InitializeBindings. userRegistered_ is stored after
        /// binding; the bound values pick it up once fillDataGridView calls ResetProperty.
        /// topologySource is copied to an array once, so later changes to it are not seen, and a
        /// null source makes ToArray throw.
        /// </summary>
        public TTDIndexesForm(Guid connectionID, bool userRegistered, IEnumerable<Guid> topologySource, int offset, int limit)
        {
            InitializeComponent();

            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();            
            InitializeBindings();

            connectionID_ = connectionID;
            userRegistered_ = userRegistered;
            topologyIdentifiers_ = topologySource.ToArray();
            offset_ = offset;
            limit_ = limit;
        }

        private void copyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(indexesDataGridView);
        }
        private void selectAllMenu_Click(object sender, EventArgs args)
        {
            indexesDataGridView.SelectAll();
        }
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataNavigator_Navigation(object sender, NavigationEventArgs args)
        {            
            // BeginInvoke queues the call on this form's UI thread rather than running it inside
            // the navigator event. Methods.IndexTTD receives the form, the configured service URL,
            // connection, machine name, topology IDs, the requested position and page size, and
            // fillDataGridView wrapped as the callback for the total count and rows.
            BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.IndexTTD),
                this,
                InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL,
                connectionID_,
                Environment.MachineName,
                topologyIdentifiers_,
                args.Position,
                args.PageSize,
                DelegateHelper.FromAction<int, IEnumerable<object[]>>(fillDataGridView));
        }

        private void indexesDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs args)
        {
        }
        private void indexesDataGridView_SelectionChanged(object sender, EventArgs args)
        {
            DataGridView view = sender as DataGridView;
            if (object.ReferenceEquals(view, null)) return;

            Guid previousID = Guid.Empty;

            // Selected rows are sorted by grid index so the text follows grid order, not the order
            // of selection. Cell positions 0 to 7 follow the column layout set in
            // fillDataGridView, including hidden columns 0 and 3. Guid.Parse throws if cell 0 does
            // not hold a GUID string.
            var indexes = from row in view.SelectedRows.Cast<DataGridViewRow>()
                          orderby row.Index ascending
                          select new 
                                 {
                                      ID = Guid.Parse(Convert.ToString(row.Cells[0].Value)),
                                      Topology = row.Cells[1].Value,
                                      Timestamp = row.Cells[2].Value,
                                      NodeCount = Convert.ToString(row.Cells[3].Value),
                                      NodeOrder = row.Cells[4].Value,
                                      CS = row.Cells[5].Value,
                                      ES = row.Cells[6].Value,
                                      VS = row.Cells[7].Value
                                 } 
                          into row
                          select FormatIndex(ref previousID, row.ID, row.Topology, row.Timestamp, row.NodeCount, row.NodeOrder, row.CS, row.ES, row.VS);

            // The query is lazy; ToArray runs FormatIndex row by row in sorted order, which is
            // what lets previousID carry from one row to the next. An empty selection leaves only
            // the RTF header and closing brace, which empties the box.
            richTextBox.Rtf = "{\\rtf0\\ansi" + string.Join(string.Empty, indexes.ToArray()) + "}";
        }
        /// <summary>
        /// Emits RTF for one row, with previousID holding the ID of the row before. Consecutive
        /// rows sharing an ID get one header: IDs A, A, B give a header for A, two node blocks, a
        /// header for B and one node block.
        /// </summary>
        private string FormatIndex(ref Guid previousID, Guid currentID, object topology, object timestamp, string nodeCount, object nodeOrder, object cs, object es, object vs)
        {
            var builder = new StringBuilder();

            if (!currentID.Equals(previousID))
            {
                previousID = currentID;

                // \b and \b0 switch bold on and off around the topology, and \line breaks the
                // line.
                builder.AppendFormat(@"\b {0} \b0\line", topology);
                builder.AppendFormat(@"\ansi TS: {0}\line", timestamp);
                builder.AppendFormat(@"\ansi Node Count: {0}\line", nodeCount);
            }

            // Node details are written for every row, whether or not a header was emitted.
            builder.AppendFormat(@"\ansi Node: {0}\line", nodeOrder);
            builder.AppendFormat(@"\ansi CS: {0}\line", cs);
            builder.AppendFormat(@"\ansi ES: {0}\line", es);
            builder.AppendFormat(@"\ansi VS: {0}\line", vs);

            return builder.ToString();
        }
        private void indexesDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            // Passes both menu variants; the choice between them is left to
            // Methods.ShowCellContextMenu.
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, contextMenuItems_, fullContextMenuItems_);
        }
        private void indexesDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
        {
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
        }

        private void fillDataGridView(int totalCount, IEnumerable<object[]> dataCollection)
        {
            // Clears the previous page first; columns and header styles are then reapplied on
            // every call.
            indexesDataGridView.Rows.Clear();

            // After the first call the top-left cell carries the style assigned below, so later
            // pages reuse that same style object instead of building a new bold one.
            DataGridViewCellStyle headerStyle = indexesDataGridView.TopLeftHeaderCell.HasStyle ? indexesDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font(Font, FontStyle.Bold),
            };

            indexesDataGridView.TopLeftHeaderCell.Value = "Row";
            indexesDataGridView.TopLeftHeaderCell.Style = headerStyle;

            // Eight columns, matching the eight cell positions read in
            // indexesDataGridView_SelectionChanged; each values array added below becomes one row
            // laid out in this order.
            indexesDataGridView.ColumnCount = 8;

            // Columns 0 and 3 are hidden but still hold the ID and node count used by the text
            // pane.
            indexesDataGridView.Columns[0].Visible = false;
            indexesDataGridView.Columns[1].HeaderText = "Topology";
            indexesDataGridView.Columns[1].HeaderCell.Style = headerStyle;
            indexesDataGridView.Columns[2].HeaderText = "TS";
            indexesDataGridView.Columns[2].HeaderCell.Style = headerStyle;
            indexesDataGridView.Columns[3].Visible = false;
            indexesDataGridView.Columns[4].HeaderText = "Order";
            indexesDataGridView.Columns[4].HeaderCell.Style = headerStyle;
            indexesDataGridView.Columns[5].HeaderText = "CS";
            indexesDataGridView.Columns[5].HeaderCell.Style = headerStyle;
            indexesDataGridView.Columns[6].HeaderText = "ES";
            indexesDataGridView.Columns[6].HeaderCell.Style = headerStyle;
            indexesDataGridView.Columns[7].HeaderText = "VS";
            indexesDataGridView.Columns[7].HeaderCell.Style = headerStyle;

            dataCollection.ForEach(1, (index, values) =>
            {
                indexesDataGridView.Rows.Add(values);
            });

            // Resetting both notifiers makes the bound label and navigator re-read their values
            // for the new page and the current userRegistered_.
            navigationInfo_.ResetProperty();
            navigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// Settings are set before PrepareNavigation so it works from the constructor's offset and
        /// limit and this totalCount. The grid is filled afterwards so the label refresh sees the
        /// prepared navigator.
        /// </summary>
        public void AddContent(int totalCount, IEnumerable<object[]> dataCollection)
        {
            dataNavigator_.NavigationSettings.Offset = offset_;
            dataNavigator_.NavigationSettings.Limit = limit_;
            dataNavigator_.NavigationSettings.TotalCount = totalCount;

            dataNavigator_.NavigationManager.PrepareNavigation();

            fillDataGridView(totalCount, dataCollection);
        }
    }

    internal class CellValueEqualityComparer : IEquatable<object>
	{
        private object previousValue_ = null;
        public CellValueEqualityComparer()
        {
        }
        public virtual bool Equals(object value)
        {
            return false;
        }
	}
    
    #region IndexesViewEnumerable\IndexesViewEnumerator

    internal class IndexesViewEnumerable : IEnumerable<string>
    {
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IEnumerator<string> GetEnumerator()
        {
            return null;
        }
    }
    internal class IndexesViewEnumerator : IEnumerator<string>
    {
        private bool atBegin_ = true;
        private string nodeFormat_ = null;
        private string topologyFormat_ = null;

        private IEnumerator<DataGridViewRow> enumerator_ = null;
        private IEqualityComparer<DataGridViewRow> comparer_ = null;

        private DataGridViewRow previousRow_ = null;
        private DataGridViewRow currentRow_ = null;

        private StringBuilder viewBuilder_ = null;

        /// <summary>
        /// Throws ArgumentNullException on null; otherwise returns every cell value in cell order,
        /// hidden columns included.
        /// </summary>
        private object[] GetRowValues(DataGridViewRow sourceRow)
        {
            if (object.ReferenceEquals(sourceRow, null)) throw new ArgumentNullException("sourceRow");
            return sourceRow.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray();
        }

        public IndexesViewEnumerator(string topologyFormat, string nodeFormat, IEnumerator<DataGridViewRow> enumerator, IEqualityComparer<DataGridViewRow> comparer)
        {
            viewBuilder_ = new StringBuilder();

            topologyFormat_ = topologyFormat;
            nodeFormat_ = nodeFormat;
            enumerator_ = enumerator;
            comparer_ = comparer;
        }
        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }
        /// <summary>
        /// Disposes the wrapped enumerator, so this enumerator owns the one passed to its
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            enumerator_.Dispose();
        }
        public bool MoveNext()
        {
            if (object.ReferenceEquals(currentRow_, null))
            {
                if (!enumerator_.MoveNext()) return false;
            }
            currentRow_ = enumerator_.Current;
            return false;
        }
        private string GetCurrent(string content)
        {
            var builder = new StringBuilder();
            return builder.ToString();
        }
        public void Reset()
        {
            enumerator_.Reset();
        }
        public string Current
        {
            get { return null; }
        }
    }
    #endregion

    #region IndexesBuilderEnumerable\IndexesBuilderEnumerator

    internal class IndexesBuilderEnumerable : IEnumerable<string>
    {
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IEnumerator<string> GetEnumerator()
        {
            return null;
        }
    }
    #endregion
}
