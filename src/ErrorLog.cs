using System;
using System.IO;
using System.Windows.Forms;

namespace Logger
{
	/// <summary>
	/// Writes caught errors to ErrorLog.txt beside the program.
	/// </summary>
	public class ErrorLog
	{
		//ErrorRoutine : Appends a dated entry for the exception; bShowUser also shows it in a message box
		public static void ErrorRoutine(bool bShowUser, Exception ex)
		{
			string strLogFile = Path.Combine(Application.StartupPath, "ErrorLog.txt");
			File.AppendAllText(strLogFile, DateTime.Now.ToString() + "\t" + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
			if(bShowUser)
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
