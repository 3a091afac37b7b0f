/*
 * User control with a tab strip docked on the left and a panel filling the rest. The panel shows
 * one child UI control at a time. Initialize must run after construction: it creates the shared
 * control collection, registers a property under MainControlID and binds SelectedControl to it,
 * initializes every child, and adds one tab button per child. A button click asks the collection
 * to select that child. Any value written to the bound property reaches SelectedControl's setter,
 * which swaps it into the panel.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using IXRARIO.Platform.Collections;
    using IXRARIO.Platform.Common;

    public class MainControl : UserControl, IUIControl
    {
        public MainControl(Guid parentID)
        {
            InitializeComponent();
            // Kept for SelectControl, which writes this control into the global property
            // registered under this ID.
            parentID_ = parentID;

            this.Dock = DockStyle.Fill;
        }

        private void InitializeHolders()
        {
            // Must come first: InitializeUIControls, the button builder and Dispose all read
            // MainControlsHolder.Instance.
            MainControlsHolder.CreateInstance(new MainControlCollection(ControlID));
        }

        private void InitializeBindings()
        {
            // The property must be registered before the next line looks it up by MainControlID.
            GlobalPropertiesHolder.Instance.RegisterProperty(ControlID, new SelectedControlProperty());

            this.DataBindings.Add("SelectedControl", GlobalPropertiesHolder.Instance[Constants.Controls.MainControlID], GlobalPropertiesHolder.Instance[Constants.Controls.MainControlID].PropertyName);
        }

        private void InitializeUIControls()
        {
            // Asks each child control in the collection to initialize itself.
            MainControlsHolder.Instance.ForEach(pair => pair.Value.Initialize());
        }

        private void InitializeUIControlButtons()
        {
            // Buttons come out in the order the collection's ForEach yields its entries.
            tabStrip.Items.AddRange(CreateUIControlButtons());
        }

        private ToolStripItem[] CreateUIControlButtons()
        {
            var results = new List<ToolStripItem>();

            MainControlsHolder.Instance.ForEach(
                pair => results.Add(CreateUIControlButton(pair.Value.ControlID, pair.Value.ControlName, pair.Value.ControlDescription)));

            return results.ToArray();
        }

        private TabStripButton CreateUIControlButton(Guid controlID, String controlName, String controlDescription)
        {
            // The button carries the child's ID, so the click handler can find that child again.
            var button = new IdentifiableTabStripButton(controlID);

            button.Click += UIControlButtonClick;

            button.Checked = true;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.HotTextColor = System.Drawing.SystemColors.ControlText;
            button.ImageTransparentColor = System.Drawing.Color.Magenta;
            button.IsSelected = true;
            button.Margin = new System.Windows.Forms.Padding(0);
            button.Name = controlName;
            button.Padding = new System.Windows.Forms.Padding(0);
            button.SelectedFont = new System.Drawing.Font("Segoe UI", 9F);
            button.SelectedTextColor = System.Drawing.SystemColors.ControlText;
            button.Size = new System.Drawing.Size(36, 29);
            button.Text = controlName;
            button.ToolTipText = controlDescription;

            return button;
        }

        private void SelectUIControlButton()
        {
            // Cast throws if the strip holds any item that is not an IdentifiableTabStripButton.
            // The items added by CreateUIControlButtons all are. If no button matches SelectedID,
            // nothing happens.
            tabStrip.Items.Cast<IdentifiableTabStripButton>().Where(
                button => button.ControlID.Equals(MainControlsHolder.Instance.SelectedID)).ForEach(
                button =>
                {
                    button.IsSelected = true;

                    // Calls the click handler directly, so reselecting follows the same path as a
                    // user click.
                    UIControlButtonClick(button, EventArgs.Empty);
                });
        }

        private void UIControlButtonClick(Object sender, EventArgs args)
        {
            var button = sender as IdentifiableTabStripButton;

            // Senders that are not identifiable tab buttons are ignored.
            if (Object.ReferenceEquals(button, null)) return;

            // The collection selects the entry with this ID and returns it, and that entry's
            // SelectControl then runs.
            MainControlsHolder.Instance.Select(button.ControlID).SelectControl();
        }

        private void SetSelectedControl(Object value)
        {
            if (Object.ReferenceEquals(value, null)) return;
            // A binding can pass DBNull for an empty source value, so DBNull is treated like null
            // and the panel is left unchanged.
            if (Object.ReferenceEquals(value, DBNull.Value)) return;

            var control = value as Control;

            if (Object.ReferenceEquals(control, null)) return;

            // Clearing first keeps exactly one control in the panel. The removed control is
            // detached but not disposed.
            controlPanel.Controls.Clear();
            controlPanel.Controls.Add(control);
        }

        public virtual void Initialize()
        {
            InitializeHolders();

            InitializeBindings();

            InitializeUIControls();

            InitializeUIControlButtons();
        }

        public virtual void SelectControl()
        {
            // Publishes this control as the value of the parent's property, then reselects the
            // collection's current child.
            GlobalPropertiesHolder.Instance[parentID_].Value = this;

            SelectUIControlButton();
        }

        public virtual Guid ControlID
        {
            get
            {
                return Constants.Controls.MainControlID;
            }
        }

        public virtual String ControlName
        {
            get
            {
                return "Main";
            }
        }

        public virtual String ControlDescription
        {
            get
            {
                return "Main Control";
            }
        }

        public Object SelectedControl
        {
            get
            {
                // Always null: the binding only pushes values in through the setter.
                return null;
            }

            set
            {
                SetSelectedControl(value);
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
                MainControlsHolder.Instance.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private Guid parentID_ = Guid.Empty;
        private TabStrip tabStrip;
        private System.Windows.Forms.Panel controlPanel;

        private void InitializeComponent()
        {
            this.tabStrip = new IXRARIO.Expert.Remote.TabStrip();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // tabStrip
            // 
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabStrip.FlipButtons = false;
            this.tabStrip.Location = new System.Drawing.Point(0, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.RenderStyle = System.Windows.Forms.ToolStripRenderMode.Custom;
            this.tabStrip.SelectedTab = null;
            this.tabStrip.Size = new System.Drawing.Size(31, 449);
            this.tabStrip.TabIndex = 0;
            this.tabStrip.UseVisualStyles = true;
            // 
            // controlPanel
            // 
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(31, 0);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(546, 449);
            this.controlPanel.TabIndex = 1;
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.tabStrip);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(577, 449);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
