/*
 * Shows a modal dialog where a user enters a new password twice, and also answers plugin messages.
 * On a Run message, ProcMessage builds a fresh dialog and hands it the user ID and the IMATBase
 * object held by the receiving instance. It shows the dialog modally and disposes it afterwards.
 * On OpenInterScript, RecvExeMessage reads a command string from args.In[1] and writes an account
 * lookup or the user list into the out arguments through MatAccountMng. The OK button runs
 * ChkValidPasswd, then passes the stored username and the new text to
 * MatAccountMng.ChangeMatUserInfo.
 */
namespace MAT.Application {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using MAT.Interface;
    using NORREVO;
    using NORREVO.Common;


    /// <summary>
    /// MAT 拡張プログラム
    /// PC-PRO for Windows版システムのアカウント設定機能を備える
    /// MATのプラグインとして構成されています
    /// </summary>
    public class MatAccountGui : System.Windows.Forms.Form, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase {
        // ステータス
        private bool InitializeStatus;

        // オブジェクト
        IMATBase ObjMATBase;

        // ユーザID
        private string username;

        // ヘルプファイル名
        private readonly string helpFile = OPProperties.AppFullPath + @"\help\USERGUID.PDF";

        /// <summary>
        /// ユーザID
        /// </summary>
        public string user {
            get { return username; }
            set { username = value; }
        }

        #region IMATPluginBase メンバ

        /// <summary>
        /// MATプラグイン初期化
        /// </summary>
        /// <param name="Base"></param>
        /// <returns></returns>
        private bool InitializeMATPlugin( IMATBase Base ) {
            ObjMATBase = Base;
            // InitializeStatus is set to true in the constructor, so any instance built there
            // returns true here.
            return InitializeStatus;
        }

        #endregion

        #region IPlugin メンバ

        public void ProcMessage( MAT.Events.Plugin message, ref CArgs args ) {
            switch( message ) {
                case MAT.Events.Plugin.Run:
                    // A separate form instance is created for each Run, so state on the receiving
                    // instance, such as username, is not shared with the shown dialog.
                    MatAccountGui ma = new MatAccountGui();
                    // args.In[1] must be a string or null; any other type makes this cast throw.
                    ma.user = (string)args.In[1];
                    // This must come before ShowDialog so that SendMessage and PostMessage on the
                    // new instance have a base object to forward to.
                    ma.InitializeMATPlugin( ObjMATBase );
                    // ShowDialog blocks until the form closes, so Dispose only runs after OK or
                    // Cancel has closed it.
                    ma.ShowDialog();
                    ma.Dispose();
                    break;

                case MAT.Events.Plugin.OpenInterScript:     // ＥＸＥから呼ばれるメッセージ
                    RecvExeMessage( args );
                    break;
              
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// 外部呼出し処理
        /// </summary>
        /// <param name="args"></param>
        private void RecvExeMessage( CArgs args ) {
            // A null or empty command returns without setting any out arguments.
            if( string.IsNullOrEmpty( (string)args.In[1] ) ) return;

            // A command matching neither case leaves the out arguments untouched.
            switch( ( string )args.In[1] ) {
                case "MATACCOUNTSEND":           // ユーザ情報確認用：引数1 < "MATACCOUNTSEND" 引数2 < ユーザID
                    MatAccountMng clsMATAccountMng = new MatAccountMng();
                    MatAccount clsMatAccount = new MatAccount();
                    // The MatAccount built on the previous line is replaced by the lookup result.
                    // args.In[2] becomes null when it is not a string.
                    clsMatAccount = clsMATAccountMng.GetMatUserInf( args.In[2] as string );

                    // An empty UserID marks an unknown user. UserID must be non-null for Equals to
                    // be called.
                    if( !clsMatAccount.UserID.Equals( string.Empty ) ) {
                        // Reply layout: index 0 is "CANDIDATE", then ID, password, class, and the
                        // user number converted to a string.
                        args.SetOutArguments( 
                            new object[] {
                                "CANDIDATE",
                                clsMatAccount.UserID,
                                clsMatAccount.Password,
                                clsMatAccount.UserClass,
                                clsMatAccount.UserNo.ToString()
                            }
                        );

                    } else {    // 不定ユーザ
                        // An unknown user gets a one-element reply holding only the marker.
                        args.SetOutArguments( 
                            new object[] { 
                                "NOUSER" 
                            } 
                        );
                    }
                    break;

                case "MAT_ACCOUNT_LIST":         // ユーザーリストをＥＸＥに返す処理
                    MatAccountMng clsAccountMng = new MatAccountMng();
                    // Whatever ReadMatUserFile returns is passed back as the single out element.
                    args.SetOutArguments( new object[] { clsAccountMng.ReadMatUserFile() } );
                    break;
            }
        }

        #region メソッド

        /// <summary>
        /// オブジェクト呼び出し処理
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        private void SendMessage( int message, ref CArgs args ) {
            // ObjMATBase is only assigned in InitializeMATPlugin, so this needs that call to have
            // run first.
            ObjMATBase.SendMessage( message, ref args );
        }

        /// <summary>
        /// DLLへの非同期メッセージ送信
        /// </summary>
        /// <param name="message">メッセージID</param>
        /// <param name="Args">引数</param>
        /// <param name="callBack">Callback関数</param>
        private void PostMessage( int message, CArgs args, CallBack callBack ) {
            ObjMATBase.PostMessage( message, args, callBack );
        }

        /// <summary>
        /// クロススレッド対応コントロール追加処理
        /// </summary>
        /// <param name="c">[in]追加先のコントロール</param>
        /// <param name="obj">[in]指定コントロールに追加するコントロール</param>
        /// <returns></returns>
        private bool AddToControl( Control c, Control obj ) {
            bool status = true;

            // When called off the UI thread, the Add is marshalled with Invoke and its exceptions
            // are swallowed. On the UI thread they propagate to the caller.
            if( c.InvokeRequired ) {
                c.Invoke(
                    new MethodInvoker(
                        delegate() {
                            try {
                                c.Controls.Add( obj );
                            }
                            catch {
                            }
                        }
                    )
                );
            }
            else {
                c.Controls.Add( obj );
            }

            // status is never changed, so the result is true on both paths.
            return (status);
        }

        /// <summary>
        /// 指定オブジェクトにメソッド実行
        /// </summary>
        /// <param name="obj">呼び出す対象</param>
        /// <param name="name"></param>
        /// <param name="args">引数</param>
        private void ExecMethod( object obj, string name, params object[] args ) {
            // Looks up an instance method by name, public or non-public, and calls it on the UI
            // thread when needed. Missing members, argument mismatches and exceptions thrown by
            // the target are all swallowed on both paths.
            if( this.InvokeRequired ) {
                try {
                    this.Invoke(
                        new MethodInvoker(
                            delegate {
                                obj.GetType().InvokeMember(
                                    name,
                                    System.Reflection.BindingFlags.Public
                                    | System.Reflection.BindingFlags.NonPublic
                                    | System.Reflection.BindingFlags.Instance
                                    | System.Reflection.BindingFlags.InvokeMethod,
                                    null,
                                    obj,
                                    args
                                );
                            }
                        )
                    );
                }
                catch {
                }
            }
            else {
                try {
                    obj.GetType().InvokeMember(
                        name,
                        System.Reflection.BindingFlags.Public
                        | System.Reflection.BindingFlags.NonPublic
                        | System.Reflection.BindingFlags.Instance
                        | System.Reflection.BindingFlags.InvokeMethod,
                        null,
                        obj,
                        args
                    );
                }
                catch {
                }
            }
        }

        /// <summary>
        /// クロススレッド対応
        /// </summary>
        private void InitComponent() {
            // Same marshalling pattern as ExecMethod, but around InitializeComponent, with every
            // exception swallowed.
            if( this.InvokeRequired ) {
                try {
                    this.Invoke(
                        new MethodInvoker(
                            delegate {
                                InitializeComponent();
                            }
                        )
                    );
                }
                catch {
                }
            }
            else {
                try {
                    InitializeComponent();
                }
                catch {
                }
            }
        }

        #endregion

        /// <summary>
        /// 使用する資源をすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing ) {
            // components is created in InitializeComponent and owns toolTip1, so disposing it
            // releases the tooltip.
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbChgPasswd;
        private System.Windows.Forms.Label lChkNewPasswd;
        private System.Windows.Forms.Label lNewPasswd;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCcl;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Both boxes mask input. The first holds the new password and the second the confirmation
        /// compared in ChkValidPasswd.
        /// </summary>
        private TextBoxEx tbExNewPasswd;
        private TextBoxEx tbExChkNewPasswd;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MatAccountGui ) );
            this.gbChgPasswd = new System.Windows.Forms.GroupBox();
            this.tbExChkNewPasswd = new TextBoxEx();
            this.tbExNewPasswd = new TextBoxEx();
            this.lChkNewPasswd = new System.Windows.Forms.Label();
            this.lNewPasswd = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCcl = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.gbChgPasswd.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbChgPasswd
            // 
            this.gbChgPasswd.BackColor = System.Drawing.SystemColors.Control;
            this.gbChgPasswd.Controls.Add( this.tbExChkNewPasswd );
            this.gbChgPasswd.Controls.Add( this.tbExNewPasswd );
            this.gbChgPasswd.Controls.Add( this.lChkNewPasswd );
            this.gbChgPasswd.Controls.Add( this.lNewPasswd );
            resources.ApplyResources( this.gbChgPasswd, "gbChgPasswd" );
            this.gbChgPasswd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbChgPasswd.Name = "gbChgPasswd";
            this.gbChgPasswd.TabStop = false;
            // 
            // tbExChkNewPasswd
            // 
            this.tbExChkNewPasswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources( this.tbExChkNewPasswd, "tbExChkNewPasswd" );
            this.tbExChkNewPasswd.Name = "tbExChkNewPasswd";
            this.toolTip1.SetToolTip( this.tbExChkNewPasswd, resources.GetString( "tbExChkNewPasswd.ToolTip" ) );
            this.tbExChkNewPasswd.UseSystemPasswordChar = true;
            this.tbExChkNewPasswd.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.tbExChkNewPasswd_KeyPress );
            // 
            // tbExNewPasswd
            // 
            this.tbExNewPasswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources( this.tbExNewPasswd, "tbExNewPasswd" );
            this.tbExNewPasswd.Name = "tbExNewPasswd";
            this.toolTip1.SetToolTip( this.tbExNewPasswd, resources.GetString( "tbExNewPasswd.ToolTip" ) );
            this.tbExNewPasswd.UseSystemPasswordChar = true;
            this.tbExNewPasswd.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.tbExNewPasswd_KeyPress );
            // 
            // lChkNewPasswd
            // 
            resources.ApplyResources( this.lChkNewPasswd, "lChkNewPasswd" );
            this.lChkNewPasswd.Name = "lChkNewPasswd";
            // 
            // lNewPasswd
            // 
            resources.ApplyResources( this.lNewPasswd, "lNewPasswd" );
            this.lNewPasswd.Name = "lNewPasswd";
            // 
            // btOk
            // 
            resources.ApplyResources( this.btOk, "btOk" );
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler( this.ClkOkBtn );
            // 
            // btCcl
            // 
            this.btCcl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.btCcl, "btCcl" );
            this.btCcl.Name = "btCcl";
            this.btCcl.UseVisualStyleBackColor = true;
            this.btCcl.Click += new System.EventHandler( this.ClkCclbut );
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler( this.toolTip1_Popup );
            // 
            // MatAccountGui
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add( this.btOk );
            this.Controls.Add( this.btCcl );
            this.Controls.Add( this.gbChgPasswd );
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MatAccountGui";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.MatAccountGui_KeyDown );
            this.gbChgPasswd.ResumeLayout( false );
            this.gbChgPasswd.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        #region 定数

        /// <summary>
        /// The numeric values are part of the message lookup. ClkOkBtn builds the resource key
        /// "E00" plus the value, so UnmatchNG reads E001, LengthNG E002, EmptyNG E003 and
        /// InvalidCharNG E004. Renumbering changes which message appears.
        /// </summary>
        private enum PasswdChkResult {
            OK = 0,
            UnmatchNG = 1,
            LengthNG = 2,
            EmptyNG = 3,
            InvalidCharNG = 4
        }

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MatAccountGui() {
            // Controls must exist before anything else touches the form, so this runs first.
            this.InitializeComponent();
            this.InitializeStatus = true;

            // Set after InitializeComponent, so this overrides any start position applied from
            // resources.
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        #endregion

        #region event method

        /// <summary>
        /// ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClkOkBtn( object sender, EventArgs e ) {
            // Validation order is empty check, then mismatch, then the format check, so the first
            // failing rule decides the message.
            PasswdChkResult result = ChkValidPasswd( this.tbExNewPasswd.Text, this.tbExChkNewPasswd.Text );

            if( result == PasswdChkResult.OK ) {
                MatAccountMng clsAccountMng = new MatAccountMng();
                // Only reached for a valid entry. The stored username, set through the user
                // property before showing, identifies whose password changes.
                string resut = clsAccountMng.ChangeMatUserInfo( this.username, this.tbExNewPasswd.Text );
                // The form closes after the change call whatever string it returns.
                this.Close();

            } else {
                System.Resources.ResourceManager rm = Properties.Resources.ResourceManager;
                // Example: mismatched entries give UnmatchNG (1), which builds the key "E001" and
                // shows that resource text with the form's title.
                string msg = rm.GetString( "E00" + ( (int)result ).ToString() );
                MessageBox.Show( msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                // After a failure, focus returns to the first box and both boxes are cleared so
                // that the pair is retyped together.
                this.tbExNewPasswd.Focus();
                this.tbExNewPasswd.Text = string.Empty;
                this.tbExChkNewPasswd.Text = string.Empty;
            }
        }

        /// <summary>
        /// パスワード有効性チェック
        /// </summary>
        /// <param name="newpasswd"></param>
        /// <param name="chknewpasswd"></param>
        /// <returns></returns>
        private PasswdChkResult ChkValidPasswd( string newpasswd, string chknewpasswd ) {
            // 必須入力項目チェック
            if( string.IsNullOrEmpty( newpasswd ) || string.IsNullOrEmpty( chknewpasswd ) )
                return PasswdChkResult.EmptyNG;

            // 入力内容チェック
            if( !newpasswd.Equals( chknewpasswd ) ) return PasswdChkResult.UnmatchNG;

            // 文字数チェック
            PasswdChkResult result;
            // Only newpasswd is checked, since equality with the confirmation was already ensured
            // above.
            StringCheck.StringCheckResult checkresult = StringCheck.CheckPCPROPassword( newpasswd );
            switch( checkresult ) {
                case StringCheck.StringCheckResult.OK: result = PasswdChkResult.OK; break;
                case StringCheck.StringCheckResult.InvalidCharNG: result = PasswdChkResult.InvalidCharNG; break;
                // Any result not listed above, as well as LengthNG, is reported as LengthNG.
                case StringCheck.StringCheckResult.LengthNG:
                default: result = PasswdChkResult.LengthNG; break;
            }
            return result;
        }


        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClkCclbut( object sender, EventArgs e ) {
            // btCcl also carries DialogResult.Cancel, so ShowDialog returns Cancel when the form
            // closes this way.
            this.Close();
        }


        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントパラメータ</param>
        private void tbExNewPasswd_KeyPress( object sender, KeyPressEventArgs e ) {
        }


        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントパラメータ</param>
        private void tbExChkNewPasswd_KeyPress( object sender, KeyPressEventArgs e ) {
        }


        private void toolTip1_Popup( object sender, PopupEventArgs e ) {
            // The global ToolTipActive setting decides whether each balloon is allowed to appear.
            if( OPProperties.ToolTipActive )
                e.Cancel = false;
            else
                e.Cancel = true;
        }


        /// <summary>
        /// KeyPreview is true, so the form sees F1 even while a password box has focus.
        /// </summary>
        private void MatAccountGui_KeyDown( object sender, KeyEventArgs e ) {
            switch( e.KeyCode ) {
                case Keys.F1:
                    // Opens the help file under the application path with the HELP001 resource as
                    // the second argument.
                    NORREVO.Common.Help.DisplayHelp( helpFile, Properties.Resources.HELP001 );
                    break;
            }
        }

        #endregion
    }
}
