/*
 * Tests the script editor plugin from Script.dll: each test writes Sample to a temp CSV, opens it
 * in the plugin and checks grid cells, message boxes, the replace form's status text, undo and
 * redo, and saving. Grid rows follow file lines, so the comment line is row 0, and columns 0-4 are
 * the five fields.
 */
using System.IO;
using System.Windows.Forms;
using MAT.Application;
using MAT.Application.Script;
using Xunit;

namespace MAT.Tests
{
	/// <summary>The script editor (Script.dll).</summary>
	[Collection("Host")]
	public class ScriptTests
	{
		/// <summary>
		/// A comment line and three commands of five quoted fields each; column 0 holds the
		/// command, and the second "160" line leaves column 2 empty for a result.
		/// </summary>
		static readonly string[] Sample =
		{
			"\"// sample\",\"\"",
			"\"160\",\"1234\",\"5678\",\"\",\"\"",
			"\"160\",\"1600\",\"\",\"\",\"\"",
			"\"F53\",\"1296\",\"\",\"\",\"note\"",
		};

		static ScriptPlugin OpenSample(Host host, out DataGridView grid)
		{
			string file = Path.Combine(Path.GetTempPath(), "sample.csv");
			File.WriteAllLines(file, Sample);
			ScriptPlugin plugin = PbxLine.Open<ScriptPlugin>(host, "Script.dll");
			Assert.True(plugin.OpenFile(file));
			// Closing with changes asks to save them: No.
			host.MessageAnswer = DialogResult.No;
			grid = PbxLine.Field<DataGridView>(plugin, "dgvScript");
			return plugin;
		}

		[Fact]
		public void Run_SendsTheLinesAndShowsTheResults()
		{
			// The reply the PBX line gives for "160 1600" is read back into column 2 of that row.
			using (PbxLine line = new PbxLine("160 1600 3333"))
			{
				DataGridView grid;
				ScriptPlugin plugin = OpenSample(line.Host, out grid);
				line.Host.MessageAnswer = DialogResult.Yes;
				plugin.Run(false);
				// Waits up to 30 s for exactly two messages; the message list is shown if the wait
				// fails.
				Assert.True(PbxLine.Wait(() => line.Host.Messages.Count == 2, 30000), string.Join("|", line.Host.Messages));
				Assert.Equal(new[] { PbxLine.Text(typeof(ScriptPlugin), "MS004"), PbxLine.Text(typeof(ScriptPlugin), "MS020") }, line.Host.Messages);
				Assert.Contains("WRITE 160 1234 5678", line.Log);
				Assert.Equal("OK", grid[3, 1].Value);
				Assert.Equal("3333", grid[2, 2].Value);
				Assert.Equal("00000000001", grid[2, 3].Value);
				Assert.Equal("note", grid[4, 3].Value);
				// The results can be undone like an edit.
				plugin.Undo();
				// A single undo clears the results written by the run.
				Assert.Equal("", grid[2, 2].Value);
				line.Host.MessageAnswer = DialogResult.No;
			}
		}

		// A cell typed in the grid, as the user edits it.
		static void Edit(DataGridView grid, int row, int col, string value)
		{
			grid.CurrentCell = grid[col, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = value;
			// EndEdit commits the editing control's text to the cell, as a user's typing would.
			grid.EndEdit();
		}

		static FindForm2 ReplaceAll(ScriptPlugin plugin, string find, string replace, bool wholeCell = false, bool cmdColumn = true)
		{
			plugin.ShowFind(1);
			FindForm2 fr = PbxLine.Field<FindForm2>(plugin, "fr");
			PbxLine.Field<ComboBox>(fr, "cboFind").Text = find;
			PbxLine.Field<ComboBox>(fr, "cboReplaceStr").Text = replace;
			PbxLine.Field<CheckBox>(fr, "chkwholeWord").Checked = wholeCell;
			// chkRange is always set opposite to chkCMD, so a limited range leaves the CMD column
			// out.
			PbxLine.Field<CheckBox>(fr, "chkRange").Checked = !cmdColumn;
			PbxLine.Field<CheckBox>(fr, "chkCMD").Checked = cmdColumn;
			PbxLine.Click(fr, "btnReplaceAll");
			return fr;
		}

		static string Status(FindForm2 fr)
		{
			return PbxLine.Field<ToolStripStatusLabel>(fr, "tSSLMsg").Text;
		}

		[Fact]
		public void Script_EditReplaceAllUndoRedoSave()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				DataGridView grid;
				ScriptPlugin plugin = OpenSample(host, out grid);
				Edit(grid, 2, 2, "9999");
				FindForm2 fr = ReplaceAll(plugin, "160", "161");
				// Three cells contain "160": column 0 of rows 1 and 2, and "1600" in row 2, which
				// becomes "1610".
				Assert.Equal("3 cells were replaced.", Status(fr));
				Assert.Equal("161", grid[0, 1].Value);
				Assert.Equal("1610", grid[1, 2].Value);

				// One undo restores all three replaced cells; the second undoes the typed 9999.
				plugin.Undo();
				Assert.Equal("160", grid[0, 1].Value);
				Assert.Equal("1600", grid[1, 2].Value);
				plugin.Undo();
				Assert.Equal("", grid[2, 2].Value);
				plugin.Redo();
				plugin.Redo();
				Assert.Equal("9999", grid[2, 2].Value);
				// ScriptRows.row follows the grid's rows and must hold the redone value too.
				Assert.Equal("161", ScriptRows.row[2][0]);
				// A line typed in the grid's new row.
				Edit(grid, 4, 0, "F55");
				Edit(grid, 4, 1, "2101");

				string saved = Path.Combine(Path.GetTempPath(), "saved.csv");
				Assert.True(plugin.SaveFile(saved));
				// The comment line is saved without quotes, and each command line gets all five
				// fields quoted.
				Assert.Equal(new[]
				{
					"// sample",
					"\"161\",\"1234\",\"5678\",\"\",\"\"",
					"\"161\",\"1610\",\"9999\",\"\",\"\"",
					"\"F53\",\"1296\",\"\",\"\",\"note\"",
					"\"F55\",\"2101\",\"\",\"\",\"\"",
				}, File.ReadAllLines(saved));
			}
		}

		// Whole cell matches only cells equal to the text; limiting the columns leaves CMD alone.
		[Fact]
		public void Replace_WholeCellAndColumnLimit()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				DataGridView grid;
				ScriptPlugin plugin = OpenSample(host, out grid);
				// Whole cell matches only the two cells equal to "160", so "1600" stays unchanged.
				FindForm2 fr = ReplaceAll(plugin, "160", "7", wholeCell: true);
				Assert.Equal("2 cells were replaced.", Status(fr));
				Assert.Equal("1600", grid[1, 2].Value);
				plugin.Undo();
				// With the CMD column left out, only "1600" in column 1 is replaced, giving "70".
				fr = ReplaceAll(plugin, "160", "7", cmdColumn: false);
				Assert.Equal("1 cells were replaced.", Status(fr));
				Assert.Equal(new object[] { "160", "70" }, new[] { grid[0, 2].Value, grid[1, 2].Value });
				fr = ReplaceAll(plugin, "nothing", "7");
				Assert.Equal(PbxLine.Text(typeof(ScriptPlugin), "T008"), Status(fr));
				// A replacement that holds the search text is made once in each cell.
				grid.CurrentCell = grid[0, 3];
				// "1296" holds "96" once and becomes "12960"; the inserted "960" is not searched
				// again.
				fr = ReplaceAll(plugin, "96", "960");
				Assert.Equal("1 cells were replaced.", Status(fr));
				Assert.Equal("12960", grid[1, 3].Value);
			}
		}

		// The history keeps the last 20 edits; an edit after an undo drops what could be redone.
		[Fact]
		public void History_KeepsTwentyEdits_NewEditDropsRedo()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				DataGridView grid;
				ScriptPlugin plugin = OpenSample(host, out grid);
				// 21 edits are made; only the last 20 are kept, so undoing all of them leaves v1,
				// the value of the first edit.
				for (int i = 1; i <= 21; i++) Edit(grid, 1, 4, "v" + i);
				for (int i = 0; i < 25; i++) plugin.Undo();
				Assert.Equal("v1", grid[4, 1].Value);
				plugin.Redo();
				Assert.Equal("v2", grid[4, 1].Value);
				Edit(grid, 3, 4, "x");
				// The new edit clears isRedo, so the following Redo changes nothing.
				Assert.False(HistoryCollection.item.isRedo);
				plugin.Redo();
				Assert.Equal("v2", grid[4, 1].Value);
			}
		}
	}
}
