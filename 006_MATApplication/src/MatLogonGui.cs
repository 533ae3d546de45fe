/*
 * Shows a modal logon dialog for a plugin host and reports the outcome back through the host's
 * argument object. When the host sends the add message, a fresh dialog is created, given the host
 * reference and shown. On load it asks the host for a version string and fills in the user name it
 * saved earlier. On OK it checks the user name and password format, asks the host for that user's
 * account record, and compares the password. On success it saves the user name for next time and
 * hands the dialog result, user name and management number back to the caller.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Linq; using System.Text; using System.Windows.Forms; using System.Threading; using System.Diagnostics; using NORREVO;

namespace MAT.Application {
	public class MatLogonGui : Form, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase {
		/// <summary>
		/// Set to true by the constructor; InitializeMATPlugin returns it as the plugin's
		/// readiness.
		/// </summary>
		private bool InitializeStatus;
		/// <summary>
		/// Every SendMessage and PostMessage goes through this host reference, so it must be set by
		/// InitializeMATPlugin before the form loads.
		/// </summary>
		private MAT.Interface.IMATBase ObjMATBase;

		private System.ComponentModel.IContainer components;
		private Label lProductName;
		private Label lUser;
		private Label lPasswd;
		private Button btOk;
		private Button btCcl;
		private ToolTip toolTip1;
		private TextBoxEx tbExUserName;
		private TextBoxEx tbExPasswd;
		private Label lblVersion;
		private string username = "";
		private string usermngnumber = "";

		private readonly string helpFile = NORREVO.OPProperties.AppFullPath + "\\help\\USERGUID.PDF";
		/// <summary>
		/// Encrypted store of the last user name that logged on successfully; read in Load and
		/// written only after a successful OK.
		/// </summary>
		private readonly string configFile = NORREVO.OPProperties.AppFullPath + "\\userdb\\PCProLogOn.dat";

		public MatLogonGui() {
			this.InitializeComponent();
			this.InitializeStatus = true;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// ロード(MATバージョンを取得)
		/// </summary>
		private void MatLogonGui_Load( object sender, EventArgs e )  {
			MAT.Interface.CArgs c = new MAT.Interface.CArgs();
			// If the host returns at least one output value, the first one becomes the version
			// label text.
			this.SendMessage( 1073741829, ref c );
			if ( c.Out.Count > 0 ) {
				this.lblVersion.Text = "Ver. " + c.Out[0];
			}

			RememberVal r = new RememberVal();
			NORREVO.Common.SystemRemember<RememberVal> sr = new NORREVO.Common.SystemRemember<RememberVal>( this.configFile );
			// When a saved name loads, the password box gets focus so the user only has to type
			// the password.
			if ( sr.LoadCrypt( ref r ) ) {
				this.tbExUserName.Text = r.UserName;
				this.ActiveControl = this.tbExPasswd;
			}
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClkOkBut( object sender, EventArgs e ) {
			string outclass = string.Empty;
			string outusermngnumber = string.Empty;
			if ( this.IsValidMatLogon( this.tbExUserName.Text, this.tbExPasswd.Text, ref outclass, ref outusermngnumber ) == true ) {
				// DialogResult is set before Close so that ProcMessage can read OK from the
				// disposed-later dialog.
				DialogResult = System.Windows.Forms.DialogResult.OK;
				this.username = this.tbExUserName.Text;
				this.usermngnumber = outusermngnumber;

				// 認証OKならログイン情報を保存する
				RememberVal r = new RememberVal();
				r.UserName = this.tbExUserName.Text;
				NORREVO.Common.SystemRemember<RememberVal> sr = new NORREVO.Common.SystemRemember<RememberVal>( this.configFile );
				sr.SaveCrypt( r );

				Close();
			} else {
				string apperr = MAT.Application.Properties.Resources.E001;
				MessageBox.Show( apperr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				// On failure the user name is selected for retyping and the password is cleared,
				// so a retry starts from an empty password box.
				this.tbExUserName.Focus();
				this.tbExUserName.SelectAll();
				this.tbExPasswd.Text = "";
			}
		}

		/// <summary>
		/// Cancelボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClkCclbut( object sender, EventArgs e ) {
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// Clearing both values means a cancelled dialog returns empty strings to the caller.
			this.username = "";
			this.usermngnumber = "";
			Close();
		}

		/// <summary>
		/// MATログオン認証
		/// </summary>
		/// <param name="user"></param>
		/// <param name="passwd"></param>
		/// <param name="outclass"></param>
		/// <param name="outusermngnumber"></param>
		/// <returns></returns>
		private bool IsValidMatLogon( string user, string passwd, ref string outclass, ref string outusermngnumber) {
			// Both strings must pass the format checks before the host is queried, so badly formed
			// input never reaches the account lookup.
			if ( NORREVO.Common.StringCheck.CheckPCPROUserName( user ) == NORREVO.Common.StringCheck.StringCheckResult.Normal
				&& NORREVO.Common.StringCheck.CheckPCPROPassword( passwd ) == NORREVO.Common.StringCheck.StringCheckResult.Normal ) {
				// mataccount.dllを呼ぶ
				MAT.Interface.CArgs args = new MAT.Interface.CArgs();
				args.SetInArguments( "mataccount.dll", "MATACCOUNTSEND", user );
				this.SendMessage( 134217733, ref args );

				// mataccount.dllよりレスポンス
				if ( args.Out[ 0 ].Equals( "CANDIDATE" ) ) {
					if ( passwd.Equals( (string)args.Out[ 2 ] ) ) {
						outclass = args.Out[ 3 ] as string;
						outusermngnumber = args.Out[ 4 ] as string;
						return true;
					} else {
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// コントロールポップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolTip1_Popup( object sender, PopupEventArgs e ) {
			// Tooltips are suppressed whenever the shared ToolTipActive setting is false.
			e.Cancel = !OPProperties.ToolTipActive;
		}

		/// <summary>
		/// キーボード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MatLogonGui_KeyDown( object sender, KeyEventArgs e ) {
			// KeyPreview is on, so F1 reaches the form even while a text box has focus.
			if ( e.KeyCode == Keys.F1 ) {
				NORREVO.Common.Help.DisplayHelp( this.helpFile, MAT.Application.Properties.Resources.HELP001 );
			}
		}

		/// <summary>
		/// プラグイン初期化
		/// </summary>
		/// <param name="Base"></param>
		/// <returns></returns>
		private bool InitializeMATPlugin( MAT.Interface.IMATBase Base ) {
			this.ObjMATBase = Base;
			return this.InitializeStatus;
		}

		/// <summary>
		/// メッセージ送信
		/// </summary>
		private void SendMessage( int message, ref MAT.Interface.CArgs args ) {
			this.ObjMATBase.SendMessage( message, ref args );
		}

		/// <summary>
		/// 非同期メッセージ送信
		/// </summary>
		private void PostMessage( int message, MAT.Interface.CArgs args, MAT.Interface.CallBack callBack ) {
			this.ObjMATBase.PostMessage( message, args, callBack );
		}

		/// <summary>
		/// コントロール追加
		/// </summary>
		private bool AddToControl( Control c, Control obj ) {
			bool ret;

			ret = true;

			// スレッドセーフに処理を呼び出す
			if ( c.InvokeRequired ) {
				// When called from another thread, the add runs on c's UI thread and any exception
				// is swallowed. The direct branch lets exceptions propagate.
				c.Invoke( new MethodInvoker( delegate() {
					try {
						// オブジェクトを追加
						c.Controls.Add( obj );
					} catch {
						// なにもしない
					}
				} ) );
			} else {
				// オブジェクトを追加
				c.Controls.Add( obj );
			}

			// Returns true whenever it returns.
			return ret;
		}

		/// <summary>
		/// 遅延読み込みを使用せずに、ユーザーインターフェースのメソッドを同期呼出しする
		/// </summary>
		/// <param name="name"></param>
		/// <param name="args"></param>
		private void ExecMethod( object obj, string name, params object[] args ) {
			// オブジェクトの呼び出さなければならないか
			if ( this.InvokeRequired ) {
				// 他のスレッドからの一時的にGUIの呼び出しを可能にする
				try {
					this.Invoke( new MethodInvoker( delegate() {
						// Uses reflection to find a public or non-public instance method by name.
						// A wrong name or bad arguments fails silently because every exception is
						// caught.
						obj.GetType().InvokeMember( name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, obj, args );
					} ) );
				} catch {
					// なにもしない
				}
			} else {
				// オブジェクトメソッドを起動する
				try {
					obj.GetType().InvokeMember( name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, obj, args );
				} catch {
					// なにもしない
				}
			}
		}

		/// <summary>
		/// コンポーネント初期化
		/// </summary>
		private void InitComponent() {
			// オブジェクトの呼び出さなければならないか
			if ( this.InvokeRequired ) {
				// スレッドセーフにする
				try {
					this.Invoke( new MethodInvoker( delegate() {
						this.InitializeComponent();
					} ) );
				} catch {
					// なにもしない
				}
			} else {
				// コンポーネント初期化
				try {
					this.InitializeComponent();
				} catch {
					// なにもしない
				}
			}
		}

		/// <summary>
		/// リソースを解放
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components owns the tooltip, so disposing it releases the tooltip as well.
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MatLogonGui ) );
			this.lProductName = new System.Windows.Forms.Label();
			this.lUser = new System.Windows.Forms.Label();
			this.lPasswd = new System.Windows.Forms.Label();
			this.btOk = new System.Windows.Forms.Button();
			this.btCcl = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.tbExPasswd = new MAT.Application.TextBoxEx();
			this.tbExUserName = new MAT.Application.TextBoxEx();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lProductName
			// 
			resources.ApplyResources( this.lProductName, "lProductName" );
			this.lProductName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lProductName.Name = "lProductName";
			// 
			// lUser
			// 
			resources.ApplyResources( this.lUser, "lUser" );
			this.lUser.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lUser.Name = "lUser";
			// 
			// lPasswd
			// 
			resources.ApplyResources( this.lPasswd, "lPasswd" );
			this.lPasswd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lPasswd.Name = "lPasswd";
			// 
			// btOk
			// 
			resources.ApplyResources( this.btOk, "btOk" );
			this.btOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btOk.Name = "btOk";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new System.EventHandler( this.ClkOkBut );
			// 
			// btCcl
			// 
			this.btCcl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources( this.btCcl, "btCcl" );
			this.btCcl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btCcl.Name = "btCcl";
			this.btCcl.UseVisualStyleBackColor = true;
			this.btCcl.Click += new System.EventHandler( this.ClkCclbut );
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler( this.toolTip1_Popup );
			// 
			// tbExPasswd
			// 
			this.tbExPasswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources( this.tbExPasswd, "tbExPasswd" );
			this.tbExPasswd.Name = "tbExPasswd";
			this.toolTip1.SetToolTip( this.tbExPasswd, resources.GetString( "tbExPasswd.ToolTip" ) );
			this.tbExPasswd.UseSystemPasswordChar = true;
			// 
			// tbExUserName
			// 
			this.tbExUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources( this.tbExUserName, "tbExUserName" );
			this.tbExUserName.Name = "tbExUserName";
			this.toolTip1.SetToolTip( this.tbExUserName, resources.GetString( "tbExUserName.ToolTip" ) );
			// 
			// lblVersion
			// 
			resources.ApplyResources( this.lblVersion, "lblVersion" );
			this.lblVersion.Name = "lblVersion";
			// 
			// MatLogonGui
			// 
			this.AcceptButton = this.btOk;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add( this.lblVersion );
			this.Controls.Add( this.tbExPasswd );
			this.Controls.Add( this.tbExUserName );
			this.Controls.Add( this.btCcl );
			this.Controls.Add( this.btOk );
			this.Controls.Add( this.lPasswd );
			this.Controls.Add( this.lUser );
			this.Controls.Add( this.lProductName );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MatLogonGui";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.MatLogonGui_KeyDown );
			this.Load += new System.EventHandler( this.MatLogonGui_Load );
			this.ResumeLayout( false );
			this.PerformLayout();

        }

		/// <summary>
		/// メッセージ
		/// </summary>
		/// <param name="message"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public void ProcMessage( MAT.Events.Plugin message, ref MAT.Interface.CArgs args ) {
			switch ( message ) {
			case MAT.Events.Plugin.MATINTERNAL_ADD:// プラグイン追加
				// プラグインダイアログ
				MatLogonGui dlg = new MatLogonGui();
				// The host reference must be passed before ShowDialog, because the Load handler
				// calls SendMessage during the show.
				dlg.InitializeMATPlugin( this.ObjMATBase );
				dlg.ShowDialog();
				// Outputs are, in order: the dialog result, the user name and the management
				// number. After a cancel, the last two are empty strings.
				args.SetOutArguments( dlg.DialogResult, dlg.username, dlg.usermngnumber );
				dlg.Dispose();
				break;

			case MAT.Events.Plugin.MATINTERNAL_EXE:// プラグインの実行メッセージ
				// オプションのパーサ
				this.RecvExeMessage( args );
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// その他プラグインからのメッセージ処理
		/// </summary>
		/// <param name="args"></param>
		private void RecvExeMessage( MAT.Interface.CArgs args ) {
			// The command name is read from the second input value. A null or empty value returns
			// without doing anything.
			if ( string.IsNullOrEmpty( (string)args.In[ 1 ] ) ) {
				return;
			}
			switch ( (string)args.In[ 1 ] ) {
			case "ORIGINALMESSAGE":// プラグイン独自のメッセージ
				break;
			default:
				break;
			}
		}

	}

	/// <summary>
	/// テキストボックスを拡張
	/// </summary>
	public class TextBoxEx : TextBox {
		public TextBoxEx() {
		}

		/// <summary>
		/// Windowsメッセージを制御
		/// </summary>
		protected override void WndProc( ref Message m ) {
			// Messages with this code are dropped and never reach the base TextBox. All other
			// messages are handled normally.
			if ( m.Msg == 0x007B ) { // 右クリック
			} else {
				base.WndProc( ref m );
			}
		}
	}

	#region ログオンの記憶
	/// <summary>
	/// 記憶用データクラス
	/// </summary>
	[ System.Xml.Serialization.XmlRoot( "LogOn" ) ]
	public class RememberVal {
		private string userName;
		[ System.Xml.Serialization.XmlElement( "UserName" ) ]
		public string UserName {
			get { return this.userName; }
			set { this.userName = value; }
		}
		private int posX;
		private int posY;
	}
	#endregion ログオンの記憶

}
