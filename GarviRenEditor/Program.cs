/*
 * Runs the main editor form and, if a SystemException escapes the message loop, appends its time,
 * failing method, message and stack trace to a log file beside the executable before the process
 * ends.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace GarviRenEditor
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmBuilder());
            }
            catch (SystemException ex)
            {
                // Address log file
                string strDir = Path.GetDirectoryName(Application.ExecutablePath);
                // The log name is the executable's base name plus ".log"; text is appended in
                // UTF-16, so repeated crashes accumulate.
                string strName = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".log";
                string strFile = Path.Combine(strDir, strName);

                // Make message
                StringBuilder stbMessage = new StringBuilder();

                // The timestamp is UTC shifted forward nine hours, independent of the machine's
                // local zone.
                stbMessage.AppendLine(DateTime.Now.ToUniversalTime().AddHours(9).ToString());
                stbMessage.AppendLine("Method: " + ex.TargetSite);
                stbMessage.AppendLine("Message: " + ex.Message);
                stbMessage.AppendLine("StackTrace");
                stbMessage.AppendLine(ex.StackTrace);
                stbMessage.AppendLine("");

                // Append message
                File.AppendAllText(strFile, stbMessage.ToString(), System.Text.Encoding.Unicode);
            }
        }
    }
}
