/*
 * Hosts a view where a topology file is loaded into a read-only text box and compared through a
 * remote service, with paged results shown in a grid below. Connection state and user info arrive
 * through data bindings to global properties. Their setters reset a set of change-notification
 * holders, and those holders drive the Enabled, Visible and Text bindings of the menus and status
 * items. Menu handlers queue remote calls with BeginInvoke and pass callbacks that fill the grid
 * or open result dialogs. Comparison runs in two stages: the PREPARE step transfers the file and
 * keeps the returned transfer ID, and later page steps compare against that ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public partial class TTDCompareControl : UserControl
    {
        /// <summary>
        /// Owns the two context menu strips created in InitializeComponent and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Key under which SelectControl publishes this control into the global property
        /// collection; the constructor sets it.
        /// </summary>
        private Guid parentID_ = Guid.Empty;

        /// <summary>
        /// Set by the transfer callback on a PREPARE comparison and reused by every later page
        /// request. The disconnect handler sets it back to Guid.Empty.
        /// </summary>
        private Guid transferID_ = Guid.Empty;

        /// <summary>
        /// Path whose text is shown in richTextBox, or null when no file is loaded. The Close and
        /// Compare conditions require it to be non-empty, and the PREPARE transfer sends it.
        /// </summary>
        private String currentFilePath_ = null;

        /// <summary>
        /// Top area holding the file text; collapsibleSplitter has it as ControlToHide.
        /// </summary>
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Label topSeparatorlabel;
        private IXRARIO.Expert.Remote.CollapsibleSplitter collapsibleSplitter;
        private System.Windows.Forms.ContextMenuStrip dataGridViewMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retrieveMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMenuItem;
        private System.Windows.Forms.ContextMenuStrip richTextBoxMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Read-only, full-row-select grid holding one page of compare results. Hidden column 0
        /// holds the topology Guid that the retrieve handlers read from selected rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;

        /// <summary>
        /// Disposes the options singleton that InitializeHolders created, then the designer
        /// components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
            Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //
        // initialize component
        // start
        //

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.topPanel = new System.Windows.Forms.Panel();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.topSeparatorlabel = new System.Windows.Forms.Label();
            this.dataGridViewMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retrieveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.selectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBoxMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.collapsibleSplitter = new IXRARIO.Expert.Remote.CollapsibleSplitter();
            this.topPanel.SuspendLayout();
            this.dataGridViewMenuStrip.SuspendLayout();
            this.richTextBoxMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.richTextBox);
            this.topPanel.Controls.Add(this.topSeparatorlabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(527, 153);
            this.topPanel.TabIndex = 0;
            // 
            // richTextBox
            // 
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(527, 152);
            this.richTextBox.TabIndex = 1;
            this.richTextBox.Text = "";
            this.richTextBox.WordWrap = false;
            this.richTextBox.Resize += new System.EventHandler(this.richTextBox_Resize);
            // 
            // topSeparatorlabel
            // 
            this.topSeparatorlabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topSeparatorlabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topSeparatorlabel.Location = new System.Drawing.Point(0, 152);
            this.topSeparatorlabel.Name = "topSeparatorlabel";
            this.topSeparatorlabel.Size = new System.Drawing.Size(527, 1);
            this.topSeparatorlabel.TabIndex = 0;
            // 
            // dataGridViewMenuStrip
            // 
            this.dataGridViewMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.retrieveMenuItem,
            this.separatorMenuItem,
            this.selectMenuItem});
            this.dataGridViewMenuStrip.Name = "contextMenuStrip";
            this.dataGridViewMenuStrip.Size = new System.Drawing.Size(192, 76);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Size = new System.Drawing.Size(191, 22);
            this.copyMenuItem.Text = "Copy topology(ies)";
            // 
            // retrieveMenuItem
            // 
            this.retrieveMenuItem.Name = "retrieveMenuItem";
            this.retrieveMenuItem.Size = new System.Drawing.Size(191, 22);
            this.retrieveMenuItem.Text = "Retrieve occurrence(s)";
            // 
            // separatorMenuItem
            // 
            this.separatorMenuItem.Name = "separatorMenuItem";
            this.separatorMenuItem.Size = new System.Drawing.Size(188, 6);
            // 
            // selectMenuItem
            // 
            this.selectMenuItem.Name = "selectMenuItem";
            this.selectMenuItem.Size = new System.Drawing.Size(191, 22);
            this.selectMenuItem.Text = "Select All";
            // 
            // richTextBoxMenuStrip
            // 
            this.richTextBoxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.richTextBoxMenuStrip.Name = "richTextBoxMenuStrip";
            this.richTextBoxMenuStrip.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 161);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(527, 234);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.AnimationDelay = 20;
            this.collapsibleSplitter.AnimationStep = 20;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter.ControlToHide = this.topPanel;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.collapsibleSplitter.ExpandParentForm = false;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 153);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 1;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.UseAnimations = true;
            this.collapsibleSplitter.VisualStyle = IXRARIO.Expert.Remote.VisualStyles.DoubleDots;
            // 
            // TTDCompareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.collapsibleSplitter);
            this.Controls.Add(this.topPanel);
            this.Name = "TTDCompareControl";
            this.Size = new System.Drawing.Size(527, 395);
            this.topPanel.ResumeLayout(false);
            this.dataGridViewMenuStrip.ResumeLayout(false);
            this.richTextBoxMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        //
        // initialize component
        // end
        //

        //
        // initialize part
        //

        private void InitializePropertyNotifications()
        {
            // Each holder wraps a condition over connected_, userRegistered_ or currentFilePath_.
            // Code that changes one of those fields resets the holders that read it, as
            // SetConnected, SetUserInfo and the open and close handlers do. These holders must
            // exist before the menus and status controls are built, because their Bindings take
            // them as data sources.
            connectMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return !connected_;
            });

            disconnectMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return connected_;
            });

            openMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return connected_;
            });

            // Close and Compare need both a connection and a loaded file; when connected_ is true
            // but currentFilePath_ is null, both stay disabled.
            closeMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return (connected_ && !String.IsNullOrEmpty(currentFilePath_));
            });

            compareMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return (connected_ && !String.IsNullOrEmpty(currentFilePath_));
            });

            // Management, index-menu visibility and navigation all require a connected, registered
            // user.
            managementMenuEnabled_ = new ConditionalPropertyChanged(() => {
                return (connected_ && userRegistered_);
            });

            indexMenuVisible_ = new ConditionalPropertyChanged(() => {
                return (connected_ && userRegistered_);
            });

            navigationEnabled_ = new ConditionalPropertyChanged(() => {
                return (connected_ && userRegistered_);
            });

            // Supplies the status label text bound in InitializeStatusControls.
            connectedInfo_ = new GeneratorPropertyChanged<String>(() => {
                return (connected_ ? "Connected" : "Disconnected");
            });

            // Example: PageStart 1, PageEnd 50 and TotalCount 120 give "1 - 50 / 120 record(s)."
            // For a registered user with PageIndex 1 and PageCount 3, the text becomes "1 - 50 /
            // 120 record(s); 1 / 3 page(s)."
            navigationInfo_ = new GeneratorPropertyChanged<String>(() => {
                // A TotalCount of zero, as UpdateDataGridView sets on disconnect, yields "No
                // results" whatever the page values are.
                if (dataNavigator_.NavigationSettings.TotalCount < 1)
                    return "No results";
                else if (!userRegistered_)
                {
                    return String.Format("{0} - {1} / {2} record(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount);
                }
                else
                    return String.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount, 
                                         dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount);
            });
        }

        /// <summary>
        /// Bound to the global ConnectedID property in InitializeBindings. The setter resets the
        /// holders, updates the caption and clears the grid, in that order.
        /// </summary>
        public Boolean Connected
        {
            get
            {
                return connected_;
            }

            set
            {
                // Must run first, because UpdateMainCaption and UpdateDataGridView read the new
                // connected_ value.
                SetConnected(value);

                UpdateMainCaption();
                UpdateDataGridView();
            }
        }

        /// <summary>
        /// connected_ is assigned before the resets so that each condition sees the new value when
        /// it is evaluated again.
        /// </summary>
        private void SetConnected(Boolean value)
        {
            connected_ = value;

            connectMenuEnabled_.ResetProperty();
            disconnectMenuEnabled_.ResetProperty();
            openMenuEnabled_.ResetProperty();
            closeMenuEnabled_.ResetProperty();
            compareMenuEnabled_.ResetProperty();
            managementMenuEnabled_.ResetProperty();
            indexMenuVisible_.ResetProperty();
            connectedInfo_.ResetProperty();           
            navigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// On disconnect, zeroes TotalCount, removes every row and column, and resets
        /// navigationInfo_ so the status reads "No results". When connected it does nothing, so
        /// earlier results stay until the next compare callback.
        /// </summary>
        private void UpdateDataGridView()
        {
            if (!connected_)
            {
                dataNavigator_.NavigationSettings.TotalCount = 0;
                dataGridView.Rows.Clear();
                dataGridView.Columns.Clear();

                navigationInfo_.ResetProperty();
            }
        }

        /// <summary>
        /// The getter builds a new UserInformation from the three user fields on each call. The
        /// setter is bound to the global UserInfoID property.
        /// </summary>
        public Object UserInfo
        {
            get
            {
                return new UserInformation(connectionID_, userName_, userRegistered_);
            }

            set
            {
                SetUserInfo(value);

                UpdateMainCaption();
            }
        }

        private void SetUserInfo(Object value)
        {
            // A null or DBNull value leaves the previous user fields unchanged. Any other value is
            // cast directly, so an object of another type throws InvalidCastException.
            if (Object.ReferenceEquals(value, null) || Object.ReferenceEquals(value, DBNull.Value)) return;

            UserInformation userInfo = (UserInformation)value;

            connectionID_ = userInfo.ConnectionID;
            userName_ = userInfo.Name;
            userRegistered_ = userInfo.UserRegistered;

            // Resets the management and index holders so their bindings see the new registration
            // flag.
            managementMenuEnabled_.ResetProperty();
            indexMenuVisible_.ResetProperty();
        }

        /// <summary>
        /// Writes the caption only when connected with a non-empty connection ID and user name.
        /// Otherwise the global caption is left as it was; for example, a disconnect arriving
        /// through the Connected setter does not change the caption here.
        /// </summary>
        private void UpdateMainCaption()
        {
            if (connected_ && (Guid.Empty != connectionID_) && !String.IsNullOrEmpty(userName_))
                Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
        }

        //
        // initialize part
        // end
        //

        //
        // initialize holder
        // start
        //

        private void InitializeHolders()
        {
            // Creates the options singleton that the compare and retrieve handlers read and that
            // Dispose releases.
            Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.CreateInstance();
        }

        //
        // initialize holder
        // end
        //

        //
        // initialize menu
        // start
        //

        private void InitializeMainMenuItems()
        {
            // File
            fileMenuItem_ = Methods.CreateMenuItem("&File");

            // Each Binding ties the item's Enabled state to its holder, so the item follows that
            // holder whenever it is reset.
            connectMenuItem_ = Methods.CreateMenuItem("Co&nnect", connectMenu_Click, new Binding("Enabled", connectMenuEnabled_, connectMenuEnabled_.PropertyName));
            disconnectMenuItem_ = Methods.CreateMenuItem("&Disconnect", disconnectMenu_Click, new Binding("Enabled", disconnectMenuEnabled_, disconnectMenuEnabled_.PropertyName));
            openMenuItem_ = Methods.CreateMenuItem("&Open", openMenu_Click, new Binding("Enabled", openMenuEnabled_, openMenuEnabled_.PropertyName));
            closeMenuItem_ = Methods.CreateMenuItem("&Close", closeMenu_Click, new Binding("Enabled", closeMenuEnabled_, closeMenuEnabled_.PropertyName));
            exitMenuItem_ = Methods.CreateMenuItem("E&xit", exitMenu_Click);

            // Tools
            toolsMenuItem_ = Methods.CreateMenuItem("&Tools");

            compareMenuItem_ = Methods.CreateMenuItem("Co&mpare", compareMenu_Click, new Binding("Enabled", compareMenuEnabled_, compareMenuEnabled_.PropertyName));
            // Has no click handler; it acts as the submenu that holds Update Password, added in
            // BuildMainMenuItems.
            managementMenuItem_ = Methods.CreateMenuItem("&Management", new Binding("Enabled", managementMenuEnabled_, managementMenuEnabled_.PropertyName));

            editUserMenuItem_ = Methods.CreateMenuItem("Update &Password", editUserMenu_Click);

            // Help
            helpMenuItem_ = Methods.CreateMenuItem("&Help");

            aboutMenuItem_ = Methods.CreateMenuItem("&About", aboutMenu_Click);

            // Called only after every item exists, because BuildMainMenuItems places them into
            // drop-downs.
            mainMenuItems_ = BuildMainMenuItems();
        }

        /// <summary>
        /// Nests the items under File, Tools and Help and returns only those three top-level items.
        /// Each separator is a new instance.
        /// </summary>
        private ToolStripItem[] BuildMainMenuItems()
        {
            fileMenuItem_.DropDownItems.Add(connectMenuItem_);
            fileMenuItem_.DropDownItems.Add(disconnectMenuItem_);
            fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());
            fileMenuItem_.DropDownItems.Add(openMenuItem_);
            fileMenuItem_.DropDownItems.Add(closeMenuItem_);
            fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());          
            fileMenuItem_.DropDownItems.Add(exitMenuItem_);

            toolsMenuItem_.DropDownItems.Add(compareMenuItem_);
            toolsMenuItem_.DropDownItems.Add(new ToolStripSeparator());
            toolsMenuItem_.DropDownItems.Add(managementMenuItem_);
            managementMenuItem_.DropDownItems.Add(editUserMenuItem_);

            helpMenuItem_.DropDownItems.Add(aboutMenuItem_);

            return (new ToolStripItem[] { fileMenuItem_, toolsMenuItem_, helpMenuItem_ });
        }

        private void InitializeContextMenuItems()
        {
            copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
            // Bound on Visible rather than Enabled, so unregistered or disconnected users do not
            // see this item at all.
            indexMenuItem_ = Methods.CreateMenuItem("Retrieve Index(es)", indexMenu_Click, new Binding("Visible", indexMenuVisible_, indexMenuVisible_.PropertyName));
            occurrenceMenuItem_ = Methods.CreateMenuItem("Retrieve Occurrence(s)", occurrenceMenu_Click);
            relationMenuItem_ = Methods.CreateMenuItem("Retrieve Relation(s)", relationMenu_Click);
            selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);

            // Both arrays share the same item instances; the full array adds a separator and
            // Select All. Both are handed to Methods.ShowCellContextMenu on every cell click.
            contextMenuItems_ = BuildContextMenuItems();
            fullContextMenuItems_ = BuildFullContextMenuItems();
        }

        private ToolStripItem[] BuildContextMenuItems()
        {
            return (new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(), indexMenuItem_, occurrenceMenuItem_, relationMenuItem_ });
        }

        private ToolStripItem[] BuildFullContextMenuItems()
        {
            return (new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(), indexMenuItem_, occurrenceMenuItem_, relationMenuItem_, new ToolStripSeparator(), selectAllMenuItem_ });
        }

        //
        // initialize menu
        // end
        //

        //
        // initialize status controls
        // start
        //

        private void InitializeStatusControls()
        {
            // The label starts as "Disconnected" and then follows connectedInfo_.
            connectInfoLabel_ = Methods.CreateStatusLabel("Disconnected", new Binding("Text", connectedInfo_, connectedInfo_.PropertyName));
            // The navigator starts with "No results", routes its Navigation event to
            // dataNavigator_Navigation, and takes its enabled state and text from the two holders.
            dataNavigator_ = Methods.CreateStripNavigator("No results", dataNavigator_Navigation,
                                                             new Binding("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName),
                                                             new Binding("NavigationText", navigationInfo_, navigationInfo_.PropertyName));

            statusControls_ = BuildStatusControls();
        }

        private ToolStripItem[] BuildStatusControls()
        {
            // The navigator is wrapped in a ToolStripGenericHost so it can sit in the same
            // ToolStripItem array as the label.
            return (new ToolStripItem[] { connectInfoLabel_, new ToolStripSeparator(), new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_) });
        }

        //
        // initialize part
        //

        private void InitializeBindings()
        {
            // Added last in Initialize, because the Connected and UserInfo setters driven by these
            // bindings use the holders, navigator and grid built in the earlier steps.
            DataBindings.Add("Connected", Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.ConnectedID], Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.ConnectedID].PropertyName);
            DataBindings.Add("UserInfo", Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.UserInfoID], Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);
        }

        //
        // event handler
        //

        private void connectMenu_Click(Object sender, EventArgs args)
        {
            // On OK, only the caption is set, with connected passed as true. This handler does not
            // touch connected_ or the user fields.
            using (ConnectForm connectForm = new ConnectForm())
                if (connectForm.ShowDialog(this) == DialogResult.OK)
                    Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(true);
        }

        private void disconnectMenu_Click(Object sender, EventArgs args)
        {
            // BeginInvoke queues Methods.Disconnect to run later on the UI thread. The caption and
            // transfer ID are reset at once, before that call has run.
            BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String>(Methods.Disconnect), this, Singleton<SettingOptionsHolder, SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName);

            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(false);
            transferID_ = Guid.Empty;
        }

        private void openMenu_Click(Object sender, EventArgs args)
        {            
            using (OpenFileDialog dialog = new OpenFileDialog())
            {                
                // Lists .nnt files first, with an all-files fallback; Multiselect is off, so
                // FileName is the single choice.
                dialog.Filter = "Topology Files (*.nnt)|*.nnt|All Files (*.*)|*.*";
                dialog.Multiselect = false;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // If LoadFile throws, for example on a missing file, the resets below are
                    // skipped. The text box has already been cleared, and currentFilePath_ keeps
                    // its previous value.
                    LoadFile(dialog.FileName);

                    // These three holders are reset because the Close and Compare conditions read
                    // currentFilePath_.
                    openMenuEnabled_.ResetProperty();
                    closeMenuEnabled_.ResetProperty();
                    compareMenuEnabled_.ResetProperty();
                }
            }
        }

        private void closeMenu_Click(Object sender, EventArgs args)
        {            
            // After UnloadFile sets the path to null, these resets disable Close and Compare. Grid
            // rows from an earlier compare remain.
            UnloadFile();

            openMenuEnabled_.ResetProperty();
            closeMenuEnabled_.ResetProperty();
            compareMenuEnabled_.ResetProperty();
        }

        private void exitMenu_Click(Object sender, EventArgs args)
        {
            // With no connection ID, the exit flag is set directly. Otherwise the Disconnect
            // overload with a trailing true is queued, and this handler does not set ExitID
            // itself.
            if (Guid.Empty.Equals(connectionID_)) {
                Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.ExitID].Value = true;
            } else
                BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String, Boolean>(Methods.Disconnect), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName, true);            
        }

        private void compareMenu_Click(Object sender, EventArgs args)
        {
            // Every Compare starts again from offset 0, with the page limit taken from the
            // options.
            dataNavigator_.NavigationSettings.Offset = 0; 
            dataNavigator_.NavigationSettings.Limit  = Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.CompareResultLimit;            
            // PREPARE is the step that dataNavigator_Navigation answers with a fresh transfer of
            // currentFilePath_.
            dataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
        }

        private void indexMenu_Click(Object sender, EventArgs args)
        {
            // Reads the Guid stored in hidden column 0 of each selected row. A value that is not a
            // Guid string makes Guid.Parse throw before any call is queued; with no selection, an
            // empty array is sent.
            var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();

            // The callback shows a message when totalCount is below 1. Otherwise it opens a dialog
            // with the same topology IDs and the option offset and limit, seeded with the first
            // result batch.
            BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String, Guid[], Int32, Int32, Action<Int32, IEnumerable<Object[]>>>(Methods.IndexTTD), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName, 
                                                                              topologySource.ToArray(), Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit, DelegateHelper.FromAction<Int32, IEnumerable<Object[]>>((totalCount, dataCollection) =>
                                                                              {
                                                                                  if (totalCount < 1)
                                                                                  {
                                                                                      MessageBox.Show(this, "There are no result records.", "TTD Index(es)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                                                      return;
                                                                                  }

                                                                                  using (TTDIndexesFormEx indexesForm = new TTDIndexesFormEx(connectionID_, userRegistered_, topologySource, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit))
                                                                                  {
                                                                                      indexesForm.AddContent(totalCount, dataCollection);
                                                                                      indexesForm.ShowDialog(this);
                                                                                  }
                                                                              }));        
        }

        private void editUserMenu_Click(Object sender, EventArgs args)
        {
            // Opens a modal dialog for the current connection ID and user name; its result is not
            // checked.
            using (EditUserForm editForm = new EditUserForm(connectionID_, userName_))
                editForm.ShowDialog(this);
        }

        private void aboutMenu_Click(Object sender, EventArgs args)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                // InitializeInfo is called before ShowDialog, so the dialog has its content when
                // it appears.
                aboutForm.InitializeInfo();

                aboutForm.ShowDialog(this);
            }
        }

        private void richTextBox_Resize(object sender, EventArgs e)
        {
            // Forces a full repaint every time the text box changes size.
            richTextBox.Refresh();
        }

        private void copyMenu_Click(Object sender, EventArgs args)
        {
            // The grid is set to copy without header text, and with full-row selection each
            // selected row is copied whole.
            Methods.CopyClipboardContent(dataGridView);
        }

        private void occurrenceMenu_Click(Object sender, EventArgs args)
        {
            // Follows the same pattern as indexMenu_Click, but calls Methods.OccurrenceTTD and
            // shows TTDOccurrenceForm.
            var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();

            BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String, Guid[], Int32, Int32, Action<Int32, IEnumerable<Object[]>>>(Methods.OccurrenceTTD), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName, 
                                                                              topologySource.ToArray(), Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit, DelegateHelper.FromAction<Int32, IEnumerable<Object[]>>((totalCount, dataCollection) =>
                                                                              {
                                                                                  if (totalCount < 1)
                                                                                  {
                                                                                      MessageBox.Show(this, "There are no result records.", "TTD Occurrence(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                                                      return;
                                                                                  }

                                                                                  using (TTDOccurrenceForm occurrenceForm = new TTDOccurrenceForm(connectionID_, userRegistered_, topologySource, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit))
                                                                                  {
                                                                                      occurrenceForm.AddContent(totalCount, dataCollection);
                                                                                      occurrenceForm.ShowDialog(this);
                                                                                  }
                                                                              }));              
        }

        private void relationMenu_Click(Object sender, EventArgs args)
        {
            // Follows the same pattern as indexMenu_Click, but calls Methods.RelationTTD and shows
            // TTDRelationForm.
            var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();

            BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String, Guid[], Int32, Int32, Action<Int32, IEnumerable<Object[]>>>(Methods.RelationTTD), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName, 
                                                                           topologySource.ToArray(), Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit, DelegateHelper.FromAction<Int32, IEnumerable<Object[]>>((totalCount, dataCollection) =>
                                                                           {
                                                                               if (totalCount < 1)
                                                                               {
                                                                                   MessageBox.Show(this, "There are no result records.", "TTD Relation(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                                                   return;
                                                                               }

                                                                               using (TTDRelationForm relationForm = new TTDRelationForm(connectionID_, userRegistered_, topologySource, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultOffset, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance.RetrieveResultLimit))
                                                                               {
                                                                                   relationForm.AddContent(totalCount, dataCollection);
                                                                                   relationForm.ShowDialog(this);
                                                                               }
                                                                           }));  
        }

        private void selectAllMenu_Click(Object sender, EventArgs args)
        {
            // The grid holds only the current page, so this selects only that page's rows.
            dataGridView.SelectAll();
        }

        /// <summary>
        /// Handles every navigation step with a single compare callback. The PREPARE step transfers
        /// the file and compares; any other step compares again against the stored transfer ID at
        /// args.Position with args.PageSize.
        /// </summary>
        private void dataNavigator_Navigation(Object sender, NavigationEventArgs args)
        {
            var transferCallback = DelegateHelper.FromAction<Guid>(transferID =>
            {
                // Keeps the ID so that later page steps can compare without sending the file
                // again.
                transferID_ = transferID;
            });

            var compareCallback = DelegateHelper.FromAction<Int32, IEnumerable<Object[]>>((totalCount, dataCollection) =>
            {
                // Rows are cleared on every result, so the grid never holds more than one page.
                dataGridView.Rows.Clear();

                if (args.Step == NavigationStep.PREPARE)
                {
                    // On PREPARE, the total is recorded and navigation is prepared before any rows
                    // are added, so page values are in place for the row numbering.
                    dataNavigator_.NavigationSettings.TotalCount = totalCount;
                    dataNavigator_.NavigationManager.PrepareNavigation();
                }

                if (totalCount < 1)
                {
                    // With no results, the columns are removed too, and TotalCount is set so the
                    // status text reads "No results".
                    dataGridView.Columns.Clear();

                    dataNavigator_.NavigationSettings.TotalCount = totalCount;

                    MessageBox.Show(this, "There are no result records.", "TTD Compare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Reuses the top-left cell's existing style if it has one, so later pages do
                    // not build a new bold font each time.
                    var headerStyle = dataGridView.TopLeftHeaderCell.HasStyle ? dataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter,
                        Font = new Font(Font, FontStyle.Bold)
                    };

                    dataGridView.TopLeftHeaderCell.Value = "Row";
                    dataGridView.TopLeftHeaderCell.Style = headerStyle;

                    // Column 0 is hidden and holds the topology Guid read by the retrieve
                    // handlers; column 1 shows the topology text. Each values array is added as
                    // one row.
                    dataGridView.ColumnCount = 2;

                    dataGridView.Columns[0].Visible = false;

                    dataGridView.Columns[1].HeaderText = "Topology";
                    dataGridView.Columns[1].HeaderCell.Style = headerStyle;

                    dataCollection.ForEach(1, (index, values) =>
                    {
                        dataGridView.Rows.Add(values);
                    });
                }

                // Reset after either branch so the status text and navigation state reflect the
                // new TotalCount and page.
                navigationInfo_.ResetProperty();
                navigationEnabled_.ResetProperty();
            });

            if (args.Step == NavigationStep.PREPARE)
            {
                BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, String, String, TTDCompareOptions, Int32, Int32, Action<Guid>, Action<Int32, IEnumerable<Object[]>>>(Methods.TransferAndCompareTTD), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, Environment.MachineName, 
                                                                                       currentFilePath_, Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance, args.Position, args.PageSize, transferCallback, compareCallback);
            }
            else
            {
                // Uses the stored transferID_; after a disconnect it is Guid.Empty until the next
                // PREPARE.
                BeginInvoke(DelegateHelper.FromAction<Control, String, Guid, Guid, String, TTDCompareOptions, Int32, Int32, Action<Int32, IEnumerable<Object[]>>>(Methods.CompareTTD), this, Singleton<SettingOptionsHolder ,SettingOptions>.Instance.ServiceURL, connectionID_, transferID_, Environment.MachineName,
                                                                           Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance, args.Position, args.PageSize, compareCallback);
            }
        }

        private void dataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            // Passes both context-menu arrays; the choice between them is left to
            // Methods.ShowCellContextMenu.
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, contextMenuItems_, fullContextMenuItems_);
        }

        private void dataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Passes the page's PageStart with the row index so the drawn row numbers carry on
            // across pages.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
        }

        private String GetTTDCaption(Boolean connected)
        {
            // When connected, appends " - [", the user name and "]" to the base caption; a null
            // user name gives empty brackets.
            return (connected ? "IXRARIO TTD Service Client" + " - [" + userName_ + "]" : "IXRARIO TTD Service Client");
        }

        private void LoadFile(String filePath)
        {
            // Cleared first, so a failed read leaves the box empty.
            richTextBox.Clear();

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(stream))
            {
                // StreamReader defaults to UTF-8 and honours a byte-order mark.
                richTextBox.Text = reader.ReadToEnd();
            }

            // Stored only after the read succeeds.
            currentFilePath_ = filePath;
        }

        private void UnloadFile()
        {
            richTextBox.Clear();

            // A null path makes the Close and Compare conditions false once their holders are
            // reset.
            currentFilePath_ = null;
        }
    }
}
