/*
 * Base form for plugin windows hosted by a base form. The host calls InitializeMATPlugin with its
 * base object. That stores the object as an IMATBase for SendMessage, PostMessage and
 * CallBackMessage, and as a Form for BaseForm. It then raises BeforeLoad and returns
 * InitializeStatus. The host signals when the plugin comes to the front or goes behind through
 * FireEventFocusPlugin and FireEventBlurPlugin. Helpers run control additions, reflective method
 * calls and designer setup on the form's UI thread. PluginType and Font carry
 * ShouldSerialize/Reset pairs so the designer writes them only when they differ from their
 * defaults.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using System.Runtime.Remoting;
using System.Reflection;
using MAT.Interface;

namespace MAT.CustomControl
{
	/// <summary>
	/// プラグイン用のフォーム
	/// </summary>
	public class MATPluginForm : Form
	{
		/// <summary>
		/// InitializeComponent is not called here; InitComponent is the way to run it, on the UI
		/// thread.
		/// </summary>
		public MATPluginForm()
		{
		}

		private IContainer components;

		Form _baseForm;
		/// <summary>
		/// Null until InitializeMATPlugin runs, and also null if the object passed there does not
		/// implement IMATBase; SendMessage, PostMessage and CallBackMessage dereference it.
		/// </summary>
		protected MAT.Interface.IMATBase ObjMATBase = null;
		internal object _ChildWindowInstance = null;

		/// <summary>
		/// 使用中のリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(292, 275);
			this.Name = "MATPluginForm";
			this.Text = "Form1";
			this.ResumeLayout(false);

		}

		#endregion

		#region プラグインのタイプ

		public enum PLUGIN_TYPE
		{
			PLUGIN,		// 単体で動作するプラグイン
			MENU,		// メニューに登録するプラグイン
			NAVI,		// ナビゲーションに登録するプラグイン
			TOOL,		// ツールバーに登録するプラグイン
			STATUS,		// ステータスバーに登録するプラグイン
			PBX,		// 交換機毎に生成するプラグイン
			/// <summary>
			/// TOOLBAR shares TOOL's value, so both names compare equal and the designer shows
			/// TOOL.
			/// </summary>
			TOOLBAR = TOOL	// ツールバー (012 の名前)
		}

		[Category("Custom"), Description("プラグインのタイプを設定します")]
		public PLUGIN_TYPE PluginType { get; set; }

		/// <summary>
		/// Following the designer ShouldSerialize convention, PluginType is written to designer
		/// code only when it is not PLUGIN, the value ResetPluginType restores.
		/// </summary>
		public bool ShouldSerializePluginType()
		{
			return PluginType == PLUGIN_TYPE.PLUGIN ? false : true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPluginType()
		{
			PluginType = PLUGIN_TYPE.PLUGIN;
		}

		#endregion

		#region イベント定義

		/// <summary>
		/// Loadイベントの前に発生
		/// </summary>
		private event EventHandler OnBeforeLoad;
		
		/// <summary>
		/// 自プラグインが前に出た時のイベント
		/// </summary>
		private event EventHandler OnFocusPlugin;

		/// <summary>
		/// 自プラグインが後ろに下がった時のイベント
		/// </summary>
		private event EventHandler OnBlurPlugin;

		#endregion

		#region イベント定義

		/// <summary>
		/// Loadイベントの前に発生
		/// </summary>
		[Category("Custom"), Description("Loadイベントの前に発生します")]
		public event EventHandler BeforeLoad
		{
			add
			{
				this.OnBeforeLoad += value;
			}
			remove
			{
				this.OnBeforeLoad -= value;
			}
		}
		
		/// <summary>
		/// フォーカスを受けたとき
		/// </summary>
		[Category("Custom"), Description("自プラグインが前面に出た時に発生します")]
		public event EventHandler FocusPlugin
		{
			add
			{
				this.OnFocusPlugin += value;
			}
			remove
			{
				this.OnFocusPlugin -= value;
			}
		}

		/// <summary>
		/// Public so the host can raise FocusPlugin when this plugin comes to the front; nothing
		/// happens if no handler is attached.
		/// </summary>
		public void FireEventFocusPlugin()
		{
			if (this.OnFocusPlugin != null)
			this.OnFocusPlugin(this, EventArgs.Empty);
		}

		/// <summary>
		/// フォーカスを失ったとき
		/// </summary>
		[Category("Custom"), Description("他プラグインが前面に出て、自プラグインが後ろに下がった時に発生します")]
		public event EventHandler BlurPlugin
		{
			add
			{
				this.OnBlurPlugin += value;
			}
			remove
			{
				this.OnBlurPlugin -= value;
			}
		}

		public void FireEventBlurPlugin()
		{
			if (this.OnBlurPlugin != null)
				this.OnBlurPlugin(this, EventArgs.Empty);
		}

		#endregion

		private System.Drawing.Font defFont = new System.Drawing.Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
		/// <summary>
		/// Starts true; a BeforeLoad handler can set InitializeStatus to false, and
		/// InitializeMATPlugin then returns false.
		/// </summary>
		internal bool _InitializeStatus = true;

		[Browsable(false)]
		public bool InitializeStatus
		{
			get { return _InitializeStatus; }
			set { _InitializeStatus = value; }
		}

		[Browsable(true)]
		public override System.Drawing.Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// Compares references rather than font values, so Font is omitted from designer code only
		/// while it holds the exact defFont instance that ResetFont assigns.
		/// </summary>
		public bool ShouldSerializeFont()
		{
			return !object.ReferenceEquals(base.Font, defFont);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetFont()
		{
			base.Font = defFont;
		}


		/// <summary>
		/// ObjMATBase is set before BeforeLoad fires, so handlers can already send messages to the
		/// base. Both `as` casts yield null for an object of the wrong type.
		/// </summary>
		protected bool InitializeMATPlugin(Object Base)
		{
			ObjMATBase = Base as MAT.Interface.IMATBase;
			_baseForm = Base as Form;

			if (this.OnBeforeLoad != null)
				this.OnBeforeLoad(this, EventArgs.Empty);

			// Keeps an instance a BeforeLoad handler assigned; otherwise the form itself is used.
			if (ChildWindowInstance == null) ChildWindowInstance = this;

			return InitializeStatus;
		}


		/// <summary>
		/// ベースフォームにメッセージを送る
		/// </summary>
		/// <param name="message"></param>
		/// <param name="args"></param>
		protected void SendMessage(Int32 message, ref MAT.Interface.CArgs args)
		{
			ObjMATBase.SendMessage(message, ref args);
		}

		/// <summary>
		/// ベースプラグインへのメッセージの送信
		/// </summary>
		/// <param name="message"></param>
		/// <param name="args"></param>
		/// <param name="callBack"></param>
		public void PostMessage(Int32 message, MAT.Interface.CArgs args, MAT.Interface.CallBack callBack)
		{
			ObjMATBase.PostMessage(message, args, callBack );
		}

		/// <summary>
		/// PostMessageのCallBack処理
		/// </summary>
		/// <param name="args"></param>
		protected void CallBackMessage(MAT.Interface.CArgs args)
		{
			ObjMATBase.CallBackMessage(args);
		}

		protected object GetChildWindowInstance()
		{
			return ChildWindowInstance;
		}

		protected object ChildWindowInstance
		{
			get
			{
				return _ChildWindowInstance;
			}
			set
			{
				_ChildWindowInstance = value;
			}
		}

		protected Form BaseForm
		{
			get
			{
				return _baseForm;
			}
		}


		/// <summary>
		/// c*にobjを追加する（クロススレッドエラー対応）
		/// </summary>
		/// <param name="c"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected bool AddToControl(Control c, Control obj)
		{
			bool ret = true;

			MethodInvoker mi = null;

			// Invoke blocks until the UI thread that owns c has added obj, so the control is in
			// place when this returns.
			if (c.InvokeRequired)
			{
				c.Invoke(mi = delegate()
				{
					try
					{
						c.Controls.Add(obj);
					}
					catch
					{
					}
				}
				);
			}
			else
			{
				c.Controls.Add(obj);
			}

			return ret;
		}

		/// <summary>
		/// Calls the named instance method, public or non-public, by reflection on obj with args.
		/// The call is marshaled to this form's UI thread when the caller is on another thread.
		/// </summary>
		protected void ExecMethod(object obj, string name, params object[] args)
		{
			MethodInvoker mi = null;

			if (this.InvokeRequired)
			{
				try
				{
					if (mi == null)
					{
						mi = delegate()
						{
							obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
						};
					}

					this.Invoke(mi);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Lets code on any thread run the designer-generated InitializeComponent, which must
		/// execute on the form's UI thread.
		/// </summary>
		protected void InitComponent()
		{
			MethodInvoker mi = null;

			if (this.InvokeRequired)
			{
				try
				{
					if (mi == null)
					{
						mi = delegate()
						{
							InitializeComponent();
						};
					}

					this.Invoke(mi);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					InitializeComponent();
				}
				catch
				{
				}
			}
		}
	}
}
