/*
 * Drives a form that sends three kinds of request about a .syd settings file: Save (write it),
 * Load (send it) and Verify (compare against it). A menu panel leads to one panel per request, and
 * ShowPanel moves the chosen panel onto the form itself. For Load and Verify, the file's fixed
 * header and area blocks are checked twice: on the UI thread when the file is picked, and again on
 * a BackgroundWorker before the request is built. Every request is posted to the parent through
 * SendRequest, and its callback shows the result and re-enables the panel's controls.
 * SLVInProgress stays true from posting until the last chained callback, and while it is true the
 * form cannot be closed; a successful Load can chain a backup request and then a reset request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MAT.Events;
using MAT.Interface;
using NORREVO;
using NORREVO.Common;
using MAT.Cygnus;
using NorreVo.BELRORA;
using Message = NORREVO.Common.Message;

namespace MAT.Application
{
    /// <summary>
    /// SLVメインクラス
    /// </summary>
    /// <remarks>
    /// SLVメイン処理、プラグイン初期化、受信イベント振分を行います。
    /// </remarks>
    public partial class SlvGui : Form, IPlugin, IMATPluginBase
    {
        #region 定数フィールド
        /// <summary>
        /// ゼロ入力項目の開始位置
        /// </summary>
        private const int ZERO_1ST_POSITION = 0;

        /// <summary>
        /// ゼロ入力項目の発信者登録チェック
        /// </summary>
        private const int ZERO_1ST_LENGTH = 3;

        /// <summary>
        /// ゼロ入力項目の開始位置
        /// </summary>
        private const int ZERO_2ND_POSITION = 35;

        /// <summary>
        /// ゼロ入力項目の発信者登録チェック
        /// </summary>
        private const int ZERO_2ND_LENGTH = 1;

        /// <summary>
        /// ゼロ入力項目の開始位置
        /// </summary>
        private const int ZERO_3RD_POSITION = 56;

        /// <summary>
        /// ゼロ入力項目の発信者登録チェック
        /// </summary>
        private const int ZERO_3RD_LENGTH = 3;

        /// <summary>
        /// 事業所名称項目の開始位置
        /// </summary>
        private const int OFFICE_POSITION = 3;

        /// <summary>
        /// 事業所名称長の最大値
        /// </summary>
        private const int OFFICE_LENGTH = 32;

        /// <summary>
        /// 日時情報の位置情報
        /// </summary>
        private const int DATE_POSITION = 36;

        /// <summary>
        /// 日時情報.長
        /// </summary>
        private const int DATE_LENGTH = 20;

        /// <summary>
        /// エリア数の開始位置
        /// </summary>
        private const int NUM_OF_AREA_POSITION = 59;

        /// <summary>
        /// エリア数データ.長
        /// </summary>
        private const int NUM_OF_AREA_LENGTH = 1;

        /// <summary>
        /// エリア番号の開始位置
        /// </summary>
        private const int FIRST_AREA_NO_POSITION = 60;

        /// <summary>
        /// エリア番号.長
        /// </summary>
        private const int AREANO_LENGTH = 1;

        /// <summary>
        /// エリアデータ長の開始位置
        /// </summary>
        private const int FIRST_AREA_DATA_LENGTH_POSITION = 61;

        /// <summary>
        /// エリアデータ.長
        /// </summary>
        private const int AREA_DATA_LENGTH = 6;

        /// <summary>
        /// エリアデータ後の空きスライド.長
        /// </summary>
        private const int AREA_COMMENT_LENGTH = 7;

        /// <summary>
        /// エリアデータ後の後続の無いことを示す特殊パターン.長
        /// </summary>
        private const int ENDMARK_LENGTH = 5;

        /// <summary>
        /// ファイルヘッダ.長
        /// </summary>
        private const int FILE_HEADER_BYTES = 64;

        /// <summary>
        /// メッセージボックス種別(はい/いいえ)
        /// </summary>
        private const int MSG_YESNO = 2;

        /// <summary>
        /// メッセージボックス種別(はい/いいえ/キャンセル)
        /// </summary>
        private const int MSG_YESNOCANCEL = 3;

        /// <summary>
        /// CPUモード確認用メッセージボックス種別
        /// </summary>
        private const int MSG_CPUMODE_CONFIRM = 6;

        /// <summary>
        /// SAIFコマンド種別
        /// </summary>
        private const int CMD_SAIF = 2;

        /// <summary>
        /// プラグインメッセージ(送信要求)
        /// </summary>
        private const int PLUGM_SEND = 0x01000005;

        /// <summary>
        /// Area Number.ALL
        /// </summary>
        private readonly int[] allAreaMember = new int[] { 1, 2, 3, 4, 80, 81 };

        /// <summary>
        /// Area Number.ALL String
        /// </summary>
        private string allAreaMemberStr = string.Empty;
        #endregion

        #region 内部列挙型定義
        /// <summary>
        /// パネルの種類定義
        /// </summary>
        private enum ReqPanel
        {
            /// <summary>
            ///  SLVメインパネル
            /// </summary>
            SlvMenu,
            /// <summary>
            /// 内線設定情報集信要求(SAVE)パネル
            /// </summary>
            Save,
            /// <summary>
            /// 内線設定情報読み込み要求(LOAD)パネル
            /// </summary>
            Load,
            /// <summary>
            /// 内線設定情報読込データ照合要求(VERIFY)パネル
            /// </summary>
            Verify
        }

        /// <summary>
        /// UpdayeFileHeader関数の処理結果定義
        /// </summary>
        private enum UpdateFileHeaderResult
        {
            /// <summary>
            /// SLVHeaderの更新不要
            /// </summary>
            NoNeed,

            /// <summary>
            /// SLVHeaderの表示内容更新あり
            /// </summary>
            Update,

            /// <summary>
            /// ファイルNG
            /// </summary>
            FileNG
        }
        #endregion

        /// <summary>
        /// リクエスト実行中コントロールID
        /// </summary>
        private string ReqIDForCancel = string.Empty;

        /// <summary>
        /// UTF-8でエンコードを行います。
        /// </summary>
        private Encoding Enc = Encoding.UTF8;

        /// <summary>
        /// プラグイン初期化状態
        /// </summary>
        private bool InitializeStatus;

        /// <summary>
        /// 親クラス
        /// </summary>
        private IMATBase ObjMATBase;

        /// <summary>
        /// 現在表示中のパネル
        /// </summary>
        public Panel nowPagePanel;

        /// <summary>
        /// ファイルチェック中フォーム
        /// </summary>
        private FmChkOfdGui frmChkOfd;

        /// <summary>
        /// SLV処理中フラグ
        /// </summary>
        private bool SLVInProgress;

        /// <summary>
        /// 前回表示したパネル
        /// </summary>
        private SlvGui.ReqPanel previousPanel;

        /// <summary>
        /// ヘルプファイル
        /// </summary>
        private readonly string helpFile = OPProperties.AppFullPath + @"\help\USERGUID.PDF";

        /// <summary>
        /// 内線設定情報ファイルのエリアデータ終端マーク
        /// </summary>
        private readonly byte[] END_MARK = { 0xff, 0xff, 0xff, 0x00, 0x00 };

        #region メイン処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SlvGui()
        {
            // The designer layout must exist before SetInitializeControls touches the labels, so
            // these two calls cannot swap order.
            InitializeComponent();
            SetInitializeControls();
            // A second tooltip shows full file paths and area names. It shares the Popup handler
            // with toolTip1, so turning off OPProperties.ToolTipActive silences both.
            ttpFileName = new ToolTip();
            ttpFileName.Popup += new PopupEventHandler(toolTip1_Popup);
            // Builds the comma list of the ALL area set, "1,2,3,4,80,81". It is used as the AreaNo
            // value of the ALL combo row, is compared against in IsValidOfdAreaNum, and is split
            // again in SaveProc.
            StringBuilder sb = new StringBuilder();
            foreach (int areanum in allAreaMember)
            {
                sb.Append(areanum);
                sb.Append(",");
            }
            // Drops the trailing comma. allAreaMember always has six items, so the builder is
            // never empty here.
            sb.Remove(sb.Length - 1, 1);
            allAreaMemberStr = sb.ToString();
            // InitializeMATPlugin hands this flag back to the parent, so it only reports true once
            // the constructor has run to the end.
            this.InitializeStatus = true;
        }

        /// <summary>
        /// 各デザイナにて自動でレイアウトを変更しない項目を初期化する。
        /// </summary>
        private void SetInitializeControls()
        {
            // AutoSize is forced on in code after the resources have set these labels' layout.
            label10.AutoSize = true;
            label1.AutoSize = true;
            label2.AutoSize = true;
            label3.AutoSize = true;
        }

        /// <summary>
        /// SLVメイン画面にてヘルプファイルを表示する
        /// </summary>
        /// <param name="sender">呼出し元インスタンス</param>
        /// <param name="e">イベントアーギュメント</param>
        private void SlvGui_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so F1 reaches the form even while a child control
            // has focus.
            if (e.KeyCode == Keys.F1) NORREVO.Common.Help.DisplayHelp(helpFile, MAT.Application.Properties.Resources.HELP0001);
        }

        /// <summary>
        /// Load時にメインパネルを有効にします。
        /// </summary>
        /// <param name="sender">呼出し元インスタンス</param>
        /// <param name="e">イベントアーギュメント</param>
        private void SlvGui_Load(object sender, EventArgs e)
        {
            // Clears a stale busy flag so the form can be closed again after a reload.
            SLVInProgress = false;
            ShowPanel(ReqPanel.SlvMenu);
            // Fills the table behind the area combo. This must happen before SelectedIndex is set
            // below, because an empty bound list has no row 0.
            InitAreaDataSet();
            // Mono does not move a bound combo to the first row when the rows are added after
            // binding, so the first row is selected here as .NET does.
            cbSaveAreaName.SelectedIndex = 0;
            // Row 0 is the ALL row, so the area number box starts as "1,2,3,4,80,81".
            txtSaveAreaNum.Text = cbSaveAreaName.SelectedValue.ToString();
        }

        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        /// <param name="sender">rEq*ボタン</param>
        /// <param name="e">EventArgs</param>
        private void button_Click(object sender, EventArgs e)
        {
            // Every Click handler wired to this method in the designer belongs to a Button, so the
            // cast holds for all of them.
            Button bt = (Button)sender;

            // Dispatches on the control Name set in the designer. Renaming a button there without
            // updating this switch sends its click to the default branch.
            switch (bt.Name)
            {
                #region メインパネルボタン
                case "btMenuSave":
                    // 内線設定情報保存依頼パネル表示
                    ShowPanel(SlvGui.ReqPanel.Save);
                    return;

                case "btMenuLoad":
                    // 内線設定情報読込パネル表示
                    ShowPanel(SlvGui.ReqPanel.Load);
                    return;

                case "btMenuVerify":
                    // 内線設定情報読込データ照合パネル表示
                    ShowPanel(SlvGui.ReqPanel.Verify);
                    return;
                #endregion

                #region 内線設定情報保存パネルボタン
                case "btSaveFileSelect":
                    // Both the Save panel and the dispatcher pass the same sender on, so the
                    // handlers below can tell buttons apart by reference or by name.
                    btSaveFileSelect_Click(sender, e);
                    return;

                case "btSaveBack":
                    // SLVメインパネル表示
                    ShowPanel(SlvGui.ReqPanel.SlvMenu);
                    return;

                case "btSave":
                    btSave_Click(sender, e);
                    return;
                #endregion

                #region 内線設定情報読込パネルボタン
                case "btLoadFileSelect":
                    // Load and Verify share one file-select handler, which looks at the button
                    // name to know which panel to fill.
                    btLoadVerifyFileSelect_Click(sender, e);
                    return;

                case "btLoadBack":
                    // SLVメインパネル表示
                    ShowPanel(SlvGui.ReqPanel.SlvMenu);
                    return;

                case "btLoad":
                    btLoad_Click(sender, e);
                    return;
                #endregion

                #region 内線設定情報読込データ照合パネルボタン
                case "btVerifyFileSelect":
                    btLoadVerifyFileSelect_Click(sender, e);
                    return;

                case "btVerifyBack":
                    // SLVメインパネル表示
                    ShowPanel(SlvGui.ReqPanel.SlvMenu);
                    return;

                case "btVerify":
                    btVerify_Click(sender, e);
                    return;
                #endregion

                // Any unknown button name returns to the menu panel.
                default:
                    ShowPanel(SlvGui.ReqPanel.SlvMenu);
                    return;
            }
        }

        /// <summary>
        /// エリアコンボボックスの選択値変更イベント
        /// </summary>
        /// <param name="sender">cbSaveAreaName</param>
        /// <param name="e">EventArgs</param>
        private void cbAreaName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue is the AreaNo column of the chosen row. The last row was added with
            // null, which the table stores as DBNull, and DBNull turns into an empty string here.
            txtSaveAreaNum.Text = cbSaveAreaName.SelectedValue.ToString();

            // An empty value means the "enter" row was chosen, so the box becomes editable for a
            // typed area number. Any fixed row locks the box again.
            if (string.IsNullOrEmpty(txtSaveAreaNum.Text))
            {
                txtSaveAreaNum.ReadOnly = false;
            }
            else
            {
                txtSaveAreaNum.ReadOnly = true;
            }
        }
        #endregion

        #region プラグインインターフェース
        /// <summary>
        /// プラグインの初期化を行います。
        /// </summary>
        /// <param name="Base">親クラス</param>
        /// <returns>初期化状態</returns>
        private bool InitializeMATPlugin(IMATBase Base)
        {
            // Keeps the parent for SendMessage and PostMessage. The parent must call this before
            // any request is sent, or those calls fail on a null reference.
            ObjMATBase = Base;
            return InitializeStatus;
        }

        /// <summary>
        /// 親クラスへメッセージを同期送信します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">引数</param>
        private void SendMessage(int message, ref CArgs args)
        {
            // Synchronous pass-through to the parent; args can be rewritten by the parent because
            // it is passed by ref.
            ObjMATBase.SendMessage(message, ref args);
        }

        /// <summary>
        /// 親クラスへメッセージを非同期送信します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">引数</param>
        /// <param name="callBack">コールバック</param>
        private void PostMessage(int message, CArgs args, CallBack callBack)
        {
            // Every request in this form goes out through this call via SendRequest. The callback
            // is called later with the filled-in request in args.Out.
            ObjMATBase.PostMessage(message, args, callBack);
        }

        /// <summary>
        /// コントロールへ子コントロールを追加します。
        /// </summary>
        /// <param name="c">追加先コントロール</param>
        /// <param name="obj">追加するコントロール</param>
        /// <returns>常にtrue</returns>
        private bool AddToControl(Control c, Control obj)
        {
            // Nothing ever sets this to false, so callers always get true.
            bool result = true;

            // When called from another thread, the add runs on the control's own thread and any
            // exception there is swallowed. On the owning thread, the exception reaches the
            // caller.
            if (c.InvokeRequired)
            {
                MethodInvoker mi = delegate()
                {
                    try
                    {
                        c.Controls.Add(obj);
                    }
                    catch
                    {
                    }
                };
                c.Invoke(mi);
            }
            else
            {
                c.Controls.Add(obj);
            }

            return result;
        }

        /// <summary>
        /// 指定オブジェクトのメソッドを名前で実行します。
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        /// <param name="name">メソッド名</param>
        /// <param name="args">引数</param>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            // NonPublic is included so that private methods of the target can be invoked by name.
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.InvokeMethod;

            // Runs the call on the UI thread when needed. Either way a missing method or a thrown
            // exception is silently dropped.
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker mi = delegate()
                    {
                        obj.GetType().InvokeMember(name, flags, null, obj, args);
                    };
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
                    obj.GetType().InvokeMember(name, flags, null, obj, args);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// コンポーネントの初期化をUIスレッドで行います。
        /// </summary>
        private void InitComponent()
        {
            // Runs the designer initialization on the form's thread. Any failure is swallowed, so
            // a caller cannot tell whether the controls were built.
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker mi = delegate()
                    {
                        InitializeComponent();
                    };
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
        #endregion

        #region 内線設定情報保存パネルコントロールイベント
        /// <summary>
        /// 事業所名称入力時のキー制御を行う
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void txtSaveOfficeName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Limits typing in the office name to what fits the 32-byte field of the file header.
            TextBox tb = (TextBox)sender;

            string str = tb.Text;
            str += e.KeyChar.ToString();

            // Counts the UTF-8 bytes of the text with the new character appended. Ten three-byte
            // characters make 30 bytes, and an eleventh would make 33, which is more than 32 and
            // gets rejected. ASCII input stops at 32 characters.
            int byteCount = Enc.GetByteCount(str);

            // Backspace is always let through so the user can shorten the text. Pasted text never
            // passes through KeyPress, so IsValidOfficeName checks the byte count again before
            // sending.
            if (e.KeyChar.Equals('\b') || !(byteCount > OFFICE_LENGTH)) return;
            
            e.Handled = true;
        }
        #endregion

        #region 内線設定情報保存パネル内イベントメソッド
        /// <summary>
        /// Saveパネルの[参照]ボタンクリック時の処理を行います。
        /// 参照ダイアログを表示し、選択されたファイルパスをテキストボックスにセットします。
        /// </summary>
        /// <param name="sender">btSaveFileSelect</param>
        /// <param name="e">EventArgs</param>
        private void btSaveFileSelect_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = this.Text;
            // Folder choices are kept through SLVConfMng. The dialog opens in the last Save folder
            // read from the stored configuration.
            SLVConfMng conffile = new SLVConfMng();
            SLVConf conf = new SLVConf();
            conffile.ReadConf(ref conf);
            saveFileDialog1.InitialDirectory = conf.foldersave;
            // The suggested name is the connected account, an underscore, the current date as
            // eight digits, and the .syd extension.
            saveFileDialog1.FileName = string.Format("{0}_{1:yyyyMMdd}", OPProperties.ConnectAccount, DateTime.Now) + ".syd";
            // OverwritePrompt is off in the designer because btSave_Click asks about an existing
            // file itself.
            DialogResult dr = saveFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtSaveFileName.Text = saveFileDialog1.FileName.ToString();
                txtSaveFileName.Select(txtSaveFileName.Text.Length, 0);
                // Only a confirmed choice updates the remembered Save folder.
                conf.foldersave = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName.ToString());
                conffile.SaveConf(conf);
            }
        }

        /// <summary>
        /// Saveパネルの[送信]ボタンクリック時の処理を行います。
        /// 必要な入力チェックを行い、内線設定情報集信要求(0xE0)を送信します。
        /// </summary>
        /// <param name="sender">btSave</param>
        /// <param name="e">EventArgs</param>
        private void btSave_Click(object sender, EventArgs e)
        {
            bool pass = false;
            Button bt = (Button)sender;

            // The checks are joined with &= instead of &&, so all three run and each marks its own
            // field. When several fail, focus ends on the last one that failed.
            pass = IsValidFileName(bt);
            pass &= IsValidOfficeName();
            pass &= IsValidOfdAreaNum();

            if (!pass)
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E012"), this.Text, MsgBox.ERROR);
                return;
            }

            DialogResult dr;

            // The file name box is known to be non-empty here, so this yields the folder part of
            // the chosen path.
            string path = Path.GetDirectoryName(txtSaveFileName.Text);
            DirectoryInfo dir = new DirectoryInfo(path);
            // A missing target folder is created only if the user agrees. Otherwise nothing is
            // sent.
            if (!dir.Exists)
            {
                dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0004, this.Text, MSG_YESNO);
                if (dr == DialogResult.Yes)
                {
                    dir.Create();
                }
                else
                {
                    return;
                }
            }

            // An existing file at the target path triggers an overwrite question with the file
            // name filled into the resource text.
            if (File.Exists(txtSaveFileName.Text))
            {
                string filename = Path.GetFileName(txtSaveFileName.Text);
                string messageTxt = string.Format(MAT.Application.Properties.Resources.M0003, filename);
                dr = MsgBox.MsgBoxShow(this, messageTxt, this.Text, MSG_YESNOCANCEL);
                if (dr == DialogResult.No)
                    return;
            }

            // Final confirmation before anything is sent.
            dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0001, this.Text, MSG_YESNO);
            if (dr == DialogResult.No)
                return;

            // A request needs the caller number held in OPProperties.ConnectAccount. It is checked
            // only after all the prompts, and an empty value stops the send.
            if ("".Equals(OPProperties.ConnectAccount))
            {
                // 発信者情報保管ファイルにPBX接続時に設定する発信者番号が設定されていない場合
                MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, MsgBox.ERROR);
                return;
            }

            // Locks the Save panel's inputs (labels excepted) until SaveCallback unlocks them.
            SetEnable(SlvGui.ReqPanel.Save, false);

            # region 内線設定情報集信要求送信
            SaveProc();
            #endregion
        }
        #endregion

        #region 内線設定情報読込パネル,内線設定情報読込データ照合パネルイベントメソッド
        /// <summary>
        /// Load,Verifyパネルの[参照]ボタンクリック時の処理を行います。
        /// 参照ダイアログを表示し、選択されたファイルパスをテキストボックスにセットします。
        /// ファイルヘッダーチェックを行い、OKの場合、ファイルヘッダ情報の取得を行います。
        /// </summary>
        /// <param name="sender">btLoadFileSelect,btVerifyFileSelect</param>
        /// <param name="e">EventArgs</param>
        private void btLoadVerifyFileSelect_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            // Clears the previous choice so the dialog does not preselect the old file.
            openFileDialog1.FileName = "";
            openFileDialog1.Title = this.Text;

            SLVConfMng conffile = new SLVConfMng();
            SLVConf conf = new SLVConf();
            conffile.ReadConf(ref conf);
            // Load and Verify remember separate start folders, chosen by which button opened the
            // dialog.
            if (bt.Name.Equals(btLoadFileSelect.Name))
            {
                openFileDialog1.InitialDirectory = conf.folderload;
            }
            else
            {
                openFileDialog1.InitialDirectory = conf.folderverify;
            }

            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string funcName = "";
                string filePath = "";

                if (bt.Name.Equals(btLoadFileSelect.Name))
                {
                    txtLoadFileName.Text = openFileDialog1.FileName.ToString();
                    txtLoadFileName.Select(txtLoadFileName.Text.Length, 0);
                    funcName = "Load";
                    filePath = txtLoadFileName.Text;
                    conf.folderload = System.IO.Path.GetDirectoryName(openFileDialog1.FileName.ToString());
                    conffile.SaveConf(conf);
                }
                else
                {
                    txtVerifyFileName.Text = openFileDialog1.FileName.ToString();
                    txtVerifyFileName.Select(txtVerifyFileName.Text.Length, 0);
                    // A new file invalidates the previous verify result, so the result label, log
                    // link and text are cleared.
                    lbResultVerify.Enabled = false;
                    lklbVerifyLogFile.Text = "";
                    lbVerifyResult.Text = "";
                    funcName = "Verify";
                    filePath = txtVerifyFileName.Text;
                    conf.folderverify = System.IO.Path.GetDirectoryName(openFileDialog1.FileName.ToString());
                    conffile.SaveConf(conf);
                }

                // Empties the summary boxes before any check, so a failed check never leaves the
                // previous file's header on screen.
                ClearTextBox(funcName);

                //選択されたファイルの操作権限チェック
                if (!CanOpenFile(filePath))
                {
                    // A file the dialog returned but that cannot be opened for reading stops here,
                    // and the summary stays empty.
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E033"), this.Text, MsgBox.ERROR);
                    return;
                }

                //ファイルヘッダチェック
                if (!IsValidFileHeader(funcName))
                {
                    // Clears the boxes again after a failed zero-field check of the header.
                    ClearTextBox(funcName);
                    MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0004, this.Text, MsgBox.ERROR);
                }
                else
                {
                    // Only a file with a valid header gets its date, office name and area numbers
                    // shown.
                    GetFileHeader(bt.Name);
                }
            }
        }

        /// <summary>
        /// Loadパネルの[送信]ボタンクリック時の処理を行います。
        /// 必要な入力チェックを行い、内線設定情報読込要求(0xE1)を送信します。
        /// </summary>
        /// <param name="sender">btLoad</param>
        /// <param name="e">EventArgs</param>
        private void btLoad_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            // An empty path and a missing file both give the same message.
            if (!IsValidFileName(bt))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E016"), this.Text, MsgBox.ERROR);
                return;
            }

            if (!ExistFile(bt))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E016"), this.Text, MsgBox.ERROR);
                return;
            }

            // The file can be deleted or locked between selection and sending, so readability is
            // checked again.
            if (!CanOpenFile(txtLoadFileName.Text))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E035"), this.Text, MsgBox.ERROR);
                return;
            }

            // The header is checked again for the same reason. The full structure check follows
            // later on the background worker.
            if (!IsValidFileHeader("Load"))
            {
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0004, this.Text, MsgBox.ERROR);
                return;
            }

            DialogResult dr = DialogResult.No;
            // When OPProperties.CPUMode is "01" an extra confirmation is shown, and a No answer
            // cancels the load.
            if (OPProperties.CPUMode == "01")
            {
                dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0017, this.Text, MSG_CPUMODE_CONFIRM);

                if (dr == DialogResult.No)
                    return;
            }

            dr = DialogResult.No;
            dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0005, this.Text, MSG_YESNO);
            if (dr == DialogResult.No)
                return;

            // Re-reads the header and compares it with what the panel shows, to catch a file
            // changed since it was picked.
            UpdateFileHeaderResult result = UpdateFileHeader(SlvGui.ReqPanel.Load);

            // When the file changed, the panel now shows the new values and nothing is sent.
            // Pressing Load again finds matching values, gets NoNeed and goes ahead.
            if (result == UpdateFileHeaderResult.Update)
            {
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0016, this.Text, MsgBox.INFORMATION);
            }
            else if (result == UpdateFileHeaderResult.FileNG)
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E035"), this.Text, MsgBox.ERROR);
            }
            else
            {
                // Only the NoNeed outcome locks the panel and starts the background file check.
                SetEnable(SlvGui.ReqPanel.Load, false);

                # region 内線設定情報読込要求送信
                LoadProc();
                #endregion
            }
        }

        /// <summary>
        /// Verifyパネルの[送信]ボタンクリック時の処理を行います。
        /// 必要な入力チェックを行い、内線設定情報読込データ照合要求(0xE3)を送信します。
        /// </summary>
        /// <param name="sender">btVerify</param>
        /// <param name="e">EventArgs</param>
        private void btVerify_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            // Same gate order as Load: name, existence, readability, then header zero fields.
            if (!IsValidFileName(bt))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E016"), this.Text, MsgBox.ERROR);
                return;
            }

            if (!ExistFile(bt))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E016"), this.Text, MsgBox.ERROR);
                return;
            }

            if (!CanOpenFile(txtVerifyFileName.Text))
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E035"), this.Text, MsgBox.ERROR);
                return;
            }

            if (!IsValidFileHeader("Verify"))
            {
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0004, this.Text, MsgBox.ERROR);
                return;
            }

            DialogResult dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0009, this.Text, MSG_YESNO);
            if (dr == DialogResult.No)
                return;

            // Verify uses the same changed-file check as Load, but without the CPU mode question.
            UpdateFileHeaderResult result = UpdateFileHeader(SlvGui.ReqPanel.Verify);

            if (result == UpdateFileHeaderResult.Update)
            {
                // A changed header makes any earlier verify result stale, so it is cleared before
                // the notice.
                lbResultVerify.Enabled = false;
                lklbVerifyLogFile.Text = "";
                lbVerifyResult.Text = "";
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0016, this.Text, MsgBox.INFORMATION);
            }
            else if (result == UpdateFileHeaderResult.FileNG)
            {
                lbResultVerify.Enabled = false;
                lklbVerifyLogFile.Text = "";
                lbVerifyResult.Text = "";
                MsgBox.MsgBoxShow(this, Message.GetMessage("E035"), this.Text, MsgBox.ERROR);
            }
            else
            {
                // Locks the Verify panel; the background check and VerifyCallback unlock it.
                SetEnable(SlvGui.ReqPanel.Verify, false);

                #region 内線設定情報読出データ照合要求送信
                VerifyProc();
                #endregion
            }
        }
        #endregion

        #region Load,Save,Verifyパネル内イベントメソッド
        /// <summary>
        /// Created in the constructor, not by the designer; it serves the file name boxes and the
        /// area name boxes.
        /// </summary>
        private ToolTip ttpFileName;

        /// <summary>
        /// ファイルパスをツールチップ表示
        /// </summary>
        /// <param name="sender">txtSaveFileName</param>
        /// <param name="e">EventArgs</param>
        private void txtSaveLoadVerifyFileName_MouseHover(object sender, EventArgs e)
        {
            // The box may be narrower than a long path, so the full text is put in the tooltip on
            // each hover.
            TextBox tb = (TextBox)sender;
            ttpFileName.SetToolTip(tb, tb.Text);
        }
        #endregion

        #region トゥールチップポップアップイベントハンドラ
        /// <summary>
        /// ツールチップポップアップイベント
        /// </summary>
        /// <param name="sender">toolTip1</param>
        /// <param name="e">PopupEventArgs</param>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // Both tooltips use this handler, so one global setting suppresses every popup of this
            // form.
            e.Cancel = !OPProperties.ToolTipActive;
        }
        #endregion

        #region メイン画面終了イベントハンドラ
        /// <summary>
        /// SLV処理中の終了抑止を行います。
        /// </summary>
        /// <param name="sender">SlvGui</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void SlvGui_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a request or its chained follow-up is outstanding, closing is refused with an
            // error message.
            if (SLVInProgress)
            {
                // SLV処理中は終了させない
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0019, this.Text, MsgBox.ERROR);
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// 内線設定情報ファイル名のリンクを開きます。
        /// </summary>
        /// <param name="sender">lkLVerifyLogFile</param>
        /// <param name="e">LinkLabelLinkClickedEventArgs</param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is the verify log path set by VerifyCallback on a mismatch.
            LinkLabel linklabel = (LinkLabel)sender;

            ProcessStartInfo psi = new ProcessStartInfo();
            // ErrorDialog lets the system report a file it cannot open. Any exception from
            // Process.Start is ignored.
            psi.ErrorDialog = true;
            psi.FileName = linklabel.Text;

            try
            {
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception)
            {
            }
        }

        #region プライベートメソッド
        /// <summary>
        /// プラグインメッセージ受信処理
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">args</param>
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
                switch (message)
                {
                    case MAT.Events.Plugin.PCPRO_REQUEST_SLV:
                        break;

                    default:
                        break;
                }
        }

        /// <summary>
        /// AreaコンボボックスにDataSetを紐付けます。
        /// </summary>
        private void InitAreaDataSet()
        {
            // Columns are AreaNo then AreaName. The ALL row stores the comma list built in the
            // constructor, so selecting it makes the area box show "1,2,3,4,80,81".
            dataSet1.OfficeData.Rows.Add(new object[] { allAreaMemberStr, MAT.Application.Properties.Resources.AREAALL });
            dataSet1.OfficeData.Rows.Add(new object[] { "1", MAT.Application.Properties.Resources.AREA0001 });
            dataSet1.OfficeData.Rows.Add(new object[] { "2", MAT.Application.Properties.Resources.AREA0002 });
            dataSet1.OfficeData.Rows.Add(new object[] { "3", MAT.Application.Properties.Resources.AREA0003 });
            dataSet1.OfficeData.Rows.Add(new object[] { "4", MAT.Application.Properties.Resources.AREA0004 });
            dataSet1.OfficeData.Rows.Add(new object[] { "80", MAT.Application.Properties.Resources.AREA0080 });
            dataSet1.OfficeData.Rows.Add(new object[] { "81", MAT.Application.Properties.Resources.AREA0081 });
            // Area 82 has its own row but is not part of the ALL list.
            dataSet1.OfficeData.Rows.Add(new object[] { "82", MAT.Application.Properties.Resources.AREA0082 });
            // The null AreaNo becomes DBNull. cbAreaName_SelectionChangeCommitted treats this row
            // as manual entry and unlocks the area number box.
            dataSet1.OfficeData.Rows.Add(new object[] { null, MAT.Application.Properties.Resources.AREAENTER });
        }

        /// <summary>
        /// 表示情報制御関数
        /// </summary>
        /// <param name="panel">表示するパネルを指定</param>
        private void ShowPanel(SlvGui.ReqPanel panel)
        {
            // The panel is parked on the menu tab page whichever page it came from, because
            // TabPages index 0 is tpSlvMenu.
            if (nowPagePanel != null)
            {
                // 現在フォーカスのあるパネルのフォーカスをリセットする為、タブページに配置を戻す
                nowPagePanel.Parent = tabControl1.TabPages[(int)ReqPanel.SlvMenu];
            }

            Control focusControl;

            // Picks the panel and the control that receives focus. For the menu, previousPanel
            // still holds the panel being left, so Load→Back focuses btMenuLoad and Verify→Back
            // focuses btMenuVerify.
            switch (panel)
            {
                case ReqPanel.SlvMenu:
                    nowPagePanel = plSlvMenu;
                    // 最後に発行した要求パネルが選択される様にする
                    if (previousPanel == ReqPanel.Load)
                    {
                        focusControl = btMenuLoad;
                    }
                    else if (previousPanel == ReqPanel.Verify)
                    {
                        focusControl = btMenuVerify;
                    }
                    else
                    {
                        focusControl = btMenuSave;
                    }
                    break;

                case ReqPanel.Save:
                    nowPagePanel = plSave;
                    focusControl = cbSaveAreaName;
                    break;

                case ReqPanel.Load:
                    nowPagePanel = plLoad;
                    focusControl = btLoadFileSelect;
                    break;

                case ReqPanel.Verify:
                    nowPagePanel = plVerify;
                    focusControl = btVerifyFileSelect;
                    break;

                default:
                    nowPagePanel = plSlvMenu;
                    focusControl = btMenuSave;
                    break;
            }

            // Recorded only after the focus choice above, because the menu case reads the old
            // value.
            previousPanel = panel;

            // The chosen panel is reparented onto the form itself at its top-left corner instead
            // of switching tabs.
            nowPagePanel.Parent = this;
            nowPagePanel.Location = new Point(0, 0);
            focusControl.Focus();
        }

        /// <summary>
        /// コントロール有効無効切り替え
        /// </summary>
        /// <param name="panel">変更を行うパネル名</param>
        /// <param name="enable">Enable = true , Disable = false</param>
        private void SetEnable(ReqPanel panel, bool enable)
        {
            // Called from another thread, it re-enters itself on the UI thread and returns, so the
            // loop below only ever runs on the UI thread.
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate()
                {
                    SetEnable(panel, enable);
                };
                this.Invoke(mi);
                return;
            }

            // Starts as a new, empty collection. For the menu panel, no case replaces it, and
            // nothing gets toggled.
            Control.ControlCollection cl = new Control.ControlCollection(this);

            switch (panel)
            {
                case SlvGui.ReqPanel.Save:
                    cl = plSave.Controls;
                    break;
                case SlvGui.ReqPanel.Load:
                    cl = plLoad.Controls;
                    break;
                case SlvGui.ReqPanel.Verify:
                    cl = plVerify.Controls;
                    break;
            }

            foreach (Object o in cl)
            {
                // The exact type is compared, so plain Labels keep their state, but
                // lklbVerifyLogFile, a LinkLabel, is enabled and disabled with the inputs.
                if (o.GetType() != typeof(Label))
                    ((Control)o).Enabled = enable;
            }
        }

        /// <summary>
        /// 内線設定情報集信リクエスト処理
        /// </summary>
        private void SaveProc()
        {
            SLVREQUEST req = new SLVREQUEST(RequestType.Save);
            #region 中断用データ
            // Keeps the request ID of the request in flight under the cancel field.
            ReqIDForCancel = req.RequestID;
            #endregion

            string[] AreaArray = new string[0];
            // The ALL value "1,2,3,4,80,81" splits into six numbers, each added with 0xc0. A
            // single area gives one entry. IsValidOfdAreaNum has already ensured the text
            // converts.
            AreaArray = txtSaveAreaNum.Text.Split(',');

            foreach (string areaNum in AreaArray)
            {
                req.AddtoList(0xc0, Convert.ToInt32(areaNum));
            }

            // UTF-8 bytes of the office name, at most 32 after validation. An empty name gives an
            // empty array.
            req.OfficeName = Enc.GetBytes(txtSaveOfficeName.Text);
            req.FileName = (txtSaveFileName.Text);

            // Set before posting so the form refuses to close until SaveCallback clears it.
            SLVInProgress = true;
            SendRequest(req, new CallBack(SaveCallback));
        }

        /// <summary>
        /// エリア番号文字列をエリア番号リストに変換します。
        /// </summary>
        /// <param name="areanum">エリア番号文字列</param>
        /// <returns>エリア番号リスト</returns>
        private System.Collections.ArrayList ConvertAreaNum(string areanum)
        {
            System.Collections.ArrayList retarr = new System.Collections.ArrayList();

            if (areanum.Equals(allAreaMemberStr))
            {
                retarr.AddRange(allAreaMember);
            }
            else
            {
                retarr.Add(Convert.ToInt16(areanum));
            }

            return retarr;
        }

        /// <summary>
        /// 概要情報クリア処理
        /// </summary>
        /// <param name="funcName">Load,Verify</param>
        private void ClearTextBox(string funcName)
        {
            // Any name other than "Load" clears the Verify panel.
            if (funcName.Equals("Load"))
            {
                txtLoadDate.Text = txtLoadOfficeName.Text = txtLoadAreaNum.Text = "";
                // "-" is the same placeholder GetFileHeader shows when no area name matches.
                txtLoadAreaName.Text = "-";
            }
            else
            {
                txtVerifyDate.Text = txtVerifyOfficeName.Text = txtVerifyAreaNum.Text = "";
                txtVerifyAreaName.Text = "-";
            }
        }

        /// <summary>
        /// 内線設定情報ファイルの情報参照メソッド
        /// </summary>
        /// <param name="btName">呼出もとボタン名</param>
        private void GetFileHeader(string btName)
        {
            TextBox tbFileName, tbDate, tbOffice, tbAreaNum, tbAreaName;

            // Load's select button fills the Load boxes; any other name fills the Verify boxes.
            if (btName.Equals(btLoadFileSelect.Name))
            {
                tbFileName = txtLoadFileName;
                tbDate = txtLoadDate;
                tbOffice = txtLoadOfficeName;
                tbAreaNum = txtLoadAreaNum;
                tbAreaName = txtLoadAreaName;
            }
            else
            {
                tbFileName = txtVerifyFileName;
                tbDate = txtVerifyDate;
                tbOffice = txtVerifyOfficeName;
                tbAreaNum = txtVerifyAreaNum;
                tbAreaName = txtVerifyAreaName;
            }

            try
            {
                // Header layout as read here: bytes 0–2 zero, 3–34 office name, 35 zero, 36–55
                // date, 56–58 zero, 59 area count, and from 60 one 7-byte entry per area (1-byte
                // area number, then a 6-byte data length). IsValidFileHeader has already required
                // at least 64 bytes, so every field below the area table is present.
                using (FileStream fs = new FileStream(tbFileName.Text, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[DATE_LENGTH];
                    fs.Seek(DATE_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    // The 20 date bytes are decoded as UTF-8 and shown as they are.
                    tbDate.Text = Enc.GetString(buff);

                    buff = new byte[OFFICE_LENGTH];
                    fs.Seek(OFFICE_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    // Zero padding of the office name is kept here as part of the text.
                    tbOffice.Text = Enc.GetString(buff);

                    buff = new byte[NUM_OF_AREA_LENGTH];
                    fs.Seek(NUM_OF_AREA_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);

                    // One unsigned byte, so between 0 and 255 areas are listed.
                    byte numOfArea = buff[0];

                    StringBuilder sb = new StringBuilder();

                    int j = 0;
                    buff = new byte[AREANO_LENGTH];
                    for (j = 0; j < numOfArea; j++)
                    {
                        // Entry j starts at 60 + 7·j, so with three areas the numbers are read
                        // from offsets 60, 67 and 74.
                        fs.Seek(FIRST_AREA_NO_POSITION + ((AREANO_LENGTH + AREA_DATA_LENGTH) * j), SeekOrigin.Begin);
                        fs.Read(buff, 0, buff.Length);
                        // Each area number is written in decimal with a trailing comma; areas 1, 2
                        // and 80 give "1,2,80,".
                        sb.Append(buff[0].ToString());
                        sb.Append(",");
                    }

                    // Drops the last comma. With an area count of 0 the builder is empty, Remove
                    // throws, and the catch clears every field.
                    sb.Remove(sb.Length - 1, 1);

                    tbAreaNum.Text = sb.ToString();

                    // The comma list is looked up as an AreaNo value. "3" finds the area 3 row,
                    // "1,2,3,4,80,81" finds the ALL row, and a list such as "1,2" matches no row
                    // and shows "-".
                    DataRow[] rows = dataSet1.OfficeData.Select("AreaNo='" + tbAreaNum.Text + "'");
                    if (0 < rows.Length)
                    {
                        tbAreaName.Text = rows[0]["AreaName"] as string;
                    }
                    else
                    {
                        tbAreaName.Text = "-";
                    }
                }
            }
            catch
            {
                // Any read or lookup failure blanks the fields instead of showing partial data.
                tbDate.Text =
                    tbOffice.Text =
                    tbAreaNum.Text = "";
                tbAreaName.Text = "-";
            }
        }

        /// <summary>
        /// 内線設定情報ファイル内情報参照メソッド
        /// </summary>
        /// <param name="rp">対象パネル</param>
        /// <returns>更新/非更新/ファイル不正</returns>
        private UpdateFileHeaderResult UpdateFileHeader(ReqPanel rp)
        {
            string fileName = string.Empty;
            string verifyDate = string.Empty;
            string verifyOfficeName = string.Empty;
            string verifyAreaNum = string.Empty;
            string verifyAreaName = string.Empty;


            // NoNeed is the default; the caller reads it as "header unchanged, go ahead and send".
            UpdateFileHeaderResult returnValue = UpdateFileHeaderResult.NoNeed;

            if (rp == ReqPanel.Load)
            {
                fileName = txtLoadFileName.Text;
            }
            else if (rp == ReqPanel.Verify)
            {
                fileName = txtVerifyFileName.Text;
            }
            else
            {
                // Only Load and Verify have header fields to compare.
                return returnValue;
            }

            // An empty path also counts as unchanged; the caller's earlier checks already reject
            // it.
            if (fileName.Length == 0)
            {
                return returnValue;
            }

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[DATE_LENGTH];
                    fs.Seek(DATE_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    verifyDate = Enc.GetString(buff);

                    buff = new byte[OFFICE_LENGTH];
                    fs.Seek(OFFICE_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    verifyOfficeName = Enc.GetString(buff);
                    // Zero padding bytes are removed from the name before it is compared and
                    // shown.
                    verifyOfficeName = verifyOfficeName.Replace("\0", "");

                    buff = new byte[NUM_OF_AREA_LENGTH];
                    fs.Seek(NUM_OF_AREA_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);

                    byte numOfArea = buff[0];

                    StringBuilder sb = new StringBuilder();

                    int j = 0;
                    buff = new byte[AREANO_LENGTH];
                    for (j = 0; j < numOfArea; j++)
                    {
                        fs.Seek(FIRST_AREA_NO_POSITION + ((AREANO_LENGTH + AREA_DATA_LENGTH) * j), SeekOrigin.Begin);
                        fs.Read(buff, 0, buff.Length);
                        sb.Append(buff[0].ToString());
                        sb.Append(",");
                    }

                    // As in GetFileHeader, an area count of 0 makes this Remove throw, which leads
                    // to the FileNG path.
                    sb.Remove(sb.Length - 1, 1);
                    verifyAreaNum = sb.ToString();

                    DataRow[] rows = dataSet1.OfficeData.Select("AreaNo='" + verifyAreaNum + "'");
                    if (0 < rows.Length)
                    {
                        verifyAreaName = rows[0]["AreaName"] as string;
                    }
                    else
                    {
                        verifyAreaName = "-";
                    }
                }
            }
            catch
            {
                // On any failure the panel is blanked and FileNG returned; the caller shows an
                // error and sends nothing.
                verifyAreaNum = verifyAreaName = verifyOfficeName = verifyDate = "";
                returnValue = UpdateFileHeaderResult.FileNG;

                if (rp == ReqPanel.Load)
                {
                    txtLoadDate.Text = verifyDate;
                    txtLoadOfficeName.Text = verifyOfficeName;
                    txtLoadAreaNum.Text = verifyAreaNum;
                    txtLoadAreaName.Text = verifyAreaName;
                }
                else if (rp == ReqPanel.Verify)
                {
                    txtVerifyDate.Text = verifyDate;
                    txtVerifyOfficeName.Text = verifyOfficeName;
                    txtVerifyAreaNum.Text = verifyAreaNum;
                    txtVerifyAreaName.Text = verifyAreaName;
                }

                return returnValue;
            }

            // Each field that differs from the fresh value is overwritten and marks the result
            // Update. Only when all four match does NoNeed come back.
            if (rp == ReqPanel.Load)
            {
                if (!txtLoadDate.Text.Equals(verifyDate))
                {
                    txtLoadDate.Text = verifyDate;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtLoadOfficeName.Text.Equals(verifyOfficeName))
                {
                    txtLoadOfficeName.Text = verifyOfficeName;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtLoadAreaNum.Text.Equals(verifyAreaNum))
                {
                    txtLoadAreaNum.Text = verifyAreaNum;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtLoadAreaName.Text.Equals(verifyAreaName))
                {
                    txtLoadAreaName.Text = verifyAreaName;
                    returnValue = UpdateFileHeaderResult.Update;
                }
            }
            else if (rp == ReqPanel.Verify)
            {
                if (!txtVerifyDate.Text.Equals(verifyDate))
                {
                    txtVerifyDate.Text = verifyDate;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtVerifyOfficeName.Text.Equals(verifyOfficeName))
                {
                    txtVerifyOfficeName.Text = verifyOfficeName;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtVerifyAreaNum.Text.Equals(verifyAreaNum))
                {
                    txtVerifyAreaNum.Text = verifyAreaNum;
                    returnValue = UpdateFileHeaderResult.Update;
                }
                if (!txtVerifyAreaName.Text.Equals(verifyAreaName))
                {
                    txtVerifyAreaName.Text = verifyAreaName;
                    returnValue = UpdateFileHeaderResult.Update;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 内線設定情報読込リクエスト処理
        /// </summary>
        private void LoadProc()
        {
            //ファイルチェック中フォーム表示
            frmChkOfd = new FmChkOfdGui();
            // A progress form is shown without blocking; the worker's completion handler closes
            // it.
            frmChkOfd.Show();
            // The worker gets the button and the file name box. It reads only their names, and its
            // result hands the box back.
            object[] arg = new object[]
            {
                btLoad,
                txtLoadFileName
            };
            // RunWorkerAsync throws while the worker is busy. The caller has already disabled the
            // panel, so the Load button cannot start it a second time.
            backgroundWorker1.RunWorkerAsync(arg);
        }

        /// <summary>
        /// 内線設定情報読出データ照合リクエスト処理
        /// </summary>
        private void VerifyProc()
        {
            // Resets the result area before a new comparison starts.
            lbResultVerify.Enabled = false;
            lbVerifyResult.ForeColor = SystemColors.WindowText;
            lbVerifyResult.Text = "";
            lklbVerifyLogFile.Text = "";

            //ファイルチェック中フォーム表示
            frmChkOfd = new FmChkOfdGui();
            frmChkOfd.Show();
            object[] arg = new object[]
            {
                btVerify,
                txtVerifyFileName
            };
            // Verify shares the same worker as Load; the text box in the argument tells the
            // completion handler which request to build.
            backgroundWorker1.RunWorkerAsync(arg);
        }

        /// <summary>
        /// ファイルチェック処理
        /// </summary>
        /// <param name="sender">acgWorker1</param>
        /// <param name="e">処理チェックを行うファイル名と処理ボタン</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg = (object[])e.Argument;
            object[] ret = new object[2];

            // Stays false if the check below throws, though the handler itself has no catch.
            ret[0] = false;

            string btName = ((Button)arg[0]).Name;
            string tbName = ((TextBox)arg[1]).Name;

            // Runs the header check and the area end-mark scan off the UI thread.
            ret[0] = IsValidFileFormat(btName, tbName);

            // The text box travels back so the completion handler can tell Load from Verify by its
            // name.
            ret[1] = (TextBox)arg[1];
            e.Result = ret;
        }

        /// <summary>
        /// バックグラウンド処理完了後処理
        /// </summary>
        /// <param name="sender">backgroundWorker1</param>
        /// <param name="e">ファイルチェック結果</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes the progress form and repaints before any message box or request follows.
            frmChkOfd.Close();
            Refresh();

            object[] result = (object[])e.Result;
            bool fileCheckOk = (bool)result[0];
            TextBox tb = (TextBox)result[1];
            string filePath = tb.Text;

            if (fileCheckOk)
            {
                CArgs args = new CArgs();
                // The box name decides the request. Load's box builds a Load request; any other
                // box builds a Verify request.
                if (txtLoadFileName.Name.Equals(tb.Name))
                {
                    // Without a connected account the request is not built, and the panel is
                    // unlocked again.
                    if ("".Equals(OPProperties.ConnectAccount))
                    {
                        // 発信者情報保管ファイルにPBX接続時に設定する発信者番号が設定されていない場合
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, MsgBox.ERROR);
                        SetEnable(SlvGui.ReqPanel.Load, true);
                        return;
                    }

                    // リクエストデータオブジェクト作成
                    SLVREQUEST req = new SLVREQUEST(RequestType.Load);
                    #region 中断用データ
                    ReqIDForCancel = req.RequestID;
                    #endregion

                    // Only the file path is sent; the header values shown on the panel are not
                    // part of the request.
                    req.FileName = (txtLoadFileName.Text);
                    SendRequest(req, new CallBack(LoadCallback));
                }
                else
                {
                    if ("".Equals(OPProperties.ConnectAccount))
                    {
                        // 発信者情報保管ファイルにPBX接続時に設定する発信者番号が設定されていない場合
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, MsgBox.ERROR);
                        SetEnable(SlvGui.ReqPanel.Verify, true);
                        return;
                    }

                    // リクエストデータオブジェクト作成
                    SLVREQUEST req = new SLVREQUEST(RequestType.Verify);
                    #region 中断用データ
                    ReqIDForCancel = req.RequestID;
                    #endregion

                    req.FileName = (txtVerifyFileName.Text);
                    // The comparison log goes to the pbxfiles folder under the application path,
                    // named after the account with "-Verify.log". VerifyCallback shows it as a
                    // link on a mismatch.
                    req.VerifyLogFileName = OPProperties.AppFullPath + @"\pbxfiles\" + OPProperties.ConnectAccount + @"-Verify.log";

                    // Creates the log folder when missing. A failure here is ignored and the
                    // request is still sent.
                    if (!System.IO.Directory.Exists(OPProperties.AppFullPath + @"\pbxfiles"))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(OPProperties.AppFullPath + @"\pbxfiles");
                        }
                        catch
                        {
                        }
                    }
                    SendRequest(req, new CallBack(VerifyCallback));
                }
                // Set only after one of the requests was posted; the matching callback clears it.
                SLVInProgress = true;
                return;
            }

            // A failed file check shows a panel-specific error and unlocks that panel.
            // SLVInProgress was never set on this path.
            if (txtLoadFileName.Name.Equals(tb.Name))
            {
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0005, this.Text, MsgBox.ERROR);
                SetEnable(SlvGui.ReqPanel.Load, true);
            }
            else if (txtVerifyFileName.Name.Equals(tb.Name))
            {
                MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0011, this.Text, MsgBox.ERROR);
                SetEnable(SlvGui.ReqPanel.Verify, true);
            }
        }

        #region 入力チェック
        /// <summary>
        /// 送受信対象エリア番号の検証処理
        /// </summary>
        /// <returns>true/false</returns>
        private bool IsValidOfdAreaNum()
        {
            // An empty area box fails without turning red; focus moves there so the user can type.
            if (string.IsNullOrEmpty(txtSaveAreaNum.Text))
            {
                txtSaveAreaNum.Focus();
                txtSaveAreaNum.Select(0, 0);
                txtSaveAreaNum.ForeColor = SystemColors.WindowText;
                return false;
            }

            // The ALL value is a comma list, so it skips the numeric and range checks. The "enter"
            // row's SelectedValue is DBNull, which never equals the list, so typed values are
            // always checked.
            if (!cbSaveAreaName.SelectedValue.Equals(allAreaMemberStr))
            {
                if (!StringCheck.CheckNumString(txtSaveAreaNum.Text))
                {
                    txtSaveAreaNum.Focus();
                    txtSaveAreaNum.Select(0, 0);
                    txtSaveAreaNum.ForeColor = System.Drawing.Color.Red;
                    return false;
                }

                int areaNum = Convert.ToInt32(txtSaveAreaNum.Text);
                // Accepts 1 through 255 only. "0" and "300" both turn the box red and fail.
                if (areaNum < 1 || 255 < areaNum)
                {
                    txtSaveAreaNum.Focus();
                    txtSaveAreaNum.Select(0, 0);
                    txtSaveAreaNum.ForeColor = System.Drawing.Color.Red;
                    return false;
                }
            }
            // Passing input gets its normal colour back after an earlier red mark.
            txtSaveAreaNum.ForeColor = SystemColors.WindowText;
            return true;
        }

        /// <summary>
        /// 事業所名称の検証処理
        /// </summary>
        /// <returns>true/false</returns>
        private bool IsValidOfficeName()
        {

            // The office name may be empty; SaveProc then sends an empty byte array.
            if (string.IsNullOrEmpty(txtSaveOfficeName.Text))
            {
                txtSaveOfficeName.ForeColor = SystemColors.WindowText;
                return true;
            }

            int byteCount = Enc.GetByteCount(txtSaveOfficeName.Text);
            // Same 32-byte UTF-8 limit as the KeyPress filter; this catches pasted text.
            if (byteCount > OFFICE_LENGTH)
            {
                txtSaveOfficeName.Focus();
                txtSaveOfficeName.Select(0, 0);
                txtSaveOfficeName.ForeColor = Color.Red;
                return false;
            }

            txtSaveOfficeName.ForeColor = SystemColors.WindowText;
            return true;
        }
        /// <summary>
        /// ファイル名の検証処理
        /// </summary>
        /// <param name="bt">メニュー</param>
        /// <returns>true/false</returns>
        private bool IsValidFileName(Button bt)
        {
            // Maps the button to its file box. Any button other than btSave or btLoad is treated
            // as Verify.
            TextBox tb;
            if (bt.Equals(btSave))
            {
                tb = txtSaveFileName;
            }
            else if (bt.Equals(btLoad))
            {
                tb = txtLoadFileName;
            }
            else
            {
                tb = txtVerifyFileName;
            }

            // An empty box gets focus but keeps its colour.
            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Focus();
                tb.Select(0, 0);
                return false;
            }

            tb.ForeColor = SystemColors.WindowText;

            return true;
        }

        /// <summary>
        /// ファイルヘッダのゼロ入力項目のチェック処理
        /// </summary>
        /// <param name="funcName">Verify,Load</param>
        private bool IsValidFileHeader(string funcName)
        {
            TextBox tb;
            if (funcName.Equals("Load"))
            {
                tb = txtLoadFileName;
            }
            else
            {
                tb = txtVerifyFileName;
            }

            //ファイルヘッダチェック対応
            try
            {
                using (FileStream fs = new FileStream(tb.Text, FileMode.Open, FileAccess.Read))
                {
                    // Anything shorter than the 64-byte header fails before any field is read.
                    if (fs.Length < FILE_HEADER_BYTES)
                    {
                        return false;
                    }

                    // The three fields that must hold only zero bytes are offsets 0–2, 35 and
                    // 56–58, the gaps around the office name and the date. Any non-zero byte
                    // rejects the file.
                    byte[] buff = new byte[ZERO_1ST_LENGTH];
                    fs.Seek(ZERO_1ST_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    if (!IsAllZero(buff))
                    {
                        return false;
                    }

                    buff = new byte[ZERO_2ND_LENGTH];
                    fs.Seek(ZERO_2ND_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    if (!IsAllZero(buff))
                    {
                        return false;
                    }

                    buff = new byte[ZERO_3RD_LENGTH];
                    fs.Seek(ZERO_3RD_POSITION, SeekOrigin.Begin);
                    fs.Read(buff, 0, buff.Length);
                    if (!IsAllZero(buff))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // Open or read errors count as an invalid header.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイルパス存在チェックメソッド
        /// </summary>
        /// <param name="bt">呼出もとボタン名</param>
        private bool ExistFile(Button bt)
        {
            TextBox tb;
            if (bt.Equals(btSave))
            {
                tb = txtSaveFileName;
            }
            else if (bt.Equals(btLoad))
            {
                tb = txtLoadFileName;
            }
            else
            {
                tb = txtVerifyFileName;
            }

            // Only existence is tested; readability is checked separately by CanOpenFile.
            if (System.IO.File.Exists(tb.Text))
            {
                tb.ForeColor = SystemColors.WindowText;
                return true;
            }
            else
            {
                tb.Focus();
                tb.Select(0, 0);
                return false;
            }
        }

        /// <summary>
        /// 操作権限チェックメソッド
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>true:可能, false:不可</returns>
        private bool CanOpenFile(string filePath)
        {
            bool result = false;
            try
            {
                // Opens the file for reading and closes it right away. Any exception, such as a
                // missing file or denied access, gives false.
                using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                {
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// byte配列内のデータの内容がすべて0x00かチェックするメソッド
        /// </summary>
        /// <param name="buff">チェック対象のバッファー</param>
        private static bool IsAllZero(byte[] buff)
        {
            // Returns true for an empty array and stops at the first non-zero byte.
            foreach (byte b in buff)
            {
                if (b != 0x00)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ファイルチェック
        /// </summary>
        /// <param name="btName">ボタン名</param>
        /// <param name="file">ファイルパス</param>
        /// <returns>有効/無効</returns>
        private bool IsValidFileFormat(string btName, string file)
        {
            TextBox tbFileName;
            string funcName;
            bool PassCheck = false;

            if (btName.Equals(btLoad.Name))
            {
                tbFileName = txtLoadFileName;
                funcName = "Load";
            }
            else
            {
                tbFileName = txtVerifyFileName;
                funcName = "Verify";
            }

            // Starts from the header check result; the scan below can only lower it, so a bad
            // header still gives false even though the areas are read.
            PassCheck = IsValidFileHeader(funcName);

            try
            {
                using (FileStream fs = new FileStream(tbFileName.Text, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[NUM_OF_AREA_LENGTH];
                    fs.Seek(NUM_OF_AREA_POSITION, SeekOrigin.Begin);
                    // After reading the count at offset 59 the stream sits at 60, so the area
                    // entries are then read one after another without seeking.
                    fs.Read(buff, 0, buff.Length);

                    //エリア数ゲット
                    byte numOfArea = buff[0];

                    //エリアデータ数分の配列を確保
                    byte[] areaNo = new byte[numOfArea];
                    // One slot per area for its number and its data length; an area count of 0
                    // leaves both empty and skips both loops.
                    UInt64[] areaInfoLen = new UInt64[numOfArea];

                    //配列にエリア番号、エリア情報データ長を格納
                    for (int i = 0; i < numOfArea; i++)
                    {
                        //エリア番号ゲット
                        buff = new byte[AREANO_LENGTH];
                        fs.Read(buff, 0, buff.Length);
                        areaNo[i] = buff[0];

                        //エリア情報データ長ゲット
                        buff = new byte[AREA_DATA_LENGTH];
                        fs.Read(buff, 0, buff.Length);
                        // Turns the 6-byte length field into a number. After the loop the stream
                        // sits just past the table, at 60 + 7·count.
                        areaInfoLen[i] = ByteArrayToUlong(buff);
                    }

                    //エリアデータ毎に終端マークを確認
                    for (int i = 0; i < numOfArea; i++)
                    {
                        //エリア情報データ長が0x7FFFFFFFFFFFFFFFより大きい場合、オーバーフローが発生する場合があるので分割
                        if (areaInfoLen[i] > 0x7FFFFFFFFFFFFFFF)
                        {
                            //コメント領域分飛ばす
                            fs.Seek(AREA_COMMENT_LENGTH, SeekOrigin.Current);

                            // A single Seek takes an Int64, so a larger length is skipped in two
                            // steps: Int64.MaxValue, then the remainder.
                            fs.Seek(Int64.MaxValue, SeekOrigin.Current);

                            Int64 cast;//次のSeekの第1引数用に型を用意

                            // Decimal holds the full ulong, so the subtraction cannot overflow
                            // before the remainder is turned back into an Int64.
                            Decimal diffNum = new System.Decimal(areaInfoLen[i]);
                            diffNum -= new System.Decimal(Int64.MaxValue);
                            cast = Convert.ToInt64(diffNum);

                            //残りのデータ長分とばす
                            fs.Seek(cast, SeekOrigin.Current);
                        }
                        else
                        {
                            //コメント領域とデータ長分飛ばす
                            fs.Seek(AREA_COMMENT_LENGTH + (Int64)areaInfoLen[i], SeekOrigin.Current);
                        }

                        //終端マーク　0xff 0xff 0xff 0x00 0x00
                        //読込不足時に終端マークと一致しない値で初期化
                        buff = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55 };
                        // A short read near the end of the file leaves part of the preset pattern
                        // in place, which cannot match the end mark.
                        fs.Read(buff, 0, buff.Length);

                        //終端マークのパターン違いチェック
                        for (int j = 0; j < ENDMARK_LENGTH; j++)
                        {
                            // Any differing byte in any area clears the result; later areas are
                            // still scanned, but the result stays false.
                            if (END_MARK[j] != buff[j])
                            {
                                PassCheck = false;
                            }
                        }

                    }
                }
            }
            catch
            {
                // Any seek or read error also fails the check.
                PassCheck = false;
            }

            return PassCheck;
        }

        /// <summary>
        /// byte型配列をulong型に変換
        /// </summary>
        /// <param name="data">変換対象データ</param>
        /// <returns>ulong値</returns>
        private ulong ByteArrayToUlong(byte[] data)
        {
            // The 6-byte field is padded to 8 with zero bytes at the end. The caller's array is
            // unchanged because Resize makes a new one, and a longer input would be cut to 8.
            if (data.Length != 8)
            {
                System.Array.Resize(ref data, 8);
            }
            // BitConverter uses the machine's byte order. On little-endian hardware the first byte
            // is the lowest, so {0x10,0,0,0,0,0} gives 16 and {0x00,0x01,0,0,0,0} gives 256.
            return BitConverter.ToUInt64(data, 0);
        }

        /// <summary>
        /// プラグインのメニューよりクリックされ、メニュー画面初期表示に遷移します。
        /// </summary>
        private void FormInitial()
        {
            // Brings the whole form back to its starting state: the menu panel, every field empty,
            // and the back buttons enabled.
            SLVInProgress = false;

            ShowPanel(SlvGui.ReqPanel.SlvMenu);

            // The combo is empty until InitAreaDataSet has run, so index 0 is only set when rows
            // exist.
            if (0 != cbSaveAreaName.Items.Count)
            {
                cbSaveAreaName.SelectedIndex = 0;
                txtSaveAreaNum.Text = cbSaveAreaName.SelectedValue.ToString();
            }
            txtSaveAreaNum.ReadOnly = true;
            txtSaveOfficeName.Text = "";
            txtSaveFileName.Text = "";
            txtSaveAreaNum.ForeColor = SystemColors.WindowText;
            txtSaveFileName.ForeColor = SystemColors.WindowText;
            btSaveBack.Enabled = true;

            txtLoadFileName.Text = "";
            txtLoadFileName.ForeColor = SystemColors.WindowText;
            txtLoadDate.Text = "";
            txtLoadOfficeName.Text = "";
            txtLoadAreaName.Text = "";
            txtLoadAreaNum.Text = "";
            btLoadBack.Enabled = true;

            txtVerifyFileName.Text = "";
            txtVerifyFileName.ForeColor = SystemColors.WindowText;
            txtVerifyDate.Text = "";
            txtVerifyOfficeName.Text = "";
            txtVerifyAreaName.Text = "";
            txtVerifyAreaNum.Text = "";
            lbVerifyResult.Text = "";
            lklbVerifyLogFile.Text = "";
            btVerifyBack.Enabled = true;
        }

        /// <summary>
        /// 要求を送信する場合の処理を行います。
        /// </summary>
        /// <param name="reqobj">IReqIdentiを継承したリクエストパケットオブジェクト</param>
        /// <param name="callback">コールバック</param>
        private void SendRequest(IReqIdenti reqobj, CallBack callback)
        {
            CArgs args = new CArgs();
            // The request goes to the parent as two in-arguments: the PAM.SLV tag followed by the
            // request object.
            args.SetInArguments(new object[] { PAM.SLV, reqobj });
            // Posted with the PLUGM_SEND message; the parent later calls the given callback with
            // the request in args.Out[0].
            PostMessage(PLUGM_SEND, args, new CallBack(callback));
        }

        /// <summary>
        /// SAVEリクエストの結果を受けるコールバックメソッド
        /// </summary>
        /// <param name="args"></param>
        private void SaveCallback(CArgs args)
        {
            // The error code comes from the request object the parent returns as the first
            // out-argument.
            int errCode = ((IReqIdenti)args.Out[0]).ErrCode;

            #region 転送終了メッセージ
            try
            {
                string message;
                int msgStyle;
                switch (errCode)
                {
                    // 0x1000 is success and 0x1002 is cancel, as the case comments mark. Every
                    // other code maps to a fixed error text, and an unlisted code uses the default
                    // one.
                    case 0x1000:    // 正常終了
                        message = MAT.Application.Properties.Resources.M0002;
                        msgStyle = MsgBox.INFORMATION;
                        break;

                    case 0x1002:    // リクエストキャンセル
                        message = Message.GetMessage("M009");
                        msgStyle = MsgBox.INFORMATION;
                        break;

                    case 0x107f:
                        message = MAT.Application.Properties.Resources.E0001;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1015:
                        message = MAT.Application.Properties.Resources.E0002;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1080:
                        message = MAT.Application.Properties.Resources.E0021;
                        msgStyle = MsgBox.ERROR;
                        break;

                    default:
                        message = MAT.Application.Properties.Resources.E0003;
                        msgStyle = MsgBox.ERROR;
                        break;
                }

                MsgBox.MsgBoxShow(this, message, this.Text, msgStyle);
                // The Save panel is unlocked after the message box is closed.
                SetEnable(SlvGui.ReqPanel.Save, true);
            }
            catch
            {
            }
            #endregion

            // Cleared outside the try so the form can close again even if the message code fails.
            SLVInProgress = false;
        }

        /// <summary>
        /// LOADリクエストの結果を受けるコールバックメソッド
        /// </summary>
        /// <param name="args"></param>
        private void LoadCallback(CArgs args)
        {
            int errCode = ((IReqIdenti)args.Out[0]).ErrCode;

            #region 転送終了メッセージ
            try
            {
                string message;

                if (errCode == 0x1000)
                {
                    bool normalAreaExist = false;
                    bool allAreaExist = false;

                    // The area list comes from the header values shown on the Load panel, not from
                    // the reply.
                    List<string> areaNumber = GetAreaNumber();
                    foreach (string areaStr in areaNumber)
                    {
                        // Any area other than 81 or 82 counts as normal and ends the scan. "1,2"
                        // and "80" are normal; "81,82" only sets allAreaExist; "82" alone or an
                        // empty list sets neither.
                        if (!areaStr.Equals("81") && !areaStr.Equals("82"))
                        {
                            normalAreaExist = true;
                            allAreaExist = true;
                            break;
                        }
                        else
                        {
                            if (areaStr.Equals("81")) allAreaExist = true;
                        }
                    }

                    if (normalAreaExist)
                    {
                        LISTREQUEST req = new LISTREQUEST();
                        req.AddtoList(CMD_SAIF, "@BK", "", "");
                        // With a normal area, a backup command "@BK" is posted first.
                        // SLVInProgress stays true, and BackupSysDatCallback carries on from
                        // there.
                        SendRequest(req, new CallBack(BackupSysDatCallback));
                    }
                    else
                    {
                        if (allAreaExist)
                        {
                            // With only area 81 (maybe with 82), the backup is skipped and the
                            // user is asked directly whether to send the reset command "!+".
                            if (MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0019, this.Text, MSG_YESNO) == DialogResult.Yes)
                            {
                                LISTREQUEST req = new LISTREQUEST();
                                req.AddtoList(CMD_SAIF, "!+", "");
                                SendRequest(req, new CallBack(SystemResetCallback));
                                // Returning keeps the panel locked and the busy flag set until
                                // SystemResetCallback runs.
                                return;
                            }
                            else
                            {
                                SetEnable(SlvGui.ReqPanel.Load, true);
                                SLVInProgress = false;
                            }
                        }
                        else
                        {
                            // With neither kind of area, an information message ends the load and
                            // unlocks the panel.
                            MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0018, this.Text, MsgBox.INFORMATION);
                            SetEnable(SlvGui.ReqPanel.Load, true);
                            SLVInProgress = false;
                        }
                    }
                }
                else
                {
                    try
                    {
                        int msgStyle = 0;

                        switch (errCode)
                        {
                            case 0x1002:    // リクエストキャンセル
                                message = Message.GetMessage("M009");
                                msgStyle = MsgBox.INFORMATION;
                                break;

                            // These three codes are written in decimal, unlike the hex codes
                            // around them; each picks its own error text.
                            case 120:
                                message = MAT.Application.Properties.Resources.E0020;
                                msgStyle = MsgBox.ERROR;
                                break;

                            case 121:
                                message = MAT.Application.Properties.Resources.E0007;
                                msgStyle = MsgBox.ERROR;
                                break;

                            case 122:
                                message = MAT.Application.Properties.Resources.E0006;
                                msgStyle = MsgBox.ERROR;
                                break;

                            case 0x107f:
                                message = MAT.Application.Properties.Resources.E0013;
                                msgStyle = MsgBox.ERROR;
                                break;

                            case 0x1015:
                                message = MAT.Application.Properties.Resources.E0015;
                                msgStyle = MsgBox.ERROR;
                                break;

                            case 0x1013:
                                message = MAT.Application.Properties.Resources.E0005;
                                msgStyle = MsgBox.ERROR;
                                break;

                            default:
                                message = MAT.Application.Properties.Resources.E0008;
                                msgStyle = MsgBox.ERROR;
                                break;
                        }

                        MsgBox.MsgBoxShow(this, message, this.Text, msgStyle);
                        SetEnable(SlvGui.ReqPanel.Load, true);
                    }
                    catch
                    {
                    }
                    // Cleared after the message on every non-success path, even if showing it
                    // failed.
                    SLVInProgress = false;
                }
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// VERIFYリクエストの結果を受けるコールバックメソッド
        /// </summary>
        /// <param name="args"></param>
        private void VerifyCallback(CArgs args)
        {
            int errCode = ((IReqIdenti)args.Out[0]).ErrCode;

            #region 転送終了メッセージ
            try
            {
                string message;
                int msgStyle;

                switch (errCode)
                {
                    case 0x1000:
                        message = MAT.Application.Properties.Resources.M0010;
                        msgStyle = MsgBox.INFORMATION;
                        // The result label is updated on the UI thread in either case. Success
                        // shows the message in normal colour and no log link.
                        if (this.InvokeRequired)
                        {
                            MethodInvoker mi = delegate()
                            {
                                lbResultVerify.Enabled = true;
                                lbVerifyResult.ForeColor = System.Drawing.SystemColors.ControlText;
                                lbVerifyResult.Text = message;
                                lklbVerifyLogFile.Text = "";
                            };
                            this.Invoke(mi);
                        }
                        else
                        {
                            lbResultVerify.Enabled = true;
                            lbVerifyResult.ForeColor = System.Drawing.SystemColors.ControlText;
                            lbVerifyResult.Text = message;
                            lklbVerifyLogFile.Text = "";
                        }
                        break;

                    case 0x1011:
                        message = MAT.Application.Properties.Resources.M0011;
                        msgStyle = MsgBox.ERROR;
                        // A mismatch (0x1011) shows the message in red and exposes the log path
                        // from the returned request as a clickable link.
                        if (this.InvokeRequired)
                        {
                            MethodInvoker mi = delegate()
                            {
                                lbResultVerify.Enabled = true;
                                lbVerifyResult.ForeColor = System.Drawing.Color.Red;
                                lbVerifyResult.Text = message;
                            };
                            this.Invoke(mi);
                            mi = delegate()
                            {
                                // Reads VerifyLogFileName from the returned request, which was set
                                // on the request when it was built.
                                lklbVerifyLogFile.Text = ((SLVREQUEST)args.Out[0]).VerifyLogFileName;
                            };
                            this.Invoke(mi);
                        }
                        else
                        {
                            lbResultVerify.Enabled = true;
                            lbVerifyResult.ForeColor = System.Drawing.Color.Red;
                            lbVerifyResult.Text = message;
                            lklbVerifyLogFile.Text = ((SLVREQUEST)args.Out[0]).VerifyLogFileName;
                        }
                        break;

                    case 0x1002:    // リクエストキャンセル
                        message = Message.GetMessage("M009");
                        msgStyle = MsgBox.INFORMATION;
                        break;

                    case 127:
                        message = MAT.Application.Properties.Resources.E0014;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1015:
                        message = MAT.Application.Properties.Resources.E0016;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1013:
                        message = MAT.Application.Properties.Resources.E0011;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1080:
                        message = MAT.Application.Properties.Resources.E0022;
                        msgStyle = MsgBox.ERROR;
                        break;

                    case 0x1081:
                        message = MAT.Application.Properties.Resources.E0023;
                        msgStyle = MsgBox.ERROR;
                        break;

                    default:
                        message = MAT.Application.Properties.Resources.E0012;
                        msgStyle = MsgBox.ERROR;
                        break;
                }

                // The message box is shown for every code, success and mismatch included, after
                // the label has been set.
                MsgBox.MsgBoxShow(this, message, this.Text, msgStyle);
                SetEnable(SlvGui.ReqPanel.Verify, true);
            }
            catch
            {
            }
            // Cleared outside the try so closing is allowed again whatever happened above.
            SLVInProgress = false;
            #endregion
        }

        /// <summary>
        /// AREAデータ不足時のシステムデータバックアップ処理（要求送信後）
        /// </summary>
        /// <param name="ca">SAIFリクエスト結果</param>
        private void BackupSysDatCallback(CArgs ca)
        {
            try
            {
                // The reply to the backup command; its message code is taken from the first list
                // entry.
                LISTREQUEST req = (LISTREQUEST)ca.Out[0];
                int msgCode = req.MSGCode(0);

                // A successful backup asks whether to reset. Yes posts the reset and returns with
                // the panel still locked.
                if (msgCode == 0x1000)
                {
                    DialogResult dr = MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0014, this.Text, MSG_YESNO);
                    if (dr == DialogResult.Yes)
                    {
                        LISTREQUEST reqSys = new LISTREQUEST();
                        reqSys.AddtoList(CMD_SAIF, "!+", "");
                        SendRequest(reqSys, new CallBack(SystemResetCallback));
                        return;
                    }
                }
                else if (msgCode == 0x1002)
                {
                    // A cancelled backup ends with an information message. Any other code is an
                    // error, and both unlock the panel below.
                    MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0013, this.Text, MsgBox.INFORMATION);
                }
                else
                {
                    MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0017, this.Text, MsgBox.ERROR);
                }

                // Reached when the reset was declined or the backup did not succeed.
                SetEnable(SlvGui.ReqPanel.Load, true);
            }
            catch
            {
            }

            SLVInProgress = false;
        }

        /// <summary>
        /// システムデータバックアップ後のシステムリセット処理（要求送信後）
        /// </summary>
        /// <param name="ca">SAIFリクエスト結果</param>
        private void SystemResetCallback(CArgs ca)
        {
            try
            {
                LISTREQUEST req = (LISTREQUEST)ca.Out[0];
                // Same code scheme as the backup reply: 0x1000 success, 0x1002 cancel, anything
                // else an error.
                int msgCode = req.MSGCode(0);
                if (msgCode == 0x1000)
                {
                    MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.M0015, this.Text, MsgBox.INFORMATION);
                }
                else if (msgCode == 0x1002)
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, MsgBox.INFORMATION);
                }
                else
                {
                    MsgBox.MsgBoxShow(this, MAT.Application.Properties.Resources.E0018, this.Text, MsgBox.ERROR);
                }
            }
            catch
            {
            }

            // Outside the try, so the Load panel is always unlocked and the busy flag cleared,
            // however the message display ended.
            SetEnable(SlvGui.ReqPanel.Load, true);
            SLVInProgress = false;
        }

        /// <summary>
        /// エリア名称をツールチップ表示
        /// </summary>
        /// <param name="sender">txtLoadAreaName</param>
        /// <param name="e">EventArgs</param>
        private void txtLoadAreaName_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Area names can be longer than the box, so the full text is put in the tooltip on
            // hover.
            ttpFileName.SetToolTip(tb, tb.Text);
        }

        /// <summary>
        /// エリア名称をツールチップ表示
        /// </summary>
        /// <param name="sender">txtVerifyAreaName</param>
        /// <param name="e">EventArgs</param>
        private void txtVerifyAreaName_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Same hover tooltip as the Load area name, for the Verify panel.
            ttpFileName.SetToolTip(tb, tb.Text);
        }

        /// <summary>
        /// Loadのエリアナンバーから要求対象エリアナンバーを取得します。
        /// </summary>
        /// <returns>エリアナンバー</returns>
        private List<string> GetAreaNumber()
        {
            List<string> areaNumbers = new List<string>();

            string areaNum = this.txtLoadAreaNum.Text;

            // Empty pieces are dropped and each number is trimmed, so "1,2,3,4,80,81" gives six
            // strings and an empty box gives an empty list.
            string[] numberArray = areaNum.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (0 < numberArray.Length)
            {
                for (int i = 0; i < numberArray.Length; i++)
                {
                    areaNumbers.Add(numberArray[i].Trim());
                }
            }

            return areaNumbers;
        }
        #endregion
    }
    #endregion
}
