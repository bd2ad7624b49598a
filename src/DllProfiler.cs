using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.IO;

namespace DllProfilerApp
{
	/// <summary>
	/// Summary description for DllProfiler.
	/// </summary>
	public class DllProfiler : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBarButton StopExe;
		private System.Windows.Forms.ImageList imageListMain;
		private System.Windows.Forms.ToolBarButton About;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton RunExe;
        private System.Windows.Forms.ToolBarButton RefreshDllProfiler;
		
		private int headerWidth = 0;
		private int nCols = 7;   // nCols = number of columns
		private System.Data.DataTable dtProcesses = null;
		private System.Data.DataRow workRow = null; 
		private static int g_HighlightedRow;

		/// <summary>
		/// Column style that paints all cells in a selected
		/// row with a colored brush and a white foreground color.
		/// </summary>
		public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn 
		{
			//This essentially updates the row on the grid
			protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, 
				System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
			{
				// The two statics bIsHighlightedRow and g_HighlightedRow carry state across Paint
				// calls for every column and row, so the highlight depends on the grid painting
				// cells in row order; a row stays highlighted only while it is the row last seen
				// with an ".EXE" value.
				string cellValue;
				System.Drawing.Brush highlightBrush = null;
				try
				{
					object ColVal = GetColumnValueAtRow(source, rowNum);
					
					if(null != ColVal)
					{
						cellValue = (string)ColVal;
						// The match ignores case, so "app.exe" and "APP.EXE" both start a
						// highlighted row; a cell ending in anything else leaves the flag as it
						// is.
						if(cellValue.ToUpper().EndsWith(".EXE"))
						{
							bIsHighlightedRow = true;
							g_HighlightedRow = rowNum;
						}
						if(bIsHighlightedRow)  
						{
							// Once painting moves to a different row, the flag is cleared, so only
							// the row that held the ".EXE" cell gets the gradient.
							if(g_HighlightedRow == rowNum)
							{
								// A new brush is created for every highlighted cell, handed to the
								// base class and disposed once the cell is drawn.
								backBrush = highlightBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.FromArgb(255, 200, 200), Color.FromArgb(128, 20, 20), System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
								foreBrush = Brushes.White;
							}
							else
								bIsHighlightedRow = false;
						}
					}
				}
				catch(Exception ex)
				{
					Logger.ErrorLog.ErrorRoutine(false,ex);
				}
				finally
				{
					// Runs in finally so the cell is still drawn with the default brushes when the
					// value is not a string or the cast throws.
					base.Paint(g, bounds, source, rowNum, backBrush,foreBrush, alignToRight);
					if(highlightBrush != null)
						highlightBrush.Dispose();
				}
			}
		}
		
		private static bool bIsHighlightedRow = false;

        private System.Windows.Forms.ToolBar MainToolBar;
        private System.Windows.Forms.ToolBarButton Exit;
        private System.Windows.Forms.DataGrid dgDllProfiler;
        private System.Windows.Forms.Label LblSelectProcess;
        private System.Windows.Forms.ComboBox cbShowProcesses;

		public DllProfiler()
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DllProfiler));
            this.MainToolBar = new System.Windows.Forms.ToolBar();
            this.RunExe = new System.Windows.Forms.ToolBarButton();
            this.StopExe = new System.Windows.Forms.ToolBarButton();
            this.RefreshDllProfiler = new System.Windows.Forms.ToolBarButton();
            this.About = new System.Windows.Forms.ToolBarButton();
            this.Exit = new System.Windows.Forms.ToolBarButton();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.dgDllProfiler = new System.Windows.Forms.DataGrid();
            this.LblSelectProcess = new System.Windows.Forms.Label();
            this.cbShowProcesses = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgDllProfiler)).BeginInit();
            this.SuspendLayout();
            // 
            // MainToolBar
            // 
            this.MainToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.RunExe,
            this.StopExe,
            this.RefreshDllProfiler,
            this.About,
            this.Exit});
            this.MainToolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.MainToolBar.DropDownArrows = true;
            this.MainToolBar.ImageList = this.imageListMain;
            this.MainToolBar.Location = new System.Drawing.Point(0, 0);
            this.MainToolBar.Name = "MainToolBar";
            this.MainToolBar.ShowToolTips = true;
            this.MainToolBar.Size = new System.Drawing.Size(657, 28);
            this.MainToolBar.TabIndex = 0;
            this.MainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MainToolBar_ButtonClick);
            // 
            // RunExe
            // 
            this.RunExe.ImageIndex = 0;
            this.RunExe.Name = "RunExe";
            this.RunExe.Tag = "RunExe";
            this.RunExe.ToolTipText = "Run Application";
            // 
            // StopExe
            // 
            this.StopExe.ImageIndex = 1;
            this.StopExe.Name = "StopExe";
            this.StopExe.Tag = "StopExe";
            this.StopExe.ToolTipText = "Stop Application";
            // 
            // RefreshDllProfiler
            // 
            this.RefreshDllProfiler.ImageIndex = 2;
            this.RefreshDllProfiler.Name = "RefreshDllProfiler";
            this.RefreshDllProfiler.Tag = "RefreshDllProfiler";
            this.RefreshDllProfiler.ToolTipText = "Refresh Dll Profiler";
            // 
            // About
            // 
            this.About.ImageIndex = 3;
            this.About.Name = "About";
            this.About.Tag = "About";
            this.About.ToolTipText = "About Dll Profiler";
            // 
            // Exit
            // 
            this.Exit.ImageIndex = 4;
            this.Exit.Name = "Exit";
            this.Exit.Tag = "ExitApp";
            this.Exit.ToolTipText = "Exit Dll Profilder";
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Teal;
            this.imageListMain.Images.SetKeyName(0, "");
            this.imageListMain.Images.SetKeyName(1, "");
            this.imageListMain.Images.SetKeyName(2, "");
            this.imageListMain.Images.SetKeyName(3, "");
            this.imageListMain.Images.SetKeyName(4, "");
            // 
            // dgDllProfiler
            // 
            this.dgDllProfiler.AllowSorting = false;
            this.dgDllProfiler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDllProfiler.BackgroundColor = System.Drawing.Color.DarkGray;
            this.dgDllProfiler.CaptionText = "Dll Details";
            this.dgDllProfiler.DataMember = "";
            this.dgDllProfiler.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDllProfiler.Location = new System.Drawing.Point(16, 72);
            this.dgDllProfiler.Name = "dgDllProfiler";
            this.dgDllProfiler.ReadOnly = true;
            this.dgDllProfiler.Size = new System.Drawing.Size(624, 232);
            this.dgDllProfiler.TabIndex = 1;
            this.dgDllProfiler.SizeChanged += new System.EventHandler(this.dgDllProfiler_SizeChanged);
            // 
            // LblSelectProcess
            // 
            this.LblSelectProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LblSelectProcess.AutoSize = true;
            this.LblSelectProcess.Location = new System.Drawing.Point(200, 44);
            this.LblSelectProcess.Name = "LblSelectProcess";
            this.LblSelectProcess.Size = new System.Drawing.Size(76, 13);
            this.LblSelectProcess.TabIndex = 2;
            this.LblSelectProcess.Text = "Filter Process :";
            // 
            // cbShowProcesses
            // 
            this.cbShowProcesses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbShowProcesses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShowProcesses.Location = new System.Drawing.Point(288, 40);
            this.cbShowProcesses.Name = "cbShowProcesses";
            this.cbShowProcesses.Size = new System.Drawing.Size(136, 21);
            this.cbShowProcesses.TabIndex = 3;
            this.cbShowProcesses.SelectedIndexChanged += new System.EventHandler(this.cbShowProcesses_SelectedIndexChanged);
            // 
            // DllProfiler
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 317);
            this.Controls.Add(this.cbShowProcesses);
            this.Controls.Add(this.LblSelectProcess);
            this.Controls.Add(this.dgDllProfiler);
            this.Controls.Add(this.MainToolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DllProfiler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dll Inspector v1.0";
            this.Load += new System.EventHandler(this.DllProfiler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDllProfiler)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new DllProfiler());

		}

		//Function called on Load : Filling the running processes in combo which can be shown 
		//at once
		//All processes are shown in the datagrid and a new option
        //is given in combo to select a particular process 
        private void DllProfiler_Load(object sender, System.EventArgs e)
        {
            FillProcessesInCombo();
        }

		//FillProcessesInCombo : Fills the processes currently running in the combo box 
		//and puts it on 0 index which means All processes
        private void FillProcessesInCombo()
        {
            Process[] arrProcesses = Process.GetProcesses();

            cbShowProcesses.Items.Clear();
            cbShowProcesses.Items.Add("All");
            for (int nProcessNo = 0; nProcessNo < arrProcesses.Length; nProcessNo++)
            {
                // Names are compared upper-cased, so "idle", "system" and "dllhost" in any case
                // are left out of the filter list.
                if (arrProcesses[nProcessNo].ProcessName.ToUpper().Equals("IDLE") || arrProcesses[nProcessNo].ProcessName.ToUpper().Equals("SYSTEM") || arrProcesses[nProcessNo].ProcessName.ToUpper().Equals("DLLHOST"))
                {
                    //do nothing here
                }
                else
                    cbShowProcesses.Items.Add(arrProcesses[nProcessNo].ProcessName);
            }
            // Setting the index raises SelectedIndexChanged, which rebuilds the grid with all
            // processes; every caller of this method relies on that to refresh the view.
            cbShowProcesses.SelectedIndex = 0;
        }

		//RefreshCombo : References the FillCombo
        private void RefreshCombo()
        {
            FillProcessesInCombo();
        }
        //GetAndShowAllProcesses : Shows all the processes currently running and all modules currently loaded
        private void GetAndShowAllProcesses()
        {
            // A new table is made on every call, and dtProcesses is replaced; the toolbar handlers
            // and GetAndShowProcesses later clear and reuse whichever table was made last.
            dtProcesses = new DataTable();
            // The non-breaking spaces keep each header on one line; BindData uses the same names
            // as mapping names, so they must match exactly.
            dtProcesses.Columns.Add("Module\u00A0Path");
            dtProcesses.Columns.Add("File\u00A0Version");
            dtProcesses.Columns.Add("File\u00A0Size");
            dtProcesses.Columns.Add("File\u00A0Modification\u00A0Date");
            dtProcesses.Columns.Add("File\u00A0Description");
            dtProcesses.Columns.Add("Product\u00A0Name");
            dtProcesses.Columns.Add("Product\u00A0Version");
            
            try
            {
                Process[] arrProcesses = Process.GetProcesses();
                Process[] arrProcessInstances;
                ProcessModuleCollection arrProcessModuleCollection;
                string strProcessName = string.Empty;
                for (int nProcessNo = 0; nProcessNo < arrProcesses.Length; nProcessNo++)
                {
                    try
                    {
                        strProcessName = arrProcesses[nProcessNo].ProcessName;
                        // "DLLHOST" is skipped in any case, as in the combo list, but "System" is not,
                        // so the "System" process is still queried here.
                        if (strProcessName.Equals("Idle") || strProcessName.ToUpper().Equals("DLLHOST"))//We rarely get access to 'Idle' process
                            continue;//Reject this process & continue to the next
                        else
                        {
                            // Only the first process with a given name is read, and a name shared by
                            // several processes is read once per process, so its modules appear that
                            // many times.
                            arrProcessInstances = Process.GetProcessesByName(strProcessName);
                            // Reading the name or Modules can throw for a process that has exited or
                            // is not accessible; the catch below then passes over just that process.
                            arrProcessModuleCollection = arrProcessInstances[0].Modules;
                            foreach (ProcessModule tempModule in arrProcessModuleCollection)
                                if(null != (workRow = GetRow(tempModule,dtProcesses)))
                                    dtProcesses.Rows.Add(workRow);
                        }
                    }
                    catch(Exception ex)
                    {
                        Logger.ErrorLog.ErrorRoutine(false,ex);
                    }
                }
                BindData(dtProcesses);
            }
            catch(Exception ex)
            {
                Logger.ErrorLog.ErrorRoutine(false,ex);
            }
        }

        //GetRow : Gets values of one row all of whose columns are to be filled and the row is returned from here
        private DataRow GetRow(ProcessModule objModule, DataTable dtProcesses)
        {
            string strModulePath = string.Empty;
            string strFileVersion = string.Empty;
            string strFileSize = string.Empty;
            string strModificationDate = string.Empty;
            string strFileDescription = string.Empty;
            string strFileProductName = string.Empty;
            string strFileProductVersion  = string.Empty;

            try
            {
                // Every field goes through GetValidString, so an empty or missing value, as in a
                // file with no version resource, shows as "---".
                strModulePath = GetValidString(objModule.FileName.ToString());

            
                if (File.Exists(objModule.FileName.ToString()))
                {
                    //fill out the row now
                    strFileVersion = GetValidString(objModule.FileVersionInfo.FileVersion);
                    FileInfo fInfo = new FileInfo(objModule.FileName.ToString());
                    strFileSize = GetValidString(fInfo.Length.ToString());
                    strModificationDate = GetValidString(fInfo.LastWriteTime.ToShortDateString());
                    strFileDescription = GetValidString(objModule.FileVersionInfo.FileDescription);
                    strFileProductName = GetValidString(objModule.FileVersionInfo.ProductName);
                    strFileProductVersion = GetValidString(objModule.FileVersionInfo.ProductVersion);

                }
                else
                {
                    // A module whose file cannot be found still gets a row, marked "Wrong Path"
                    // with "---" elsewhere.
                    strFileVersion = "Wrong Path";
                    strFileSize = "---";
                    strModificationDate = "---";
                    strFileDescription = "---";
                    strFileProductName = "---";
                    strFileProductVersion = "---";
                }

                // The row is created from the table but not added here; callers add it only when
                // it is not null.
                workRow = dtProcesses.NewRow();
                    workRow[0] = strModulePath;
                    workRow[1] = strFileVersion;
                    workRow[2] = strFileSize;
                    workRow[3] = strModificationDate;
                    workRow[4] = strFileDescription;
                    workRow[5] = strFileProductName;
                    workRow[6] = strFileProductVersion;

                return workRow;
               
            }
            catch
            {
                // Any failure drops just this module, so one unreadable module does not stop the
                // rest.
                return null;
            }

        }

        //GetAndShowProcesses : Shows the loaded modules only which are running from this process
        private void GetAndShowProcesses(string strProcessName)
        {
            try
            {
                Process[] arrProcesses = Process.GetProcessesByName(strProcessName);
                // An empty result, when the process has exited since the list was filled, throws
                // here and the error is shown in a message box.
                ProcessModuleCollection arrProcessModuleCollection = arrProcesses[0].Modules;

                // Reuses the table from the last GetAndShowAllProcesses call, so that call must
                // have run first, as it does through the combo's index 0.
                dtProcesses.Clear();

                foreach (ProcessModule tempModule in arrProcessModuleCollection)
                    if(null != (workRow = GetRow(tempModule,dtProcesses)))
                        dtProcesses.Rows.Add(workRow);

                BindData(dtProcesses);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        //BindData : At long last Binding the gathered Datatable(dtProcesses) on the WinForm DataGrid
        private void BindData(DataTable dtProcessesTable)
        {
            try               
            {
                DataGridTableStyle myTableStyle = new DataGridTableStyle();
                int nColCount = dtProcessesTable.Columns.Count;
                for(int nColNumber = 0; nColNumber < nColCount; nColNumber++)
                {
                    DllProfiler.DataGridColoredTextBoxColumn myTbCol = new 
                        DllProfiler.DataGridColoredTextBoxColumn();
                    myTbCol.HeaderText = dtProcessesTable.Columns[nColNumber].ColumnName;
                    myTbCol.MappingName = dtProcessesTable.Columns[nColNumber].ColumnName;
                    myTableStyle.GridColumnStyles.Add(myTbCol);
                }

                dgDllProfiler.TableStyles.Clear();
                dgDllProfiler.TableStyles.Add(myTableStyle);
                // New rows: the row last highlighted in the old data must not carry over.
                bIsHighlightedRow = false;
                dgDllProfiler.DataSource = dtProcessesTable;

                // X of the first cell is the width of the row header, which SizeEqually subtracts;
                // with no rows this call can throw and the catch reports it.
                headerWidth = dgDllProfiler.GetCellBounds(0,0).X;
                SizeEqually(myTableStyle);
            }
            catch(Exception ex)
            {
                Logger.ErrorLog.ErrorRoutine(false,ex);
                MessageBox.Show("Error in table style\t" + ex.Message);
            }
        }

        //GetValidString : Returns string if it is not null or empty else returns string -> ("---")
        private string GetValidString(string strInput)
        {
            return (strInput == null || strInput.Trim().Equals(string.Empty)) ? "---" : strInput;
        }

        //SizeEqually : Positions each cell exactly in its right place
        private void SizeEqually(DataGridTableStyle ts)
        {
            if(ts == null)
                return;
            
            // All available space is divided equally between all columns.
            GridColumnStylesCollection colCollection = ts.GridColumnStyles;

            // Size is the DataGrid size minus the headers on left and right.
            int nWidth = dgDllProfiler.Size.Width - headerWidth - 4;

            // Check if Vertical scroll bar is visible.
            if(IsScrollBarVisible(dgDllProfiler))
                nWidth-= SystemInformation.VerticalScrollBarWidth;

            
            int nLastIndex = nCols - 1;
            // The last column is set to zero first so its old width does not count while the
            // others are resized.
            colCollection[nLastIndex].Width = 0;
            
            // Example: 600 usable pixels over 7 columns gives 85 each, and the last column takes
            // 600 - 6*85 = 90, so the leftover pixels all go to it.
            int nColWidth =  nWidth / nCols;

            for(int nColIndex = 0; nColIndex < nLastIndex; nColIndex++)
            {
                colCollection[nColIndex].Width = nColWidth;
            }
            
            colCollection[nLastIndex].Width = nWidth - (nCols - 1) * nColWidth;
        }

        //IsScrollBarVisible : Vertical scrollbar seen???       
        bool IsScrollBarVisible(Control aControl)
        {
            foreach(Control ctrl in aControl.Controls)
                if(ctrl.GetType().Equals(typeof(VScrollBar)))
                    return(ctrl.Visible);
            
            return(false);
        }

        //This is for sizing equally the grid cells when the grid size changes (haven't verified)
        private void dgDllProfiler_SizeChanged(object sender, System.EventArgs e)
        {
            // TableStyles[0] exists only after BindData has run; the indexer throws on an empty
            // collection, so with no style SizeEqually gets null, which it ignores.
            SizeEqually(dgDllProfiler.TableStyles.Count > 0 ? dgDllProfiler.TableStyles[0] : null);
        }

        private void MainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {

            // The toolbar buttons are told apart by Tag, so each Tag must match a case below.
            if(e.Button.Tag == null)
                return;

            String strButtonTag = e.Button.Tag.ToString();
            switch(strButtonTag)
            {
                //Run Application is pressed => took care of the combobox text report      
                case "RunExe":
                {
                    Run objRun = new Run();
                    objRun.ShowDialog();
                    if(!objRun.m_bOK)
                        return;
                    else
                    {
                        dtProcesses.Clear();
                        RefreshCombo();
                        // GetComboIndex returns 0 when the started program is not found, which
                        // shows all processes.
                        cbShowProcesses.SelectedIndex = GetComboIndex(objRun.m_strStartedExeName);
                        if(cbShowProcesses.SelectedIndex > 0)
                            GetAndShowProcesses(cbShowProcesses.SelectedItem.ToString());
                        else
                            GetAndShowAllProcesses();        
                    }
                
                    break;
                }
                //Stop Application is pressed => took care of the report
                case "StopExe":
                {
                    Stop objStop = new Stop();
                    objStop.ShowDialog();
                    if(objStop.m_bOK)
                    {
                        dtProcesses.Clear();
                        // Waits a second so closed programs have time to exit before the list is
                        // read again.
                        System.Threading.Thread.Sleep(1000);
                        FillProcessesInCombo();//Called to refresh the list without the exited programs
                    }
                    break;
                }
                //Refresh Dll Profiler => Take care of the report
                case "RefreshDllProfiler":
                {
                    dtProcesses.Clear();
                    FillProcessesInCombo();
                    MessageBox.Show("Dll profiler refreshed","Refresh",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    break;
                }
                //About selected
                case "About":
                {
                    Process.Start("http://www.dllinspector.example/dllinspector");
                    break;
                }
                //Exit app
                case "ExitApp":
                {
                    this.Close();
                    break;
                }
            }//End of switch statement

        }

        //GetComboIndex : From the exe name returns the index
        private int GetComboIndex(string strProcessName)
        {
            int nComboIndex = 0;
            if(strProcessName.Equals(String.Empty))
                return nComboIndex;
            else
            {
                for(int nLooper = 0; nLooper < cbShowProcesses.Items.Count; nLooper++)
                {
                    if(cbShowProcesses.Items[nLooper].ToString().ToUpper().Equals(strProcessName.ToUpper()))
                    {
                        nComboIndex = nLooper;
                        break;
                    }
                }
                
                return nComboIndex;
            }
        }
        
        //cbShowProcesses_SelectedIndexChanged : Either to show All or particular process collections       
        private void cbShowProcesses_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(cbShowProcesses.SelectedIndex < 0)
                return;
            else
            {
                if(cbShowProcesses.SelectedIndex == 0)
                    GetAndShowAllProcesses();
                else
                    GetAndShowProcesses(cbShowProcesses.SelectedItem.ToString());
            }

        }
	}
}
