namespace IXRARIO.Expert.Remote
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class ConnectForm : Form
    {
        private const Int32 WM_GETMINMAXINFO = 0x0024;
        private struct POINT
        {
            public Int32 X;

            public Int32 Y;
        }

        private struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components = null;
        private TableLayoutPanel serviceLayoutPanel;
        private Label urlLabel;
        private TextBox serviceTextBox;
        private GroupBox authGroupBox;
        private TableLayoutPanel authLayoutPanel;
        private Label accountLabel;
        private TextBox accountTextBox;
        private TextBox tokenTextBox;
        private Label tokenLabel;
        private TableLayoutPanel buttonsLayoutPanel;
        private Button acceptButton;
        private Button cancelButton;
        private Button proxyButton;

        private void InitializeComponent()
        {
            this.serviceLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.urlLabel = new System.Windows.Forms.Label();
            this.serviceTextBox = new System.Windows.Forms.TextBox();
            this.authGroupBox = new System.Windows.Forms.GroupBox();
            this.authLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.accountLabel = new System.Windows.Forms.Label();
            this.accountTextBox = new System.Windows.Forms.TextBox();
            this.tokenTextBox = new System.Windows.Forms.TextBox();
            this.tokenLabel = new System.Windows.Forms.Label();
            this.buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.acceptButton = new System.Windows.Forms.Button();
            this.proxyButton = new System.Windows.Forms.Button();
            this.serviceLayoutPanel.SuspendLayout();
            this.authGroupBox.SuspendLayout();
            this.authLayoutPanel.SuspendLayout();
            this.buttonsLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceLayoutPanel
            // 
            this.serviceLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serviceLayoutPanel.ColumnCount = 1;
            this.serviceLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.serviceLayoutPanel.Controls.Add(this.urlLabel, 0, 0);
            this.serviceLayoutPanel.Controls.Add(this.serviceTextBox, 0, 1);
            this.serviceLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.serviceLayoutPanel.Name = "serviceLayoutPanel";
            this.serviceLayoutPanel.RowCount = 2;
            this.serviceLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.serviceLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.serviceLayoutPanel.Size = new System.Drawing.Size(480, 39);
            this.serviceLayoutPanel.TabIndex = 0;
            // 
            // urlLabel
            // 
            this.urlLabel.AutoSize = true;
            this.urlLabel.Location = new System.Drawing.Point(3, 0);
            this.urlLabel.Name = "urlLabel";
            this.urlLabel.Size = new System.Drawing.Size(89, 13);
            this.urlLabel.TabIndex = 0;
            this.urlLabel.Text = "Connection URL:";
            // 
            // serviceTextBox
            // 
            this.serviceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serviceTextBox.Location = new System.Drawing.Point(3, 16);
            this.serviceTextBox.Name = "serviceTextBox";
            this.serviceTextBox.Size = new System.Drawing.Size(474, 20);
            this.serviceTextBox.TabIndex = 1;
            // 
            // authGroupBox
            // 
            this.authGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.authGroupBox.Controls.Add(this.authLayoutPanel);
            this.authGroupBox.Location = new System.Drawing.Point(12, 66);
            this.authGroupBox.Name = "authGroupBox";
            this.authGroupBox.Size = new System.Drawing.Size(480, 86);
            this.authGroupBox.TabIndex = 2;
            this.authGroupBox.TabStop = false;
            this.authGroupBox.Text = "Authentication";
            // 
            // authLayoutPanel
            // 
            this.authLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.authLayoutPanel.ColumnCount = 2;
            this.authLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.authLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.authLayoutPanel.Controls.Add(this.accountLabel, 0, 0);
            this.authLayoutPanel.Controls.Add(this.accountTextBox, 1, 0);
            this.authLayoutPanel.Controls.Add(this.tokenTextBox, 1, 2);
            this.authLayoutPanel.Controls.Add(this.tokenLabel, 0, 2);
            this.authLayoutPanel.Location = new System.Drawing.Point(3, 19);
            this.authLayoutPanel.Name = "authLayoutPanel";
            this.authLayoutPanel.RowCount = 3;
            this.authLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.authLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.authLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.authLayoutPanel.Size = new System.Drawing.Size(474, 59);
            this.authLayoutPanel.TabIndex = 0;
            // 
            // accountLabel
            // 
            this.accountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountLabel.Location = new System.Drawing.Point(3, 0);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Size = new System.Drawing.Size(55, 26);
            this.accountLabel.TabIndex = 0;
            this.accountLabel.Text = "Account:";
            this.accountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // accountTextBox
            // 
            this.accountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountTextBox.Location = new System.Drawing.Point(64, 3);
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(407, 20);
            this.accountTextBox.TabIndex = 1;
            // 
            // tokenTextBox
            // 
            this.tokenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tokenTextBox.Location = new System.Drawing.Point(64, 35);
            this.tokenTextBox.Name = "tokenTextBox";
            this.tokenTextBox.Size = new System.Drawing.Size(407, 20);
            this.tokenTextBox.TabIndex = 2;
            this.tokenTextBox.UseSystemPasswordChar = true;
            // 
            // tokenLabel
            // 
            this.tokenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tokenLabel.Location = new System.Drawing.Point(3, 32);
            this.tokenLabel.Name = "tokenLabel";
            this.tokenLabel.Size = new System.Drawing.Size(55, 27);
            this.tokenLabel.TabIndex = 3;
            this.tokenLabel.Text = "Token:";
            this.tokenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonsLayoutPanel
            // 
            this.buttonsLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonsLayoutPanel.AutoSize = true;
            this.buttonsLayoutPanel.ColumnCount = 4;
            this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonsLayoutPanel.Controls.Add(this.cancelButton, 3, 0);
            this.buttonsLayoutPanel.Controls.Add(this.acceptButton, 2, 0);
            this.buttonsLayoutPanel.Controls.Add(this.proxyButton, 0, 0);
            this.buttonsLayoutPanel.Location = new System.Drawing.Point(210, 171);
            this.buttonsLayoutPanel.Name = "buttonsLayoutPanel";
            this.buttonsLayoutPanel.RowCount = 1;
            this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.buttonsLayoutPanel.Size = new System.Drawing.Size(282, 29);
            this.buttonsLayoutPanel.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(204, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // acceptButton
            // 
            this.acceptButton.Location = new System.Drawing.Point(123, 3);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(75, 23);
            this.acceptButton.TabIndex = 0;
            this.acceptButton.Text = "OK";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // proxyButton
            // 
            this.proxyButton.Location = new System.Drawing.Point(3, 3);
            this.proxyButton.Name = "proxyButton";
            this.proxyButton.Size = new System.Drawing.Size(100, 23);
            this.proxyButton.TabIndex = 3;
            this.proxyButton.Text = "Channel Proxy...";
            this.proxyButton.UseVisualStyleBackColor = true;
            this.proxyButton.Visible = false;
            this.proxyButton.Click += new System.EventHandler(this.proxyButton_Click);
            // 
            // ConnectForm
            // 
            this.AcceptButton = this.acceptButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 212);
            this.Controls.Add(this.buttonsLayoutPanel);
            this.Controls.Add(this.authGroupBox);
            this.Controls.Add(this.serviceLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 250);
            this.Name = "ConnectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to IXRARIO services";
            this.serviceLayoutPanel.ResumeLayout(false);
            this.serviceLayoutPanel.PerformLayout();
            this.authGroupBox.ResumeLayout(false);
            this.authLayoutPanel.ResumeLayout(false);
            this.authLayoutPanel.PerformLayout();
            this.buttonsLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
