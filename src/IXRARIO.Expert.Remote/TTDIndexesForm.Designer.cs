namespace IXRARIO.Expert.Remote
{
    partial class TTDIndexesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.closeButton = new System.Windows.Forms.Button();
            this.formPanel = new System.Windows.Forms.Panel();
            this.indexesPanel = new System.Windows.Forms.Panel();
            this.indexesNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.indexesNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.indexesNavigationLablePanel = new System.Windows.Forms.Panel();
            this.indexesSeparatorLabel = new System.Windows.Forms.Label();
            this.indexesNavigationLabel = new System.Windows.Forms.Label();
            this.richPanel = new System.Windows.Forms.Panel();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.richSeparatorBottomLabel = new System.Windows.Forms.Label();
            this.richSeparatorTopLabel = new System.Windows.Forms.Label();
            this.indexesDataGridView = new GroupedDataGridView();
            this.collapsibleSplitter = new CollapsibleSplitter();
            this.formPanel.SuspendLayout();
            this.indexesPanel.SuspendLayout();
            this.indexesNavigationLayoutPanel.SuspendLayout();
            this.indexesNavigationLablePanel.SuspendLayout();
            this.richPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexesDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(607, 437);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // formPanel
            // 
            this.formPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.formPanel.Controls.Add(this.indexesPanel);
            this.formPanel.Controls.Add(this.collapsibleSplitter);
            this.formPanel.Controls.Add(this.richPanel);
            this.formPanel.Location = new System.Drawing.Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new System.Drawing.Size(694, 431);
            this.formPanel.TabIndex = 3;
            // 
            // indexesPanel
            // 
            this.indexesPanel.Controls.Add(this.indexesDataGridView);
            this.indexesPanel.Controls.Add(this.indexesNavigationLayoutPanel);
            this.indexesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexesPanel.Location = new System.Drawing.Point(0, 0);
            this.indexesPanel.Name = "indexesPanel";
            this.indexesPanel.Size = new System.Drawing.Size(694, 271);
            this.indexesPanel.TabIndex = 2;
            // 
            // indexesNavigationLayoutPanel
            // 
            this.indexesNavigationLayoutPanel.ColumnCount = 2;
            this.indexesNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.indexesNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.indexesNavigationLayoutPanel.Controls.Add(this.indexesNavigationStrip, 1, 0);
            this.indexesNavigationLayoutPanel.Controls.Add(this.indexesNavigationLablePanel, 0, 0);
            this.indexesNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexesNavigationLayoutPanel.Location = new System.Drawing.Point(0, 246);
            this.indexesNavigationLayoutPanel.Name = "indexesNavigationLayoutPanel";
            this.indexesNavigationLayoutPanel.RowCount = 1;
            this.indexesNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexesNavigationLayoutPanel.Size = new System.Drawing.Size(694, 25);
            this.indexesNavigationLayoutPanel.TabIndex = 0;
            // 
            // indexesNavigationStrip
            // 
            this.indexesNavigationStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexesNavigationStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.indexesNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.indexesNavigationStrip.Location = new System.Drawing.Point(592, 3);
            this.indexesNavigationStrip.Name = "indexesNavigationStrip";
            this.indexesNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.indexesNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.indexesNavigationStrip.TabIndex = 2;
            // 
            // indexesNavigationLablePanel
            // 
            this.indexesNavigationLablePanel.Controls.Add(this.indexesSeparatorLabel);
            this.indexesNavigationLablePanel.Controls.Add(this.indexesNavigationLabel);
            this.indexesNavigationLablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexesNavigationLablePanel.Location = new System.Drawing.Point(3, 3);
            this.indexesNavigationLablePanel.Name = "indexesNavigationLablePanel";
            this.indexesNavigationLablePanel.Size = new System.Drawing.Size(586, 22);
            this.indexesNavigationLablePanel.TabIndex = 3;
            // 
            // indexesSeparatorLabel
            // 
            this.indexesSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.indexesSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexesSeparatorLabel.Location = new System.Drawing.Point(0, 21);
            this.indexesSeparatorLabel.Name = "indexesSeparatorLabel";
            this.indexesSeparatorLabel.Size = new System.Drawing.Size(586, 1);
            this.indexesSeparatorLabel.TabIndex = 0;
            // 
            // indexesNavigationLabel
            // 
            this.indexesNavigationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.indexesNavigationLabel.Location = new System.Drawing.Point(0, 0);
            this.indexesNavigationLabel.Name = "indexesNavigationLabel";
            this.indexesNavigationLabel.Size = new System.Drawing.Size(586, 22);
            this.indexesNavigationLabel.TabIndex = 4;
            this.indexesNavigationLabel.Text = "indexesNavigationLabel";
            this.indexesNavigationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // richPanel
            // 
            this.richPanel.Controls.Add(this.richTextBox);
            this.richPanel.Controls.Add(this.richSeparatorBottomLabel);
            this.richPanel.Controls.Add(this.richSeparatorTopLabel);
            this.richPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richPanel.Location = new System.Drawing.Point(0, 279);
            this.richPanel.Name = "richPanel";
            this.richPanel.Size = new System.Drawing.Size(694, 152);
            this.richPanel.TabIndex = 0;
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 1);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(694, 150);
            this.richTextBox.TabIndex = 2;
            this.richTextBox.Text = "";
            this.richTextBox.WordWrap = false;
            // 
            // richSeparatorBottomLabel
            // 
            this.richSeparatorBottomLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richSeparatorBottomLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richSeparatorBottomLabel.Location = new System.Drawing.Point(0, 151);
            this.richSeparatorBottomLabel.Name = "richSeparatorBottomLabel";
            this.richSeparatorBottomLabel.Size = new System.Drawing.Size(694, 1);
            this.richSeparatorBottomLabel.TabIndex = 1;
            // 
            // richSeparatorTopLabel
            // 
            this.richSeparatorTopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richSeparatorTopLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.richSeparatorTopLabel.Location = new System.Drawing.Point(0, 0);
            this.richSeparatorTopLabel.Name = "richSeparatorTopLabel";
            this.richSeparatorTopLabel.Size = new System.Drawing.Size(694, 1);
            this.richSeparatorTopLabel.TabIndex = 0;
            // 
            // indexesDataGridView
            // 
            this.indexesDataGridView.AllowUserToAddRows = false;
            this.indexesDataGridView.AllowUserToDeleteRows = false;
            this.indexesDataGridView.AllowUserToResizeRows = false;
            this.indexesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.indexesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.indexesDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.indexesDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.indexesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.indexesDataGridView.DefaultCellStyle = defaultCellStyle;
            this.indexesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexesDataGridView.Location = new System.Drawing.Point(0, 0);
            this.indexesDataGridView.Name = "indexesDataGridView";
            this.indexesDataGridView.ReadOnly = true;
            this.indexesDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.indexesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexesDataGridView.Size = new System.Drawing.Size(694, 246);
            this.indexesDataGridView.TabIndex = 1;
            this.indexesDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.indexesDataGridView_CellFormatting);
            this.indexesDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexesDataGridView_CellMouseClick);
            this.indexesDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.indexesDataGridView_RowPostPaint);
            this.indexesDataGridView.SelectionChanged += new System.EventHandler(this.indexesDataGridView_SelectionChanged);
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.AnimationDelay = 20;
            this.collapsibleSplitter.AnimationStep = 20;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter.ControlToHide = this.richPanel;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter.ExpandParentForm = false;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 271);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 1;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.UseAnimations = true;
            this.collapsibleSplitter.VisualStyle = VisualStyles.DoubleDots;
            // 
            // TTDIndexesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 472);
            this.Controls.Add(this.formPanel);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTDIndexesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTDIndexesForm";
            this.formPanel.ResumeLayout(false);
            this.indexesPanel.ResumeLayout(false);
            this.indexesNavigationLayoutPanel.ResumeLayout(false);
            this.indexesNavigationLayoutPanel.PerformLayout();
            this.indexesNavigationLablePanel.ResumeLayout(false);
            this.richPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexesDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel formPanel;
        private System.Windows.Forms.Panel indexesPanel;
        private System.Windows.Forms.TableLayoutPanel indexesNavigationLayoutPanel;
        private System.Windows.Forms.ToolStrip indexesNavigationStrip;
        private System.Windows.Forms.Panel indexesNavigationLablePanel;
        private System.Windows.Forms.Label indexesSeparatorLabel;
        private System.Windows.Forms.Label indexesNavigationLabel;
        private CollapsibleSplitter collapsibleSplitter;
        private System.Windows.Forms.Panel richPanel;
        private System.Windows.Forms.Label richSeparatorBottomLabel;
        private System.Windows.Forms.Label richSeparatorTopLabel;
        private System.Windows.Forms.RichTextBox richTextBox;
        private GroupedDataGridView indexesDataGridView;
    }
}
