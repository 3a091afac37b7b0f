/*
 * Shows two paged, read-only grids in one dialog: occurrences for a fixed set of topology
 * identifiers in the upper panel, and refcodes for the occurrences the user selects in a
 * collapsible lower panel. The caller builds the form with a connection, a registration flag, the
 * topology identifiers and an offset and limit, then hands over the first page through AddContent.
 * Later pages come from the two ToolStripNavigator instances. Their Navigation events queue a
 * Methods query with the current identifiers and page window, and the query's callback refills the
 * matching grid. After each fill, the bound label text and navigation-enabled state are refreshed,
 * and paging is enabled only for registered users.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IXRARIO.Platform.Remote;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
    public class TTDOccurrenceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Index of the MSRC column in the refcode grid. The header setup and the numeric sort
        /// handler both use it, so they must change together.
        /// </summary>
        private const int msrcColumnIndex_ = 5;
        private Panel formPanel;
        private CollapsibleSplitter collapsibleSplitter;
        private Panel refcodePanel;
        private DataGridView refcodeDataGridView;
        private TableLayoutPanel refcodeNavigationLayoutPanel;
        private Button closeButton;
        private Panel refcodeNavigationLabelPanel;
        private Panel occurrencePanel;
        private TableLayoutPanel occurrenceNavigationLayoutPanel;
        private DataGridView occurrenceDataGridView;
        private ToolStrip refcodeNavigationStrip;
        private ToolStrip occurrenceNavigationStrip;
        private Panel occurrenceNavigationLablePanel;
        private Label occurrenceNavigationLabel;
        private Label occurrenceSeparatorLabel;
        private Label refcodeNavigationLabel;
        private Label refcodeSeparatorLabel;
        
        // Member
        private int limit_     = 0;
        /// <summary>
        /// Offset and limit given to the constructor. They seed both navigators: once in AddContent
        /// and again each time refcodes are requested.
        /// </summary>
        private int offset_    = 0;
        private Guid connectionID_         = Guid.Empty;
        /// <summary>
        /// Read by the generators and conditions built in InitializePropertyNotifications. It both
        /// enables paging and chooses whether the labels show page counts.
        /// </summary>
        private bool userRegistered_       = false;
        /// <summary>
        /// Snapshot of the topology identifiers sent with every occurrence page request.
        /// </summary>
        private Guid[] topologyIdentifiers_  = null;
        /// <summary>
        /// Identifiers read from the hidden first column of the occurrence rows selected when
        /// refcodes were last requested. They are sent with every refcode page request, including
        /// later page changes.
        /// </summary>
        private Guid[] occurrenceIdentifiers_ = null;

        // MenuItems
        private ToolStripItem[] refcodeMenuItems_     = null;
        /// <summary>
        /// The plain and full menu arrays for each grid share the same menu item objects, and each
        /// array gets its own separators. Methods.ShowCellContextMenu receives both arrays for a
        /// click.
        /// </summary>
        private ToolStripItem[] fullRefcodeMenuItems_ = null;
        private ToolStripItem[] occurrenceMenuItems_     = null;
        private ToolStripItem[] fullOccurrenceMenuItems_ = null;
        private ToolStripMenuItem refcodeCopyMenuItem_     = null; 
        private ToolStripMenuItem refcodeSelectAllMenuItem_ = null;
        private ToolStripMenuItem occurrenceCopyMenuItem_     = null; 
        private ToolStripMenuItem occurrenceRefcodeMenuItem_  = null;
        private ToolStripMenuItem occurrenceSelectAllMenuItem_ = null;

        // Navigation controllers
        private ToolStripNavigator refcodeDataNavigator_  = null;
        /// <summary>
        /// Created in InitializeNavigationControls. Both the navigation-info generators and the
        /// row-painting handlers read their NavigationSettings and NavigationInfo.
        /// </summary>
        private ToolStripNavigator occurrenceDataNavigator_  = null;

        // Navigation states + Binding
        private ConditionalPropertyChanged     refcodeNavigationEnabled_ = null;
        /// <summary>
        /// Bound to the refcode label's Text in InitializeBindings. The label only updates when
        /// ResetProperty is called after a fill.
        /// </summary>
        private GeneratorPropertyChanged<string> refcodeNavigationInfo_    = null;
        private ConditionalPropertyChanged     occurrenceNavigationEnabled_ = null;
        private GeneratorPropertyChanged<string> occurrenceNavigationInfo_    = null;

        /*
         * Constructor
         */
        /// <summary>
        /// Initializes a new instance of the TTDOccurrenceForm class
        /// </summary>
        /// <param name="connectionID"></param>
        /// <param name="userRegistered"></param>
        /// <param name="topologySource"></param>
        /// <param name="offset"></param>
        /// <param name="limit"></param>
        public TTDOccurrenceForm(Guid connectionID, bool userRegistered, IEnumerable<Guid> topologySource, int offset, int limit)
        {
            // The order matters. The components must exist before the navigators are added to
            // their tool strips. The notification objects and navigators must exist before
            // InitializeBindings binds them. Menu items must be created before the arrays that
            // hold them are built.
            InitializeComponent();
            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();
            InitializeBindings();

            // Remember data 
            connectionID_ = connectionID;
            userRegistered_ = userRegistered;
            // ToArray copies the sequence, so later changes to the caller's source do not affect
            // the queries. A null source throws ArgumentNullException here.
            topologyIdentifiers_ = topologySource.ToArray();
            offset_ = offset;
            limit_ = limit;
        }

        /*
         * Dipose implementation
         */
        /// <summary>
        /// Releases any ressources...
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when called from Dispose() rather than a finalizer.
            // base.Dispose then releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /*
         * Dialog buttons
         */
        private void closeButton_Click(object sender, EventArgs args)
        {
            this.Close();
        }

        /*
         * Menu item handling.
         */ 
        private void occurrenceRefcodeMenu_Click(object sender, EventArgs args)
        {
            // Prepare the occurrence navigator
            refcodeDataNavigator_.NavigationSettings.Offset =  offset_;
            // Restarts the refcode paging from the form's own offset and limit, whatever page the
            // refcode grid showed before.
            refcodeDataNavigator_.NavigationSettings.Limit  =  limit_;

            // Remember last selected row identifiers (2006-05-11: determined by linq expression). 
            occurrenceIdentifiers_ =
                (from row in occurrenceDataGridView.SelectedRows.Cast<DataGridViewRow>()
                 select Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
            // Column 0 of the occurrence grid is hidden and must hold text that Guid.Parse
            // accepts; any other value throws. The PREPARE step is what makes the refcode
            // Navigation handler set the total count and prepare paging from the new result.
            refcodeDataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
        }

        private void occurrenceCopyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(occurrenceDataGridView);
        }

        private void occurrenceSelectAllMenu_Click(object sender, EventArgs args)
        {
            occurrenceDataGridView.SelectAll();
        }

        private void refcodeCopyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(refcodeDataGridView);
        }

        private void refcodeSelectAllMenu_Click(object sender, EventArgs args)
        {
            refcodeDataGridView.SelectAll();
        }

        /// <summary>
        /// Queues Methods.OccurrenceRefcodeTTD on the form's message loop with the service URL,
        /// connection, machine name, selected occurrence identifiers and page window. The lambda
        /// passed last receives the total count and the row arrays, and it rebuilds the refcode
        /// grid.
        /// </summary>
        void refcodeDataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            this.BeginInvoke
            (
                DelegateHelper.FromAction(new Action<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.OccurrenceRefcodeTTD))
              , this
              , InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL
              , connectionID_
              , Environment.MachineName
              , occurrenceIdentifiers_
              , args.Position
              , args.PageSize
              , DelegateHelper.FromAction((int totalCount, IEnumerable<object[]> dataCollection) =>
                    {
                        refcodeDataGridView.Rows.Clear();

                        // The total count and paging are reset only for a PREPARE step. On
                        // ordinary page moves, the totals set by the last prepare are kept.
                        if (args.Step == NavigationStep.PREPARE)
                        {
                            refcodeDataNavigator_.NavigationSettings.TotalCount = totalCount;
                            refcodeDataNavigator_.NavigationManager.PrepareNavigation();
                        }

                        // An empty result drops all columns and shows a warning. The labels are
                        // still refreshed below, so the info text becomes "Refcode(s): No
                        // results".
                        if (totalCount < 1)
                        {
                            refcodeDataGridView.Columns.Clear();
                            refcodeDataNavigator_.NavigationSettings.TotalCount = totalCount;
                            MessageBox.Show(this, "There are no result records.", "Occurrence(s) Refcode(s)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {

                            // All about the visual appearance (2006-05-11)
                            DataGridViewCellStyle headerStyle = refcodeDataGridView.TopLeftHeaderCell.HasStyle ? refcodeDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle
                            {
                                Alignment = DataGridViewContentAlignment.MiddleCenter,
                                Font = new Font(Font, FontStyle.Bold)
                            };

                            refcodeDataGridView.TopLeftHeaderCell.Value = "Row";
                            refcodeDataGridView.TopLeftHeaderCell.Style = headerStyle;
                            // Six columns are expected per row. Column 0 is hidden, and columns 1
                            // to 5 get headers that share one bold, centred style. The style is
                            // reused from the top-left header cell once that cell has one, so it
                            // is built only on the first fill.
                            refcodeDataGridView.ColumnCount = 6;
                            refcodeDataGridView.Columns[0].Visible = false;
                            refcodeDataGridView.Columns[1].HeaderText = "Topology";
                            refcodeDataGridView.Columns[1].HeaderCell.Style = headerStyle;
                            refcodeDataGridView.Columns[2].HeaderText = "RefCode";
                            refcodeDataGridView.Columns[2].HeaderCell.Style = headerStyle;
                            refcodeDataGridView.Columns[3].HeaderText = "Z";
                            refcodeDataGridView.Columns[3].HeaderCell.Style = headerStyle;
                            refcodeDataGridView.Columns[4].HeaderText = "Representation";
                            refcodeDataGridView.Columns[4].HeaderCell.Style = headerStyle;
                            refcodeDataGridView.Columns[msrcColumnIndex_].HeaderText = "MSRC";
                            refcodeDataGridView.Columns[msrcColumnIndex_].HeaderCell.Style = headerStyle;
                            // Populate data grid view.
                            dataCollection.ForEach(1, (int index, object[] values) =>
                                {
                                    // Each values array fills one row in column order, so it must
                                    // line up with the six columns set above.
                                    refcodeDataGridView.Rows.Add(values); 
                                });
                        }
                        // Makes the bound label and navigator re-read their values, now that
                        // TotalCount and the page info may have changed.
                        refcodeNavigationInfo_.ResetProperty();
                        refcodeNavigationEnabled_.ResetProperty();
                    })
            );
        }

        /// <summary>
        /// Same query pattern as the refcode handler, but it sends the topology identifiers to
        /// Methods.OccurrenceTTD and reuses fillOccurrenceDataGridView as the callback.
        /// </summary>
        void occurrenceDataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            this.BeginInvoke
            (
                DelegateHelper.FromAction(new Action<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.OccurrenceTTD))
              , this
              , InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL
              , connectionID_
              , Environment.MachineName
              , topologyIdentifiers_
              , args.Position
              , args.PageSize
              , DelegateHelper.FromAction(new Action<int, IEnumerable<object[]>>(fillOccurrenceDataGridView))
            );
        }

        private void occurrenceDataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Passes the navigator's PageStart with the row index to Methods.DrawRowIndex, which
            // draws the row header text.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, occurrenceDataNavigator_.NavigationInfo.PageStart);
        }

        private void occurrenceDataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            // Methods.ShowCellContextMenu gets the plain occurrence menu (Retrieve Refcode(s),
            // Copy) and the full one that adds Select All.
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, occurrenceMenuItems_, fullOccurrenceMenuItems_);
        }

        private void refcodeDataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        {
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, refcodeDataNavigator_.NavigationInfo.PageStart);
        }

        private void refcodeDataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, refcodeMenuItems_, fullRefcodeMenuItems_);
        }

        private void refcodeDataGridView_SortCompare(Object sender, DataGridViewSortCompareEventArgs args)
        {
            // Only the MSRC column is handled. Any other column is left unhandled, so the grid
            // falls back to its default comparison.
            if (args.Column.Index != msrcColumnIndex_) return;

            double a = Convert.ToDouble(args.CellValue1);
            double b = Convert.ToDouble(args.CellValue2);
            args.SortResult = a.CompareTo(b);
            args.Handled = true;
        }

        /*
         * Extra methods.
         */
        private void fillOccurrenceDataGridView(int totalCount, IEnumerable<object[]> dataCollection)
        {
            // Unlike the refcode fill, this clears only rows and never checks for an empty result.
            // It always rebuilds the three columns: a hidden identifier column, Topology and
            // Occurrence.
            occurrenceDataGridView.Rows.Clear();

            // All about the visual appearance (2006-05-11)
            DataGridViewCellStyle headerStyle = occurrenceDataGridView.TopLeftHeaderCell.HasStyle ? occurrenceDataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font(this.Font, FontStyle.Bold)
            };

            occurrenceDataGridView.TopLeftHeaderCell.Value = "Row";
            occurrenceDataGridView.TopLeftHeaderCell.Style = headerStyle;
            occurrenceDataGridView.ColumnCount = 3;
            occurrenceDataGridView.Columns[0].Visible = false;
            occurrenceDataGridView.Columns[1].HeaderText = "Topology";
            occurrenceDataGridView.Columns[1].HeaderCell.Style = headerStyle;
            occurrenceDataGridView.Columns[2].HeaderText = "Occurrence";
            occurrenceDataGridView.Columns[2].HeaderCell.Style = headerStyle;
            dataCollection.ForEach(1, (int index, object[] values) =>
            {
                occurrenceDataGridView.Rows.Add(values);
            });
            // Refreshes the bound occurrence label and enabled state after the rows change, so the
            // info text follows the navigator's current page.
            occurrenceNavigationInfo_.ResetProperty();
            occurrenceNavigationEnabled_.ResetProperty();
        }

        /*
         * Extended Methods.
         */
        public void AddContent(int totalCount, IEnumerable<object[]> dataCollection)
        {
            // Just prepare the navigation (existing data) 
            occurrenceDataNavigator_.NavigationSettings.Offset = offset_; 
            // The offset, limit and total count are set before PrepareNavigation so that paging is
            // worked out from them. The grid is filled afterwards, and its final ResetProperty
            // calls then show the prepared page info.
            occurrenceDataNavigator_.NavigationSettings.Limit = limit_;
            occurrenceDataNavigator_.NavigationSettings.TotalCount = totalCount;
            occurrenceDataNavigator_.NavigationManager.PrepareNavigation();

            // Set the next content rows.
            this.fillOccurrenceDataGridView(totalCount, dataCollection);
        }

        /*
         * Initialize...
         */
        private void InitializePropertyNotifications()
        {
            // Paging is enabled exactly when the user is registered. The lambda reads the field
            // each time ResetProperty triggers a re-read.
            occurrenceNavigationEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return userRegistered_;
            });
            // Builds the occurrence label text. With TotalCount 0 it gives "Occurrence(s): No
            // results". For a registered user on page 1 of 3, rows 1 to 50 of 120, it gives
            // "Occurrence(s): 1 - 50 / 120 record(s); 1 / 3 page(s)." An unregistered user sees
            // only the record range and total.
            occurrenceNavigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                if (occurrenceDataNavigator_.NavigationSettings.TotalCount < 1)
                    return string.Format("Occurrence(s): {0}", "No results");
                else
                    if (!userRegistered_)
                    {
                        return string.Format("Occurrence(s): {0} - {1} / {2} record(s).", 
                            occurrenceDataNavigator_.NavigationInfo.PageStart, occurrenceDataNavigator_.NavigationInfo.PageEnd, 
                            occurrenceDataNavigator_.NavigationSettings.TotalCount);
                    }
                    else
                        return string.Format("Occurrence(s): {0} - {1} / {2} record(s); {3} / {4} page(s).", 
                            occurrenceDataNavigator_.NavigationInfo.PageStart, occurrenceDataNavigator_.NavigationInfo.PageEnd,
                            occurrenceDataNavigator_.NavigationSettings.TotalCount, occurrenceDataNavigator_.NavigationInfo.PageIndex, occurrenceDataNavigator_.NavigationInfo.PageCount);
            });
            refcodeNavigationEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return userRegistered_;
            });
            // Same rules as the occurrence generator, with a "Refcode(s)" prefix and the refcode
            // navigator's settings and info.
            refcodeNavigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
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
            // Each binding uses the notification object's own PropertyName as the data member. The
            // ResetProperty calls in the fill code are what push new values into the navigators
            // and labels.
            occurrenceDataNavigator_.DataBindings.Add("NavigationEnabled", occurrenceNavigationEnabled_, occurrenceNavigationEnabled_.PropertyName);
            occurrenceNavigationLabel.DataBindings.Add("Text", occurrenceNavigationInfo_, occurrenceNavigationInfo_.PropertyName);
            refcodeDataNavigator_.DataBindings.Add("NavigationEnabled", refcodeNavigationEnabled_, refcodeNavigationEnabled_.PropertyName);
            refcodeNavigationLabel.DataBindings.Add("Text", refcodeNavigationInfo_, refcodeNavigationInfo_.PropertyName);
        }

        private void InitializeContextMenuItems()
        {
            // Predefine the menu items.
            occurrenceCopyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(this.occurrenceCopyMenu_Click));
            // Retrieve Refcode(s) appears only in the occurrence menus. Its handler reads the
            // occurrence grid's selected rows.
            occurrenceRefcodeMenuItem_ = Methods.CreateMenuItem("Retrieve Refcode(s)", new EventHandler(this.occurrenceRefcodeMenu_Click));
            occurrenceSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(this.occurrenceSelectAllMenu_Click));
            refcodeCopyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(this.refcodeCopyMenu_Click));
            refcodeSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(this.refcodeSelectAllMenu_Click));

            // Build context menus.
            occurrenceMenuItems_ = BuildOccurrenceMenuItems();
            fullOccurrenceMenuItems_ = BuildFullOccurrenceMenuItems();
            refcodeMenuItems_ = BuildRefcodeMenuItems();
            fullRefcodeMenuItems_ = BuildFullRefcodeMenuItems();
        }

        private void InitializeNavigationControls()
        {
            // ToolStripNavigator refcode data navigator...
            refcodeDataNavigator_ = new ToolStripNavigator();
            // Hides the navigator's own text, because the bound label next to the strip shows the
            // navigation info.
            refcodeDataNavigator_.NavigationTextVisible = false;
            refcodeDataNavigator_.Navigation += refcodeDataNavigator_Navigation;
            // The navigator is not a ToolStripItem, so it is wrapped in a ToolStripGenericHost
            // before being added to the strip.
            refcodeNavigationStrip.Items.AddRange(BuildRefcodeNavigationControls());

            occurrenceDataNavigator_ = new ToolStripNavigator();
            occurrenceDataNavigator_.NavigationTextVisible = false;
            occurrenceDataNavigator_.Navigation += this.occurrenceDataNavigator_Navigation;
            occurrenceNavigationStrip.Items.AddRange(BuildOccurrenceNavigationControls());
        }

        /*
        *  Build menu items and navigation controls
        */
        private ToolStripItem[] BuildOccurrenceMenuItems()
        {
            // Short occurrence menu: Retrieve Refcode(s), a separator, then Copy.
            ToolStripItem[] occurrenceMenuItemArray =
            {
                occurrenceRefcodeMenuItem_,
                new ToolStripSeparator(),
                occurrenceCopyMenuItem_
            };
            return occurrenceMenuItemArray;
        }

        /*
        *  Build menu items and navigation controls
        */
        private ToolStripItem[] BuildFullOccurrenceMenuItems()
        {
            // Full occurrence menu: the short menu plus a separator and Select All. It uses the
            // same item objects, so each click handler is wired only once.
            ToolStripItem[] occurrenceMenuItemArray =
            {
                occurrenceRefcodeMenuItem_,
                new ToolStripSeparator(),
                occurrenceCopyMenuItem_,
                new ToolStripSeparator(),
                occurrenceSelectAllMenuItem_
            };
            return occurrenceMenuItemArray;
        }

        /*
        *  Build menu items and navigation controls
        */
        private ToolStripItem[] BuildRefcodeMenuItems()
        {
            // The short refcode menu holds only Copy; there is no retrieve action in the lower
            // grid.
            ToolStripItem[] refcodeMenuItemArray =
            {
                refcodeCopyMenuItem_
            };
            return refcodeMenuItemArray;
        }

        /*
        *  Build menu items and navigation controls
        */
        private ToolStripItem[] BuildFullRefcodeMenuItems()
        {
            // Full refcode menu: Copy, a separator, then Select All.
            ToolStripItem[] refcodeMenuItemArray =
            {
                refcodeCopyMenuItem_,
                new ToolStripSeparator(),
                refcodeSelectAllMenuItem_
            };
            return refcodeMenuItemArray;
        }

        private ToolStripItem[] BuildRefcodeNavigationControls()
        {
            // Returns a one-item array so it can be passed straight to Items.AddRange on the
            // refcode strip.
            ToolStripItem[] navigationControls =
            {
                new ToolStripGenericHost<ToolStripNavigator>(refcodeDataNavigator_)
            };
            return navigationControls;
        }

        private ToolStripItem[] BuildOccurrenceNavigationControls()
        {
            // Same wrapping for the occurrence navigator, which is added to the strip in the
            // occurrence panel's bottom bar.
            ToolStripItem[] navigationControls =
            {
                new ToolStripGenericHost<ToolStripNavigator>(occurrenceDataNavigator_)
            };
            return navigationControls;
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.formPanel = new System.Windows.Forms.Panel();
            this.occurrencePanel = new System.Windows.Forms.Panel();
            this.occurrenceDataGridView = new System.Windows.Forms.DataGridView();
            this.occurrenceNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.occurrenceNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.occurrenceNavigationLablePanel = new System.Windows.Forms.Panel();
            this.occurrenceSeparatorLabel = new System.Windows.Forms.Label();
            this.occurrenceNavigationLabel = new System.Windows.Forms.Label();
            this.collapsibleSplitter = new CollapsibleSplitter();
            this.refcodePanel = new System.Windows.Forms.Panel();
            this.refcodeDataGridView = new System.Windows.Forms.DataGridView();
            this.refcodeNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.refcodeNavigationLabelPanel = new System.Windows.Forms.Panel();
            this.refcodeNavigationLabel = new System.Windows.Forms.Label();
            this.refcodeSeparatorLabel = new System.Windows.Forms.Label();
            this.refcodeNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.closeButton = new System.Windows.Forms.Button();
            this.formPanel.SuspendLayout();
            this.occurrencePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.occurrenceDataGridView)).BeginInit();
            this.occurrenceNavigationLayoutPanel.SuspendLayout();
            this.occurrenceNavigationLablePanel.SuspendLayout();
            this.refcodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refcodeDataGridView)).BeginInit();
            this.refcodeNavigationLayoutPanel.SuspendLayout();
            this.refcodeNavigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formPanel
            // 
            this.formPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formPanel.Controls.Add(this.occurrencePanel);
            this.formPanel.Controls.Add(this.collapsibleSplitter);
            this.formPanel.Controls.Add(this.refcodePanel);
            this.formPanel.Location = new System.Drawing.Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new System.Drawing.Size(694, 431);
            this.formPanel.TabIndex = 0;
            // 
            // occurrencePanel
            // 
            this.occurrencePanel.Controls.Add(this.occurrenceDataGridView);
            this.occurrencePanel.Controls.Add(this.occurrenceNavigationLayoutPanel);
            this.occurrencePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occurrencePanel.Location = new System.Drawing.Point(0, 0);
            this.occurrencePanel.Name = "occurrencePanel";
            this.occurrencePanel.Size = new System.Drawing.Size(694, 271);
            this.occurrencePanel.TabIndex = 2;
            // 
            // occurrenceDataGridView
            // 
            this.occurrenceDataGridView.AllowUserToAddRows = false;
            this.occurrenceDataGridView.AllowUserToDeleteRows = false;
            this.occurrenceDataGridView.AllowUserToResizeRows = false;
            this.occurrenceDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.occurrenceDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.occurrenceDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.occurrenceDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.occurrenceDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.occurrenceDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.occurrenceDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occurrenceDataGridView.Location = new System.Drawing.Point(0, 0);
            this.occurrenceDataGridView.Name = "occurrenceDataGridView";
            this.occurrenceDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.occurrenceDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.occurrenceDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.occurrenceDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.occurrenceDataGridView.Size = new System.Drawing.Size(694, 246);
            this.occurrenceDataGridView.TabIndex = 1;
            this.occurrenceDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.occurrenceDataGridView_CellMouseClick);
            this.occurrenceDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.occurrenceDataGridView_RowPostPaint);
            // 
            // occurrenceNavigationLayoutPanel
            // 
            this.occurrenceNavigationLayoutPanel.ColumnCount = 2;
            this.occurrenceNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.occurrenceNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.occurrenceNavigationLayoutPanel.Controls.Add(this.occurrenceNavigationStrip, 1, 0);
            this.occurrenceNavigationLayoutPanel.Controls.Add(this.occurrenceNavigationLablePanel, 0, 0);
            this.occurrenceNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.occurrenceNavigationLayoutPanel.Location = new System.Drawing.Point(0, 246);
            this.occurrenceNavigationLayoutPanel.Name = "occurrenceNavigationLayoutPanel";
            this.occurrenceNavigationLayoutPanel.RowCount = 1;
            this.occurrenceNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.occurrenceNavigationLayoutPanel.Size = new System.Drawing.Size(694, 25);
            this.occurrenceNavigationLayoutPanel.TabIndex = 0;
            // 
            // occurrenceNavigationStrip
            // 
            this.occurrenceNavigationStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.occurrenceNavigationStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.occurrenceNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.occurrenceNavigationStrip.Location = new System.Drawing.Point(592, 3);
            this.occurrenceNavigationStrip.Name = "occurrenceNavigationStrip";
            this.occurrenceNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.occurrenceNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.occurrenceNavigationStrip.TabIndex = 2;
            // 
            // occurrenceNavigationLablePanel
            // 
            this.occurrenceNavigationLablePanel.Controls.Add(this.occurrenceSeparatorLabel);
            this.occurrenceNavigationLablePanel.Controls.Add(this.occurrenceNavigationLabel);
            this.occurrenceNavigationLablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occurrenceNavigationLablePanel.Location = new System.Drawing.Point(3, 3);
            this.occurrenceNavigationLablePanel.Name = "occurrenceNavigationLablePanel";
            this.occurrenceNavigationLablePanel.Size = new System.Drawing.Size(586, 22);
            this.occurrenceNavigationLablePanel.TabIndex = 3;
            // 
            // occurrenceSeparatorLabel
            // 
            this.occurrenceSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.occurrenceSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.occurrenceSeparatorLabel.Location = new System.Drawing.Point(0, 21);
            this.occurrenceSeparatorLabel.Name = "occurrenceSeparatorLabel";
            this.occurrenceSeparatorLabel.Size = new System.Drawing.Size(586, 1);
            this.occurrenceSeparatorLabel.TabIndex = 0;
            // 
            // occurrenceNavigationLabel
            // 
            this.occurrenceNavigationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.occurrenceNavigationLabel.Location = new System.Drawing.Point(0, 0);
            this.occurrenceNavigationLabel.Name = "occurrenceNavigationLabel";
            this.occurrenceNavigationLabel.Size = new System.Drawing.Size(586, 22);
            this.occurrenceNavigationLabel.TabIndex = 4;
            this.occurrenceNavigationLabel.Text = "occurrenceNavigationLabel";
            this.occurrenceNavigationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.AnimationDelay = 20;
            this.collapsibleSplitter.AnimationStep = 20;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter.ControlToHide = this.refcodePanel;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter.ExpandParentForm = false;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 271);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 1;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.UseAnimations = true;
            this.collapsibleSplitter.VisualStyle = VisualStyles.DoubleDots;
            // 
            // refcodePanel
            // 
            this.refcodePanel.Controls.Add(this.refcodeDataGridView);
            this.refcodePanel.Controls.Add(this.refcodeNavigationLayoutPanel);
            this.refcodePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.refcodePanel.Location = new System.Drawing.Point(0, 279);
            this.refcodePanel.Name = "refcodePanel";
            this.refcodePanel.Size = new System.Drawing.Size(694, 152);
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.refcodeDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.refcodeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.refcodeDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            this.refcodeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refcodeDataGridView.Location = new System.Drawing.Point(0, 25);
            this.refcodeDataGridView.Name = "refcodeDataGridView";
            this.refcodeDataGridView.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.refcodeDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.refcodeDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.refcodeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.refcodeDataGridView.Size = new System.Drawing.Size(694, 127);
            this.refcodeDataGridView.TabIndex = 1;
            this.refcodeDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.refcodeDataGridView_CellMouseClick);
            this.refcodeDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.refcodeDataGridView_RowPostPaint);
            this.refcodeDataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.refcodeDataGridView_SortCompare);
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
            // TTDOccurrenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 472);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.formPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTDOccurrenceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTD Occurrence(s)";
            this.formPanel.ResumeLayout(false);
            this.occurrencePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.occurrenceDataGridView)).EndInit();
            this.occurrenceNavigationLayoutPanel.ResumeLayout(false);
            this.occurrenceNavigationLayoutPanel.PerformLayout();
            this.occurrenceNavigationLablePanel.ResumeLayout(false);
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
