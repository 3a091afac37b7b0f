using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Linq;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Provides methods
    /// </summary>
    internal static class Methods
    {
        #region DatabaseViewer: SearchTTO, TopologyTTO, RelationTTO

        /// <summary>
        /// Runs service TTO search
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="pattern">The test pass pattern<param>
        /// <param name="operation">The operation type<param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="ignoreCase">Value which indicates case sensitive or insensitive<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void SearchTTO(Control owner, string serviceURL, Guid connectionID, string machineName, 
            string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, Action<int, IEnumerable<object[]>> callback)
        {
            // This pattern is shared by the service calls below: a wait cursor, one proxy per
            // call, and any exception from the call or the callback shown in a message box under
            // the operation's title. The cursor is restored in finally. When the call fails, the
            // callback is not invoked.
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                // The using block disposes the proxy before the callback runs, so the callback
                // only receives the returned data.
                using (SOAPTTOClient proxy = new SOAPTTOClient(serviceURL))
                    tests = proxy.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, out totalCount);

                // The callback runs inside the try, so an exception it throws is reported under
                // this method's error title.
                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTO Search error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTO topology
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data index + test pass</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void TopologyTTO(Control owner, string serviceURL, Guid connectionID, string machineName, Tuple<int, string>[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> topology = null;

                using (SOAPTTOClient proxy = new SOAPTTOClient(serviceURL))
                    topology = proxy.GetTopology(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, topology);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTO Topology(ies) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTO relation
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data test pass</param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void RelationTTO(Control owner, string serviceURL, Guid connectionID, string machineName, string[] inputData,
             int resultLimit, Action<int, IEnumerable<Tuple<Guid, string, string, string>>> callback)
        {
            // This call takes no resultOffset, only a limit, and its rows come back as tuples
            // rather than object arrays.
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<Tuple<Guid, string, string, string>> relation = null;

                using (SOAPTTOClient proxy = new SOAPTTOClient(serviceURL))
                    relation = proxy.GetRelation(connectionID, machineName, inputData, resultLimit, out totalCount);

                callback(totalCount, relation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTO Relation(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        #endregion

        #region RefcodeViewer: SearchTTR, RefcodeTTR

        /// <summary>
        /// Runs service TTR search
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="pattern">The test pass pattern<param>
        /// <param name="operation">The operation type<param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="ignoreCase">Value which indicates case sensitive or insensitive<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void SearchTTR(Control owner, string serviceURL, Guid connectionID, string machineName,
            string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, Action<int, IEnumerable<object[]>> callback)
        {
            // Same shape as SearchTTO, but routed through SOAPTTRClient.
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTRClient proxy = new SOAPTTRClient(serviceURL))
                    tests = proxy.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTR search error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTR refcode
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data test pass</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void RefcodeTTR(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> refcodes = null;

                using (SOAPTTRClient proxy = new SOAPTTRClient(serviceURL))
                    refcodes = proxy.GetRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, refcodes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTR refcode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }
        #endregion

        #region MenuItem, StatusLabel

        /// <summary>
        /// Creates and binds a menu item existent on system menu bar
        /// </summary>
        /// <param name="text">The menu name</param>
        /// <returns></returns>
        public static ToolStripMenuItem CreateMenuItem(string text)
        {
            ToolStripMenuItem menuItem = new BindableMenuItem();
            menuItem.Text = text;

            return menuItem;
        }

        /// <summary>
        /// Creates and binds a menu item existent on system menu bar
        /// </summary>
        /// <param name="text">The menu name</param>
        /// <param name="clickHandler">Function that handle the menu click event</param>
        /// <returns></returns>
        public static ToolStripMenuItem CreateMenuItem(string text, EventHandler clickHandler)
        {
            ToolStripMenuItem menuItem = CreateMenuItem(text);
            menuItem.Click += clickHandler;

            return menuItem;
        }

        /// <summary>
        /// Creates and binds a menu item existent on system menu bar
        /// </summary>
        /// <param name="text">The menu name</param>
        /// <param name="binding">The data binding</param>
        /// <returns></returns>
        public static ToolStripMenuItem CreateMenuItem(string text, Binding binding)
        {
            // DataBindings = { binding } is a collection initializer; it calls DataBindings.Add on
            // the new item's collection.
            return new BindableMenuItem()
            {
                Text = text,
                DataBindings = { binding }
            };
        }

        /// <summary>
        /// Creates and binds a menu item existent on system menu bar
        /// </summary>
        /// <param name="text">The menu name</param>
        /// <param name="clickHandler">Function that handle the menu click event</param>
        /// <param name="binding">The data binding</param>
        /// <returns></returns>
        public static ToolStripMenuItem CreateMenuItem(string text, EventHandler clickHandler, Binding binding)
        {
            BindableMenuItem menuItem = new BindableMenuItem();
            menuItem.DataBindings.Add(binding);
            menuItem.Click += clickHandler;
            menuItem.Text = text;

            return menuItem;
        }

        /// <summary>
        /// Creates the status label
        /// </summary>
        /// <param name="text">The default value</param>
        /// <returns>The status label</returns>
        public static ToolStripStatusLabel CreateStatusLabel(string text)
        {
            return new ToolStripStatusLabel()
            {
                Text = text
            };
        }

        /// <summary>
        /// Creates the status label
        /// </summary>
        /// <param name="text">The default value</param>
        /// <param name="binding">The data binding</param>
        /// <returns>The status label</returns>
        public static ToolStripStatusLabel CreateStatusLabel(string text, Binding binding)
        {
            return new BindableStatusLabel()
            {
                Text = text,
                DataBindings = { binding }
            };
        }

        /// <summary>
        /// Creates the tool strip button
        /// </summary>
        /// <param name="imageData">The button image</param>
        /// <param name="binding">The data binding</param>
        /// <param name="clickHandler">The button click handler</param>
        /// <returns>The tool sstrip button</returns>
        public static ToolStripButton CreateStripButton(string imageData, Binding binding, EventHandler clickHandler)
        {
            BindableStripButton btn = new BindableStripButton();
            btn.DataBindings.Add(binding);
            btn.Click += clickHandler;

            // The image reads its stream as long as it lives: the stream stays open
            MemoryStream imgStream = new MemoryStream(Convert.FromBase64String(imageData));
            btn.Image = Image.FromStream(imgStream);

            return btn;
        }

        /// <summary>
        /// Creates the tool strip navigator
        /// </summary>
        /// <param name="navigationText">Defines the default navigation text</param>
        /// <param name="navigationHandler">Defines the navigation handler</param>
        /// <param name="bindings">Applys the data binding</param>
        /// <returns>The tool strip navigator</returns>
        public static ToolStripNavigator CreateStripNavigator(string navigationText, EventHandler<NavigationEventArgs> navigationHandler, params Binding[] bindings)
        {
            ToolStripNavigator result = new ToolStripNavigator();

            // A null params array counts as no bindings.
            Array.ForEach((bindings ?? new Binding[0]), (binding) => result.DataBindings.Add(binding));

            result.Navigation += navigationHandler;

            return result;
        }

        #endregion

        #region DataGridView: row header cell on mouse click

        /// <summary>
        /// Used to perform an action whenever a user clicks on column's header cell
        /// </summary>
        /// <param name="gridView">The actual grid view</param>
        /// <param name="args">Mouse event occurrences within the system</param>
        /// <param name="menuStrip">The context menu</param>
        public static void DataGridViewCellHeaderClick(DataGridView gridView, DataGridViewCellMouseEventArgs args, ContextMenuStrip menuStrip)
        {
        }

        /// <summary>
        /// Used to perform an action whenever a user clicks on column's data cell
        /// </summary>
        /// <param name="gridView">The actual grid view</param>
        /// <param name="args">Mouse event occurrences within the system</param>
        /// <param name="menuStrip">The context menu</param>
        public static void DataGridViewCellClick(DataGridView gridView, DataGridViewCellMouseEventArgs args, ContextMenuStrip menuStrip)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            if (ReferenceEquals(args, null))
                throw new ArgumentNullException("args");

            if (ReferenceEquals(menuStrip, null))
                throw new ArgumentNullException("menuStrip");

            // Only right clicks on data cells count; header cells arrive with index -1.
            if (args.Button != MouseButtons.Right || args.RowIndex < 0 || args.ColumnIndex < 0)
                return;

            var row = gridView.Rows[args.RowIndex];
            var cell  = row.Cells[args.ColumnIndex];

            // args.X and args.Y are relative to the cell, so adding the cell's left and top gives
            // grid coordinates. For example, a cell at (120, 44) clicked at (5, 3) opens the menu
            // at (125, 47).
            var cellRectangle = gridView.GetCellDisplayRectangle(cell.ColumnIndex, row.Index, true);

            // A right click inside an existing selection keeps it, so the menu applies to every
            // selected cell. A click outside the selection makes that one cell the whole
            // selection.
            if (!cell.Selected)
            {
                gridView.ClearSelection();
                cell.Selected = true;
            }

            var mousePosition = new Point(cellRectangle.Left + args.X, cellRectangle.Top + args.Y);
            menuStrip.Show(gridView, mousePosition);
        }

        /// <summary>
        /// Retrieves the selected cell into client application clipboard
        /// </summary>
        /// <param name="gridView">The grid view</param>
        public static void CopyClipboardContent(DataGridView gridView)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            // Mono counts no cell of a selected full row by its state; SelectedCells counts them on both
            if (gridView.SelectedCells.Count < 1)
                return;

            // Add the selection to the clipboard.
            try
            {
                // GetClipboardContent follows the grid's ClipboardCopyMode. ExternalException is
                // thrown when another process holds the clipboard.
                Clipboard.SetDataObject(gridView.GetClipboardContent());
            }
            catch (ExternalException)
            {
                MessageBox.Show(gridView, "The clipboard could not be accessed. Please try again.", "Topology(s) copy error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows and displays the context menu
        /// </summary>
        /// <param name="gridView">The grid view</param>
        /// <param name="button">Mouse button</param>
        /// <param name="rowIndex">The row index</param>
        /// <param name="columnIndex">The column index</param>
        /// <param name="location">The point where mouse is</param>
        /// <param name="contextMenuItems">The selected cell context menu items collection</param>
        /// <param name="fullContextMenuItems">The all cell's selected context menu items collection</param>
        public static void ShowCellContextMenu(DataGridView gridView, MouseButtons button, int rowIndex, int columnIndex, Point location, ToolStripItem[] contextMenuItems, ToolStripItem[] fullContextMenuItems)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            if (button != MouseButtons.Right || rowIndex < 0 || columnIndex < 0)
                return;

            // Same selection rule as in DataGridViewCellClick.
            var cell = gridView.Rows[rowIndex].Cells[columnIndex];

            if (!cell.Selected)
            {
                gridView.ClearSelection();
                cell.Selected = true;
            }

            // A new strip is created on every call, while the passed items are shared across
            // calls. Disposal is posted with BeginInvoke so the strip is not disposed while it is
            // still raising Closed.
            ContextMenuStrip menuStrip = new ContextMenuStrip();
            // Released once closed, but not the items: the next menu shows them again
            menuStrip.Closed += (sender, args) => gridView.BeginInvoke(new MethodInvoker(() => { menuStrip.Items.Clear(); menuStrip.Dispose(); }));

            // Mono gives the items to the new menu but leaves them displayed by the previous one
            Array.ForEach(contextMenuItems.Concat(fullContextMenuItems).ToArray(), item => { if (!ReferenceEquals(item.Owner, null)) item.Owner.Items.Remove(item); });

            // With cutOverflow false this is the full cell rectangle, even when the cell is partly
            // scrolled out of view.
            var cellRectangle = gridView.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            var mousePosition = new Point(cellRectangle.Left + location.X, cellRectangle.Top + location.Y);

            // When every cell is selected, for example 12 selected cells in a grid of 3 rows by 4
            // columns, contextMenuItems is shown. Any other selection gets fullContextMenuItems.
            if (gridView.SelectedCells.Count.Equals(gridView.Rows.Count * gridView.Columns.Count))
                menuStrip.Items.AddRange(contextMenuItems);
            else
                menuStrip.Items.AddRange(fullContextMenuItems);

            menuStrip.Show(gridView, mousePosition);
        }

        /// <summary>
        /// Shows and displays the context menu
        /// </summary>
        /// <param name="gridView">The grid view</param>
        /// <param name="button">Mouse button</param>
        /// <param name="rowIndex">The row index</param>
        /// <param name="location">The point where mouse is</param>
        /// <param name="contextMenuItems">The selected cell context menu items collection</param>
        /// <param name="fullContextMenuItems">The all cell's selected context menu items collection</param>
        public static void ShowRowContextMenu(DataGridView gridView, MouseButtons button, int rowIndex, Point location, ToolStripItem[] contextMenuItems, ToolStripItem[] fullContextMenuItems)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            if (button != MouseButtons.Right || rowIndex < 0)
                return;

            var row = gridView.Rows[rowIndex];

            // A right click on a row outside the selection selects only that row.
            if (!row.Selected)
            {
                gridView.ClearSelection();
                row.Selected = true;
            }

            ContextMenuStrip menuStrip = new ContextMenuStrip();
            // Released once closed, but not the items: the next menu shows them again
            menuStrip.Closed += (sender, args) => gridView.BeginInvoke(new MethodInvoker(() => { menuStrip.Items.Clear(); menuStrip.Dispose(); }));

            var rowRectangle = gridView.GetRowDisplayRectangle(rowIndex, false);
            var mousePosition = new Point(rowRectangle.Left + location.X, rowRectangle.Top + location.Y);

            // When all rows are selected, for example 5 of 5, contextMenuItems is shown; otherwise
            // fullContextMenuItems is shown.
            if (gridView.SelectedRows.Count.Equals(gridView.Rows.Count))
                menuStrip.Items.AddRange(contextMenuItems);
            else
                menuStrip.Items.AddRange(fullContextMenuItems);

            menuStrip.Show(gridView, mousePosition);
        }

        /// <summary>
        /// Sets the row index to each grid row
        /// </summary>
        /// <param name="gridView">The grid view</param>
        /// <param name="graphics">The graphics</param>
        /// <param name="rowBounds">The grid row</param>
        /// <param name="rowIndex">The row index</param>
        public static void DrawRowIndex(DataGridView gridView, Graphics graphics, Rectangle rowBounds, int rowIndex)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            // The font and string format are created for each painted row and disposed after
            // drawing.
            var font = new Font(gridView.Font, FontStyle.Bold);

            StringFormat rowFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            // Draws in the row header strip, which has the row's left, top and height and is
            // RowHeadersWidth wide.
            Rectangle headerBounds = new Rectangle(rowBounds.Left, rowBounds.Top, gridView.RowHeadersWidth, rowBounds.Height);
            // Numbers are one-based: row index 0 shows "1".
            graphics.DrawString(String.Format("{0}", rowIndex + 1), font, SystemBrushes.ControlText, headerBounds, rowFormat);
            font.Dispose();
            rowFormat.Dispose();
        }

        /// <summary>
        /// Sets the row index to each grid row
        /// </summary>
        /// <param name="gridView">The grid view</param>
        /// <param name="graphics">The graphics</param>
        /// <param name="rowBounds">The grid row</param>
        /// <param name="rowIndex">The row index</param>
        /// <param name="offset">The row's offset</param>
        public static void DrawRowIndex(DataGridView gridView, Graphics graphics, Rectangle rowBounds, int rowIndex, int offset)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            var font = new Font(gridView.Font, FontStyle.Bold);

            StringFormat rowFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            Rectangle headerBounds = new Rectangle(rowBounds.Left, rowBounds.Top, gridView.RowHeadersWidth, rowBounds.Height);
            // offset takes the place of the +1. For example, row index 0 with offset 51 shows
            // "51".
            graphics.DrawString(String.Format("{0}", rowIndex + offset), font, SystemBrushes.ControlText, headerBounds, rowFormat);
            font.Dispose();
            rowFormat.Dispose();
        }

        /// <summary>
        /// Draws the corner text
        /// </summary>
        /// <param name="gridView">The grid view</param>
        /// <param name="graphics">The graphics</param>
        /// <param name="cellBounds">The grid cell bounds</param>
        /// <param name="rowIndex">The cell row index</param>
        /// <param name="columnIndex">The cell column index</param>
        public static void DrawLeftCornerText(DataGridView gridView, Graphics graphics, Rectangle cellBounds, int rowIndex, int columnIndex)
        {
            if (ReferenceEquals(gridView, null))
                throw new ArgumentNullException("gridView");

            // Draws only for the top-left corner cell, where both indices are -1; every data or
            // header cell returns here. With rowIndex at -1, the drawn text is "0".
            if (rowIndex > -1 || columnIndex > -1)
                return;

            var font = new Font(gridView.Font, FontStyle.Bold);

            StringFormat rowFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            graphics.DrawString(String.Format("{0}", rowIndex + 1), font, SystemBrushes.ControlText, cellBounds, rowFormat);
            font.Dispose();
            rowFormat.Dispose();
        }

        #endregion

        /// <summary>
        /// Create a string MD5 hash
        /// </summary>
        /// <param name="encoding">The string encoding</param>
        /// <param name="input">The input string</param>
        /// <returns>The MD5 hash</returns>
        public static string GetStringMD5Hash(Encoding encoding, string input)
        {
            if (ReferenceEquals(encoding, null))
                throw new ArgumentNullException("encoding");

            // ComputeHash returns 16 bytes, which is exactly the length the Guid constructor
            // takes; any other length would throw.
            var md5 = new MD5CryptoServiceProvider();
            // A null input throws ArgumentNullException from GetBytes, since only encoding is
            // checked above.
            byte[] inputBytes = encoding.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            // The result is the 36-character hyphenated Guid form. The bytes of its first three
            // groups appear reversed, so it is not the plain hex of the hash.
            return Convert.ToString(new Guid(hash));
        }

        /// <summary>
        /// Serialize object
        /// </summary>
        /// <param name="obj">The input object</param>
        /// <param name="value">The output byte array</param>
        /// <returns>True when operation was successful</returns>
        public static bool TrySerialize(object obj, out byte[] value)
        {
            // value is never null on return: it holds the bytes on success and an empty array on
            // failure. The return value is what tells the two cases apart.
            value = null;
            var result = false;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(ms, obj);
                    value = ms.ToArray();
                    result = true;
                }
            }
            catch
            {
                // Any exception, such as one for a type not marked serializable, turns into a
                // false return.
                value = new byte[0];
            }

            return result;
        }

        /// <summary>
        /// Serializes the string value into base-64 encoded string
        /// </summary>
        /// <param name="input">The input string</param>
        /// <returns>The content as base-64 encoded</returns>
        public static string GetStringBinaryFormat(string input)
        {
            string result = null;

            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The payload is the BinaryFormatter form of the string, base-64 encoded, which
                // GetStringFromBinaryFormat reverses.
                formatter.Serialize(ms, input);
                result = Convert.ToBase64String(ms.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Deserialize the string value encoded as base-64
        /// </summary>
        /// <param name="input">The input string</param>
        /// <returns>The string from base-64 content</returns>
        public static string GetStringFromBinaryFormat(string input)
        {
            object result = null;

            // Invalid base-64 throws FormatException, and nothing in this method catches it.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(input)))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder refuses every type other than string.
                formatter.Binder = new CrossAssemblyBinder();
                result = formatter.Deserialize(ms);
            }

            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString (result);
        }

        /// <summary>
        /// Connect to service
        /// </summary>
        /// <param name="serviceURL">The service url</param>
        /// <param name="account">The account</param>
        /// <param name="token">The password</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="owner">The login form</param>
        public static void Connect(Form owner, string serviceURL, string account, string token, string machineName)
        {
            // On success the login form closes with DialogResult.OK. On failure it stays open with
            // the message, and no global property or setting changes.
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                bool registered = false;
                Guid connectionID = Guid.Empty;

                using (SOAPAuthClient proxy = new SOAPAuthClient(serviceURL))
                {
                    // The account and token are sent only as MD5 Guid strings. With
                    // Encoding.ASCII, each non-ASCII character is hashed as '?'. A ProductVersion
                    // that Version cannot parse throws and is reported as a connection error.
                    connectionID = proxy.Login(
                        Methods.GetStringMD5Hash(Encoding.ASCII, account),
                        Methods.GetStringMD5Hash(Encoding.ASCII, token),
                        machineName,
                        new Version(Application.ProductVersion),
                        out registered);
                }

                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].Value = true;
                // UserInformation keeps the plain account name, not its hash. MainForm takes the
                // connection ID from it through its UserInfo binding.
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].Value = new UserInformation(connectionID, account, registered);

                // Updates the selected service URL
                SettingOptionsHolder.Singleton.Instance.ServiceURL = serviceURL;

                // DialogResult is set before Close so that a ShowDialog caller reads OK.
                owner.DialogResult = DialogResult.OK;
                owner.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "Service connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Closes current connection to service
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        public static void Disconnect(Control owner, string serviceURL, Guid connectionID, string machineName)
        {
            // A plain disconnect keeps the application running.
            Disconnect(owner, serviceURL, connectionID, machineName, false);
        }

        /// <summary>
        /// Closes current connection to service
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="exit">Value which indicates whether the application exits</param>
        public static void Disconnect(Control owner, string serviceURL, Guid connectionID, string machineName, bool exit)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // If Logout throws, none of the properties below change, so the client still
                // counts as connected.
                using (SOAPAuthClient proxy = new SOAPAuthClient(serviceURL))
                    proxy.Logout(connectionID, machineName);

                // UserInfo must be cleared before Exit is set. MainForm closes on Exit, and its
                // FormClosing cancels again while a connection ID is still stored.
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].Value = false;
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].Value = new UserInformation(Guid.Empty, String.Empty, false);
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID].Value = exit;
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "Service connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Updates the connection password
        /// </summary>
        /// <param name="owner">The change password form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="currentToken">The old token</param>
        /// <param name="newToken">The new token</param>
        /// <param name="machineName">The machine name</param>
        public static void UpdatePassword(Form owner, string serviceURL, Guid connectionID, string currentToken, string newToken, string machineName)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                using (SOAPAuthClient proxy = new SOAPAuthClient(serviceURL))
                    proxy.UpdateToken(connectionID, GetStringMD5Hash(Encoding.ASCII, currentToken), GetStringBinaryFormat (newToken), machineName);

                owner.DialogResult = DialogResult.OK;
                owner.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "Update password error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Compares the transfer based by input criteria
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier data</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="options">The compare options</param>
        /// <param name="callback">Defines the function which handles the compared occurrences</param>
        private static void InternalCompareTTD(Control owner, string serviceURL, Guid connectionID, Guid transferID, string machineName, TTDCompareOptions options, int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            // Leaves the cursor to its callers. Failures are shown here, so callers never see an
            // exception from the call or the callback.
            try
            {
                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.Compare(connectionID, transferID, machineName, options, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Compare error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs service TTD search
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="pattern">The test pass pattern<param>
        /// <param name="operation">The operation type<param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="ignoreCase">Value which indicates case sensitive or insensitive<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void SearchTTD(Control owner, string serviceURL, Guid connectionID, string machineName,
            string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Search error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD occurrence
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void OccurrenceTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetOccurrence(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Occurrence(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD occurrence refcode
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void OccurrenceRefcodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetOccurrenceRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Occurrence(s) RefCode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD relation
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void RelationTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                int totalCount = 0;
                IEnumerable<object[]> tests = null;
                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetRelation(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);
                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Relation(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD relation reference code
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void RelationRefcodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetRelationRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Relation(s) RefCode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Transfers occurrences and compare the results with reference by input criteria
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier data</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="filePath">The file data path</param>
        /// <param name="options">The compare options</param>
        /// <param name="callback">Defines the function which handles the compared occurrences</param>
        public static void TransferAndCompareTTD(Control owner, string serviceURL, Guid connectionID, string machineName, string filePath,
            TTDCompareOptions options, int resultOffset, int resultLimit, Action<Guid> transferCallback, Action<int, IEnumerable<object[]>> compareCallback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Guid transferID = Guid.Empty;

                // The inner try gives a transfer failure its own title and keeps the compare from
                // running after it.
                try
                {
                    using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                        transferID = proxy.Transfer(connectionID, machineName, filePath);

                    transferCallback(transferID);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(owner, ex.Message, "TTD Transfer error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // An empty transferID means Transfer failed and its error was shown. If only
                // transferCallback throws, the ID is already set and the compare still runs.
                if (!Guid.Empty.Equals(transferID))
                    InternalCompareTTD(owner, serviceURL, connectionID, transferID, machineName, options, resultOffset, resultLimit, compareCallback);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Compares the transfer based by input criteria
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier data</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="options">The compare options</param>
        /// <param name="callback">Defines the function which handles the compared occurrences</param>
        public static void CompareTTD(Control owner, string serviceURL, Guid connectionID, Guid transferID, string machineName,
            TTDCompareOptions options, int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // There is no catch here, because InternalCompareTTD shows its own errors.
                InternalCompareTTD(owner, serviceURL, connectionID, transferID, machineName, options, resultOffset, resultLimit, callback);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD plan index
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void IndexTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetIndex(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Index(es) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// Runs service TTD plan index nodes
        /// </summary>
        /// <param name="owner">The caller form</param>
        /// <param name="serviceURL">The service url</param>
        /// <param name="connectionID">The connection identifier</param>
        /// <param name="machineName">The machine name</param>
        /// <param name="inputData">The collection of input data</param>
        /// <param name="resultOffset">The number of result to omit<param>
        /// <param name="resultLimit">The maximum number of result which will be returned<param>
        /// <param name="callback">The method which handles the returned results</param>
        public static void IndexNodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData,
             int resultOffset, int resultLimit, Action<int, IEnumerable<object[]>> callback)
        {
            var previous = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int totalCount = 0;
                IEnumerable<object[]> tests = null;

                using (SOAPTTDClient proxy = new SOAPTTDClient(serviceURL))
                    tests = proxy.GetIndexNode(connectionID, machineName, inputData, resultOffset, resultLimit, out totalCount);

                callback(totalCount, tests);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "TTD Index(es) Node(s) error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = previous;
            }
        }

        /// <summary>
        /// This is a custom serialization binder helper to provide a method
        /// to enable BinaryFormatter to traverse other assembly versions
        /// </summary>
        private class CrossAssemblyBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for each type name it meets in the stream.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string modifiedTypeName = typeName;
                string modifiedAssemblyName = assemblyName;

                // The comparison ignores case, so a name that differs only in case is kept as is.
                // Any other assembly name is replaced by this assembly's full name.
                if (String.Compare(assemblyName, GetType().Assembly.FullName, true) != 0)
                    modifiedAssemblyName = GetType().Assembly.FullName;

                // Swaps the original assembly name wherever it appears inside typeName, such as in
                // generic arguments.
                if (typeName.Contains(assemblyName))
                    modifiedTypeName = modifiedTypeName.Replace(assemblyName, modifiedAssemblyName);

                Type resolved = Type.GetType(String.Format("{0}, {1}", modifiedTypeName, modifiedAssemblyName));

                // Everything that does not resolve to string is refused. This includes names
                // Type.GetType cannot resolve, which come back as null.
                if (resolved != typeof(string))
                    throw new System.Runtime.Serialization.SerializationException(String.Format("Type '{0}' is not allowed.", typeName));

                return resolved;
            }
        }
    }
}
