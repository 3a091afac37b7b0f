/*
 * An About dialog that fills its labels from the assembly attributes of the program. The
 * constructor only builds the designer layout, so InitializeInfo must be called before the dialog
 * is shown to replace the placeholder texts. OK is both the accept and the cancel button, so Enter
 * and Escape both close the dialog with DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the product, version and copyright of the program's assembly.
        /// </summary>
        public void InitializeInfo()
        {
            Assembly assembly = typeof(AboutForm).Assembly;

            productLabel.Text = GetAttribute<AssemblyProductAttribute>(assembly).Product;
            versionLabel.Text = String.Format("Version {0}", assembly.GetName().Version);
            copyrightLabel.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            // The caption is built from the product label's text, so it must come after that label
            // is filled.
            Text = String.Format("About {0}", productLabel.Text);
        }

        private static T GetAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel infoLayoutPanel;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Button okButton;

        private void InitializeComponent()
        {
            this.infoLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.infoLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoLayoutPanel
            // 
            this.infoLayoutPanel.ColumnCount = 1;
            this.infoLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoLayoutPanel.Controls.Add(this.productLabel, 0, 0);
            this.infoLayoutPanel.Controls.Add(this.versionLabel, 0, 1);
            this.infoLayoutPanel.Controls.Add(this.copyrightLabel, 0, 2);
            this.infoLayoutPanel.Controls.Add(this.okButton, 0, 4);
            this.infoLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.infoLayoutPanel.Name = "infoLayoutPanel";
            this.infoLayoutPanel.RowCount = 5;
            this.infoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.infoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.infoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.infoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.infoLayoutPanel.Size = new System.Drawing.Size(336, 166);
            this.infoLayoutPanel.TabIndex = 0;
            // 
            // productLabel
            // 
            this.productLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.productLabel.Name = "productLabel";
            this.productLabel.TabIndex = 0;
            this.productLabel.Text = "Product Name";
            this.productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabel
            // 
            this.versionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Version";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.TabIndex = 2;
            this.copyrightLabel.Text = "Copyright";
            this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(354, 184);
            this.Controls.Add(this.infoLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.infoLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
