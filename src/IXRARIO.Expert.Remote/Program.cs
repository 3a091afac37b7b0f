using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace IXRARIO.Expert.Remote
{
    static class Program
    {
        private static bool IsRunAsAdmin()
        {
            // get the current user
            WindowsIdentity id = WindowsIdentity.GetCurrent();

            // create a windows principal from the current user
            WindowsPrincipal principal = new WindowsPrincipal(id);

            // check if the user is an admin
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Major version 6 is Vista. Older systems have no elevation prompt, so the form runs
            // directly.
            if (Environment.OSVersion.Version.Major < 6)
            {
                Application.Run(new MainForm());
                return;
            }

            // 현재 로그인 중인 사용자가 관리자인지 체크한다.
            if (IsRunAsAdmin())
            {
                Application.Run(new MainForm());
                return;
            }

            // Vista 이상인지 체크하여 관리자 권한으로 app을 재실행한다.
            System.Diagnostics.ProcessStartInfo p_StartInfo = new System.Diagnostics.ProcessStartInfo();
            // The "runas" verb only works through the shell, so UseShellExecute must stay true.
            p_StartInfo.UseShellExecute = true;
            p_StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            p_StartInfo.FileName = Application.ExecutablePath;
            p_StartInfo.Verb = "runas";
            try
            {
                // Starts an elevated copy. This instance then ends without showing a form. If the
                // UAC prompt is declined, a Win32Exception is thrown and shown below.
                System.Diagnostics.Process.Start(p_StartInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "IXRARIO Services Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
