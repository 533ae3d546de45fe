using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MAT.Application.Properties;
using MAT.Application.Script;
using MAT.CustomControl;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO;

namespace MAT.Application
{
	/// <summary>
	/// スクリプト編集プラグイン
	/// スクリプト (CSV: CMD, FD, SD, ED, Msg) を開いて編集・保存する。検索/置換は FindForm2、
	/// 元に戻す/やり直しは HistoryCollection.item (History) が行い、ここのセル・行の操作を呼ぶ。
	/// 読出し (read) と実行 (Apply) は行を LISTREQUEST にして PBX に送り、結果を SD/ED/Msg に入れる
	/// (SD 空=読出し、"CCC"=削除、それ以外=書込み。PIM のスクリプト実行と同じ決まり)。
	/// </summary>
	public class ScriptPlugin : MATPluginForm, IPlugin
	{
		private const int COLS = 5;
		private static readonly string[] COL_NAMES = { "CMD", "FD", "SD", "ED", "Msg" };

		private DataGridView dgvScript = new DataGridView();
		private ToolStrip toolStrip1 = new ToolStrip();
		private StatusStrip statusStrip1 = new StatusStrip();
		private ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
		private ContextMenuStrip mnuGrid = new ContextMenuStrip();
		private OpenFileDialog openFileDialog1 = new OpenFileDialog();
		private SaveFileDialog saveFileDialog1 = new SaveFileDialog();

		private FindForm2 fr = null;
		private string fileName = "";
		private bool modified = false;
		private object editValue;
		private string runReqId = "";

		public ScriptPlugin()
		{
			InitializeComponent();
			HistoryCollection.main = this;
			HistoryCollection.item.Clear();
			ScriptRows.row.Clear();
			UpdateRow();
			modified = false;
		}

		private void InitializeComponent()
		{
			toolStrip1.Items.Add(Button(Resources.T002, Resources.NewDocumentHS, New_Click));
			toolStrip1.Items.Add(Button(Resources.T003, Resources.openHS, Open_Click));
			toolStrip1.Items.Add(Button(Resources.T004, Resources.saveHS, Save_Click));
			toolStrip1.Items.Add(Button(Resources.T005, Resources.SaveAsPageHS, SaveAs_Click));
			toolStrip1.Items.Add(new ToolStripSeparator());
			toolStrip1.Items.Add(Button(Resources.MS011, null, delegate { Undo(); }));
			toolStrip1.Items.Add(Button(Resources.MS012, null, delegate { Redo(); }));
			toolStrip1.Items.Add(Button(Resources.MS013, null, delegate { ShowFind(0); }));
			toolStrip1.Items.Add(Button(Resources.MS014, null, delegate { ShowFind(1); }));
			toolStrip1.Items.Add(new ToolStripSeparator());
			toolStrip1.Items.Add(Button(Resources.MS015, Resources.read, delegate { Run(true); }));
			toolStrip1.Items.Add(Button(Resources.MS016, Resources.Apply, delegate { Run(false); }));
			foreach (ToolStripItem item in toolStrip1.Items)
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

			for (int i = 0; i < COLS; i++)
			{
				int c = dgvScript.Columns.Add(COL_NAMES[i], COL_NAMES[i]);
				dgvScript.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgvScript.Columns[c].Width = (i < 3) ? 110 : 220;
			}
			dgvScript.Dock = DockStyle.Fill;
			dgvScript.Font = new Font(Resources.Font_name, float.Parse(Resources.Font_point, System.Globalization.CultureInfo.InvariantCulture));
			dgvScript.ContextMenuStrip = mnuGrid;
			dgvScript.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvScript_CellBeginEdit);
			dgvScript.CellEndEdit += new DataGridViewCellEventHandler(dgvScript_CellEndEdit);
			dgvScript.CellValueChanged += new DataGridViewCellEventHandler(dgvScript_CellValueChanged);
			dgvScript.KeyDown += new KeyEventHandler(dgvScript_KeyDown);
			// Mono puts a value typed in the new row into the grid only after CellValueChanged and
			// CellEndEdit; the row is taken in when the grid adds the next new row.
			dgvScript.UserAddedRow += delegate
			{
				for (int c = 0; c < COLS && dgvScript.NewRowIndex > 0; c++)
					dgvScript_CellValueChanged(dgvScript, new DataGridViewCellEventArgs(c, dgvScript.NewRowIndex - 1));
			};
			mnuGrid.Items.Add(Resources.MS017, null, delegate { InsertRows(); });
			mnuGrid.Items.Add(Resources.MS018, null, delegate { DeleteRows(); });

			statusStrip1.Items.Add(lblStatus);
			openFileDialog1.Filter = saveFileDialog1.Filter = Resources.MS019;

			this.Text = Resources.tooltip_title;
			this.ClientSize = new Size(800, 500);
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(ScriptPlugin_KeyDown);
			this.FormClosing += new FormClosingEventHandler(ScriptPlugin_FormClosing);
			this.Controls.Add(dgvScript);
			this.Controls.Add(toolStrip1);
			this.Controls.Add(statusStrip1);
		}

		private ToolStripButton Button(string text, Image image, EventHandler click)
		{
			ToolStripButton b = new ToolStripButton(text, image, click);
			b.ImageTransparentColor = Color.Magenta;
			return b;
		}

		#region IPlugin メンバ

		public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
		{
		}

		#endregion

		#region 履歴 (History) から呼ばれる操作

		/// <summary>セルの一覧を next=true なら Value、false なら BefValue に戻す</summary>
		public void SetStr_Cell(bool next, List<cell> cells)
		{
			foreach (cell c in cells)
			{
				SetCell(c.Row, c.Col, next ? c.Value : c.BefValue);
			}
		}

		public void SetStr_Cell(string value, int row, int col)
		{
			SetCell(row, col, value);
		}

		public void SetStr_RangeCell(string value, Rangeitem range)
		{
			for (int y = range.MinY; y <= range.MaxY; y++)
				for (int x = range.MinX; x <= range.MaxX; x++)
					SetCell(y, x, value);
		}

		/// <summary>ScriptRows.row の内容でグリッドを作り直す</summary>
		public void UpdateRow()
		{
			dgvScript.Rows.Clear();
			foreach (Feilds f in ScriptRows.row)
			{
				dgvScript.Rows.Add(f.Values);
			}
			modified = true;
		}

		/// <summary>検索ダイアログが閉じた</summary>
		public void fr_null()
		{
			fr = null;
		}

		private void SetCell(int row, int col, object value)
		{
			while (ScriptRows.row.Count <= row) ScriptRows.row.Add(new Feilds());
			ScriptRows.row[row][col] = (value == null) ? "" : value.ToString();
			if (dgvScript.RowCount - 1 <= row) UpdateRow();
			dgvScript[col, row].Value = ScriptRows.row[row][col];
			modified = true;
		}

		#endregion

		#region 編集

		private void dgvScript_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			editValue = dgvScript[e.ColumnIndex, e.RowIndex].Value;
		}

		// 入力で変わったセルを履歴に残す
		private void dgvScript_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			string value = Convert.ToString(dgvScript[e.ColumnIndex, e.RowIndex].Value);
			if (value == Convert.ToString(editValue)) return;
			cell c = NewCell(e.RowIndex, e.ColumnIndex, value);
			c.BefValue = Convert.ToString(editValue);
			List<cell> cells = new List<cell>();
			cells.Add(c);
			AddHistory(Script.Action.CELL_SET, cells);
		}

		// グリッドで変わった値 (入力、検索/置換) を元データに入れる
		private void dgvScript_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			while (ScriptRows.row.Count <= e.RowIndex) ScriptRows.row.Add(new Feilds());
			ScriptRows.row[e.RowIndex][e.ColumnIndex] = Convert.ToString(dgvScript[e.ColumnIndex, e.RowIndex].Value);
			modified = true;
		}

		private cell NewCell(int row, int col, string value)
		{
			cell c = new cell();
			c.Row = row;
			c.Col = col;
			c.Value = value;
			c.BefValue = (row < ScriptRows.row.Count) ? ScriptRows.row[row][col] : "";
			return c;
		}

		private void AddHistory(Script.Action act, object value)
		{
			GridState gs = new GridState();
			gs.Control = dgvScript;
			gs.Value = value;
			HistoryCollection.item.Add(new Memento(act, gs));
		}

		// Delete で選んだセルを空にする
		private void dgvScript_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Delete || dgvScript.IsCurrentCellInEditMode) return;
			List<cell> cells = new List<cell>();
			foreach (DataGridViewCell dc in dgvScript.SelectedCells)
			{
				if (dc.RowIndex < ScriptRows.row.Count && ScriptRows.row[dc.RowIndex][dc.ColumnIndex].Length > 0)
					cells.Add(NewCell(dc.RowIndex, dc.ColumnIndex, ""));
			}
			if (cells.Count == 0) return;
			AddHistory(Script.Action.CELL_SET, cells);
			SetStr_Cell(true, cells);
			e.Handled = true;
		}

		// 選んだ行の上に同じ数の空行を入れる
		private void InsertRows()
		{
			int top, count;
			if (!SelectedRows(out top, out count)) return;
			GridState gs = new GridState();
			gs.y1 = Math.Min(top, ScriptRows.row.Count);
			gs.y2 = count;
			HistoryCollection.item.Add(new Memento(Script.Action.ROW_INSERT, gs));
			for (int i = 0; i < count; i++) ScriptRows.row.Insert(gs.y1, new Feilds());
			UpdateRow();
		}

		private void DeleteRows()
		{
			int top, count;
			if (!SelectedRows(out top, out count)) return;
			count = Math.Min(count, ScriptRows.row.Count - top);
			if (count <= 0) return;
			GridState gs = new GridState();
			gs.y1 = top;
			gs.y2 = count;
			gs.preValue = gs.DeepCopy(ScriptRows.row.GetRange(top, count));
			HistoryCollection.item.Add(new Memento(Script.Action.ROW_DEL, gs));
			ScriptRows.row.RemoveRange(top, count);
			UpdateRow();
		}

		private bool SelectedRows(out int top, out int count)
		{
			int bottom = -1;
			top = int.MaxValue;
			foreach (DataGridViewCell dc in dgvScript.SelectedCells)
			{
				top = Math.Min(top, dc.RowIndex);
				bottom = Math.Max(bottom, dc.RowIndex);
			}
			count = bottom - top + 1;
			return bottom >= 0;
		}

		public void Undo()
		{
			HistoryCollection.item.Undo();
		}

		public void Redo()
		{
			HistoryCollection.item.Redo();
		}

		/// <summary>0=検索、1=置換</summary>
		public void ShowFind(int type)
		{
			if (fr == null) fr = new FindForm2(this, dgvScript);
			fr.FindShow(type);
		}

		private void ScriptPlugin_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.F1:
					NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + Resources.Help_Dir, Resources.Help_tag1);
					break;
				case Keys.Control | Keys.Z:
					Undo();
					break;
				case Keys.Control | Keys.Y:
					Redo();
					break;
				case Keys.Control | Keys.F:
					ShowFind(0);
					break;
				case Keys.Control | Keys.H:
					ShowFind(1);
					break;
				case Keys.Control | Keys.S:
					Save_Click(null, null);
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		#endregion

		#region ファイル

		private void New_Click(object sender, EventArgs e)
		{
			if (!ConfirmSave()) return;
			LoadRows(new List<Feilds>(), "");
		}

		private void Open_Click(object sender, EventArgs e)
		{
			if (!ConfirmSave()) return;
			if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
			OpenFile(openFileDialog1.FileName);
		}

		/// <summary>スクリプトを読み込む。読めなければ EM001</summary>
		public bool OpenFile(string file)
		{
			List<string[]> lines = NORREVO.Common.File.Script.Read(file, Encoding.Default);
			if (lines == null)
			{
				MessageBox.Show(this, Resources.EM001, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			List<Feilds> rows = new List<Feilds>();
			foreach (string[] line in lines)
			{
				Feilds f = new Feilds();
				for (int i = 0; i < COLS; i++) f[i] = line[i];
				rows.Add(f);
			}
			LoadRows(rows, file);
			return true;
		}

		private void LoadRows(List<Feilds> rows, string file)
		{
			ScriptRows.AddRange(rows);
			HistoryCollection.item.Clear();
			UpdateRow();
			fileName = file;
			modified = false;
			lblStatus.Text = file;
		}

		private void Save_Click(object sender, EventArgs e)
		{
			if (fileName.Length == 0) SaveAs_Click(sender, e);
			else SaveFile(fileName);
		}

		private void SaveAs_Click(object sender, EventArgs e)
		{
			saveFileDialog1.FileName = Path.GetFileName(fileName);
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) SaveFile(saveFileDialog1.FileName);
		}

		/// <summary>スクリプトを書き出す。書けなければ EM002</summary>
		public bool SaveFile(string file)
		{
			dgvScript.EndEdit();
			List<string[]> lines = new List<string[]>();
			foreach (Feilds f in ScriptRows.row) lines.Add((string[])f.Values.Clone());
			if (!NORREVO.Common.File.Script.Write(file, lines, FileMode.Create, Encoding.Default))
			{
				MessageBox.Show(this, Resources.EM002, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			fileName = file;
			modified = false;
			lblStatus.Text = file;
			return true;
		}

		// 変更があれば保存を聞く (キャンセルなら false)
		private bool ConfirmSave()
		{
			if (!modified) return true;
			DialogResult dr = MessageBox.Show(this, Resources.MS002, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Cancel) return false;
			if (dr == DialogResult.Yes) Save_Click(null, null);
			return true;
		}

		private void ScriptPlugin_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (runReqId.Length > 0 || !ConfirmSave())
			{
				e.Cancel = true;
				return;
			}
			if (fr != null) fr.IsCose();
		}

		#endregion

		#region 実行

		/// <summary>
		/// 行を PBX に送る。readOnly なら全行を読出しにする。"//" で始まる行と CMD が空の行は送らない。
		/// </summary>
		public void Run(bool readOnly)
		{
			dgvScript.EndEdit();
			if (runReqId.Length > 0) return;
			if (OPProperties.ConnectAccount.Length == 0)
			{
				MessageBox.Show(this, NORREVO.Common.Message.GetMessage("E031"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			LISTREQUEST req = new LISTREQUEST();
			List<int> index = new List<int>();
			for (int i = 0; i < ScriptRows.row.Count; i++)
			{
				Feilds f = ScriptRows.row[i];
				if (f[0].Length == 0 || f[0].StartsWith("//")) continue;
				int mode = (readOnly || f[2].Length == 0) ? 1 : (f[2] == "CCC" ? 3 : 2);
				req.AddtoList(mode, f[0], f[1], mode == 1 ? "" : f[2], "", f[4]);
				index.Add(i);
			}
			if (req.Count == 0) return;
			if (MessageBox.Show(this, readOnly ? Resources.MS003 : Resources.MS004, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

			runIndex = index;
			runReqId = req.RequestID;
			this.Cursor = Cursors.WaitCursor;
			toolStrip1.Enabled = dgvScript.Enabled = false;
			CArgs args = new CArgs();
			args.SetInArguments(PAM.CONNECT, req);
			PostMessage((int)MAT.Events.PBX.INVOKE, args, new CallBack(RunCallback));
		}

		private List<int> runIndex;

		private void RunCallback(CArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CallBack(RunCallback), new object[] { args });
				return;
			}
			LISTREQUEST req = args.Out[0] as LISTREQUEST;
			if (req == null || req.RequestID != runReqId || this.IsDisposed) return;
			runReqId = "";
			this.Cursor = Cursors.Default;
			toolStrip1.Enabled = dgvScript.Enabled = true;

			// 結果 (SD, ED, Msg) を行に入れる。実行前の行は履歴 (ROW_SET) に残す
			GridState gs = new GridState();
			gs.Control = dgvScript;
			gs.preValue = gs.DeepCopy(ScriptRows.row);
			for (int i = 0; i < req.Count && i < runIndex.Count; i++)
			{
				Feilds f = ScriptRows.row[runIndex[i]];
				if (req[i].MODE == 1) f[2] = req.SD(i);
				f[3] = req.ED(i);
				f[4] = req.Comment(i);
			}
			gs.Value = gs.DeepCopy(ScriptRows.row);
			HistoryCollection.item.Add(new Memento(Script.Action.ROW_SET, gs));
			UpdateRow();

			bool ok = req.ErrCode == 0x1000;
			MessageBox.Show(this, ok ? Resources.MS020 : Resources.MS021 + "\r\n" + NORREVO.Common.Message.GetMessage("E029"),
				this.Text, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
		}

		#endregion
	}
}
