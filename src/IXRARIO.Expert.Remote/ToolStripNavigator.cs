/*
 * Tool strip with first, previous, next and last buttons around a text label, driving a
 * NavigationManager that computes paging positions. Each button click asks the manager to move and
 * then refreshes which buttons are enabled. The manager's callback raises the Navigation event
 * with the position and page size to fetch. Callers configure paging through NavigationSettings
 * and NavigationManager by setting Limit, Offset and TotalCount and calling PrepareNavigation.
 * They then turn the buttons on with NavigationEnabled.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    internal class ToolStripNavigator : ToolStrip
    {
        /// <summary>
        /// Base64 image data for the four button icons, decoded by InitializeButton.
        /// </summary>
        public const string moveFirstImageData_ = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAEqSURBVDhPYxg8oHDW8/9NC57/z5z4+D9UCAOEtz/AKceQO/PZ/1VH3v/HpSi++8H/4IZruA3ImPL0/8J9H7Aqiu95+H/p/v///asv4DYgoefJ/2lb3mMoimi/D9acOev/f6/SE7gNiOx69L939QcURaGt98CaW9cBbe/8+98l/wBuAwKbH/6vm/8Orii45e7/RXv//+8Aas6Y8/O/Xd3P//YZ23Eb4FF1/3/+tDcoiuyKb/9Pn/P7v3/Xt/86he/+WySsx22Afend/9mTX2Mo0k85/9+k6MV/laxP/40jl+E2wCLvzv/U/tdYFRkknfgvm/b1v27wPNwGGGbd/h/W8hKnIv3Uy/81fKfhNkAn7cZ/v+qHeBWpeEzAbYBT7pX/IAV4FQ1CwMAAAPB2wKul5ZpwAAAAAElFTkSuQmCC";
        public const string movePreviousImageData_ = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAC2SURBVDhPYxg6ILz9wX8ok3QQ3/3gf3DDNfIMiO95+H/p/v///asvkG5ARPt9sObMWf//e5WeIM2A0NZ7YM2t64C2d/7975J/gHgDglvu/l+09///DqDmjDk//9vV/fxvn7GdNBfYFd/+nz7n93//rm//dQrf/bdIWE96GOinnP9vUvTiv0rWp//GkctINwAEDJJO/JdN+/pfN3geeQaAgH7q5f8avtPINwAEVDwmUGbAYAUMDADQFGCYBLpQVQAAAABJRU5ErkJggg==";
        public const string moveNextImageData_ = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAACjSURBVDhPYxh8oHDW8/9QJnkgd+az/wnd98g3JGPK0//z9v/+n9B1hzxDEnqe/J+979f/zq1//7uVXibdkMiuR/+nbPv1v2Tp3/8J0//+t8k9S5ohgc0P/7eufQ/WbFzy5b909LX/xpHLiDfEo+r+/5K57+CaFV16SHOBfend/4Etz8jTDAIWeXf+2xRcIU8zCBhm3SZfMwjopN0gX/NQBAwMAKB+X6AHNEI4AAAAAElFTkSuQmCC";
        public const string moveLastImageData_ = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAEsSURBVDhPYxhcoHDW8/9QJgYAyTUteP4/c+JjnGoYcmc++5/QfQ+rApDcqiPv/4e3P8BtQMaUp//n7f/9P6HrDoYikNzCfR/+Bzdcw21AQs+T/7P3/frfufXvf7fSyygKQXLTtrz/7199AbcBkV2P/k/Z9ut/ydK//xOm//1vk3sWrhgk17v6w3+v0hO4DQhsfvi/de17sGbjki//paOv/TeOXAbWAJKrm//uv0v+AdwGeFTd/18y9x1cs6JLD1wxSC5/2pv/9hnbcRtgX3r3f2DLMwzNIACSy578+r9FwnrcBljk3flvU3AFQzMIgORS+1/DvYQVGGbdxqoZBEByYS0v/+sGz8NtgE7aDZySIDm/6of/NXyn4TYAH3DKvfJfxWMCGEOFBgVgYAAAvtG/s7kMTpwAAAAASUVORK5CYII=";

        /// <summary>
        /// While this is false, all four buttons stay disabled regardless of the current page.
        /// </summary>
        private bool navigationEnabled_ = false;
        private ToolStripButton moveFirstButton_ = null;
        private ToolStripButton movePreviousButton_ = null;
        private ToolStripButton moveNextButton_ = null;
        private ToolStripButton moveLastButton_ = null;
        private ToolStripStatusLabel navigationLabel_ = null;
        private EventHandler<NavigationEventArgs> navigationHandler_ = null;

        private NavigationManager navigationManager_ = null;

        /// <summary>
        /// Explicit accessors over a private delegate let OnNavigation check for subscribers and
        /// invoke the delegate directly.
        /// </summary>
        public event EventHandler<NavigationEventArgs> Navigation
        {
            add { navigationHandler_ += value; }
            remove { navigationHandler_ -= value; }
        }

        public ToolStripNavigator()
        {
            InitializeComponent();
            // The manager reports every move through OnNavigation, which raises Navigation with
            // this strip as the sender.
            navigationManager_ = new NavigationManager(OnNavigation);
        }

        public string NavigationText
        {
            get { return navigationLabel_.Text; }
            set { navigationLabel_.Text = value; }
        }

        public bool NavigationTextVisible
        {
            get { return navigationLabel_.Visible; }
            set { navigationLabel_.Visible = value; }
        }

        public bool NavigationEnabled
        {
            get { return navigationEnabled_; }
            // Button states are recomputed immediately from the manager's current page. Changing
            // the paging settings does not refresh the buttons on its own, but setting this
            // property does.
            set { navigationEnabled_ = value; RefreshNavigationButtons(); }
        }

        /// <summary>
        /// All three views return the same manager instance, so settings made through one are seen
        /// by the others.
        /// </summary>
        public INavigationSettings NavigationSettings
        {
            get { return navigationManager_; }
        }

        public INavigationInfo NavigationInfo
        {
            get { return navigationManager_; }
        }

        public INavigationManager NavigationManager
        {
            get { return navigationManager_; }
        }

        private void RefreshNavigationButtons()
        {
            // First and previous share one rule, as do next and last. For example, with 25
            // records, limit 10 and the position at the offset, only next and last are enabled.
            moveFirstButton_.Enabled = navigationEnabled_ && !navigationManager_.IsFirstPage;
            movePreviousButton_.Enabled = navigationEnabled_ && !navigationManager_.IsFirstPage;
            moveNextButton_.Enabled = navigationEnabled_ && !navigationManager_.IsLastPage;
            moveLastButton_.Enabled = navigationEnabled_ && !navigationManager_.IsLastPage;
        }

        private void OnNavigation(NavigationEventArgs args)
        {
            // Without subscribers the manager's position still changes, but no event is raised.
            if (ReferenceEquals(navigationHandler_, null)) return;
            navigationHandler_(this, args);
        }

        /// <summary>
        /// The refresh runs after the move, so enablement reflects the new position.
        /// </summary>
        private void moveFirstButton_Click(object sender, EventArgs args)
        {
            navigationManager_.NavigateTo(NavigationStep.FIRST_PAGE);
            RefreshNavigationButtons();
        }

        private void movePreviousButton_Click(object sender, EventArgs args)
        {
            navigationManager_.NavigateTo(NavigationStep.PREVIOUS_PAGE);
            RefreshNavigationButtons();
        }

        private void moveNextButton_Click(object sender, EventArgs args)
        {
            navigationManager_.NavigateTo(NavigationStep.NEXT_PAGE);
            RefreshNavigationButtons();
        }

        private void moveLastButton_Click(object sender, EventArgs args)
        {
            navigationManager_.NavigateTo(NavigationStep.LAST_PAGE);
            RefreshNavigationButtons();
        }

        /// <summary>
        /// Builds an icon-only button: the text is null and the click handler is attached in the
        /// constructor.
        /// </summary>
        private ToolStripButton InitializeButton(string imageData, EventHandler clickHandler)
        {
            ToolStripButton newButton = null;
            // The image reads its stream as long as it lives: the stream stays open
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(imageData));
            newButton = new ToolStripButton(null, Image.FromStream(stream), clickHandler);
            return newButton;
        }

        /// <summary>
        /// Item order sets the layout: the first and previous buttons, then the label, then next
        /// and last. The label shows placeholder text until NavigationText is set.
        /// </summary>
        private void InitializeComponent()
        {
            moveFirstButton_ = InitializeButton(moveFirstImageData_, moveFirstButton_Click);
            movePreviousButton_ = InitializeButton(movePreviousImageData_, movePreviousButton_Click);
            moveNextButton_ = InitializeButton(moveNextImageData_, moveNextButton_Click);
            moveLastButton_ = InitializeButton(moveLastImageData_, moveLastButton_Click);
            navigationLabel_ = new ToolStripStatusLabel("navigationText");

            GripStyle = ToolStripGripStyle.Hidden;
            RenderMode = ToolStripRenderMode.System;
            Items.AddRange(new ToolStripItem[] { moveFirstButton_, movePreviousButton_, 
                                                 navigationLabel_, 
                                                 moveNextButton_, moveLastButton_ });
        }
    }
}
