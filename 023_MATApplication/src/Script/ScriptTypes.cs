using System.Collections.Generic;

namespace MAT.Application.Script
{
	/// <summary>履歴に残す編集の種類</summary>
	public enum Action
	{
		CELL_REPLACE,
		CELL_SET,
		CELL_CLEAR,
		CELL_PASTE,
		ROW_DEL,
		ROW_INSERT,
		ROWS_DEL,
		ROW_SET,
		LOAD,
	}

	/// <summary>履歴変更イベントの種類</summary>
	public enum HistryEventMode
	{
		CLEAR,
		DELETE,
		ADD,
	}

	/// <summary>履歴の一件</summary>
	public interface ICommand
	{
		Action Action { get; set; }
		object State { get; set; }
	}

	/// <summary>元に戻す/やり直しの履歴</summary>
	public interface IHistory
	{
		bool isUndo { get; }
		bool isRedo { get; }
		void Add(Memento dt);
		void Undo();
		void Redo();
		void Clear();
	}

	/// <summary>値を変えたセル一つ (Value が新しい値、BefValue が前の値)</summary>
	public class cell
	{
		public int Col;
		public int Row;
		public object Value;
		public object BefValue;
	}

	/// <summary>スクリプトの一行 (CMD, FD, SD, ED, Msg の5欄)</summary>
	public class Feilds
	{
		public string[] Values = { "", "", "", "", "" };

		public Feilds()
		{
		}

		public string this[int col]
		{
			get { return Values[col]; }
			set { Values[col] = value ?? ""; }
		}
	}

	/// <summary>
	/// 履歴に渡す状態: Value が新しい状態、preValue が前の状態。
	/// 行操作では y1 が先頭行、y2 が行数、セル操作では x1/y1 がセル、Range が範囲。
	/// </summary>
	public class GridState
	{
		public object Control;
		public object Value;
		public object preValue;
		public Rangeitem Range;
		public int x1;
		public int y1;
		public int y2;

		public List<Feilds> DeepCopy(List<Feilds> src)
		{
			List<Feilds> dst = new List<Feilds>();
			foreach (Feilds f in src)
			{
				Feilds c = new Feilds();
				f.Values.CopyTo(c.Values, 0);
				dst.Add(c);
			}
			return dst;
		}
	}

	/// <summary>開いているスクリプトの行 (グリッドの元データ)</summary>
	public static class ScriptRows
	{
		public static List<Feilds> row = new List<Feilds>();

		/// <summary>全行を入れ替える</summary>
		public static void AddRange(List<Feilds> rows)
		{
			row.Clear();
			row.AddRange(rows);
		}
	}
}
