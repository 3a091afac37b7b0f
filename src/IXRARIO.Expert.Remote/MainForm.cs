/*
 * Builds the main window: a menu strip, a centre panel that shows one hosted control, a
 * collapsible property grid on the right and a status strip. The form registers global holders,
 * then binds its own properties to shared global property objects, so other code changes the menu,
 * caption, status items, hosted control or user details by setting those objects rather than by
 * calling the form. It then creates a MainControl with the form's key and lets it choose what to
 * show. While a connection ID is held, closing is cancelled and a disconnect call is queued
 * instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
    public class MainForm : Form
    {
        IContainer components = null;

        /// <summary>
        /// New for each form instance; it is the key of this form's selected-control property and
        /// is passed to MainControl, which ties that control to this form.
        /// </summary>
        Guid selfID_ = Guid.NewGuid();

        MainControl mainControl_ = null;

        /// <summary>
        /// Guid.Empty means no connection, and closing goes ahead; any other value makes
        /// MainForm_FormClosing cancel the close and queue a disconnect.
        /// </summary>
        private Guid connectionID_ = Guid.Empty;

        private string userName_ = null;

        private bool userRegistered_ = false;

        public MainForm()
        {
            // The order matters: bindings read the holders, and MainControl needs the selfID_
            // property registered before it can show a control through it.
            InitializeComponent();
            InitializeHolders();
            InitializeBindings();
            InitializeUIControl();
            SelectUIControl();
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose all the setting options
            // ------------------------------------------------------
            Singleton<SettingOptionsHolder, SettingOptions>.Singleton.Instance.Dispose();
            
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenuStrip_ = new System.Windows.Forms.MenuStrip();
            this.mainPanel_ = new System.Windows.Forms.Panel();
            this.controlPanel_ = new System.Windows.Forms.Panel();
            this.collapsibleSplitter_ = new CollapsibleSplitter();
            this.propertyGrid_ = new System.Windows.Forms.PropertyGrid();
            this.statusStrip_ = new System.Windows.Forms.StatusStrip();
            this.mainPanel_.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip_
            // 
            this.mainMenuStrip_.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip_.Name = "mainMenuStrip";
            this.mainMenuStrip_.Size = new System.Drawing.Size(714, 24);
            this.mainMenuStrip_.TabIndex = 0;
            this.mainMenuStrip_.Text = "menuStrip1";
            // 
            // mainPanel_
            // 
            this.mainPanel_.Controls.Add(this.controlPanel_);
            this.mainPanel_.Controls.Add(this.collapsibleSplitter_);
            this.mainPanel_.Controls.Add(this.propertyGrid_);
            this.mainPanel_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel_.Location = new System.Drawing.Point(0, 24);
            this.mainPanel_.Name = "mainPanel";
            this.mainPanel_.Size = new System.Drawing.Size(714, 371);
            this.mainPanel_.TabIndex = 2;
            // 
            // controlPanel_
            // 
            this.controlPanel_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel_.Location = new System.Drawing.Point(0, 0);
            this.controlPanel_.MinimumSize = new System.Drawing.Size(25, 0);
            this.controlPanel_.Name = "controlPanel";
            this.controlPanel_.Size = new System.Drawing.Size(510, 371);
            this.controlPanel_.TabIndex = 9;
            // 
            // collapsibleSplitter_
            // 
            this.collapsibleSplitter_.AnimationDelay = 20;
            this.collapsibleSplitter_.AnimationStep = 20;
            this.collapsibleSplitter_.BackColor = System.Drawing.SystemColors.Control;
            this.collapsibleSplitter_.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter_.ControlToHide = this.propertyGrid_;
            this.collapsibleSplitter_.Dock = System.Windows.Forms.DockStyle.Right;
            this.collapsibleSplitter_.ExpandParentForm = false;
            this.collapsibleSplitter_.Location = new System.Drawing.Point(510, 0);
            this.collapsibleSplitter_.MinExtra = 45;
            this.collapsibleSplitter_.Name = "collapsibleSplitter2";
            this.collapsibleSplitter_.TabIndex = 8;
            this.collapsibleSplitter_.TabStop = false;
            this.collapsibleSplitter_.UseAnimations = true;
            this.collapsibleSplitter_.VisualStyle = VisualStyles.DoubleDots;
            // 
            // propertyGrid_
            // 
            this.propertyGrid_.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid_.Location = new System.Drawing.Point(518, 0);
            this.propertyGrid_.Name = "propertyGrid";
            this.propertyGrid_.Size = new System.Drawing.Size(196, 371);
            this.propertyGrid_.TabIndex = 7;
            this.propertyGrid_.ToolbarVisible = false;
            // 
            // statusStrip_
            // 
            this.statusStrip_.Location = new System.Drawing.Point(0, 395);
            this.statusStrip_.Name = "statusStrip";
            this.statusStrip_.Size = new System.Drawing.Size(714, 22);
            this.statusStrip_.TabIndex = 1;
            this.statusStrip_.Text = "statusStrip1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 417);
            this.Controls.Add(this.mainPanel_);
            this.Controls.Add(this.statusStrip_);
            this.Controls.Add(this.mainMenuStrip_);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip_;
            this.MinimumSize = new System.Drawing.Size(730, 455);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            this.mainPanel_.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitializeHolders()
        {
            // Both singletons must exist before InitializeBindings, which reads the global
            // property collection.
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.CreateInstance(new GlobalPropertyCollection());
            Singleton<SettingOptionsHolder, SettingOptions>.CreateInstance();
        }

        private void InitializeBindings()
        {
            // Create a new bindable property to hold the reference to THIS form. This will provide this form
            // with some level of independance from the user controls, without having to specifically declare a reference to
            // THIS form in the user controls.
            // ------------------------------------------------------------------------------------------------
            GlobalPropertiesHolder.Singleton.Instance.RegisterProperty(selfID_, new SelectedControlProperty());

            // Data bind this MainForm with all of the bindable properties
            // ------------------------------------------------------------------------------------------------
            this.DataBindings.Add("Exit", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID].PropertyName);
            this.DataBindings.Add("MainCaption", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].PropertyName);
            this.DataBindings.Add("MainMenuItems", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainMenuItemsID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainMenuItemsID].PropertyName);
            this.DataBindings.Add("SelectedObject", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.SelectedObjectID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.SelectedObjectID].PropertyName);
            // Unlike the other bindings, this one uses the per-instance key, so only a control
            // given selfID_ can choose what appears in controlPanel_.
            this.DataBindings.Add("SelectedControl", GlobalPropertiesHolder.Singleton.Instance[selfID_], GlobalPropertiesHolder.Singleton.Instance[selfID_].PropertyName);
            this.DataBindings.Add("StatusControls", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.StatusControlsID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.StatusControlsID].PropertyName);
            this.DataBindings.Add("UserInfo", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);
        }

        private void InitializeUIControl()
        {
            // MainControl receives selfID_ so it can reach this form's selected-control property.
            mainControl_ = new MainControl(selfID_);
            mainControl_.Initialize();
        }

        private void SelectUIControl()
        {
            mainControl_.SelectControl();
        }

        /// <summary>
        /// A write-only trigger: the getter always returns false, and a bound value of true closes
        /// the form.
        /// </summary>
        public bool Exit
        {
            get { return false; }
            set { if (value) Close(); }
        }

        public string MainCaption
        {
            get { return Text; }
            set { Text = value; }
        }

        public object MainMenuItems
        {
            get { return mainMenuStrip_.Items.Cast<ToolStripItem>().ToArray(); }
            set { SetMainMenuItems(value); }
        }

        private void SetMainMenuItems(object value)
        {
            // Items are cleared before the null check, so null or DBNull leaves the menu empty;
            // any other value must be a ToolStripItem[], or the cast throws.
            mainMenuStrip_.Items.Clear();
            if (ReferenceEquals(value, null) || ReferenceEquals(value, DBNull.Value))
                return;
            mainMenuStrip_.Items.AddRange((ToolStripItem[])value);
        }

        public object SelectedControl
        {
            get { return null; }
            set { SetSelectedControl(value); }
        }

        /// <summary>
        /// Null, DBNull or a non-Control value is ignored without clearing, so the control already
        /// shown stays in place.
        /// </summary>
        private void SetSelectedControl(object value)
        {
            if (ReferenceEquals(value, null) || ReferenceEquals(value, DBNull.Value))
                return;
            var control = value as Control;
            if (ReferenceEquals(control, null))
                return;
            controlPanel_.Controls.Clear();
            controlPanel_.Controls.Add(control);
        }

        public object SelectedObject
        {
            get { return propertyGrid_.SelectedObject; }
            set { propertyGrid_.SelectedObject = value; }
        }

        public object StatusControls
        {
            get { return statusStrip_.Items.Cast<ToolStripItem>().ToArray(); }
            set
            {
                // Like the menu items, the strip is cleared first, so null or DBNull empties it.
                statusStrip_.Items.Clear();
                if (ReferenceEquals(value, null) || ReferenceEquals(value, DBNull.Value))
                    return;
                statusStrip_.Items.AddRange((ToolStripItem[])value);
            }
        }

        public object UserInfo
        {
            // Builds a new UserInformation from the three fields each time it is read, so callers
            // get a snapshot.
            get { return new UserInformation(connectionID_, userName_, userRegistered_); }
            set { SetUserInfo(value); }
        }

        private void SetUserInfo(object value)
        {
            if (ReferenceEquals(value, null) || ReferenceEquals(value, DBNull.Value))
                return;
            // Any non-null value that is not a UserInformation throws InvalidCastException here.
            var info = (UserInformation)value;
            connectionID_ = info.ConnectionID;
            userName_ = info.Name;
            userRegistered_ = info.UserRegistered;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs args)
        {
            if (Guid.Empty.Equals(connectionID_))
                return;
            // The close is cancelled whenever a connection ID is held; it only goes through once
            // connectionID_ is Guid.Empty again, for example after UserInfo is set with an empty
            // ID.
            args.Cancel = true;
            // BeginInvoke queues Disconnect on the UI thread to run after this handler returns,
            // passing this form, the configured service URL, the connection ID, the machine name
            // and true.
            BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, bool>(Methods.Disconnect), new object[] { this, Singleton<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, true });
        }

        private MenuStrip mainMenuStrip_;

        private Panel mainPanel_;

        private StatusStrip statusStrip_;

        private Panel controlPanel_;

        private CollapsibleSplitter collapsibleSplitter_;

        private PropertyGrid propertyGrid_;
    }
}
