/*
 * Lists the names of running processes in a combo box and, on OK, asks every process with the
 * chosen name to close its main window. The caller shows this form with ShowDialog and then reads
 * m_bOK, which is true only when OK went through with a selection; Cancel or closing the window
 * leaves it false.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace DllProfilerApp
{
	/// <summary>
	/// Summary description for Stop.
	/// </summary>
	public class Stop : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LblStop;
		private System.Windows.Forms.PictureBox PbStop;
		private System.Windows.Forms.Label LblOpen;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ComboBox CbSelectAppln;
		/// <summary>
		/// Read by the caller after the dialog closes to decide whether to reload its own process
		/// list.
		/// </summary>
		public bool m_bOK = false;
		private System.ComponentModel.Container components = null;

		public Stop()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Stop));
			this.LblStop = new System.Windows.Forms.Label();
			this.PbStop = new System.Windows.Forms.PictureBox();
			this.LblOpen = new System.Windows.Forms.Label();
			this.CbSelectAppln = new System.Windows.Forms.ComboBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LblStop
			// 
			this.LblStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.LblStop.Location = new System.Drawing.Point(64, 16);
			this.LblStop.Name = "LblStop";
			this.LblStop.Size = new System.Drawing.Size(152, 24);
			this.LblStop.TabIndex = 0;
			this.LblStop.Text = "Select Program name to stop it.";
			this.LblStop.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// PbStop
			// 
			this.PbStop.Image = ((System.Drawing.Bitmap)(resources.GetObject("PbStop.Image")));
			this.PbStop.Location = new System.Drawing.Point(16, 8);
			this.PbStop.Name = "PbStop";
			this.PbStop.Size = new System.Drawing.Size(32, 32);
			this.PbStop.TabIndex = 1;
			this.PbStop.TabStop = false;
			// 
			// LblOpen
			// 
			this.LblOpen.AutoSize = true;
			this.LblOpen.Location = new System.Drawing.Point(16, 63);
			this.LblOpen.Name = "LblOpen";
			this.LblOpen.Size = new System.Drawing.Size(38, 13);
			this.LblOpen.TabIndex = 3;
			this.LblOpen.Text = "Open :";
			// 
			// CbSelectAppln
			// 
			this.CbSelectAppln.Location = new System.Drawing.Point(64, 64);
			this.CbSelectAppln.Name = "CbSelectAppln";
			this.CbSelectAppln.Size = new System.Drawing.Size(200, 21);
			this.CbSelectAppln.TabIndex = 4;
			// 
			// BtnOK
			// 
			this.BtnOK.Location = new System.Drawing.Point(64, 112);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.TabIndex = 7;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = new System.Drawing.Point(144, 112);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.TabIndex = 8;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// Stop
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(286, 163);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.BtnCancel,
																		  this.BtnOK,
																		  this.CbSelectAppln,
																		  this.LblOpen,
																		  this.PbStop,
																		  this.LblStop});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Stop";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "Stop Application";
			this.Text = "Stop Application";
			this.Load += new System.EventHandler(this.Stop_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The list uses the same filter as the main grid: "DLLHOST" is left out in any case, and
		/// "System" is offered here too.
		/// </summary>
		private void Stop_Load(object sender, System.EventArgs e)
		{
            try
            {
                Process[] arrProcesses = Process.GetProcesses();
                ArrayList alProcessNames = new ArrayList();

                for (int nProcessNo = 0; nProcessNo < arrProcesses.Length; nProcessNo++)
                {
                    String strProcessName = arrProcesses[nProcessNo].ProcessName;
                    // "Idle" is matched case-sensitively, "DLLHOST" in any case. A name is added
                    // once per running instance, so names with several instances repeat in the
                    // list.
                    if (strProcessName.Equals("Idle") || strProcessName.ToUpper().Equals("DLLHOST"))
                    {
                        continue;//Reject this process & continue
                    }
                    else
                        alProcessNames.Add(strProcessName);
                }
                // Binding the list as DataSource makes SelectedValue the chosen name string.
                CbSelectAppln.DataSource = alProcessNames;
            }
            catch (Exception exp)
            {
                Logger.ErrorLog.ErrorRoutine(false, exp);
            }
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				String strSelectedName = String.Empty;
				// Index -1 means nothing was picked from the list, for example when text was typed
				// that matches no item.
				if(CbSelectAppln.SelectedIndex > -1)
				{
					strSelectedName = CbSelectAppln.SelectedValue.ToString();
					Process[] instances	= Process.GetProcessesByName(strSelectedName);
					// CloseMainWindow only sends a close request to each instance. It neither
					// kills the process nor waits for it to exit.
					foreach(Process process in instances)
						process.CloseMainWindow();

					m_bOK = true;
					Close();
				}
				else
				{
					MessageBox.Show("Select program name");
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message,CbSelectAppln.SelectedValue.ToString(),MessageBoxButtons.OK,MessageBoxIcon.Error);
				Logger.ErrorLog.ErrorRoutine(false,exp);
			}
		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
