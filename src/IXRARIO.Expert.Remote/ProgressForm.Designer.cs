namespace IXRARIO.Expert.Remote
{
  partial class ProgressForm
  {
    /// <summary>
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// 디자이너 지원에 필요한 메서드입니다. 
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
    /// </summary>
    private void InitializeComponent()
    {
        this.edgesPanel = new System.Windows.Forms.Panel();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.label1 = new System.Windows.Forms.Label();
        this.progressIndicator = new IXRARIO.Expert.Remote.ProgressIndicator();
        this.edgesPanel.SuspendLayout();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // edgesPanel
        // 
        this.edgesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.edgesPanel.Controls.Add(this.tableLayoutPanel);
        this.edgesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.edgesPanel.Location = new System.Drawing.Point(0, 0);
        this.edgesPanel.Name = "edgesPanel";
        this.edgesPanel.Size = new System.Drawing.Size(166, 68);
        this.edgesPanel.TabIndex = 0;
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 3;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.progressIndicator, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.label1, 2, 0);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 2;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(164, 66);
        this.tableLayoutPanel.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label1.Location = new System.Drawing.Point(68, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(93, 65);
        this.label1.TabIndex = 1;
        this.label1.Text = "Please Wait...";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // progressIndicator
        // 
        this.progressIndicator.Location = new System.Drawing.Point(3, 3);
        this.progressIndicator.Name = "progressIndicator";
        this.progressIndicator.Percentage = 0F;
        this.progressIndicator.Size = new System.Drawing.Size(59, 59);
        this.progressIndicator.TabIndex = 0;
        // 
        // ProgressForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.ClientSize = new System.Drawing.Size(166, 68);
        this.ControlBox = false;
        this.Controls.Add(this.edgesPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProgressForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ProgressForm";
        this.edgesPanel.ResumeLayout(false);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel edgesPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private ProgressIndicator progressIndicator;
    private System.Windows.Forms.Label label1;
  }
}
