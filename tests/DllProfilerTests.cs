using System.Data;
using System.Linq;
using System.Windows.Forms;
using DllProfilerApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DllProfilerTests
{
	[Fact]
	public void StartFillsFilterAndGrid()
	{
		using (DllProfiler form = new DllProfiler())
		{
			form.Show();
			Application.DoEvents();
			ComboBox filter = (ComboBox)form.Controls["cbShowProcesses"];
			string[] names = filter.Items.Cast<object>().Select(o => o.ToString()).ToArray();
			Assert.Equal("All", names[0]);
			Assert.Equal(0, filter.SelectedIndex);
			Assert.Contains(System.Diagnostics.Process.GetCurrentProcess().ProcessName, names);
			Assert.DoesNotContain("Idle", names);
			DataTable table = (DataTable)((DataGrid)form.Controls["dgDllProfiler"]).DataSource;
			Assert.Equal(7, table.Columns.Count);
			Assert.Equal("Module\u00A0Path", table.Columns[0].ColumnName);
			Assert.NotEmpty(table.Rows);
		}
	}
}
