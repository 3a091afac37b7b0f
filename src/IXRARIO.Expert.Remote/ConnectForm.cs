/*
 * Dialog that collects a service URL, account and token, with the URL prefilled from the shared
 * settings. It hands these values to Methods.Connect when OK is clicked. WndProc answers the
 * window's size-limit query so the form can be widened but never made taller than its designed
 * height.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using IXRARIO.Platform.Common;

    public partial class ConnectForm : Form
    {
        public ConnectForm()
        {
            InitializeComponent();

            // Read after InitializeComponent, so this is the designed height. WndProc then uses it
            // as the maximum track height.
            this.maxHeight_ = this.Height;

            serviceTextBox.Text = SettingOptionsHolder.Instance.ServiceURL;
        }

        private Int32 maxHeight_ = 0;

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == ConnectForm.WM_GETMINMAXINFO)
            {
                var minmax = (MINMAXINFO)message.GetLParam(typeof(MINMAXINFO));

                minmax.ptMinTrackSize.X = this.MinimumSize.Width;
                minmax.ptMinTrackSize.Y = this.MinimumSize.Height;

                // Only the height gets an upper bound, so the width stays free to grow.
                minmax.ptMaxTrackSize.Y = this.maxHeight_;

                // Copies the changed struct back into the buffer LParam points to, so Windows sees
                // the new limits.
                Marshal.StructureToPtr(minmax, message.LParam, true);
            }

            base.WndProc(ref message);
        }

        private void acceptButton_Click(System.Object sender, System.EventArgs e)
        {
            // BeginInvoke queues the Connect call to run on the UI thread after this click handler
            // returns. It passes the form and the three text values as they are at click time,
            // plus the machine name.
            this.BeginInvoke(DelegateHelper.FromAction(new Action<Form,
                String, String, String, String>(Methods.Connect)), this, serviceTextBox.Text, accountTextBox.Text, tokenTextBox.Text, Environment.MachineName);
        }

        private void proxyButton_Click(System.Object sender, System.EventArgs e)
        {
        }
    }
}
