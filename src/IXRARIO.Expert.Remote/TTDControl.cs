/*
 * Hosts a set of child UI controls behind a tab strip, with one button per child, and shows the
 * chosen child's control in its own panel. After construction, Initialize must run before
 * SelectControl: it creates the child collection keyed by ControlID, registers and binds a
 * selected-control property under that same key, initializes every child and builds the buttons.
 * SelectControl puts this control into the parent's selected-control property, then clicks the
 * button for the collection's selected ID, which selects that child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public class TTDControl : UserControl, IUIControl
    {
        /// <summary>
        /// Key of the parent's selected-control property; SelectControl writes this control into
        /// it.
        /// </summary>
        private Guid parentID_ = Guid.Empty;

        private IContainer components = null;

        public TTDControl(Guid parentID)
        {
            InitializeComponent();
            parentID_ = parentID;
            Dock = DockStyle.Fill;
        }

        public virtual void Initialize()
        {
            InitializeHolders();
            InitializeBindings();
            // Children are initialized before their buttons are created, and both walk the holder
            // in the same order, so the buttons follow the collection's order.
            InitializeUIControls();
            InitializeUIControlButtons();
        }

        public virtual void SelectControl()
        {
            // Assumes the parent has already registered a property under parentID_, as MainForm
            // does with its selfID_.
            GlobalPropertiesHolder.Singleton.Instance[parentID_].Value = this;
            SelectUIControlButton();
        }

        /// <summary>
        /// One key serves both the child collection and this control's selected-control property,
        /// so changing it moves both together.
        /// </summary>
        public virtual Guid ControlID
        {
            get { return Constants.Controls.TTDControlID; }
        }

        public virtual string ControlName
        {
            get { return "TTD"; }
        }

        public virtual string ControlDescription
        {
            get { return "TTD Service"; }
        }

        private void InitializeHolders()
        {
            // The collection is given ControlID, the key this control's selected-control property
            // is registered under in InitializeBindings.
            Singleton<TTDControlsHolder, IUIControlCollection, IUIControlCollection>.CreateInstance(new TTDControlCollection(ControlID));
        }

        private void InitializeBindings()
        {
            // Create a new bindable property to hold the reference to 
            // the selected control
            // ---------------------------------------------------------
            GlobalPropertiesHolder.Singleton.Instance.RegisterProperty(ControlID, new SelectedControlProperty());

            // DataBind this control
            // ---------------------------------------
            this.DataBindings.Add("SelectedControl", GlobalPropertiesHolder.Singleton.Instance[ControlID], GlobalPropertiesHolder.Singleton.Instance[ControlID].PropertyName);
        }

        private void InitializeUIControls()
        {
            TTDControlsHolder.Singleton.Instance.ForEach(pair => pair.Value.Initialize());
        }

        private void InitializeUIControlButtons()
        {
            tabStrip_.Items.AddRange(CreateUIControlButtons());
        }

        private ToolStripItem[] CreateUIControlButtons()
        {
            var results = new List<ToolStripItem>();
            TTDControlsHolder.Singleton.Instance.ForEach(pair => results.Add(CreateUIControlButton(pair.Value.ControlID, pair.Value.ControlName, pair.Value.ControlDescription)));
            return results.ToArray();
        }

        private TabStripButton CreateUIControlButton(Guid controlID, string controlName, string controlDescription)
        {
            var button = new IdentifiableTabStripButton(controlID);
            button.Click += new EventHandler(UIControlButtonClick);
            // Every button starts checked; which tab is highlighted is set through IsSelected in
            // SelectUIControlButton.
            button.Checked = true;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.HotTextColor = SystemColors.ControlText;
            button.ImageTransparentColor = Color.Magenta;
            button.Margin = new Padding(0);
            button.Name = controlName;
            button.Padding = new Padding(0);
            button.SelectedFont = new Font("Segoe UI", 9F);
            button.SelectedTextColor = SystemColors.ControlText;
            button.Size = new Size(36, 29);
            button.Text = controlName;
            button.ToolTipText = controlDescription;
            return button;
        }

        private void SelectUIControlButton()
        {
            // Cast works because every item in the strip comes from CreateUIControlButton. Before
            // Initialize the strip is empty and nothing is selected. Any button whose ID matches
            // SelectedID is marked selected and clicked through the same handler as a user click.
            tabStrip_.Items.Cast<IdentifiableTabStripButton>().Where(button => button.ControlID.Equals(TTDControlsHolder.Singleton.Instance.SelectedID)).ForEach(button =>
            {
                button.IsSelected = true;
                UIControlButtonClick(button, EventArgs.Empty);
            });
        }

        private void UIControlButtonClick(object sender, EventArgs args)
        {
            var button = sender as IdentifiableTabStripButton;
            if (ReferenceEquals(button, null))
                return;
            // Select takes the button's ID and returns a control, whose SelectControl is then
            // called to show it.
            TTDControlsHolder.Singleton.Instance.Select(button.ControlID).SelectControl();
        }

        private void InitializeComponent()
        {
            this.tabStrip_ = new TabStrip();
            this.controlPanel_ = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // tabStrip
            // 
            this.tabStrip_.FlipButtons = false;
            this.tabStrip_.Location = new System.Drawing.Point(0, 0);
            this.tabStrip_.Name = "tabStrip";
            this.tabStrip_.RenderStyle = System.Windows.Forms.ToolStripRenderMode.Custom;
            this.tabStrip_.Size = new System.Drawing.Size(618, 25);
            this.tabStrip_.TabIndex = 0;
            this.tabStrip_.UseVisualStyles = true;
            // 
            // controlPanel
            // 
            this.controlPanel_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel_.Location = new System.Drawing.Point(0, 25);
            this.controlPanel_.Name = "controlPanel";
            this.controlPanel_.Size = new System.Drawing.Size(618, 457);
            this.controlPanel_.TabIndex = 1;
            // 
            // TTDControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlPanel_);
            this.Controls.Add(this.tabStrip_);
            this.Name = "TTDControl";
            this.Size = new System.Drawing.Size(618, 482);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public object SelectedControl
        {
            get { return null; }
            set { SetSelectedControl(value); }
        }

        private void SetSelectedControl(object value)
        {
            // Unlike MainForm, only null is checked here; a non-Control value, including DBNull,
            // is still ignored and leaves the current control in place.
            if (ReferenceEquals(value, null))
                return;
            var control = value as Control;
            if (ReferenceEquals(control, null))
                return;
            controlPanel_.Controls.Clear();
            controlPanel_.Controls.Add(control);
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose all the UI controls
            // -------------------------------------------------------------
            if (disposing)
                TTDControlsHolder.Singleton.Instance.Dispose();
            
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private TabStrip tabStrip_;

        private Panel controlPanel_;
    }
}
