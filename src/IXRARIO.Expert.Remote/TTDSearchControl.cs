/*
 * Windows Forms user control that searches topologies by name through a remote service and shows
 * paged results in a grid. After construction the host must call Initialize. It builds the options
 * instance, the change notifiers, the menus, the status strip and the data bindings, in that
 * order, because later steps bind to or dereference what earlier steps create. Connection state
 * and user info arrive through bindings to global properties. Their setters update private fields
 * and reset notifiers, so bound buttons, menu items and labels re-read their conditions. Searches
 * and retrievals are queued with BeginInvoke onto Methods helpers, together with a callback that
 * fills the grid or opens a modal result form. SelectControl publishes caption, menus, status
 * items and options into the global property collection.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
	/// <summary>
	/// Implements IUIControl so a host can initialize it, select it and query its fixed ID, name
	/// and description.
	/// </summary>
	public class TTDSearchControl : UserControl, IUIControl
	{
		/// <summary>
		/// parentID is the key under which SelectControl stores this control in the global property
		/// collection.
		/// </summary>
		public TTDSearchControl
			(
				Guid parentID
			)
		{
			// Only the designer layout is created here; menus, notifiers and bindings wait for
			// Initialize.
			InitializeComponent();
			parentID_ = parentID;
			Dock = DockStyle.Fill;
		}

		private void InitializeHolders()
		{
			// Runs first in Initialize so the search options holder exists before handlers,
			// SelectControl or Dispose read the options instance.
			Singleton<TTDSearchOptionsHolder, TTDSearchOptions>.CreateInstance();
		}

		/// <summary>
		/// Each notifier wraps a lambda over the current fields. The code calls ResetProperty after
		/// it changes connected_, userRegistered_ or the search text, so bound controls re-read the
		/// lambda.
		/// </summary>
		private void InitializePropertyNotifications()
		{
			connectMenuEnabled_  = new ConditionalPropertyChanged(() => { return !connected_; });
			disconnectMenuEnabled_ = new ConditionalPropertyChanged(() => { return connected_; });
			// Searching needs both a connection and non-empty text; searchTextBox_TextChanged
			// resets this notifier on every edit.
			searchEnabled_ = new ConditionalPropertyChanged(() => { return connected_ && !string.IsNullOrEmpty(searchTextBox.Text); });
			managementMenuEnabled_ = new ConditionalPropertyChanged(() => { return connected_ && userRegistered_; });
			indexMenuVisible_ = new ConditionalPropertyChanged(() => { return connected_ && userRegistered_; });
			navigationEnabled_ = new ConditionalPropertyChanged(() => { return connected_ && userRegistered_; });
			connectedInfo_ = new GeneratorPropertyChanged<string>(() => { return connected_ ? "Connected" : "Disconnected"; });
			// Example: a registered user on page 1 of 3 with PageStart 1, PageEnd 50 and
			// TotalCount 120 sees "1 - 50 / 120 record(s); 1 / 3 page(s)."; an unregistered user
			// sees only "1 - 50 / 120 record(s).". A TotalCount below 1 shows "No results".
			navigationInfo_ = new GeneratorPropertyChanged<string>
				(
					() =>
					{
						// The lambda dereferences dataNavigator_, which is only assigned in
						// InitializeStatusControls, so it must not be evaluated before that runs.
						if (dataNavigator_.NavigationSettings.TotalCount < 1) return "No results";
						else if (!userRegistered_)
						{
							return string.Format("{0} - {1} / {2} record(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount);
						}
						else return string.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount, dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount);
					}
				);
		}

		/// <summary>
		/// Bound in InitializeBindings to the global Connected property, so the host drives this
		/// setter.
		/// </summary>
		public bool Connected
		{
			get { return connected_; }
			set 
			{
				// SetConnected must run first so UpdateMainCaption and UpdateDataGridView see the
				// new connected_ value.
				SetConnected(value);
				UpdateMainCaption();
				UpdateDataGridView();
			}
		}

		/// <summary>
		/// Resets all seven notifiers whose condition reads connected_; navigationInfo_ does not
		/// read it and is reset in UpdateDataGridView instead.
		/// </summary>
		private void SetConnected(bool value)
		{
			connected_ = value;
			connectMenuEnabled_.ResetProperty();
			disconnectMenuEnabled_.ResetProperty();
			searchEnabled_.ResetProperty();
			managementMenuEnabled_.ResetProperty();
			indexMenuVisible_.ResetProperty();
			connectedInfo_.ResetProperty();
			navigationEnabled_.ResetProperty();
		}

		private void UpdateDataGridView()
		{
			// On disconnect the grid is emptied and TotalCount is zeroed so the navigation text
			// falls back to "No results"; on connect the grid is left as it is.
			if (!connected_)
			{
				dataNavigator_.NavigationSettings.TotalCount = 0;
				dataGridView.Rows.Clear();
				dataGridView.Columns.Clear();
				navigationInfo_.ResetProperty();
			}
		}

		/// <summary>
		/// The getter builds a new UserInformation snapshot from the fields on each read.
		/// </summary>
		public object UserInfo
		{
			get { return new UserInformation(connectionID_, userName_, userRegistered_); }
			set { SetUserInfo(value); UpdateMainCaption(); }
		}

		private void SetUserInfo(object value)
		{
			// A null or DBNull bound value leaves the previous user fields unchanged; any other
			// object that is not a UserInformation makes the cast throw InvalidCastException.
			if (object.ReferenceEquals(value, null) || object.ReferenceEquals(value, DBNull.Value)) return;
			UserInformation userInfo = (UserInformation)value;
			connectionID_ = userInfo.ConnectionID;
			userName_ = userInfo.Name;
			userRegistered_ = userInfo.UserRegistered;
			// Resets the management and index menu notifiers so they re-read userRegistered_.
			managementMenuEnabled_.ResetProperty();
			indexMenuVisible_.ResetProperty();
		}

		private void UpdateMainCaption()
		{
			// Changes the caption only when connected, with a non-empty connection ID and user
			// name. Both the Connected and UserInfo setters call this, so the caption gets the
			// user name whichever of the two arrives last.
			if (connected_ && !Guid.Empty.Equals(connectionID_) && !String.IsNullOrEmpty(userName_)) InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
		}

		private void InitializeBindings()
		{
			// These two bindings route host state changes into the Connected and UserInfo setters.
			DataBindings.Add("Connected", InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.ConnectedID], InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.ConnectedID].PropertyName);
			DataBindings.Add("UserInfo", InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.UserInfoID], InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);
			// Uses searchEnabled_, so InitializePropertyNotifications must already have run.
			searchButton.DataBindings.Add("Enabled", searchEnabled_, searchEnabled_.PropertyName);
		}

		private void InitializeMainMenuItems()
		{
			fileMenuItem_ = Methods.CreateMenuItem("&File");
			// Enabled states bind to the notifiers, which is why this runs after
			// InitializePropertyNotifications.
			connectMenuItem_ = Methods.CreateMenuItem("Co&nnect", connectMenu_Click, new Binding("Enabled", connectMenuEnabled_, connectMenuEnabled_.PropertyName));
			disconnectMenuItem_ = Methods.CreateMenuItem("&Disconnect", disconnectMenu_Click, new Binding("Enabled", disconnectMenuEnabled_, disconnectMenuEnabled_.PropertyName));
			exitMenuItem_ = Methods.CreateMenuItem("E&xit", exitMenu_Click);
			toolsMenuItem_ = Methods.CreateMenuItem("&Tools");
			searchMenuItem_ = Methods.CreateMenuItem("&Search", search_Click, new Binding("Enabled", searchEnabled_, searchEnabled_.PropertyName));
			managementMenuItem_ = Methods.CreateMenuItem("&Management", new Binding("Enabled", managementMenuEnabled_, managementMenuEnabled_.PropertyName));
			editUserMenuItem_ = Methods.CreateMenuItem("Update &Password", editUserMenu_Click);
			helpMenuItem_ = Methods.CreateMenuItem("&Help");
			aboutMenuItem_ = Methods.CreateMenuItem("&About", aboutMenu_Click);
			
			// The nested array is kept and handed to the host by SelectControl.
			mainMenuItems_ = BuildMainMenuItems();
		}

		private ToolStripItem[] BuildMainMenuItems()
		{
			// Management is a submenu under Tools, and Update Password is its only child.
			fileMenuItem_.DropDownItems.Add(connectMenuItem_);
			fileMenuItem_.DropDownItems.Add(disconnectMenuItem_);
			fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());
			fileMenuItem_.DropDownItems.Add(exitMenuItem_);

			toolsMenuItem_.DropDownItems.Add(searchMenuItem_);
			toolsMenuItem_.DropDownItems.Add(new ToolStripSeparator());
			toolsMenuItem_.DropDownItems.Add(managementMenuItem_);
			managementMenuItem_.DropDownItems.Add(editUserMenuItem_);

			helpMenuItem_.DropDownItems.Add(aboutMenuItem_);

			return new ToolStripItem[] { fileMenuItem_, toolsMenuItem_, helpMenuItem_ };
		}

		/// <summary>
		/// Both context menu arrays share the same item instances; the full array adds a separator
		/// and Select All.
		/// </summary>
		private void InitializeContextMenuItems()
		{
			copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
			// Visibility follows indexMenuVisible_, so the item is hidden unless connected and
			// registered.
			indexMenuItem_ = Methods.CreateMenuItem("Retrieve Index(es)", indexMenu_Click, new Binding("Visible", indexMenuVisible_, indexMenuVisible_.PropertyName));
			occurrenceMenuItem_ = Methods.CreateMenuItem("Retrieve Occurrence(s)", occurrenceMenu_Click);
			relationMenuItem_ = Methods.CreateMenuItem("Retrieve Relation(s)", relationMenu_Click);
			selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);

			contextMenuItems_ = BuildContextMenuItems();
			fullContextMenuItems_ = BuildFullContextMenuItems();
		}

		private ToolStripItem[] BuildContextMenuItems()
		{
			return new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(), indexMenuItem_, occurrenceMenuItem_, relationMenuItem_ };
		}

		private ToolStripItem[] BuildFullContextMenuItems()
		{
			return new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(), indexMenuItem_, occurrenceMenuItem_, relationMenuItem_, new ToolStripSeparator(), selectAllMenuItem_ };
		}

		private void InitializeStatusControls()
		{
			connectInfoLabel_ = Methods.CreateStatusLabel("Disconnected", new Binding("Text", connectedInfo_, connectedInfo_.PropertyName));
			// Creates the navigator that holds the paging settings, with dataNavigator_Navigation
			// as the handler for its navigation steps.
			dataNavigator_ = Methods.CreateStripNavigator("No results", dataNavigator_Navigation, new Binding("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName), new Binding("NavigationText", navigationInfo_, navigationInfo_.PropertyName));

			statusControls_ = BuildStatusControls();
		}

		private ToolStripItem[] BuildStatusControls()
		{
			// The navigator is wrapped in a ToolStripGenericHost so it can sit in the status strip
			// beside the label.
			return new ToolStripItem[] { connectInfoLabel_, new ToolStripSeparator(), new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_) };
		}

		private void connectMenu_Click(object sender, EventArgs args)
		{
			using (ConnectForm connectForm = new ConnectForm())
			{
				// On OK the caption is set to its connected form with the current user name,
				// whatever connected_ holds at that moment.
				if (connectForm.ShowDialog(this) == DialogResult.OK) InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(true);
			}
		}

		private void disconnectMenu_Click(object sender, EventArgs args)
		{
			// The disconnect call is queued with BeginInvoke, so the caption below changes before
			// the queued call runs.
			BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string>(Methods.Disconnect), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName);
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(false);
		}

		private void exitMenu_Click(object sender, EventArgs args)
		{
			// With no connection ID the exit property is set directly; otherwise a disconnect is
			// queued with an extra true argument.
			if (Guid.Empty.Equals(connectionID_)) InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.ExitID].Value = true;
			else BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, bool>(Methods.Disconnect), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, true);
		}

		private void searchTextBox_KeyDown(object sender, KeyEventArgs args)
		{
			// Enter searches only when searchEnabled_.Value is true, matching the button's bound
			// Enabled state.
			if (args.KeyCode == Keys.Enter && searchEnabled_.Value) search_Click(sender, args);
		}

		private void search_Click(object sender, EventArgs args)
		{
			// A new search always starts at offset 0, takes the page size from the options, and
			// then requests the PREPARE step. The navigation callback handles PREPARE by storing
			// TotalCount.
			dataNavigator_.NavigationSettings.Offset = 0;
			dataNavigator_.NavigationSettings.Limit = InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.SearchResultLimit;
			dataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
		}

		private void editUserMenu_Click(object sender, EventArgs args)
		{
			// The dialog gets the current connection ID and user name and is disposed once it
			// closes.
			using (EditUserForm editUserForm = new EditUserForm(connectionID_, userName_))
			{
				editUserForm.ShowDialog(this);
			}
		}

		private void aboutMenu_Click(object sender, EventArgs args)
		{
			using (AboutForm aboutForm = new AboutForm())
			{
				// InitializeInfo is called before ShowDialog so the dialog shows its info when it
				// opens.
				aboutForm.InitializeInfo();
				aboutForm.ShowDialog(this);
			}
		}

		private void copyMenu_Click(object sender, EventArgs args)
		{
			Methods.CopyClipboardContent(dataGridView);
		}

		private void indexMenu_Click(object sender, EventArgs args)
		{
			// Reads hidden column 0 of each selected row and parses it as a Guid. Guid.Parse
			// throws FormatException if a cell does not hold a GUID string.
			var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
			// Queued on the message loop. The callback gets the total count and the rows: a count
			// below 1 shows a message, otherwise a modal indexes form gets the rows plus the same
			// sources, offset and limit.
			BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.IndexTTD), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit,
							DelegateHelper.FromAction<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
							{
								if (totalCount < 1) MessageBox.Show(this, "There are no result records.", "TTD Index(es)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								else
								{
									using (TTDIndexesFormEx indexesForm = new TTDIndexesFormEx(connectionID_, userRegistered_, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit))
									{
										indexesForm.AddContent(totalCount, dataCollection);
										indexesForm.ShowDialog(this);
									}
								}
							})
						);
		}

		private void occurrenceMenu_Click(object sender, EventArgs args)
		{
			// Same flow as indexMenu_Click, but with Methods.OccurrenceTTD and TTDOccurrenceForm.
			var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
			BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.OccurrenceTTD), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit,
							DelegateHelper.FromAction<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
							{
								if (totalCount < 1) MessageBox.Show(this, "There are no result records.", "TTD Occurrence(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								else
								{
									using (TTDOccurrenceForm occurrenceForm = new TTDOccurrenceForm(connectionID_, userRegistered_, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit))
									{
										occurrenceForm.AddContent(totalCount, dataCollection);
										occurrenceForm.ShowDialog(this);
									}
								}
							})
						);
		}

		private void relationMenu_Click(object sender, EventArgs args)
		{
			// Same flow as indexMenu_Click, but with Methods.RelationTTD and TTDRelationForm.
			var topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
			BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>>(Methods.RelationTTD), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit,
							DelegateHelper.FromAction<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
							{
								if (totalCount < 1) MessageBox.Show(this, "There are no result records.", "TTD Relation(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								else
								{
									using (TTDRelationForm relationForm = new TTDRelationForm(connectionID_, userRegistered_, topologySource, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultOffset, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.RetrieveResultLimit))
									{
										relationForm.AddContent(totalCount, dataCollection);
										relationForm.ShowDialog(this);
									}
								}
							})
						);
		}

		private void selectAllMenu_Click(object sender, EventArgs args)
		{
			dataGridView.SelectAll();
		}

		private void dataNavigator_Navigation(object sender, NavigationEventArgs args)
		{
			// The search text is read when each navigation step fires, so paging after the box has
			// been edited searches the new text. SearchMode is passed as its integer value.
			BeginInvoke(DelegateHelper.FromAction<Control, string, Guid, string, string, int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.SearchTTD), this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName,  searchTextBox.Text, Convert.ToInt32(InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.SearchMode), args.Position, args.PageSize, InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.IgnoreCase,
						DelegateHelper.FromAction<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
						{
							// Rows are cleared for every page; columns are kept unless the result
							// is empty.
							dataGridView.Rows.Clear();
							// Only the PREPARE step stores the server's total count and prepares
							// navigation; later page steps reuse that count.
							if (args.Step == NavigationStep.PREPARE)
							{
								dataNavigator_.NavigationSettings.TotalCount = totalCount;
								dataNavigator_.NavigationManager.PrepareNavigation();
							}

							if (totalCount < 1)
							{
								dataGridView.Columns.Clear();
								// An empty result resets TotalCount to the returned value, so the
								// navigation text reads "No results" after any step.
								dataNavigator_.NavigationSettings.TotalCount = totalCount;
								MessageBox.Show(this, "There are no result records.", "TTD search", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							else
							{
								// An existing top-left header style is reused; otherwise a bold,
								// centered style is built. It is shared by the "Row" corner cell
								// and the Topology header.
								DataGridViewCellStyle headerCellStyle = dataGridView.TopLeftHeaderCell.HasStyle ? dataGridView.TopLeftHeaderCell.Style : new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font(this.Font, FontStyle.Bold) };

								dataGridView.TopLeftHeaderCell.Value = "Row";
								dataGridView.TopLeftHeaderCell.Style = headerCellStyle;

								// Column 0 is hidden and holds the value the retrieval handlers
								// parse as a Guid; column 1 shows the topology.
								dataGridView.ColumnCount = 2;
								dataGridView.Columns[0].Visible = false;
								dataGridView.Columns[1].HeaderText = "Topology";
								dataGridView.Columns[1].HeaderCell.Style = headerCellStyle;
								// Each values array becomes one row, and its items fill the
								// columns in order.
								dataCollection.ForEach(1, (index, values) => { dataGridView.Rows.Add(values); });
							}

							// Reset after every response so the status text and navigation buttons
							// reflect the new counts and page.
							navigationInfo_.ResetProperty();
							navigationEnabled_.ResetProperty();
						})
					);
		}

		private void searchTextBox_TextChanged(object sender, EventArgs e)
		{
			searchEnabled_.ResetProperty();
		}

		private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
		{
			// Both menu variants are passed, and Methods.ShowCellContextMenu chooses what to show
			// for the clicked cell.
			Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, contextMenuItems_, fullContextMenuItems_);
		}

		private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
		{
			// PageStart is passed so the drawn row numbers can follow the current page rather than
			// restart for each page.
			Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
		}

		private string GetTTDCaption(bool connected)
		{
			// Example: with userName_ "admin" this gives "IXRARIO TTD Service Client - [admin]"; a
			// null name concatenates as an empty string, giving "[]".
			if (connected) return "IXRARIO TTD Service Client" + " - [" + userName_ + "]";
			return "IXRARIO TTD Service Client";
		}

		#region IUIControl

		/// <summary>
		/// Order matters: notifiers must exist before the menus, status controls and bindings that
		/// bind to them, and the status step creates dataNavigator_, which searches use.
		/// </summary>
		public void Initialize()
		{
			// Holders
			InitializeHolders();

			// Property notifications
			InitializePropertyNotifications();
			
			// Main menu items
			InitializeMainMenuItems();

			// Context menu items
			InitializeContextMenuItems();

			// Status controls
			InitializeStatusControls();

			// Bindings
			InitializeBindings();
		}

		/// <summary>
		/// Publishes this control's caption, menus, options and status items; called before
		/// Initialize, it would publish null arrays.
		/// </summary>
		public void SelectControl()
		{
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.MainMenuItemsID].Value = mainMenuItems_;
			// Registers this control under the parent ID given to the constructor.
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[parentID_].Value = this;
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.SelectedObjectID].Value = InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance;
			InstanceHolder<GlobalPropertiesHolder, IGlobalPropertyCollection>.Singleton.Instance[Constants.GlobalProperties.StatusControlsID].Value = statusControls_;
		}

		public Guid ControlID { get { return Constants.Controls.TTDSearchControlID; } }

		public string ControlName { get { return "Search"; } }

		public string ControlDescription { get { return "Search TTD"; } }

		#endregion

		#region Default

		protected override void Dispose(bool disposing)
		{
			// The shared search options instance is disposed regardless of the disposing flag,
			// before the designer components.
			InstanceHolder<TTDSearchOptionsHolder, TTDSearchOptions>.Singleton.Instance.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a read-only, full-row-select grid that copies without header text,
		/// under a one-row, four-column search bar whose text box takes the remaining width. Grid,
		/// button and text box events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.searchLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.searchLabel = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.searchLayoutPanel.SuspendLayout();
			this.SuspendLayout();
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
			this.dataGridView.Location = new System.Drawing.Point(0, 30);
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
			this.dataGridView.Size = new System.Drawing.Size(558, 369);
			this.dataGridView.TabIndex = 6;
			this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
			this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
			// 
			// searchLayoutPanel
			// 
			this.searchLayoutPanel.ColumnCount = 4;
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.Controls.Add(this.searchLabel, 0, 0);
			this.searchLayoutPanel.Controls.Add(this.searchButton, 2, 0);
			this.searchLayoutPanel.Controls.Add(this.searchTextBox, 1, 0);
			this.searchLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.searchLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.searchLayoutPanel.Name = "searchLayoutPanel";
			this.searchLayoutPanel.RowCount = 1;
			this.searchLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.searchLayoutPanel.Size = new System.Drawing.Size(558, 30);
			this.searchLayoutPanel.TabIndex = 5;
			// 
			// searchLabel
			// 
			this.searchLabel.AutoSize = true;
			this.searchLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchLabel.Location = new System.Drawing.Point(3, 0);
			this.searchLabel.Name = "searchLabel";
			this.searchLabel.Size = new System.Drawing.Size(83, 30);
			this.searchLabel.TabIndex = 1;
			this.searchLabel.Text = "Topology name:";
			this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// searchButton
			// 
			this.searchButton.Location = new System.Drawing.Point(480, 3);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "Search";
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new System.EventHandler(this.search_Click);
			// 
			// searchTextBox
			// 
			this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.searchTextBox.Location = new System.Drawing.Point(92, 5);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(382, 20);
			this.searchTextBox.TabIndex = 3;
			this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
			this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
			// 
			// TTDSearchControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.searchLayoutPanel);
			this.Name = "TTDSearchControl";
			this.Size = new System.Drawing.Size(558, 399);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.searchLayoutPanel.ResumeLayout(false);
			this.searchLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Key used by SelectControl to publish this control; Guid.Empty until the constructor sets
		/// it.
		/// </summary>
		Guid parentID_ = Guid.Empty;

		/// <summary>
		/// Top-level menu array built once in InitializeMainMenuItems and published by
		/// SelectControl.
		/// </summary>
		ToolStripItem[] mainMenuItems_ = null;
		ToolStripMenuItem fileMenuItem_ = null;
		ToolStripMenuItem connectMenuItem_ = null;
		ToolStripMenuItem disconnectMenuItem_ = null;
		ToolStripMenuItem exitMenuItem_ = null;
		ToolStripMenuItem toolsMenuItem_ = null;
		ToolStripMenuItem searchMenuItem_ = null;
		ToolStripMenuItem managementMenuItem_ = null;
		ToolStripMenuItem editUserMenuItem_ = null;
		ToolStripMenuItem helpMenuItem_ = null;
		ToolStripMenuItem aboutMenuItem_ = null;
		/// <summary>
		/// Context menu arrays passed to Methods.ShowCellContextMenu on each cell click.
		/// </summary>
		ToolStripItem[] contextMenuItems_ = null;
		ToolStripItem[] fullContextMenuItems_ = null;
		ToolStripMenuItem copyMenuItem_ = null;
		ToolStripMenuItem indexMenuItem_ = null;
		ToolStripMenuItem occurrenceMenuItem_ = null;
		ToolStripMenuItem relationMenuItem_ = null;
		ToolStripMenuItem selectAllMenuItem_ = null;

		ToolStripItem[] statusControls_ = null;
		ToolStripStatusLabel connectInfoLabel_ = null;
		/// <summary>
		/// Holds Offset, Limit, TotalCount and page info, which search_Click, the search callback,
		/// row painting and navigationInfo_ all read or write.
		/// </summary>
		ToolStripNavigator dataNavigator_ = null;

		/// <summary>
		/// Change notifiers bound to Enabled or Visible properties and reset when connected_,
		/// userRegistered_ or the search text change.
		/// </summary>
		ConditionalPropertyChanged connectMenuEnabled_ = null;
		ConditionalPropertyChanged disconnectMenuEnabled_ = null;
		ConditionalPropertyChanged searchEnabled_ = null;
		ConditionalPropertyChanged managementMenuEnabled_ = null;
		ConditionalPropertyChanged indexMenuVisible_ = null;
		ConditionalPropertyChanged navigationEnabled_ = null;

		GeneratorPropertyChanged<string> connectedInfo_ = null;
		GeneratorPropertyChanged<string> navigationInfo_ = null;

		/// <summary>
		/// Written only by SetConnected and SetUserInfo, and read by the notifier lambdas and the
		/// request handlers.
		/// </summary>
		bool connected_ = false;
		/// <summary>
		/// Guid.Empty means no connection; exitMenu_Click and UpdateMainCaption test for it.
		/// </summary>
		Guid connectionID_ = Guid.Empty;
		string userName_ = null;
		bool userRegistered_ = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.TableLayoutPanel searchLayoutPanel;
		private System.Windows.Forms.Label searchLabel;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.TextBox searchTextBox;
	}
}
