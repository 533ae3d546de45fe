/*
 * Holds one conversion pattern as five Field slots at fixed positions named cmd, yy, fd, sd and
 * ed, plus a list of child patterns and a ptn string. PtnXMLFiles fills the slots through getfield
 * or the named properties, and appends sub-patterns to Data. Each Field can also carry a table of
 * Myitem entries keyed by number. Copying is shallow at several levels, so a copy can share the
 * child list, the Field objects or the item tables with its source.
 */
using System;
using System.Collections.Generic;

namespace MAT.Application
{
    /// <summary>
    /// 変換スクリプト定義データ
    /// </summary>
    internal class ConvPtn:ICloneable
    {
        #region top
        /// <summary>
        /// XMLの並びにあわせる
        /// </summary>
        const int CMD_IDX = 0;
        const int YY_IDX = 1;
        const int FD_IDX = 2;
        const int SD_IDX = 3;
        const int ED_IDX = 4;

		#region data

		/// <summary>
		/// Child patterns, one per conv body or case branch, appended by PtnXMLFiles.GetChildsList;
		/// the setter swaps in a different list object rather than copying entries.
		/// </summary>
		private List<ConvPtn> _Data = new List<ConvPtn>();

		public List<ConvPtn> Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
		#endregion

		#region ptn
		/// <summary>
		/// Set from the ptn attribute of a conv element, and left as an empty string when that
		/// attribute is absent or empty.
		/// </summary>
		private string _ptn = string.Empty;

		public string PTN
		{
			get { return _ptn; }
			set { _ptn = value; }
		}
		#endregion

		#region filename

		private string _FileName = string.Empty;

		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}

		#endregion

        /// <summary>
        /// 変換パターン（bit毎の定義）
        /// </summary>
        private Field[] _Fields = new Field[] { new Field("cmd"), new Field("yy"), new Field("fd"), new Field("sd"), new Field("ed") };

        /// <summary>
        /// Maps an element name to its slot index and returns that shared Field object, so writes
        /// through the result change this pattern. Any other name, including a different case such
        /// as "CMD", returns null.
        /// </summary>
        public Field getfield(string field)
        {
            int idx = -1;

            switch (field)
            {
                case "cmd":
                    {
                        idx = CMD_IDX;
                        break;
                    }
                case "yy":
                    {
                        idx = YY_IDX;
                        break;
                    }
                case "fd":
                    {
                        idx = FD_IDX;
                        break;
                    }
                case "sd":
                    {
                        idx = SD_IDX;
                        break;
                    }
                case "ed":
                    {
                        idx = ED_IDX;
                        break;
                    }
            }
            if (idx >= 0)
            {
                return _Fields[idx];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// コマンド
        /// </summary>
        /// <returns></returns>
        public Field CMD
        {
            get { return _Fields[CMD_IDX]; }
            set { _Fields[CMD_IDX] = value; }
        }

        /// <summary>
        /// ユニット区分
        /// </summary>
        /// <returns></returns>
        public Field YY
        {
            get { return _Fields[YY_IDX]; }
            set { _Fields[YY_IDX] = value; }
        }

        /// <summary>
        /// 機能識別
        /// </summary>
        /// <returns></returns>
        public Field FD
        {
            get { return _Fields[FD_IDX]; }
            set { _Fields[FD_IDX] = value; }
        }

        /// <summary>
        /// サブ定義
        /// </summary>
        /// <returns></returns>
        public Field SD
        {
            get { return _Fields[SD_IDX]; }
            set { _Fields[SD_IDX] = value; }
        }

        /// <summary>
        /// サブ定義
        /// </summary>
        /// <returns></returns>
        public Field ED
        {
            get { return _Fields[ED_IDX]; }
            set { _Fields[ED_IDX] = value; }
        }

        #endregion

        #region IEnumerable<Field> メンバ


        /// <summary>
        /// Yields the five slots in index order, cmd first and ed last; foreach can use it because
        /// the method is public, even though the class does not declare IEnumerable.
        /// </summary>
        public IEnumerator<Field> GetEnumerator()
        {
            for (int i = 0; i < _Fields.Length; i++)
            {
                yield return _Fields[i];
            }
        }

        #endregion

        #region "enable index direct"

        /// <summary>
        /// Raw slot access by position 0 to 4, in the same order as the constants; any other index
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Field this[int idx]
        {
            get { return _Fields[idx]; }
            set { _Fields[idx] = value; }
        }

        #endregion


        #region ICloneable メンバ

        /// <summary>
        /// Shallow copy: the copy shares the _Fields array and the Data list, so assigning CMD on
        /// the copy also replaces it on the original.
        /// </summary>
        public ConvPtn Copy()
        {
            return (ConvPtn)this.MemberwiseClone();
        }

        /// <summary>
        /// Deeper than Copy: the result gets its own _Fields array holding clones of each Field,
        /// but Data is the same list object and FileName is not carried over.
        /// </summary>
        public object Clone()
        {
            ConvPtn newptn = new ConvPtn();
			newptn.Data = this.Data;
			newptn.PTN = this.PTN;
            for (int i = 0; i < 5; i++)
            {
                // Field.Clone is itself a memberwise copy, so each cloned Field still shares its
                // Items dictionary with the source Field.
                newptn[i] = (Field)this[i].Clone();
            }
            return newptn;
        }

        #endregion
    }

    /// <summary>
    /// 変換パターン（bit毎の定義）
    /// </summary>
    internal class Field:ICloneable
    {
        #region "name"

        private string _name = "";
        private string _data = "";
        private string _param = "";
        /// <summary>
        /// DataType starts as "s" and keeps it unless the XML element carries a non-empty type
        /// attribute.
        /// </summary>
        private string _type = "s";
        private string _ChrErased = "";

        public Field(string val)
        {
            _name = val;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region data

        /// <summary>
        /// Data
        /// </summary>
        /// <returns></returns>
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }

        #endregion

		#region data_type
		public string DataType
		{
			get { return _type; }
			set { _type = value; }
		}

		#endregion

		#region "CharacterErased"
		public string CharacterErased
		{
			get { return _ChrErased; }
			set { _ChrErased = value; }
		}

		#endregion

		#region param
		public string Paramator
		{
			get { return _param; }
			set { _param = value; }
		}

		#endregion

		#region items

		/// <summary>
		/// Numbered sub-items read from a mix element; GetmixData keys each Myitem by its no
		/// attribute and keeps only the first entry for a number.
		/// </summary>
		private Dictionary<int, Myitem> ri = new Dictionary<int, Myitem>();

		public Dictionary<int, Myitem> Items
		{
			get { return ri; }
			set { ri = value; }
		}
		#endregion


		#region maxitems

		private int _Count;

		public int Maxitems
		{
			get { return _Count; }
			set { this._Count = value; }
		}

		#endregion


		#region ICloneable メンバ

		/// <summary>
		/// Memberwise copy; the strings are immutable, so sharing them is harmless, but the Items
		/// dictionary is the same object in both Fields.
		/// </summary>
		public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

	class Myitem
	{
		public string Val = "";
		/// <summary>
		/// -1 means not set: GetmixData replaces index with the no attribute and GetItem replaces
		/// Lenfix with the len element's value.
		/// </summary>
		public int index = -1;
		public int Lenfix = -1;
	}
}
