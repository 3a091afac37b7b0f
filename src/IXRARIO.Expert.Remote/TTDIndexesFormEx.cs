/*
 * Shows a dialog with two paged grids: index rows for a fixed set of topology identifiers on top,
 * and node rows for the index rows the user picks below it. The constructor builds the controls,
 * then the property notifiers, context menus, navigators and bindings, and only then stores the
 * connection, registration flag, identifiers, offset and limit. The caller fills the first index
 * page through AddContent. Later page moves on either navigator raise Navigation, which queues a
 * Methods call on the form with a callback that refills the matching grid. After each fill the
 * label and enabled notifiers are reset so the bound label text and navigator state refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public class TTDIndexesFormEx : Form
    {
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel formPanel;
        private System.Windows.Forms.Panel indexPanel;
        private System.Windows.Forms.DataGridView indexDataGridView;
        private System.Windows.Forms.TableLayoutPanel indexNavigationLayoutPanel;
        private System.Windows.Forms.ToolStrip indexNavigationStrip;
        private System.Windows.Forms.Panel indexNavigationLablePanel;
        private System.Windows.Forms.Label indexSeparatorLabel;
        private System.Windows.Forms.Label indexNavigationLabel;
        private CollapsibleSplitter collapsibleSplitter;
        private System.Windows.Forms.Panel nodePanel;
        private System.Windows.Forms.DataGridView nodeDataGridView;
        private System.Windows.Forms.TableLayoutPanel nodeNavigationLayoutPanel;
        private System.Windows.Forms.Panel nodeNavigationLabelPanel;
        private System.Windows.Forms.Label nodeNavigationLabel;
        private System.Windows.Forms.Label nodeSeparatorLabel;
        private System.Windows.Forms.ToolStrip nodeNavigationStrip;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Page limit given to the constructor; copied into a navigator's settings each time
        /// AddContent or the Retrieve Node(s) menu starts a fresh listing.
        /// </summary>
        private int limit_ = 0;

        /// <summary>
        /// Starting offset, copied into navigator settings the same way as limit_.
        /// </summary>
        private int offset_ = 0;

        private Guid connectionID_ = Guid.Empty;

        /// <summary>
        /// Decides whether both navigators are enabled and whether the labels add page numbers; the
        /// notifier lambdas read it each time they are evaluated.
        /// </summary>
        private bool userRegistered_ = false;

        /// <summary>
        /// Index GUIDs read from the selected index rows; stays null until Retrieve Node(s) is
        /// first chosen, and is passed with every node page request.
        /// </summary>
        private Guid[] indexIdentifiers_ = null;

        /// <summary>
        /// Snapshot of the topology source, taken once with ToArray so later page requests reuse
        /// the same identifiers.
        /// </summary>
        private Guid[] topologyIdentifiers_ = null;

        /// <summary>
        /// The short and full menu arrays for each grid share the same menu item objects; only the
        /// separators are new, and the full arrays add Select All.
        /// </summary>
        private ToolStripItem[] nodeMenuItems_ = null;

        private ToolStripItem[] fullNodeMenuItems_ = null;

        private ToolStripItem[] indexMenuItems_ = null;

        private ToolStripItem[] fullIndexMenuItems_ = null;

        private ToolStripMenuItem nodeCopyMenuItem_ = null;

        private ToolStripMenuItem nodeSelectAllMenuItem_ = null;

        private ToolStripMenuItem indexCopyMenuItem_ = null;

        private ToolStripMenuItem indexNodeMenuItem_ = null;

        private ToolStripMenuItem indexSelectAllMenuItem_ = null;

        private ToolStripNavigator nodeDataNavigator_ = null;

        private ToolStripNavigator indexDataNavigator_ = null;

        private ConditionalPropertyChanged nodeNavigationEnabled_ = null;

        private GeneratorPropertyChanged<string> nodeNavigationInfo_ = null;

        private ConditionalPropertyChanged indexNavigationEnabled_ = null;

        private GeneratorPropertyChanged<string> indexNavigationInfo_ = null;

        /// <summary>
        /// The Initialize calls depend on their order: the menu arrays capture the items created
        /// just before them, and InitializeBindings needs both the notifiers and the navigators to
        /// exist already.
        /// </summary>
        public TTDIndexesFormEx(Guid connectionID, bool userRegistered, IEnumerable<Guid> topologySource, int offset, int limit)
        {
            InitializeComponent();

            InitializePropertyNotifications();

            InitializeContextMenuItems();

            InitializeNavigationControls();

            InitializeBindings();

            connectionID_ = connectionID;

            userRegistered_ = userRegistered;

            // Enumerates the source once; a null source throws here, after the controls are
            // already built.
            topologyIdentifiers_ = topologySource.ToArray();

            offset_ = offset;

            limit_ = limit;
        }

        private void closeButton_Click(object sender, EventArgs args)
        {
            Close();
        }

        private void indexNodeMenu_Click(object sender, EventArgs args)
        {
            // Each Retrieve Node(s) resets node paging to the constructor's offset and limit, so a
            // new selection does not keep the previous page position.
            nodeDataNavigator_.NavigationSettings.Offset = offset_;

            nodeDataNavigator_.NavigationSettings.Limit = limit_;

            // Column 0 is the hidden column that each fill loads with the first element of every
            // row array; its text must parse as a GUID or Guid.Parse throws.
            indexIdentifiers_ = indexDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();

            // The node handler treats the PREPARE step as the signal to record the new total count
            // and prepare paging.
            nodeDataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
        }

        private void indexCopyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(indexDataGridView);
        }

        private void indexSelectAllMenu_Click(object sender, EventArgs args)
        {
            indexDataGridView.SelectAll();
        }

        private void nodeCopyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(nodeDataGridView);
        }

        private void nodeSelectAllMenu_Click(object sender, EventArgs args)
        {
            nodeDataGridView.SelectAll();
        }

        private void nodeDataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            // BeginInvoke queues Methods.IndexNodeTTD on this form's thread with the values as
            // they stand now, including indexIdentifiers_, the page position and size, and a
            // callback that rebuilds the node grid.
            this.BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.IndexNodeTTD),
                this,
                InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL,
                connectionID_,
                Environment.MachineName,
                indexIdentifiers_,
                args.Position,
                args.PageSize,
                DelegateHelper.FromAction<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
                {
                    // Rows are cleared before any branch, so an empty result never leaves the
                    // previous page visible.
                    this.nodeDataGridView.Rows.Clear();

                    // Only the PREPARE step changes the total and prepares navigation; plain page
                    // moves keep the count set earlier.
                    if (args.Step == NavigationStep.PREPARE)
                    {
                        this.nodeDataNavigator_.NavigationSettings.TotalCount = totalCount;

                        this.nodeDataNavigator_.NavigationManager.PrepareNavigation();
                    }

                    // A count below one also clears the columns and stores the count, whatever the
                    // step, so the label generator reports "No results".
                    if (totalCount < 1)
                    {
                        this.nodeDataGridView.Columns.Clear();

                        this.nodeDataNavigator_.NavigationSettings.TotalCount = totalCount;

                        MessageBox.Show(this, "There are no result records.", "Index(es) Node(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The first fill assigns this style to the top-left cell, so later fills
                        // find HasStyle true and reuse it instead of building another bold font.
                        var headerStyle = this.nodeDataGridView.TopLeftHeaderCell.HasStyle ? this.nodeDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle()
                        {
                            Alignment = DataGridViewContentAlignment.MiddleCenter,
                            Font = new Font(Font, FontStyle.Bold)
                        };

                        this.nodeDataGridView.TopLeftHeaderCell.Value = "Row";

                        this.nodeDataGridView.TopLeftHeaderCell.Style = headerStyle;

                        // Setting ColumnCount to 6 keeps existing columns and adds or removes
                        // columns to reach that count; the headers and styles are then applied
                        // again on every page.
                        this.nodeDataGridView.ColumnCount = 6;

                        this.nodeDataGridView.Columns[0].Visible = false;

                        this.nodeDataGridView.Columns[1].HeaderText = "Name";

                        this.nodeDataGridView.Columns[1].HeaderCell.Style = headerStyle;

                        this.nodeDataGridView.Columns[2].HeaderText = "Order";

                        this.nodeDataGridView.Columns[2].HeaderCell.Style = headerStyle;

                        this.nodeDataGridView.Columns[3].HeaderText = "CS";

                        this.nodeDataGridView.Columns[3].HeaderCell.Style = headerStyle;

                        this.nodeDataGridView.Columns[4].HeaderText = "ES";

                        this.nodeDataGridView.Columns[4].HeaderCell.Style = headerStyle;

                        this.nodeDataGridView.Columns[5].HeaderText = "VS";

                        this.nodeDataGridView.Columns[5].HeaderCell.Style = headerStyle;

                        // Each values array becomes one row, filling the six columns in order, and
                        // its first element lands in the hidden ID column.
                        dataCollection.ForEach(1, (index, values) => this.nodeDataGridView.Rows.Add(values));
                    }

                    // Resetting both notifiers after the grid is filled lets the bound label and
                    // navigator read the updated counts and page positions.
                    this.nodeNavigationInfo_.ResetProperty();

                    this.nodeNavigationEnabled_.ResetProperty();
                }));
        }

        /// <summary>
        /// Works like the node handler but sends topologyIdentifiers_ to Methods.IndexTTD and
        /// always refills through fillIndexDataGridView, with no PREPARE or empty-result branch.
        /// </summary>
        private void indexDataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            this.BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.IndexTTD),
                this,
                InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL,
                connectionID_,
                Environment.MachineName,
                topologyIdentifiers_,
                args.Position,
                args.PageSize,
                DelegateHelper.FromAction<int, IEnumerable<object[]>>(fillIndexDataGridView));
        }

        private void indexDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Passes the navigator's PageStart so the drawn row header can reflect where the page
            // sits within all results.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, indexDataNavigator_.NavigationInfo.PageStart);
        }

        private void indexDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            // Hands over both the short and the full index menu; Methods.ShowCellContextMenu
            // decides which one to show for the clicked cell and button.
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, indexMenuItems_, fullIndexMenuItems_);
        }

        private void nodeDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
        {
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, nodeDataNavigator_.NavigationInfo.PageStart);
        }

        private void nodeDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, nodeMenuItems_, fullNodeMenuItems_);
        }

        /// <summary>
        /// Shared by AddContent and by later index page moves; the total count is recorded by
        /// AddContent or the navigator, not by this method.
        /// </summary>
        private void fillIndexDataGridView(int totalCount, IEnumerable<object[]> dataCollection)
        {
            this.indexDataGridView.Rows.Clear();

            var headerStyle = this.indexDataGridView.TopLeftHeaderCell.HasStyle ? this.indexDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font(Font, FontStyle.Bold)
            };

            this.indexDataGridView.TopLeftHeaderCell.Value = "Row";

            this.indexDataGridView.TopLeftHeaderCell.Style = headerStyle;

            // Four columns: column 0 is hidden and holds the ID that indexNodeMenu_Click parses;
            // the other three are visible.
            this.indexDataGridView.ColumnCount = 4;

            this.indexDataGridView.Columns[0].Visible = false;

            this.indexDataGridView.Columns[1].HeaderText = "Name";

            this.indexDataGridView.Columns[1].HeaderCell.Style = headerStyle;

            this.indexDataGridView.Columns[2].HeaderText = "TS";

            this.indexDataGridView.Columns[2].HeaderCell.Style = headerStyle;

            this.indexDataGridView.Columns[3].HeaderText = "Node Count";

            this.indexDataGridView.Columns[3].HeaderCell.Style = headerStyle;

            dataCollection.ForEach(1, (index, values) => this.indexDataGridView.Rows.Add(values));

            indexNavigationInfo_.ResetProperty();

            indexNavigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// Public entry point for the first index page: settings are filled and PrepareNavigation
        /// runs before the grid fill, because the fill resets the label notifier, which reads
        /// PageStart, PageEnd and TotalCount.
        /// </summary>
        public void AddContent(int totalCount, IEnumerable<object[]> dataCollection)
        {
            indexDataNavigator_.NavigationSettings.Offset = offset_;

            indexDataNavigator_.NavigationSettings.Limit = limit_;

            indexDataNavigator_.NavigationSettings.TotalCount = totalCount;

            indexDataNavigator_.NavigationManager.PrepareNavigation();

            fillIndexDataGridView(totalCount, dataCollection);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the navigators and menu items created
            // in code are not added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// formPanel holds indexPanel, which fills the space, with the collapsible splitter and
        /// nodePanel docked at the bottom; the splitter's ControlToHide is nodePanel, so collapsing
        /// it gives the whole area to the index grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.closeButton = new System.Windows.Forms.Button();
            this.formPanel = new System.Windows.Forms.Panel();
            this.indexPanel = new System.Windows.Forms.Panel();
            this.indexDataGridView = new System.Windows.Forms.DataGridView();
            this.indexNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.indexNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.indexNavigationLablePanel = new System.Windows.Forms.Panel();
            this.indexSeparatorLabel = new System.Windows.Forms.Label();
            this.indexNavigationLabel = new System.Windows.Forms.Label();
            this.nodePanel = new System.Windows.Forms.Panel();
            this.nodeDataGridView = new System.Windows.Forms.DataGridView();
            this.nodeNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.nodeNavigationLabelPanel = new System.Windows.Forms.Panel();
            this.nodeNavigationLabel = new System.Windows.Forms.Label();
            this.nodeSeparatorLabel = new System.Windows.Forms.Label();
            this.nodeNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.collapsibleSplitter = new IXRARIO.Expert.Remote.CollapsibleSplitter();
            this.formPanel.SuspendLayout();
            this.indexPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).BeginInit();
            this.indexNavigationLayoutPanel.SuspendLayout();
            this.indexNavigationLablePanel.SuspendLayout();
            this.nodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nodeDataGridView)).BeginInit();
            this.nodeNavigationLayoutPanel.SuspendLayout();
            this.nodeNavigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(578, 427);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // formPanel
            // 
            this.formPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formPanel.Controls.Add(this.indexPanel);
            this.formPanel.Controls.Add(this.collapsibleSplitter);
            this.formPanel.Controls.Add(this.nodePanel);
            this.formPanel.Location = new System.Drawing.Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new System.Drawing.Size(665, 421);
            this.formPanel.TabIndex = 2;
            // 
            // indexPanel
            // 
            this.indexPanel.Controls.Add(this.indexDataGridView);
            this.indexPanel.Controls.Add(this.indexNavigationLayoutPanel);
            this.indexPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexPanel.Location = new System.Drawing.Point(0, 0);
            this.indexPanel.Name = "indexPanel";
            this.indexPanel.Size = new System.Drawing.Size(665, 261);
            this.indexPanel.TabIndex = 2;
            // 
            // indexDataGridView
            // 
            this.indexDataGridView.AllowUserToAddRows = false;
            this.indexDataGridView.AllowUserToDeleteRows = false;
            this.indexDataGridView.AllowUserToResizeRows = false;
            this.indexDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.indexDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.indexDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.indexDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexDataGridView.Location = new System.Drawing.Point(0, 0);
            this.indexDataGridView.Name = "indexDataGridView";
            this.indexDataGridView.ReadOnly = true;
            this.indexDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.indexDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexDataGridView.Size = new System.Drawing.Size(665, 236);
            this.indexDataGridView.TabIndex = 1;
            this.indexDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseClick);
            this.indexDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.indexDataGridView_RowPostPaint);
            // 
            // indexNavigationLayoutPanel
            // 
            this.indexNavigationLayoutPanel.ColumnCount = 2;
            this.indexNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.indexNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.indexNavigationLayoutPanel.Controls.Add(this.indexNavigationStrip, 1, 0);
            this.indexNavigationLayoutPanel.Controls.Add(this.indexNavigationLablePanel, 0, 0);
            this.indexNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexNavigationLayoutPanel.Location = new System.Drawing.Point(0, 236);
            this.indexNavigationLayoutPanel.Name = "indexNavigationLayoutPanel";
            this.indexNavigationLayoutPanel.RowCount = 1;
            this.indexNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexNavigationLayoutPanel.Size = new System.Drawing.Size(665, 25);
            this.indexNavigationLayoutPanel.TabIndex = 0;
            // 
            // indexNavigationStrip
            // 
            this.indexNavigationStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexNavigationStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.indexNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.indexNavigationStrip.Location = new System.Drawing.Point(563, 3);
            this.indexNavigationStrip.Name = "indexNavigationStrip";
            this.indexNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.indexNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.indexNavigationStrip.TabIndex = 2;
            // 
            // indexNavigationLablePanel
            // 
            this.indexNavigationLablePanel.Controls.Add(this.indexSeparatorLabel);
            this.indexNavigationLablePanel.Controls.Add(this.indexNavigationLabel);
            this.indexNavigationLablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexNavigationLablePanel.Location = new System.Drawing.Point(3, 3);
            this.indexNavigationLablePanel.Name = "indexNavigationLablePanel";
            this.indexNavigationLablePanel.Size = new System.Drawing.Size(557, 22);
            this.indexNavigationLablePanel.TabIndex = 3;
            // 
            // indexSeparatorLabel
            // 
            this.indexSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.indexSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexSeparatorLabel.Location = new System.Drawing.Point(0, 21);
            this.indexSeparatorLabel.Name = "indexSeparatorLabel";
            this.indexSeparatorLabel.Size = new System.Drawing.Size(557, 1);
            this.indexSeparatorLabel.TabIndex = 0;
            // 
            // indexNavigationLabel
            // 
            this.indexNavigationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.indexNavigationLabel.Location = new System.Drawing.Point(0, 0);
            this.indexNavigationLabel.Name = "indexNavigationLabel";
            this.indexNavigationLabel.Size = new System.Drawing.Size(557, 22);
            this.indexNavigationLabel.TabIndex = 4;
            this.indexNavigationLabel.Text = "indexNavigationLabel";
            this.indexNavigationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nodePanel
            // 
            this.nodePanel.Controls.Add(this.nodeDataGridView);
            this.nodePanel.Controls.Add(this.nodeNavigationLayoutPanel);
            this.nodePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nodePanel.Location = new System.Drawing.Point(0, 269);
            this.nodePanel.Name = "nodePanel";
            this.nodePanel.Size = new System.Drawing.Size(665, 152);
            this.nodePanel.TabIndex = 0;
            // 
            // nodeDataGridView
            // 
            this.nodeDataGridView.AllowUserToAddRows = false;
            this.nodeDataGridView.AllowUserToDeleteRows = false;
            this.nodeDataGridView.AllowUserToResizeRows = false;
            this.nodeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.nodeDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nodeDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.nodeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.nodeDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.nodeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeDataGridView.Location = new System.Drawing.Point(0, 25);
            this.nodeDataGridView.Name = "nodeDataGridView";
            this.nodeDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.nodeDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.nodeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.nodeDataGridView.Size = new System.Drawing.Size(665, 127);
            this.nodeDataGridView.TabIndex = 1;
            this.nodeDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.nodeDataGridView_CellMouseClick);
            this.nodeDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.nodeDataGridView_RowPostPaint);
            // 
            // nodeNavigationLayoutPanel
            // 
            this.nodeNavigationLayoutPanel.ColumnCount = 2;
            this.nodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.nodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.nodeNavigationLayoutPanel.Controls.Add(this.nodeNavigationLabelPanel, 0, 0);
            this.nodeNavigationLayoutPanel.Controls.Add(this.nodeNavigationStrip, 1, 0);
            this.nodeNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nodeNavigationLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.nodeNavigationLayoutPanel.Name = "nodeNavigationLayoutPanel";
            this.nodeNavigationLayoutPanel.RowCount = 1;
            this.nodeNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.nodeNavigationLayoutPanel.Size = new System.Drawing.Size(665, 25);
            this.nodeNavigationLayoutPanel.TabIndex = 0;
            // 
            // nodeNavigationLabelPanel
            // 
            this.nodeNavigationLabelPanel.Controls.Add(this.nodeNavigationLabel);
            this.nodeNavigationLabelPanel.Controls.Add(this.nodeSeparatorLabel);
            this.nodeNavigationLabelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeNavigationLabelPanel.Location = new System.Drawing.Point(3, 3);
            this.nodeNavigationLabelPanel.Name = "nodeNavigationLabelPanel";
            this.nodeNavigationLabelPanel.Size = new System.Drawing.Size(557, 24);
            this.nodeNavigationLabelPanel.TabIndex = 1;
            // 
            // nodeNavigationLabel
            // 
            this.nodeNavigationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeNavigationLabel.Location = new System.Drawing.Point(0, 1);
            this.nodeNavigationLabel.Name = "nodeNavigationLabel";
            this.nodeNavigationLabel.Size = new System.Drawing.Size(557, 23);
            this.nodeNavigationLabel.TabIndex = 3;
            this.nodeNavigationLabel.Text = "nodesNavigationLabel";
            this.nodeNavigationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nodeSeparatorLabel
            // 
            this.nodeSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nodeSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nodeSeparatorLabel.Location = new System.Drawing.Point(0, 0);
            this.nodeSeparatorLabel.Name = "nodeSeparatorLabel";
            this.nodeSeparatorLabel.Size = new System.Drawing.Size(557, 1);
            this.nodeSeparatorLabel.TabIndex = 0;
            // 
            // nodeNavigationStrip
            // 
            this.nodeNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nodeNavigationStrip.Location = new System.Drawing.Point(563, 0);
            this.nodeNavigationStrip.Name = "nodeNavigationStrip";
            this.nodeNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.nodeNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.nodeNavigationStrip.TabIndex = 2;
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.AnimationDelay = 20;
            this.collapsibleSplitter.AnimationStep = 20;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter.ControlToHide = this.nodePanel;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter.ExpandParentForm = false;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 261);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 1;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.UseAnimations = true;
            this.collapsibleSplitter.VisualStyle = IXRARIO.Expert.Remote.VisualStyles.DoubleDots;
            // 
            // TTDIndexesFormEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 462);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.formPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTDIndexesFormEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTD Index(es)";
            this.formPanel.ResumeLayout(false);
            this.indexPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).EndInit();
            this.indexNavigationLayoutPanel.ResumeLayout(false);
            this.indexNavigationLayoutPanel.PerformLayout();
            this.indexNavigationLablePanel.ResumeLayout(false);
            this.nodePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nodeDataGridView)).EndInit();
            this.nodeNavigationLayoutPanel.ResumeLayout(false);
            this.nodeNavigationLayoutPanel.PerformLayout();
            this.nodeNavigationLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These lambdas read the navigators, which InitializeNavigationControls creates later;
        /// that is fine as long as nothing evaluates them before the navigators exist.
        /// </summary>
        private void InitializePropertyNotifications()
        {
            // Index navigation is enabled only for a registered user.
            indexNavigationEnabled_ = new ConditionalPropertyChanged(() => userRegistered_);

            // Three label forms: "No results" when the total is below one, the record range and
            // total for an unregistered user, and for a registered user the page too. For example,
            // PageStart 1, PageEnd 20, TotalCount 45, PageIndex 1 and PageCount 3 give "Index(es):
            // 1 - 20 / 45 record(s); 1 / 3 page(s)."
            indexNavigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                if (indexDataNavigator_.NavigationSettings.TotalCount < 1)

                    return string.Format("Index(es): {0}", "No results");

                else if (!userRegistered_)

                    return string.Format("Index(es): {0} - {1} / {2} record(s).",
                        indexDataNavigator_.NavigationInfo.PageStart,
                        indexDataNavigator_.NavigationInfo.PageEnd,
                        indexDataNavigator_.NavigationSettings.TotalCount);

                else

                    return string.Format("Index(es): {0} - {1} / {2} record(s); {3} / {4} page(s).",
                        indexDataNavigator_.NavigationInfo.PageStart,
                        indexDataNavigator_.NavigationInfo.PageEnd,
                        indexDataNavigator_.NavigationSettings.TotalCount,
                        indexDataNavigator_.NavigationInfo.PageIndex,
                        indexDataNavigator_.NavigationInfo.PageCount);
            });

            nodeNavigationEnabled_ = new ConditionalPropertyChanged(() => userRegistered_);

            // Same three forms as the index label, with the prefix "Node(s)" and values from the
            // node navigator.
            nodeNavigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                if (nodeDataNavigator_.NavigationSettings.TotalCount < 1)

                    return string.Format("Node(s): {0}", "No results");
                
                else if (!userRegistered_)

                    return string.Format("Node(s): {0} - {1} / {2} record(s).",
                        nodeDataNavigator_.NavigationInfo.PageStart,
                        nodeDataNavigator_.NavigationInfo.PageEnd,
                        nodeDataNavigator_.NavigationSettings.TotalCount);
                
                else
                
                    return string.Format("Node(s): {0} - {1} / {2} record(s); {3} / {4} page(s).",
                        nodeDataNavigator_.NavigationInfo.PageStart,
                        nodeDataNavigator_.NavigationInfo.PageEnd,
                        nodeDataNavigator_.NavigationSettings.TotalCount,
                        nodeDataNavigator_.NavigationInfo.PageIndex,
                        nodeDataNavigator_.NavigationInfo.PageCount);
            });
        }

        /// <summary>
        /// Each binding follows the notifier's PropertyName, so the ResetProperty calls after each
        /// grid fill are what update the navigator's enabled state and the label text.
        /// </summary>
        private void InitializeBindings()
        {
            indexDataNavigator_.DataBindings.Add("NavigationEnabled", indexNavigationEnabled_, indexNavigationEnabled_.PropertyName);

            indexNavigationLabel.DataBindings.Add("Text", indexNavigationInfo_, indexNavigationInfo_.PropertyName);

            nodeDataNavigator_.DataBindings.Add("NavigationEnabled", nodeNavigationEnabled_, nodeNavigationEnabled_.PropertyName);

            nodeNavigationLabel.DataBindings.Add("Text", nodeNavigationInfo_, nodeNavigationInfo_.PropertyName);
        }

        /// <summary>
        /// The items must exist before the Build methods run, because the arrays hold references to
        /// these fields and would otherwise hold nulls.
        /// </summary>
        private void InitializeContextMenuItems()
        {
            indexCopyMenuItem_ = Methods.CreateMenuItem("Copy", indexCopyMenu_Click);

            indexNodeMenuItem_ = Methods.CreateMenuItem("Retrieve Node(s)", indexNodeMenu_Click);

            indexSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", indexSelectAllMenu_Click);

            nodeCopyMenuItem_ = Methods.CreateMenuItem("Copy", nodeCopyMenu_Click);

            nodeSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", nodeSelectAllMenu_Click);

            indexMenuItems_ = BuildIndexMenuItems();

            fullIndexMenuItems_ = BuildFullIndexMenuItems();

            nodeMenuItems_ = BuildNodeMenuItems();

            fullNodeMenuItems_ = BuildFullNodeMenuItems();
        }

        /// <summary>
        /// Navigator text is hidden because the separate bound labels show the position; each
        /// navigator is then hosted in its own ToolStrip.
        /// </summary>
        private void InitializeNavigationControls()
        {
            nodeDataNavigator_ = new ToolStripNavigator();

            nodeDataNavigator_.NavigationTextVisible = false;

            nodeDataNavigator_.Navigation += nodeDataNavigator_Navigation;

            nodeNavigationStrip.Items.AddRange(BuildNodeNavigationControls());

            indexDataNavigator_ = new ToolStripNavigator();

            indexDataNavigator_.NavigationTextVisible = false;

            indexDataNavigator_.Navigation += indexDataNavigator_Navigation;

            indexNavigationStrip.Items.AddRange(BuildIndexNavigationControls());
        }

        private ToolStripItem[] BuildIndexMenuItems()
        {
            // Short index menu: Retrieve Node(s) and Copy; the full version below adds Select All.
            return new ToolStripItem[] { indexNodeMenuItem_, new ToolStripSeparator(), indexCopyMenuItem_ };
        }

        private ToolStripItem[] BuildFullIndexMenuItems()
        {
            return new ToolStripItem[] { indexNodeMenuItem_, new ToolStripSeparator(), indexCopyMenuItem_, new ToolStripSeparator(), indexSelectAllMenuItem_ };
        }

        private ToolStripItem[] BuildNodeMenuItems()
        {
            return new ToolStripItem[] { nodeCopyMenuItem_ };
        }

        private ToolStripItem[] BuildFullNodeMenuItems()
        {
            return new ToolStripItem[] { nodeCopyMenuItem_, new ToolStripSeparator(), nodeSelectAllMenuItem_ };
        }

        private ToolStripItem[] BuildNodeNavigationControls()
        {
            // Wraps the navigator so it can sit as an item in a ToolStrip.
            return new ToolStripItem[] { new ToolStripGenericHost<ToolStripNavigator>(nodeDataNavigator_) };
        }

        private ToolStripItem[] BuildIndexNavigationControls()
        {
            return new ToolStripItem[] { new ToolStripGenericHost<ToolStripNavigator>(indexDataNavigator_) };
        }
    }
}
