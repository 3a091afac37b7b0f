/*
 * Shows, one page at a time, the refcode rows (Standard, Cluster, RefCode) for a set of TTR row
 * identifiers. The caller builds the form with the connection, identifiers and page window, then
 * calls AddContent with the first page's total count and rows; that seeds the navigator and fills
 * the grid. When the user pages, the navigator's Navigation event posts Methods.RefcodeTTR through
 * BeginInvoke, passing fillRefcodeDataGridView as the callback that receives the page. Each fill
 * resets two property-change objects, so their bindings refresh the navigation label and whether
 * paging is enabled, which follows userRegistered_.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
    public class TTRRefcodeForm : System.Windows.Forms.Form
    {
        private Panel refcodePanel;
        private DataGridView refcodeDataGridView;
        private TableLayoutPanel refcodeNavigationLayoutPanel;
        private Panel refcodeNavigationLabelPanel;
        private Label refcodeNavigationLabel;
        private Label refcodeSeparatorLabel;
        private ToolStrip refcodeNavigationStrip;
        private Button closeButton;

        // Member
        private int limit_     = 0;
        /// <summary>
        /// Offset and limit from the constructor are kept only until AddContent copies them into
        /// the navigator settings.
        /// </summary>
        private int offset_    = 0;
        private Guid connectionID_       = Guid.Empty;
        /// <summary>
        /// Decides both whether paging is enabled and whether the label shows page counts.
        /// </summary>
        private bool userRegistered_     = false;
        /// <summary>
        /// Identifiers sent with every page request, so all pages query the same set.
        /// </summary>
        private Guid[] relationIdentifiers_ = null;

        // MenuItems
        private ToolStripItem[] refcodeMenuItems_     = null;
        /// <summary>
        /// Copy, a separator and Select All; the Copy item object is shared with refcodeMenuItems_.
        /// </summary>
        private ToolStripItem[] fullRefcodeMenuItems_ = null;
        private ToolStripMenuItem refcodeCopyMenuItem_      = null;
        private ToolStripMenuItem refcodeSelectAllMenuItem_ = null;

        // Navigation controller, states + Binding
        private ToolStripNavigator refcodeDataNavigator_ = null;
        /// <summary>
        /// Source of the navigator's NavigationEnabled binding.
        /// </summary>
        private ConditionalPropertyChanged       refcodeNavigationEnabled_ = null;
        /// <summary>
        /// Source of the navigation label's Text binding, built from the navigator state.
        /// </summary>
        private GeneratorPropertyChanged<string> refcodeNavigationInfo_    = null;

        /// <summary>
        /// Initializes a new instance of the TTRRefcodeForm class
        /// </summary>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="userRegistered">Value which indicates whether the user is registered</param>
        /// <param name="relationSource">The identifiers of the TTR rows whose refcodes are shown</param>
        /// <param name="offset">The number of result to omit</param>
        /// <param name="limit">The maximum number of result of one page</param>
        public TTRRefcodeForm(Guid connectionID, bool userRegistered, IEnumerable<Guid> relationSource, int offset, int limit)
        {
            // InitializeComponent runs first because later steps use the tool strip and label it
            // creates. InitializeBindings must come last, since it reads the notification objects
            // and the navigator set up in the steps before it.
            InitializeComponent();
            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();
            InitializeBindings();

            // Remember data
            connectionID_ = connectionID;
            // The notification lambdas read userRegistered_ when evaluated, so this value shows
            // after the next ResetProperty in fillRefcodeDataGridView.
            userRegistered_ = userRegistered;
            // ToArray takes a snapshot, so later changes to the source don't affect later pages.
            relationIdentifiers_ = relationSource.ToArray();
            offset_ = offset;
            limit_ = limit;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void closeButton_Click(object sender, EventArgs args)
        {
            this.Close();
        }

        private void refcodeCopyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(refcodeDataGridView);
        }

        private void refcodeSelectAllMenu_Click(object sender, EventArgs args)
        {
            refcodeDataGridView.SelectAll();
        }

        void refcodeDataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            // BeginInvoke queues the request on this form's UI thread and the handler returns at
            // once. The navigator supplies the new position and page size for the request.
            this.BeginInvoke
            (
                DelegateHelper.FromAction(new Action<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.RefcodeTTR))
              , this
              , InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL
              , connectionID_
              , Environment.MachineName
              , relationIdentifiers_
              , args.Position
              , args.PageSize
              , DelegateHelper.FromAction(new Action<int, IEnumerable<object[]>>(fillRefcodeDataGridView))
            );
        }

        private void refcodeDataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Hands the current PageStart to Methods.DrawRowIndex together with the row index on
            // this page.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, refcodeDataNavigator_.NavigationInfo.PageStart);
        }

        private void refcodeDataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            // Methods.ShowCellContextMenu receives both the short menu and the full menu.
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, refcodeMenuItems_, fullRefcodeMenuItems_);
        }

        /// <summary>
        /// Replaces all grid rows with one page of results. It rebuilds the header setup on every
        /// call.
        /// </summary>
        private void fillRefcodeDataGridView(int totalCount, IEnumerable<object[]> dataCollection)
        {
            refcodeDataGridView.Rows.Clear();

            DataGridViewCellStyle headerStyle = refcodeDataGridView.TopLeftHeaderCell.HasStyle ? refcodeDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font(this.Font, FontStyle.Bold)
            };

            refcodeDataGridView.TopLeftHeaderCell.Value = "Row";
            refcodeDataGridView.TopLeftHeaderCell.Style = headerStyle;
            // Each values array is added as one row, so its items map to these three columns in
            // order.
            refcodeDataGridView.ColumnCount = 3;
            refcodeDataGridView.Columns[0].HeaderText = "Standard";
            refcodeDataGridView.Columns[0].HeaderCell.Style = headerStyle;
            refcodeDataGridView.Columns[1].HeaderText = "Cluster";
            refcodeDataGridView.Columns[1].HeaderCell.Style = headerStyle;
            refcodeDataGridView.Columns[2].HeaderText = "RefCode";
            refcodeDataGridView.Columns[2].HeaderCell.Style = headerStyle;
            dataCollection.ForEach(1, (int index, object[] values) =>
            {
                refcodeDataGridView.Rows.Add(values);
            });
            // Resetting after the rows change makes the bound label recompute its text from the
            // navigator's current state.
            refcodeNavigationInfo_.ResetProperty();
            refcodeNavigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// Loads the first page, which the caller fetched itself. No request is made here.
        /// </summary>
        public void AddContent(int totalCount, IEnumerable<object[]> dataCollection)
        {
            // Just prepare the navigation (existing data)
            refcodeDataNavigator_.NavigationSettings.Offset = offset_;
            refcodeDataNavigator_.NavigationSettings.Limit = limit_;
            refcodeDataNavigator_.NavigationSettings.TotalCount = totalCount;
            // Runs after all three settings are set, so the navigator prepares its pages from the
            // complete offset, limit and total.
            refcodeDataNavigator_.NavigationManager.PrepareNavigation();

            // Set the content rows.
            this.fillRefcodeDataGridView(totalCount, dataCollection);
        }

        private void InitializePropertyNotifications()
        {
            // Paging is enabled only for registered users.
            refcodeNavigationEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return userRegistered_;
            });
            refcodeNavigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                // Example: with TotalCount 0 the text is "Refcode(s): No results". With PageStart
                // 1, PageEnd 50 and total 120, an unregistered user sees "Refcode(s): 1 - 50 / 120
                // record(s).", and a registered user sees the same plus the page index and page
                // count.
                if (refcodeDataNavigator_.NavigationSettings.TotalCount < 1)
                    return string.Format("Refcode(s): {0}", "No results");
                else
                    if (!userRegistered_)
                    {
                        return string.Format("Refcode(s): {0} - {1} / {2} record(s).",
                            refcodeDataNavigator_.NavigationInfo.PageStart, refcodeDataNavigator_.NavigationInfo.PageEnd,
                            refcodeDataNavigator_.NavigationSettings.TotalCount);
                    }
                    else
                        return string.Format("Refcode(s): {0} - {1} / {2} record(s); {3} / {4} page(s).",
                            refcodeDataNavigator_.NavigationInfo.PageStart, refcodeDataNavigator_.NavigationInfo.PageEnd,
                            refcodeDataNavigator_.NavigationSettings.TotalCount, refcodeDataNavigator_.NavigationInfo.PageIndex, refcodeDataNavigator_.NavigationInfo.PageCount);
            });
        }

        private void InitializeBindings()
        {
            // PropertyName gives the member the binding watches, so the object must exist before
            // this line.
            refcodeDataNavigator_.DataBindings.Add("NavigationEnabled", refcodeNavigationEnabled_, refcodeNavigationEnabled_.PropertyName);
            refcodeNavigationLabel.DataBindings.Add("Text", refcodeNavigationInfo_, refcodeNavigationInfo_.PropertyName);
        }

        private void InitializeContextMenuItems()
        {
            refcodeCopyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(this.refcodeCopyMenu_Click));
            refcodeSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(this.refcodeSelectAllMenu_Click));

            // Both arrays are built once and reused on every cell click.
            refcodeMenuItems_ = new ToolStripItem[] { refcodeCopyMenuItem_ };
            fullRefcodeMenuItems_ = new ToolStripItem[] { refcodeCopyMenuItem_, new ToolStripSeparator(), refcodeSelectAllMenuItem_ };
        }

        private void InitializeNavigationControls()
        {
            refcodeDataNavigator_ = new ToolStripNavigator();
            // The navigator's own text is hidden; refcodeNavigationLabel shows the paging info
            // instead.
            refcodeDataNavigator_.NavigationTextVisible = false;
            refcodeDataNavigator_.Navigation += refcodeDataNavigator_Navigation;
            // ToolStripGenericHost wraps the navigator so the tool strip can hold it as an item.
            refcodeNavigationStrip.Items.AddRange(new ToolStripItem[] { new ToolStripGenericHost<ToolStripNavigator>(refcodeDataNavigator_) });
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.refcodePanel = new System.Windows.Forms.Panel();
            this.refcodeDataGridView = new System.Windows.Forms.DataGridView();
            this.refcodeNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.refcodeNavigationLabelPanel = new System.Windows.Forms.Panel();
            this.refcodeNavigationLabel = new System.Windows.Forms.Label();
            this.refcodeSeparatorLabel = new System.Windows.Forms.Label();
            this.refcodeNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.closeButton = new System.Windows.Forms.Button();
            this.refcodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refcodeDataGridView)).BeginInit();
            this.refcodeNavigationLayoutPanel.SuspendLayout();
            this.refcodeNavigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // refcodePanel
            // 
            this.refcodePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.refcodePanel.Controls.Add(this.refcodeDataGridView);
            this.refcodePanel.Controls.Add(this.refcodeNavigationLayoutPanel);
            this.refcodePanel.Location = new System.Drawing.Point(0, 0);
            this.refcodePanel.Name = "refcodePanel";
            this.refcodePanel.Size = new System.Drawing.Size(694, 431);
            this.refcodePanel.TabIndex = 0;
            // 
            // refcodeDataGridView
            // 
            this.refcodeDataGridView.AllowUserToAddRows = false;
            this.refcodeDataGridView.AllowUserToDeleteRows = false;
            this.refcodeDataGridView.AllowUserToResizeRows = false;
            this.refcodeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.refcodeDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.refcodeDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.refcodeDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.refcodeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.refcodeDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.refcodeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refcodeDataGridView.Location = new System.Drawing.Point(0, 25);
            this.refcodeDataGridView.Name = "refcodeDataGridView";
            this.refcodeDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.refcodeDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.refcodeDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.refcodeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.refcodeDataGridView.Size = new System.Drawing.Size(694, 406);
            this.refcodeDataGridView.TabIndex = 1;
            this.refcodeDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.refcodeDataGridView_CellMouseClick);
            this.refcodeDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.refcodeDataGridView_RowPostPaint);
            // 
            // refcodeNavigationLayoutPanel
            // 
            this.refcodeNavigationLayoutPanel.ColumnCount = 2;
            this.refcodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.refcodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.refcodeNavigationLayoutPanel.Controls.Add(this.refcodeNavigationLabelPanel, 0, 0);
            this.refcodeNavigationLayoutPanel.Controls.Add(this.refcodeNavigationStrip, 1, 0);
            this.refcodeNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.refcodeNavigationLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.refcodeNavigationLayoutPanel.Name = "refcodeNavigationLayoutPanel";
            this.refcodeNavigationLayoutPanel.RowCount = 1;
            this.refcodeNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.refcodeNavigationLayoutPanel.Size = new System.Drawing.Size(694, 25);
            this.refcodeNavigationLayoutPanel.TabIndex = 0;
            // 
            // refcodeNavigationLabelPanel
            // 
            this.refcodeNavigationLabelPanel.Controls.Add(this.refcodeNavigationLabel);
            this.refcodeNavigationLabelPanel.Controls.Add(this.refcodeSeparatorLabel);
            this.refcodeNavigationLabelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refcodeNavigationLabelPanel.Location = new System.Drawing.Point(3, 3);
            this.refcodeNavigationLabelPanel.Name = "refcodeNavigationLabelPanel";
            this.refcodeNavigationLabelPanel.Size = new System.Drawing.Size(586, 24);
            this.refcodeNavigationLabelPanel.TabIndex = 1;
            // 
            // refcodeNavigationLabel
            // 
            this.refcodeNavigationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refcodeNavigationLabel.Location = new System.Drawing.Point(0, 1);
            this.refcodeNavigationLabel.Name = "refcodeNavigationLabel";
            this.refcodeNavigationLabel.Size = new System.Drawing.Size(586, 23);
            this.refcodeNavigationLabel.TabIndex = 3;
            this.refcodeNavigationLabel.Text = "refcodeNavigationLabel";
            this.refcodeNavigationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // refcodeSeparatorLabel
            // 
            this.refcodeSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.refcodeSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.refcodeSeparatorLabel.Location = new System.Drawing.Point(0, 0);
            this.refcodeSeparatorLabel.Name = "refcodeSeparatorLabel";
            this.refcodeSeparatorLabel.Size = new System.Drawing.Size(586, 1);
            this.refcodeSeparatorLabel.TabIndex = 0;
            // 
            // refcodeNavigationStrip
            // 
            this.refcodeNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.refcodeNavigationStrip.Location = new System.Drawing.Point(592, 0);
            this.refcodeNavigationStrip.Name = "refcodeNavigationStrip";
            this.refcodeNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.refcodeNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.refcodeNavigationStrip.TabIndex = 2;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(607, 437);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // TTRRefcodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 472);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.refcodePanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTRRefcodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTR Refcode(s)";
            this.refcodePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.refcodeDataGridView)).EndInit();
            this.refcodeNavigationLayoutPanel.ResumeLayout(false);
            this.refcodeNavigationLayoutPanel.PerformLayout();
            this.refcodeNavigationLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        /*
         * MEMBERS
         */
        private IContainer components = null;
    }
}
