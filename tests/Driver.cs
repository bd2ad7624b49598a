using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DllProfilerApp;

// Drives the real forms: finds controls by name, presses toolbar buttons, answers modal dialogs.
public class Driver : IDisposable
{
	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
	public static readonly string Own = Process.GetCurrentProcess().ProcessName;
	readonly System.Windows.Forms.Timer answering;
	(string form, Action<Form> act)[] steps = { };
	int next, idle;
	public readonly List<string> Boxes = new List<string>();
	readonly List<Process> started = new List<Process>();

	public static DllProfiler Start()
	{
		DllProfiler form = new DllProfiler();
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Get<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls[name];
	}

	public static ComboBox Filter(DllProfiler form)
	{
		return Get<ComboBox>(form, "cbShowProcesses");
	}

	public static string[] Names(ComboBox box)
	{
		return box.Items.Cast<object>().Select(o => o.ToString()).ToArray();
	}

	public static DataTable Table(DllProfiler form)
	{
		return (DataTable)Get<DataGrid>(form, "dgDllProfiler").DataSource;
	}

	public static string[] Paths(DllProfiler form)
	{
		return Table(form).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
	}

	public static void Press(DllProfiler form, string button)
	{
		ToolBar bar = Get<ToolBar>(form, "MainToolBar");
		typeof(ToolBar).GetMethod("OnButtonClick", Hidden).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[button]) });
	}

	public static void Click(Form dialog, string button)
	{
		Get<Button>(dialog, button).PerformClick();
	}

	public static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, Hidden).Invoke(target, args);
	}

	public static object Field(object target, string field)
	{
		return target.GetType().GetField(field, Hidden).GetValue(target);
	}

	// The colour the grid paints in the second cell of the first row.
	public static Color FirstRowColor(DllProfiler form)
	{
		DataGrid grid = Get<DataGrid>(form, "dgDllProfiler");
		Bitmap shot = new Bitmap(grid.Width, grid.Height);
		grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
		Rectangle cell = grid.GetCellBounds(0, 1);
		return shot.GetPixel(cell.X + 2, cell.Y + 2);
	}

	public static string ErrorLog()
	{
		string log = Path.Combine(Application.StartupPath, "ErrorLog.txt");
		return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
	}

	// Every tick acts on the top form: a message box is closed and its text kept in Boxes; a
	// dialog gets the next step given to Answer when that step names its type.
	public Driver()
	{
		answering = new System.Windows.Forms.Timer();
		answering.Interval = 200;
		answering.Tick += delegate
		{
			Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
			if (top == null || !top.Visible || top is DllProfiler)
				return;
			if (top.GetType().Name == "MessageBoxForm")
			{
				Boxes.Add((string)Field(top, "msgbox_text"));
				top.Close();
			}
			else if (next < steps.Length && top.GetType().Name == steps[next].form)
			{
				// Mono does not tick a timer whose Tick has not returned, so a step that opens
				// a message box runs after it.
				Action<Form> act = steps[next++].act;
				top.BeginInvoke((MethodInvoker)delegate { act(top); });
			}
			else if (++idle > 50)
				top.Close();
		};
		answering.Start();
	}

	public void Answer(params (string form, Action<Form> act)[] steps)
	{
		this.steps = steps;
	}

	// A copy of /bin/sleep under the given name, running for five minutes unless told otherwise.
	public Process Sleeper(string name, string seconds = "300")
	{
		string path = Path.Combine(Path.GetTempPath(), name);
		File.Copy("/bin/sleep", path, true);
		return Track(Process.Start(path, seconds));
	}

	// A process that Mono lists as name with the one module name.exe: an exited child that its
	// parent never waits for.
	public Process Zombie(string name)
	{
		string path = Path.Combine(Path.GetTempPath(), name + ".exe");
		File.Copy("/bin/true", path, true);
		Process parent = Track(Process.Start("/bin/sh", "-c '\"" + path + "\" & exec sleep 300'"));
		Thread.Sleep(500);
		return parent;
	}

	public Process Track(Process process)
	{
		started.Add(process);
		return process;
	}

	public void Dispose()
	{
		answering.Dispose();
		foreach (Process process in started)
		{
			if (!process.HasExited)
				process.Kill();
			process.WaitForExit();
		}
		Thread.Sleep(200);
	}
}
