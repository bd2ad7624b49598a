/*
 * Calls the form's private helpers GetRow, GetValidString and GetComboIndex through Driver's
 * reflection, and checks the naming rules and refusal paths that the Run and Stop dialogs and the
 * filter list keep. Driver's timer answers each dialog in the order the steps are queued.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DllProfilerApp;
using Xunit;
using static Driver;

// The rules and error paths that the jobs rest on.
public class RuleTests : Driver
{
	[Fact]
	public void GetRowMarksMissingFileAndFileWithoutVersion()
	{
		using (DllProfiler form = Start())
		{
			ProcessModule[] modules = Process.GetCurrentProcess().Modules.Cast<ProcessModule>().ToArray();
			ProcessModule inMemory = modules.First(m => m.FileName.StartsWith("[In Memory]"));
			// A module with no file on disk gets "Wrong Path" in the second column and dashes
			// elsewhere.
			DataRow row = (DataRow)Call(form, "GetRow", inMemory, Table(form));
			Assert.Equal(new object[] { inMemory.FileName, "Wrong Path", "---", "---", "---", "---", "---" }, row.ItemArray);
			ProcessModule onDisk = modules.First(m => File.Exists(m.FileName));
			FileInfo file = new FileInfo(onDisk.FileName);
			row = (DataRow)Call(form, "GetRow", onDisk, Table(form));
			// A file on disk gives its size and short last-write date, with dashes where no
			// version data appears.
			Assert.Equal(new object[] { onDisk.FileName, "---", file.Length.ToString(), file.LastWriteTime.ToShortDateString(), "---", "---", "---" }, row.ItemArray);
		}
	}

	[Fact]
	public void GetValidStringShowsBlankAsDashes()
	{
		// Never shown, since GetValidString needs no loaded form.
		using (DllProfiler form = new DllProfiler())
		{
			Assert.Equal("---", Call(form, "GetValidString", " \t"));
			// Non-blank text comes back unchanged, leading space included.
			Assert.Equal(" 1.0", Call(form, "GetValidString", " 1.0"));
		}
	}

	[Fact]
	public void GetComboIndexIgnoresCaseAndFallsBackToAll()
	{
		using (DllProfiler form = Start())
		{
			// The name is matched without regard to case; unknown or empty names give 0, the All
			// entry.
			Assert.Equal(Array.IndexOf(Names(Filter(form)), Own), Call(form, "GetComboIndex", Own.ToUpper()));
			Assert.Equal(0, Call(form, "GetComboIndex", "no-such-program"));
			Assert.Equal(0, Call(form, "GetComboIndex", ""));
		}
	}

	[Fact]
	public void FilterAndStopDropHostInAnyCaseOnlyFilterDropsSystem()
	{
		// Copies of sleep under these names make processes with them in the process list.
		Sleeper("System");
		Sleeper("dllhost");
		Sleeper("DLLHOST");
		using (DllProfiler form = Start())
		using (Stop stop = new Stop())
		{
			string[] filter = Names(Filter(form));
			Assert.Empty(filter.Intersect(new[] { "System", "dllhost", "DLLHOST" }));
			stop.Show();
			string[] offered = Names(Get<ComboBox>(stop, "CbSelectAppln"));
			Assert.Contains("System", offered);
			// The Stop dialog drops dllhost in either case but keeps System, which only the filter
			// removes.
			Assert.Empty(offered.Intersect(new[] { "dllhost", "DLLHOST" }));
		}
	}

	[Fact]
	public void RunKeepsDialogOpenOnEmptyBoxAndFailedStart()
	{
		using (DllProfiler form = Start())
		{
			int logged = ErrorLog().Length;
			Run run = null;
			// First OK on an empty box shows no message and leaves the dialog open for the next
			// step.
			Answer(("Run", dialog => Click(dialog, "BtnOK")),
				("Run", dialog =>
				{
					Get<TextBox>(dialog, "TxtRun").Text = "no-such-program";
					Click(dialog, "BtnOK");
				}),
				("Run", dialog =>
				{
					// Kept to check after Press returns that Cancel left m_bOK false.
					run = (Run)dialog;
					Click(dialog, "BtnCancel");
				}));
			Press(form, "RunExe");
			Assert.False(run.m_bOK);
			// Only the failed start produced a message box; the empty box did not.
			Assert.Equal(new[] { "Cannot find the specified file" }, Boxes);
			Assert.Contains("Cannot find the specified file", ErrorLog().Substring(logged));
		}
	}

	[Fact]
	public void StopRefusesUnknownNameAndCancelKeepsProgram()
	{
		Process sleeper = Sleeper("dllinsp-keep");
		using (DllProfiler form = Start())
		{
			Answer(("Stop", dialog =>
				{
					ComboBox typed = Get<ComboBox>(dialog, "CbSelectAppln");
					// Clearing the selection leaves only typed text that matches no listed
					// program.
					typed.SelectedIndex = -1;
					typed.Text = "no-such-program";
					Click(dialog, "BtnOK");
				}),
				("Stop", dialog =>
				{
					Get<ComboBox>(dialog, "CbSelectAppln").SelectedItem = "dllinsp-keep";
					Click(dialog, "BtnCancel");
				}));
			Press(form, "StopExe");
			Assert.Equal(new[] { "Select program name" }, Boxes);
			// Cancel leaves the program running and still in the filter.
			Assert.False(sleeper.HasExited);
			Assert.Contains("dllinsp-keep", Names(Filter(form)));
		}
	}
}
