/*
 * Shows a fixed modal dialog in which the user types or browses to a program path, then starts it
 * with Process.Start. When OK is pressed with non-empty text and the start succeeds, m_bOK and
 * m_strStartedExeName are set so the caller can read them after the dialog closes. When the start
 * fails, the name is cleared, an error box is shown, the exception is logged and the dialog stays
 * open. Cancel just closes the dialog.
 */
namespace DllProfilerApp
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;

	/// <summary>
	/// Summary description for Run.
	/// </summary>
	public class Run : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnBrowse;
		private System.Windows.Forms.PictureBox PbRun;
		private System.Windows.Forms.Label LblRunDesc;
		private System.Windows.Forms.Label LblOpen;
		private System.Windows.Forms.TextBox TxtRun;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		string strSelectedExePath = string.Empty;
		string strSelectedFileName = string.Empty;
		/// <summary>
		/// Becomes true only after OK has started a process, so the caller can check it once the
		/// dialog closes.
		/// </summary>
		public bool m_bOK = false;
		/// <summary>
		/// Holds the exact text that was started, or empty after a failed start.
		/// </summary>
		public string m_strStartedExeName = string.Empty;

		Process ObjRunProcess = null;

		public Run()
		{
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Run));
			this.PbRun = new System.Windows.Forms.PictureBox();
			this.LblRunDesc = new System.Windows.Forms.Label();
			this.LblOpen = new System.Windows.Forms.Label();
			this.TxtRun = new System.Windows.Forms.TextBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PbRun
			// 
			this.PbRun.Image = ((System.Drawing.Bitmap)(resources.GetObject("PbRun.Image")));
			this.PbRun.Location = new System.Drawing.Point(16, 16);
			this.PbRun.Name = "PbRun";
			this.PbRun.Size = new System.Drawing.Size(32, 32);
			this.PbRun.TabIndex = 0;
			this.PbRun.TabStop = false;
			// 
			// LblRunDesc
			// 
			this.LblRunDesc.Location = new System.Drawing.Point(64, 16);
			this.LblRunDesc.Name = "LblRunDesc";
			this.LblRunDesc.Size = new System.Drawing.Size(216, 32);
			this.LblRunDesc.TabIndex = 1;
			this.LblRunDesc.Text = "Type the name of the program Dll Profiler will open it for you.";
			// 
			// LblOpen
			// 
			this.LblOpen.AutoSize = true;
			this.LblOpen.Location = new System.Drawing.Point(16, 72);
			this.LblOpen.Name = "LblOpen";
			this.LblOpen.Size = new System.Drawing.Size(38, 13);
			this.LblOpen.TabIndex = 2;
			this.LblOpen.Text = "Open :";
			// 
			// TxtRun
			// 
			this.TxtRun.Location = new System.Drawing.Point(64, 73);
			this.TxtRun.Name = "TxtRun";
			this.TxtRun.Size = new System.Drawing.Size(200, 20);
			this.TxtRun.TabIndex = 3;
			this.TxtRun.Text = "";
			// 
			// BtnOK
			// 
			this.BtnOK.Location = new System.Drawing.Point(32, 120);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.TabIndex = 4;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = new System.Drawing.Point(112, 120);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.TabIndex = 5;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// BtnBrowse
			// 
			this.BtnBrowse.Location = new System.Drawing.Point(192, 120);
			this.BtnBrowse.Name = "BtnBrowse";
			this.BtnBrowse.TabIndex = 6;
			this.BtnBrowse.Text = "Browse";
			this.BtnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
			// 
			// Run
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 165);
			this.Controls.Add(this.BtnBrowse);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.TxtRun);
			this.Controls.Add(this.LblOpen);
			this.Controls.Add(this.LblRunDesc);
			this.Controls.Add(this.PbRun);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Run";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "Run Application";
			this.Text = "Run Applciation";
			this.Load += new System.EventHandler(this.Run_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Run_Load(object sender, System.EventArgs e)
		{

		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void BtnBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ObjFileDialog = new OpenFileDialog();
			ObjFileDialog.Title="Open Application";
			ObjFileDialog.DefaultExt="Exe";
			ObjFileDialog.Filter="Exe files (*.exe)|*.Exe|All files (*.*)|*.*";
			ObjFileDialog.RestoreDirectory=true;
			ObjFileDialog.ValidateNames=true;
			ObjFileDialog.Multiselect=false;
			// Cancelling the file dialog leaves the text box unchanged.
			if(ObjFileDialog.ShowDialog() != DialogResult.OK)
				return;
			strSelectedFileName = ObjFileDialog.FileName;
			// OK runs whatever is in TxtRun.Text, so edits made after browsing are what gets
			// started.
			TxtRun.Text = strSelectedFileName;
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Empty text does nothing and keeps the dialog open, but whitespace-only text is
				// passed to Process.Start.
				if(!TxtRun.Text.Equals(string.Empty))
				{
					// If Process.Start throws, the lines below are skipped, so the results are set
					// only on success.
					ObjRunProcess = Process.Start(TxtRun.Text);
					m_bOK = true;
					m_strStartedExeName = TxtRun.Text;
					Close();
				}
			}
			catch(Exception ex)
			{
				// The dialog stays open so the user can correct the path and try again.
				m_strStartedExeName = string.Empty;
				System.Windows.Forms.MessageBox.Show(ex.Message, TxtRun.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logger.ErrorLog.ErrorRoutine(false,ex);
			}
		}
	}
}
