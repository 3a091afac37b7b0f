/*
 * Lets the user change the password of the account passed to the constructor, on a server session
 * identified by a GUID. Clicking OK runs three validators in order over the three masked text
 * boxes. The first failure throws an ArgumentException, which the click handler shows in an error
 * box; if none fails, the password update is queued with BeginInvoke. Separately, WndProc answers
 * WM_GETMINMAXINFO so the window cannot shrink below MinimumSize or grow taller than its height
 * right after InitializeComponent, while its maximum width stays as Windows sets it.
 */
#region Using directives.

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using IXRARIO.Platform.Common;

#endregion

namespace IXRARIO.Expert.Remote
{
  /// <summary>
  /// Formularz zmiany danych autoryzacyjnych dla wybranego u¿ytkownika.
  /// </summary>
  public class EditUserForm : Form
  {
    #region Private types.

    /// <summary>
    /// Mirrors the Win32 POINT layout, two 32-bit ints in this order, so it can be marshalled to
    /// and from native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct POINT
    {
      public int X;
      public int Y;
    }

    /// <summary>
    /// Sequential layout must match the native MINMAXINFO exactly, five POINTs in this order,
    /// because WndProc reads and writes it straight through the message's LParam pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct MINMAXINFO
    {
      public POINT ptReserved;
      public POINT ptMaxSize;
      public POINT ptMaxPosition;
      public POINT ptMinTrackSize;
      public POINT ptMaxTrackSize;
    }
    #endregion

    #region Private constants.

    /// <summary>
    /// Message Windows sends to ask for a window's size limits while it is being sized or
    /// maximized.
    /// </summary>
    private const Int32 WM_GETMINMAXINFO = 0x24;

    #endregion

    #region Window size.

    /// <summary>
    /// Wyznacza maksymaln¹ wysokoœæ okna formularza.
    /// </summary>
    private Int32 maxHeight_ = 0;

    #endregion

    #region Construction.

    /// <summary>
    /// Tworzy instancjê klasy <see cref="EditUserForm"/>.
    /// </summary>
    /// <param name="connectionID">Unikalny identyfikator sesji autoryzowanej na wskazanym serwerze</param>
    /// <param name="userName">Nazwa u¿ytkownika.</param>
    public EditUserForm(Guid connectionID, String userName)
    {
      // Wymagane wywo³anie przez konstruktor formularzy Windows.
      InitializeComponent();
      // Kept for the update call queued by acceptButton_Click.
      connectionID_ = connectionID;
      userName_ = userName;
      // Wyznacz maksymaln¹ wysokoœæ okna formularza.
      maxHeight_ = Height;
      // Uaktualnienie 
      accountTextBox.Text = userName_;
    }

    #endregion
    
    #region Methods.

    /// <summary>
    /// Dokonuje wstêpnej weryfikacji poprawnoœci bie¿¹ceo has³a dostêpu.
    /// </summary>
    /// <param name="currentToken">Bie¿¹ce has³o dostêpu.</param>
    /// <param name="newToken">Nowe has³o dostêpu</param>
    /// <param name="confirmedToken">Potwierdzone has³o dostêpu.</param>
    private void ValidateCurrentToken(String currentToken, String newToken, String confirmedToken)
    {
      if (String.IsNullOrEmpty(currentToken))
        throw new ArgumentException("Current password cannot be empty.");
    }

    /// <summary>
    /// Dokonuje wstêpnej weryfikacji poprawnoœci nowego haslo dostêpu.
    /// </summary>
    /// <param name="currentToken">Bie¿¹ce has³o dostêpu.</param>
    /// <param name="newToken">Nowe has³o dostêpu</param>
    /// <param name="confirmedToken">Potwierdzone has³o dostêpu.</param>
    private void ValidateNewToken(String currentToken, String newToken, String confirmedToken)
    {
      if (String.IsNullOrEmpty(newToken))
        throw new ArgumentException("New password cannot be empty.");
      // String.Compare with two arguments is culture-sensitive and case-sensitive, so "Secret" and
      // "secret" count as different and pass this check.
      if (String.Compare(currentToken, newToken) == 0)
        throw new ArgumentException("Current and new password must be different.");
    }

    /// <summary>
    /// Dokonuje wstêpnej weryfikacji poprawnoœci potwierdzonego has³a dostêpu.
    /// </summary>
    /// <param name="currentToken">Bie¿¹ce has³o dostêpu.</param>
    /// <param name="newToken">Nowe has³o dostêpu</param>
    /// <param name="confirmedToken">Potwierdzone has³o dostêpu.</param>
    private void ValidateConfirmedToken(String currentToken, String newToken, String confirmedToken)
    {
      if (String.IsNullOrEmpty(confirmedToken))
        throw new ArgumentException("Confirmed password cannot be empty.");
      if (String.Compare(currentToken, confirmedToken) == 0)
        throw new ArgumentException("Current and confirmed password must be different.");
      // Example: new "abc1" and confirmed "abc2" compare non-zero and throw; only an exact match
      // lets the update go ahead.
      if (String.Compare(newToken, confirmedToken) != 0)
        throw new ArgumentException("New and confirmed password mismatch.");
    }

    #endregion

    #region Dispatching events.

    protected override void WndProc(ref Message message)
    {
      if (message.Msg == WM_GETMINMAXINFO)
      {
        // Copies the native structure into a managed value; edits to info change nothing until it
        // is written back below.
        var info = (MINMAXINFO)message.GetLParam(typeof(MINMAXINFO));
        info.ptMinTrackSize.X = MinimumSize.Width;
        info.ptMinTrackSize.Y = MinimumSize.Height;
        // Caps the tracking height at the height captured in the constructor; ptMaxTrackSize.X is
        // left as Windows filled it.
        info.ptMaxTrackSize.Y = maxHeight_;
        // Writes the edited copy back over the native buffer so Windows sees the new limits.
        Marshal.StructureToPtr(info, message.LParam, true);
      }
      // Runs for every message, including WM_GETMINMAXINFO after its limits are adjusted.
      base.WndProc(ref message);
    }

    private void acceptButton_Click(Object sender, EventArgs args)
    {
      // Validation failures and any exception thrown while scheduling land in the catch.
      // UpdatePassword itself runs later on the form's thread, after this handler returns, so its
      // exceptions never reach this catch.
      try
      {
        // Order decides which message the user sees: an empty current password is reported before
        // any problem with the other two fields.
        ValidateCurrentToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
        ValidateNewToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
        ValidateConfirmedToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
        // Uaktualnij has³o dostêpu.
        BeginInvoke(DelegateHelper.FromAction<Form, String, Guid, String, String, String>(Methods.UpdatePassword),
                    this, InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.ServiceURL, connectionID_, currentTokenTextBox.Text, newTokenTextBox.Text, Environment.MachineName);
      }
      catch (Exception exception)
      {
        // The form stays open because the OK button sets no DialogResult, so the user can correct
        // the fields and retry.
        MessageBox.Show(this, exception.Message, "Update Password Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Wyczyszczenie wszystkich u¿ywanych zasobów. 
    /// </summary>
    /// <param name="disposing">True, jeœli zarz¹dzane zasoby powinny zostaæ zlikwidowane; w przeciwnym wypadku — false.</param>
    protected override void Dispose(bool disposing)
    {
      // components can be null because InitializeComponent never creates a container.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Server parameters.

    /// <summary>
    /// Identyfikator sesji autoryzowanej na wskazanym serwerze.
    /// </summary>
    private Guid connectionID_ = Guid.Empty;
    /// <summary>
    /// Nazwa uwierzytelnionego u¿ytkownika.
    /// </summary>
    private String userName_ = null;

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Wymagana zmienna projektanta.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel accountLayoutPanel;
    private System.Windows.Forms.Label accountLabel;
    /// <summary>
    /// Read-only and skipped by Tab; shows userName_ set in the constructor.
    /// </summary>
    private System.Windows.Forms.TextBox accountTextBox;
    private System.Windows.Forms.GroupBox tokenGroupBox;
    private System.Windows.Forms.TableLayoutPanel tokenLayoutPanel;
    private System.Windows.Forms.Label currentTokenLabel;
    /// <summary>
    /// This and the next two password boxes mask input with the system password character; their
    /// Text feeds the validators and the update call.
    /// </summary>
    private System.Windows.Forms.TextBox currentTokenTextBox;
    private System.Windows.Forms.Label newTokenLlabel;
    private System.Windows.Forms.TextBox newTokenTextBox;
    private System.Windows.Forms.Label confirmedTokenLabel;
    private System.Windows.Forms.TextBox confirmedTokenTextBox;
    private System.Windows.Forms.TableLayoutPanel buttonsLayoutPanel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button acceptButton;

    /// <summary>
    /// Metoda wymagana do obs³ugi projektanta - nie nale¿y modyfikowaæ
    /// jej zawartoœci w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
      this.accountLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.accountTextBox = new System.Windows.Forms.TextBox();
      this.accountLabel = new System.Windows.Forms.Label();
      this.tokenGroupBox = new System.Windows.Forms.GroupBox();
      this.tokenLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.currentTokenLabel = new System.Windows.Forms.Label();
      this.currentTokenTextBox = new System.Windows.Forms.TextBox();
      this.newTokenLlabel = new System.Windows.Forms.Label();
      this.newTokenTextBox = new System.Windows.Forms.TextBox();
      this.confirmedTokenLabel = new System.Windows.Forms.Label();
      this.confirmedTokenTextBox = new System.Windows.Forms.TextBox();
      this.buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.cancelButton = new System.Windows.Forms.Button();
      this.acceptButton = new System.Windows.Forms.Button();
      this.accountLayoutPanel.SuspendLayout();
      this.tokenGroupBox.SuspendLayout();
      this.tokenLayoutPanel.SuspendLayout();
      this.buttonsLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // accountLayoutPanel
      // 
      this.accountLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.accountLayoutPanel.ColumnCount = 4;
      this.accountLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
      this.accountLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.accountLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.accountLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
      this.accountLayoutPanel.Controls.Add(this.accountTextBox, 2, 0);
      this.accountLayoutPanel.Controls.Add(this.accountLabel, 1, 0);
      this.accountLayoutPanel.Location = new System.Drawing.Point(12, 12);
      this.accountLayoutPanel.Name = "accountLayoutPanel";
      this.accountLayoutPanel.RowCount = 1;
      this.accountLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.accountLayoutPanel.Size = new System.Drawing.Size(480, 26);
      this.accountLayoutPanel.TabIndex = 0;
      // 
      // accountTextBox
      // 
      this.accountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.accountTextBox.Location = new System.Drawing.Point(63, 3);
      this.accountTextBox.Name = "accountTextBox";
      this.accountTextBox.ReadOnly = true;
      this.accountTextBox.Size = new System.Drawing.Size(410, 20);
      this.accountTextBox.TabIndex = 1;
      this.accountTextBox.TabStop = false;
      // 
      // accountLabel
      // 
      this.accountLabel.AutoSize = true;
      this.accountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.accountLabel.Location = new System.Drawing.Point(7, 0);
      this.accountLabel.Name = "accountLabel";
      this.accountLabel.Size = new System.Drawing.Size(50, 26);
      this.accountLabel.TabIndex = 0;
      this.accountLabel.Text = "Account:";
      this.accountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tokenGroupBox
      // 
      this.tokenGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tokenGroupBox.Controls.Add(this.tokenLayoutPanel);
      this.tokenGroupBox.Location = new System.Drawing.Point(12, 54);
      this.tokenGroupBox.Name = "tokenGroupBox";
      this.tokenGroupBox.Size = new System.Drawing.Size(480, 127);
      this.tokenGroupBox.TabIndex = 1;
      this.tokenGroupBox.TabStop = false;
      this.tokenGroupBox.Text = "User password";
      // 
      // tokenLayoutPanel
      // 
      this.tokenLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tokenLayoutPanel.ColumnCount = 4;
      this.tokenLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.tokenLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tokenLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tokenLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.tokenLayoutPanel.Controls.Add(this.currentTokenLabel, 1, 0);
      this.tokenLayoutPanel.Controls.Add(this.currentTokenTextBox, 2, 0);
      this.tokenLayoutPanel.Controls.Add(this.newTokenLlabel, 1, 2);
      this.tokenLayoutPanel.Controls.Add(this.newTokenTextBox, 2, 2);
      this.tokenLayoutPanel.Controls.Add(this.confirmedTokenLabel, 1, 3);
      this.tokenLayoutPanel.Controls.Add(this.confirmedTokenTextBox, 2, 3);
      this.tokenLayoutPanel.Location = new System.Drawing.Point(6, 19);
      this.tokenLayoutPanel.Name = "tokenLayoutPanel";
      this.tokenLayoutPanel.RowCount = 4;
      this.tokenLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tokenLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tokenLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tokenLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tokenLayoutPanel.Size = new System.Drawing.Size(471, 98);
      this.tokenLayoutPanel.TabIndex = 0;
      // 
      // currentTokenLabel
      // 
      this.currentTokenLabel.AutoSize = true;
      this.currentTokenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.currentTokenLabel.Location = new System.Drawing.Point(3, 0);
      this.currentTokenLabel.Name = "currentTokenLabel";
      this.currentTokenLabel.Size = new System.Drawing.Size(93, 26);
      this.currentTokenLabel.TabIndex = 0;
      this.currentTokenLabel.Text = "Current password:";
      this.currentTokenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // currentTokenTextBox
      // 
      this.currentTokenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.currentTokenTextBox.Location = new System.Drawing.Point(102, 3);
      this.currentTokenTextBox.Name = "currentTokenTextBox";
      this.currentTokenTextBox.Size = new System.Drawing.Size(366, 20);
      this.currentTokenTextBox.TabIndex = 1;
      this.currentTokenTextBox.UseSystemPasswordChar = true;
      // 
      // newTokenLlabel
      // 
      this.newTokenLlabel.AutoSize = true;
      this.newTokenLlabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.newTokenLlabel.Location = new System.Drawing.Point(3, 46);
      this.newTokenLlabel.Name = "newTokenLlabel";
      this.newTokenLlabel.Size = new System.Drawing.Size(93, 26);
      this.newTokenLlabel.TabIndex = 2;
      this.newTokenLlabel.Text = "New password:";
      this.newTokenLlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // newTokenTextBox
      // 
      this.newTokenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.newTokenTextBox.Location = new System.Drawing.Point(102, 49);
      this.newTokenTextBox.Name = "newTokenTextBox";
      this.newTokenTextBox.Size = new System.Drawing.Size(366, 20);
      this.newTokenTextBox.TabIndex = 3;
      this.newTokenTextBox.UseSystemPasswordChar = true;
      // 
      // confirmedTokenLabel
      // 
      this.confirmedTokenLabel.AutoSize = true;
      this.confirmedTokenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.confirmedTokenLabel.Location = new System.Drawing.Point(3, 72);
      this.confirmedTokenLabel.Name = "confirmedTokenLabel";
      this.confirmedTokenLabel.Size = new System.Drawing.Size(93, 26);
      this.confirmedTokenLabel.TabIndex = 4;
      this.confirmedTokenLabel.Text = "Confirm password:";
      this.confirmedTokenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // confirmedTokenTextBox
      // 
      this.confirmedTokenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.confirmedTokenTextBox.Location = new System.Drawing.Point(102, 75);
      this.confirmedTokenTextBox.Name = "confirmedTokenTextBox";
      this.confirmedTokenTextBox.Size = new System.Drawing.Size(366, 20);
      this.confirmedTokenTextBox.TabIndex = 5;
      this.confirmedTokenTextBox.UseSystemPasswordChar = true;
      // 
      // buttonsLayoutPanel
      // 
      this.buttonsLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonsLayoutPanel.AutoSize = true;
      this.buttonsLayoutPanel.ColumnCount = 2;
      this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.buttonsLayoutPanel.Controls.Add(this.cancelButton, 1, 0);
      this.buttonsLayoutPanel.Controls.Add(this.acceptButton, 0, 0);
      this.buttonsLayoutPanel.Location = new System.Drawing.Point(330, 191);
      this.buttonsLayoutPanel.Name = "buttonsLayoutPanel";
      this.buttonsLayoutPanel.RowCount = 1;
      this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.buttonsLayoutPanel.Size = new System.Drawing.Size(162, 29);
      this.buttonsLayoutPanel.TabIndex = 4;
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(84, 3);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // acceptButton
      // 
      this.acceptButton.Location = new System.Drawing.Point(3, 3);
      this.acceptButton.Name = "acceptButton";
      this.acceptButton.Size = new System.Drawing.Size(75, 23);
      this.acceptButton.TabIndex = 0;
      this.acceptButton.Text = "OK";
      this.acceptButton.UseVisualStyleBackColor = true;
      this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
      // 
      // EditUserForm
      // 
      this.AcceptButton = this.acceptButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(504, 232);
      this.Controls.Add(this.buttonsLayoutPanel);
      this.Controls.Add(this.tokenGroupBox);
      this.Controls.Add(this.accountLayoutPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(520, 270);
      this.Name = "EditUserForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Management - [Update Password]";
      this.accountLayoutPanel.ResumeLayout(false);
      this.accountLayoutPanel.PerformLayout();
      this.tokenGroupBox.ResumeLayout(false);
      this.tokenLayoutPanel.ResumeLayout(false);
      this.tokenLayoutPanel.PerformLayout();
      this.buttonsLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
