/*
 * Checks each main-window job end to end: a real DllProfiler form is shown, its filter combo,
 * toolbar and dialogs are driven, and the bound DataTable, combo items, message boxes and
 * ErrorLog.txt are inspected. Each test inherits Driver, so its timer answers dialogs queued with
 * Answer and closes message boxes into Boxes, and processes made by Sleeper, Zombie or Track are
 * killed on dispose. Tests run one at a time because they share the open forms, the process list
 * and the log file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DllProfilerApp;
using Xunit;
using static Driver;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the main window, each through the forms as the program joins them.
public class DllProfilerTests : Driver
{
	[Fact]
	public void StartFillsFilterAndGrid()
	{
		using (DllProfiler form = Start())
		{
			string[] names = Names(Filter(form));
			Assert.Equal("All", names[0]);
			Assert.Equal(0, Filter(form).SelectedIndex);
			Assert.Contains(Own, names);
			DataTable table = Table(form);
			Assert.Equal(7, table.Columns.Count);
			// The first column name holds a non-breaking space, U+00A0, not an ordinary space.
			Assert.Equal("Module\u00A0Path", table.Columns[0].ColumnName);
			Assert.NotEmpty(table.Rows);
		}
	}

	[Fact]
	public void FilterShowsOneProcessThenAll()
	{
		using (DllProfiler form = Start())
		{
			Filter(form).SelectedItem = Own;
			string[] own = Paths(form);
			// Under Mono the own process lists a module whose path starts with "[In Memory]".
			Assert.Contains("[In Memory] DllProfiler", own);
			// A program that ends while All is being read is passed over, not the end of the list.
			Sleeper("dllinsp-brief", "0.3");
			Filter(form).SelectedIndex = 0;
			Assert.True(Paths(form).Length > own.Length);
		}
	}

	[Fact]
	public void RowWithExeIsHighlightedAndOthersAreNot()
	{
		Zombie("tool");
		using (DllProfiler form = Start())
		{
			// Mono's grid misses the rows of a first pick that has only a few, so the own
			// process is picked first.
			Filter(form).SelectedItem = Own;
			Filter(form).SelectedItem = "tool";
			Assert.Equal(new[] { "tool.exe" }, Paths(form));
			Color exe = FirstRowColor(form);
			// A row whose module is an exe is painted reddish: red must exceed green by more than
			// 30.
			Assert.True(exe.R > exe.G + 30, exe.ToString());
			Filter(form).SelectedItem = Own;
			// Compared by ARGB because Color.White is a named colour and the pixel is not.
			Assert.Equal(Color.White.ToArgb(), FirstRowColor(form).ToArgb());
		}
	}

	[Fact]
	public void RunStartsProgramAndSelectsIt()
	{
		using (DllProfiler form = Start())
		{
			// Queued before Press, since Press blocks in the modal dialog until the timer answers
			// it; Track makes Dispose kill the started xeyes.
			Answer(("Run", dialog =>
			{
				Get<TextBox>(dialog, "TxtRun").Text = "xeyes";
				Click(dialog, "BtnOK");
				Track((Process)Field(dialog, "ObjRunProcess"));
			}));
			Press(form, "RunExe");
			Assert.Equal("xeyes", Filter(form).SelectedItem);
		}
	}

	[Fact]
	public void StopClosesChosenProgramAndRefreshes()
	{
		Process sleeper = Sleeper("dllinsp-stop");
		using (DllProfiler form = Start())
		{
			Assert.Contains("dllinsp-stop", Names(Filter(form)));
			Answer(("Stop", dialog =>
			{
				Get<ComboBox>(dialog, "CbSelectAppln").SelectedItem = "dllinsp-stop";
				Click(dialog, "BtnOK");
			}));
			Press(form, "StopExe");
			// Waits up to 5000 ms for the stopped program to exit.
			Assert.True(sleeper.WaitForExit(5000));
			Assert.DoesNotContain("dllinsp-stop", Names(Filter(form)));
		}
	}

	[Fact]
	public void RefreshListsProgramsStartedSince()
	{
		using (DllProfiler form = Start())
		{
			// Started after the form opened, so only the refresh can list it.
			Zombie("fresh");
			Filter(form).SelectedItem = Own;
			Press(form, "RefreshDllProfiler");
			Assert.Equal(new[] { "Dll profiler refreshed" }, Boxes);
			// Refresh resets the filter to All, which is why fresh.exe shows among all paths.
			Assert.Equal(0, Filter(form).SelectedIndex);
			Assert.Contains("fresh", Names(Filter(form)));
			Assert.Contains("fresh.exe", Paths(form));
		}
	}

	[Fact]
	public void ExitClosesMainWindow()
	{
		using (DllProfiler form = Start())
		{
			Press(form, "Exit");
			Assert.True(form.IsDisposed);
		}
	}

	[Fact]
	public void ResizeSharesWidthEqually()
	{
		using (DllProfiler form = Start())
		{
			GridColumnStylesCollection columns = Get<DataGrid>(form, "dgDllProfiler").TableStyles[0].GridColumnStyles;
			int before = columns[0].Width;
			// 210 extra pixels over 7 columns is 30 each, so column 0 grows by exactly 30.
			form.Width += 210;
			Application.DoEvents();
			int[] widths = columns.Cast<DataGridColumnStyle>().Select(c => c.Width).ToArray();
			Assert.Equal(before + 30, widths[0]);
			Assert.Single(widths.Take(6).Distinct());
			// The last column takes the rounding remainder, between 0 and 6 pixels.
			Assert.InRange(widths[6] - widths[0], 0, 6);
		}
	}

	[Fact]
	public void ErrorIsLoggedAndShown()
	{
		Zombie("dllinsp-few");
		using (DllProfiler form = Start())
		{
			// Mono's grid misses the rows of a first pick that has only a few, so binding fails.
			int logged = ErrorLog().Length;
			Filter(form).SelectedItem = "dllinsp-few";
			Assert.StartsWith("Error in table style", Assert.Single(Boxes));
			Assert.Contains("Index was outside the bounds of the array.", ErrorLog().Substring(logged));
		}
	}
}
