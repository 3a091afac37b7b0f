/*
 * Constructs the compare view and implements IUIControl for its host. Construction only lays out
 * the designer controls, and Initialize must run before SelectControl so that the menus, status
 * items and bindings exist. SelectControl publishes the caption, menu items, this control, the
 * options object and the status items into the global property collection.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public partial class TTDCompareControl : UserControl, IUIControl
    {
        //
        // Constructor
        //

        public TTDCompareControl(Guid parentID)
        {
            // Builds only the designer layout; holders, menus and bindings wait for Initialize.
            InitializeComponent();

            parentID_ = parentID;

            Dock = DockStyle.Fill;
        }

        //
        // IUIControl
        //

        public virtual void Initialize()
        {
            // Holders and property notifications come first because the menus and status controls
            // bind to them; bindings come last because their setters use everything built before.
            InitializeHolders();
            InitializePropertyNotifications();

            InitializeMainMenuItems();
            InitializeContextMenuItems();
            InitializeStatusControls();

            InitializeBindings();
        }

        public virtual void SelectControl()
        {
            // mainMenuItems_ and statusControls_ stay null until Initialize has run.
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.MainMenuItemsID].Value = mainMenuItems_;
            // Publishes this control under the parent ID supplied to the constructor.
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[parentID_].Value = this;
            // Exposes the shared compare options as the selected object.
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.SelectedObjectID].Value = Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Instance;
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Instance[Constants.GlobalProperties.StatusControlsID].Value = statusControls_;
        }

        public virtual Guid ControlID
        {
            // Fixed ID taken from Constants.Controls.
            get { return Constants.Controls.TTDCompareControlID; }
        }

        public virtual String ControlName
        {
            get { return "Compare"; }
        }

        public virtual String ControlDescription
        {
            get { return "Compare TTD"; }
        }

        //
        // fields
        //

        private ToolStripItem[] mainMenuItems_            = null;

        /// <summary>
        /// Built in InitializeMainMenuItems and nested by BuildMainMenuItems.
        /// </summary>
        private ToolStripMenuItem fileMenuItem_           = null;

        private ToolStripMenuItem connectMenuItem_        = null;
        private ToolStripMenuItem disconnectMenuItem_     = null;

        private ToolStripMenuItem openMenuItem_           = null;
        private ToolStripMenuItem closeMenuItem_          = null;
        private ToolStripMenuItem exitMenuItem_           = null;

        private ToolStripMenuItem toolsMenuItem_          = null;

        private ToolStripMenuItem compareMenuItem_        = null;
        
        private ToolStripMenuItem managementMenuItem_     = null;
        private ToolStripMenuItem editUserMenuItem_       = null;

        private ToolStripMenuItem helpMenuItem_           = null;

        private ToolStripMenuItem aboutMenuItem_          = null;

        /// <summary>
        /// Shared item instances for the two cell context-menu variants.
        /// </summary>
        private ToolStripItem[] contextMenuItems_         = null;
        private ToolStripItem[] fullContextMenuItems_     = null;

        private ToolStripMenuItem copyMenuItem_           = null;
        private ToolStripMenuItem indexMenuItem_          = null;
        private ToolStripMenuItem relationMenuItem_       = null;
        private ToolStripMenuItem occurrenceMenuItem_     = null;
        private ToolStripMenuItem selectAllMenuItem_      = null;

        private ToolStripItem[] statusControls_           = null;

        private ToolStripStatusLabel connectInfoLabel_    = null;
        private ToolStripNavigator dataNavigator_         = null;

        /// <summary>
        /// Change-notification holders whose conditions are bound to menu Enabled and Visible
        /// states.
        /// </summary>
        private ConditionalPropertyChanged connectMenuEnabled_    = null;
        private ConditionalPropertyChanged disconnectMenuEnabled_ = null;
        private ConditionalPropertyChanged openMenuEnabled_       = null;
        private ConditionalPropertyChanged closeMenuEnabled_      = null;
        private ConditionalPropertyChanged compareMenuEnabled_    = null;
        private ConditionalPropertyChanged managementMenuEnabled_ = null;
        private ConditionalPropertyChanged indexMenuVisible_      = null;

        private ConditionalPropertyChanged navigationEnabled_     = null;

        private GeneratorPropertyChanged<String> connectedInfo_   = null;
        private GeneratorPropertyChanged<String> navigationInfo_  = null;

        /// <summary>
        /// State read by the holder conditions. Only SetConnected and SetUserInfo change these
        /// values.
        /// </summary>
        private Boolean connected_            = false;
        private Guid connectionID_            = Guid.Empty;
        private String userName_              = null;
        private Boolean userRegistered_       = false;
    }
}
