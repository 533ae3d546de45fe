/*
 * Defines argument carriers and a list of format records. CArgs holds serializable in and out
 * argument lists plus a callback id, and CBaseArgs adds a Control while reusing another CArgs'
 * lists. IMatIF is an indexable list of IDataFormat objects, each holding four public string
 * fields.
 */
using System;
using System.Collections;

namespace MAT.Interface
{
	/// <summary>
	/// CArgs の概要の説明です。
	/// </summary>
	[Serializable]
	public class CArgs
	{
		protected ArrayList		_in;
		protected ArrayList		_out;
		protected string		_callBackId = string.Empty;	//guid

		public CArgs()
		{
			this._in = new ArrayList();
			this._out = new ArrayList();
		}

		/// <summary>
		/// Copies only the list references, so both objects share the same In and Out lists; the
		/// callback id stays empty.
		/// </summary>
		public CArgs(CArgs args)
		{
			this._in = args.In;
			this._out = args.Out;
		}

		/// <summary>
		/// in引数を設定する
		/// </summary>
		/// <param name="args"></param>
		public void SetInArguments(params object[] args)
		{
			// Replaces the whole list; calling with no arguments leaves it empty.
			this._in.Clear();
			this._in.AddRange(args);
		}

		/// <summary>
		/// out引数を設定する
		/// </summary>
		/// <param name="args"></param>
		public void SetOutArguments(params object[] args)
		{
			this._out.Clear();
			this._out.AddRange(args);
		}

		/// <summary>
		/// 入力引数列
		/// </summary>
		public ArrayList In
		{
			get
			{
				lock(this._in)
				{
					return this._in;
				}
			}

			set
			{
				lock(this._in)
				{
					this._in = value;
				}
			}
		}

		/// <summary>
		/// 戻り値戻り引数列
		/// </summary>
		public ArrayList Out
		{
			get
			{
				lock(this._out)
				{
					return this._out;
				}
			}

			set
			{
				lock(this._out)
				{
					this._out = value;
				}
			}
		}

		/// <summary>
		/// アプリケーション側に戻す必要があるメッセージのＩＤ
		/// (おおむねＧＵＩＤ文字列)
		/// </summary>
		public string	CallBackId
		{
			get
			{
				lock (_callBackId)
				{
					return _callBackId;
				}
			}

			set
			{
				lock(_callBackId)
				{
					_callBackId = value;
				}
			}
		}
	}

	/// <summary>
	/// 各アダプター毎に別れるイベント用
	/// </summary>
	public class CBaseArgs : CArgs
	{
		private System.Windows.Forms.Control	_base;

		public CBaseArgs(CArgs arg, System.Windows.Forms.Control ctrl)
		{
			// The lists created by the implicit base constructor are replaced by arg's lists, so
			// this object shares them with arg.
			this.In = arg.In;
			this.Out = arg.Out;
			this.Base = ctrl;
		}

		public System.Windows.Forms.Control Base
		{
			get{ return _base;}
			set{ _base = value;}
		}
	}


	/// <summary>
	/// IDataFormat の概要の説明です。
	/// </summary>
	public class IDataFormat
	{
		public string	yy;
		public string	fd;
		public string	sd;
		public string	ed;

		public IDataFormat()
		{
		}
	}

	/// <summary>
	/// IMatIF の概要の説明です。
	/// </summary>
	public class IMatIF
	{
		private ArrayList _al;

		/// <summary>
		/// ＩＭＡＴＩＦのコンストラクタです。
		/// </summary>
		public IMatIF()
		{
			_al = new ArrayList();
		}

		/// <summary>
		/// 書式指定オブジェクトを取得する
		/// </summary>
		public IDataFormat  this[int index]
		{
			get
			{
				// The cast holds because Add accepts only IDataFormat; an index outside 0 to
				// count-1 throws.
				return ((IDataFormat)_al[index]);
			}
		}


		/// <summary>
		/// 書式指定オブジェクトを追加する
		/// </summary>
		/// <param name="dt"></param>
		public void Add(IDataFormat dt)
		{
			_al.Add(dt);
		}
	}
}
