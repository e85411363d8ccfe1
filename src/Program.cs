/*
 * Installs two TrueType fonts at startup by copying each from the application directory into the
 * Windows fonts folder, loading it with AddFontResource and recording it in the "fonts" profile
 * section. A font whose target file already exists is skipped and counts as success.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace WindowsFormsApplication1
{
    static class Program
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

        [DllImport("gdi32.dll")]
        public static extern int AddFontResource(string lpFileName);
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            InstallFont("STXIHEI.TTF", "Stxihei");
            InstallFont("STZHONGS.TTF", "Stzhongs");
        }

        public static bool InstallFont(string FontFileName, string FontName)
        {
            string WinPath = System.Environment.GetEnvironmentVariable("WINDIR") + @"\fonts";
            string TargetFilePath = WinPath + @"\" + FontFileName;
            try
            {
                if (!System.IO.File.Exists(TargetFilePath))
                {
                    System.IO.File.Copy(System.AppDomain.CurrentDomain.BaseDirectory + @"\" + FontFileName, TargetFilePath);
                    AddFontResource(TargetFilePath);
                    // The key joins the name and "(TrueType)" with no space, e.g.
                    // "Stxihei(TrueType)" mapped to "STXIHEI.TTF".
                    WriteProfileString("fonts", FontName + "(TrueType)", FontFileName);
                }
            }
            catch (Exception e)
            {
                // The return values of AddFontResource and WriteProfileString are not checked, so
                // only exceptions, such as those from File.Copy, reach here.
                MessageBox.Show("[ " + FontName + " ]字体安装失败！原因：" + e.Message);
                return false;
            }

            return true;
        }
    }
}
