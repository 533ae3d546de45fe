/*
 * Hosts a keyboard-driven command console in a plugin form. Keystrokes in tbxConsole go through a
 * key map, are queued in an InputBuff and passed to a background thread, which runs CommandParser
 * and writes its replies back to the console. Form1_Load reads the saved settings or defaults,
 * applies colours, font and key map, and only then starts the parser thread; Dispose stops it. The
 * key handlers and the thread meet through the static mrEvent: handlers set it after queuing
 * input, and the thread wakes, drains the buffer and waits again. DispConsole and the public
 * Change methods marshal themselves onto the UI thread with Invoke before touching controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using MAT.CustomControl;
using MAT.Events;
using MAT.Interface;
using NORREVO;

using Command;

namespace MAT.Application
{
    public class CommandPlugin : MATPluginForm, IPlugin
    {
        #region メインスレッドとインスタンス

        // Mainスレッドとは別に，コマンド受信を行うスレッドを立てる
        private Thread t = null;
        /// <summary>
        /// Read by CommandParserThread after each drain of the buffer; StopCommandParserThread
        /// clears it.
        /// </summary>
        private bool loopThread = false;

        // コマンド受信用スレッド初期化
        public static ManualResetEvent mrEvent = null;   // コマンド受信用シグナル

        /// <summary>
        /// Filled in Form1_Load from the saved settings or defaults; after the Advanced dialog
        /// returns OK it is saved and applied again, and ChangeModeString shows its commandmode.
        /// </summary>
        public CommandConf ConfigData = new CommandConf();
        /// <summary>
        /// Loaded for ConfigData.commandmode; gives each key name, such as "F3" or "Return", a key
        /// value and the text that key sends.
        /// </summary>
        private KeyMap m_km = new KeyMap();             // キーマップ情報

        /// <summary>
        /// Set whenever a key passes the IsCtl(1) test in the key handlers; nothing in this class
        /// resets it.
        /// </summary>
        public ManualResetEvent mm = new ManualResetEvent(false);   // 解析中止用シグナル

        /// <summary>
        /// プラグインクラスのコンストラクタ
        /// </summary>
        public CommandPlugin()
        {
            InitializeComponent();

            // 他の関数に影響する初期化
            this.InitializeStatus = true;
        }

        // CmdParserThreadを立ち上げる
        public void StartCommandParserThread()
        {
            // Because the event is static, every CommandPlugin instance shares it, and each start
            // replaces it with a new unsignalled one.
            mrEvent = new ManualResetEvent(false);
            loopThread = true;
            // A new Thread is a foreground thread by default, so it has to be stopped explicitly,
            // which Dispose does.
            t = new Thread(new ThreadStart(CommandParserThread));
            t.Start();
        }

        // CmdParseとCmdConsoleThreadを停止する
        public void StopCommandParserThread()
        {
            try
            {
                // The event is set to release a WaitOne that may be in progress before the thread
                // is aborted.
                mrEvent.Set();      // コマンド受信停止
                loopThread = false; // コマンド受信スレッドループ停止
                t.Abort();          // コマンド受信スレッド停止
                t = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("[Exception]StopCommandParserThread:{0}", ex.ToString());
            }
        }

        // コマンド解析スレッド
        // 入力文字列解析: CmdInputBuffクラスよりCommandParserクラスで解析
        public void CommandParserThread()
        {
            InputBuff buffer = new InputBuff();		// 入力バッファ
            // The parser is given this form and runs on this thread, so any calls it makes back
            // into the form arrive off the UI thread.
            CommandParser pars = new CommandParser(this);

            // コマンド受信判定（ループ）
            while (true == loopThread)
            {
                // コマンド受信待ち
                // Reset comes after WaitOne and before the buffer is drained, so a key that is
                // buffered and signalled while it is drained wakes the next WaitOne.
                mrEvent.WaitOne();
                mrEvent.Reset();

                // コマンド解析
                while (0 < buffer.Count())
                {
                    // コマンド解析
                    string result = pars.ParseCommand(buffer.Output());

                    // 解析結果表示
                    if (0 < result.Length)
                    {
                        // Empty results are skipped. A result of exactly "[CLR]" clears the
                        // console instead of being printed, because DispConsole treats that string
                        // as a command.
                        DispConsole(result);
                    }
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the parser thread waits here until the text is shown, and
        /// results appear in the order they were parsed. Any string other than "[CLR]" is appended
        /// as it is, with no newline added.
        /// </summary>
        public void DispConsole(string s)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate
                {
                    DispConsole(s);
                };
                base.Invoke(mi);
                return;
            }
            if ("[CLR]".Equals(s))
            {
                tbxConsole.Text = "";
                return;
            }
            this.tbxConsole.AppendText(s);
        }

        // カーソルを砂時計に変更
        // messageが終わるまで操作禁止
        public void ChangeWaitCursor(bool wait)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate
                {
                    ChangeWaitCursor(wait);
                };
                base.Invoke(mi);
                return;
            }
            if (true == wait)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = Cursors.Default;
                // The PBX's busy window took the keyboard; Mono gives it back to no control.
                tbxConsole.Focus();
            }
        }

        /// <summary>
        /// The flag only enables or greys out toolStripLabel2; its text stays as the designer
        /// resources set it.
        /// </summary>
        public void ChangeFilter(bool _character)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate
                {
                    ChangeFilter(_character);
                };
                base.Invoke(mi);
                return;
            }
            toolStripLabel2.Enabled = _character;
        }

        /// <summary>
        /// Called after Load and after the Advanced dialog closes, whatever the dialog's result.
        /// </summary>
        public void ChangeModeString()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate
                {
                    ChangeModeString();
                };
                base.Invoke(mi);
                return;
            }
            toolStripLabel1.Text = ConfigData.commandmode;
        }
        /// <summary>
        /// Called only from Form1_Load and btnAdvanced_Click, which run on the UI thread, so it
        /// sets label text without Invoke. For each i from 1 to 12 it looks up "F"+i in the key
        /// map; for example F3 fills labels[2], because the array lists the labels in F1-to-F12
        /// order.
        /// </summary>
        private void ChangeFunctionKey()
        {
            string s = "";
            Label[] labels =
            {
                LabelF1,
                LabelF2,
                LabelF3,
                LabelF4,
                LabelF5,
                LabelF6,
                LabelF7,
                LabelF8,
                LabelF9,
                LabelF10,
                LabelF11,
                LabelF12
            };
            for (int i = 1; i <= 12; i++)
            {
                s = m_km.KeyValue("F" + Convert.ToString(i));
                // A missing mapping blanks the label, and a single space is shown as SPACE. Other
                // values go through KeyCtl.GetCtlString. The "\r" puts the key name and its value
                // on separate lines.
                if (s != "")
                {
                    if (s != " ") {
                        labels[i - 1].Text = "F" + Convert.ToString(i) + "\r" + KeyCtl.GetCtlString(s);
                    } else {
                        labels[i - 1].Text = "F" + Convert.ToString(i) + "\rSPACE";
                    }
                }
                else
                {
                    labels[i - 1].Text = "";
                }
            }
        }

        private void TXTConsole_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData.ToString() includes modifiers, so only a bare F1 matches. It is swallowed
            // here because the form's own KeyDown, which sees keys first through KeyPreview, shows
            // help for it.
            if ("F1".Equals(e.KeyData.ToString()))
            {
                e.Handled = true;
                return;
            }
            string message;
            // With no connected account, every key shows error E031 and goes no further.
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                message = NORREVO.Common.Message.GetMessage("E031");      // ログインを先にしてください。
                MessageBox.Show(this, message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Handled = true;
                return;
            }

            // Mono names Return "Enter" and PageUp "Prior"; the key map holds the names .NET gives.
            string name = e.KeyData.ToString().Replace("Enter", "Return").Replace("Prior", "PageUp");
            // A DISPCLR key clears the console and returns with Handled left false.
            KeyCtl key = new KeyCtl(m_km.KeyValue(name));
            if (true == key.IsCtl(2048))   // DISPCLR key
            {
                DispConsole("[CLR]");
                return;
            }

            // 入力を解析スレッドへ通知
            InputBuff buffer = new InputBuff();
            // The buffer is cleared and mm is set before this key's own text is queued, so that
            // text comes after the clear.
            if (true == key.IsCtl(1))
            {
                buffer.Clear();
                mm.Set();
            }

            // コマンド入力解析のトリガを入れる
            mrEvent.Set();

            // An empty result queues nothing; the earlier Set still wakes the thread.
            string output = m_km.KeyMap_KeyDown(name);
            if (output != "")
            {
                buffer.Input(output);               // 入力文字列をバッファへ追加
                mrEvent.Set();                      // コマンド受信
            }
            // Setting Handled here does not suppress the KeyPress that follows (SuppressKeyPress
            // would), so TXTConsole_KeyPress still runs.
            e.Handled = true;
        }

        private void TXTConsole_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Before login the character is dropped silently, because KeyDown has already shown
            // the error.
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                e.Handled = true;
                return;
            }
            // Here the key map is looked up by the typed character, not by the key name.
            KeyCtl key = new KeyCtl(m_km.KeyValue(e.KeyChar.ToString()));
            if (true == key.IsCtl(2048))   // DISPCLR key
            {
                DispConsole("[CLR]");
                return;
            }

            if (0x03 == e.KeyChar)  // CTRL+C
            {
                // Copies the console's current selection to the clipboard; the character is not
                // queued.
                this.tbxConsole.Copy();
            }
            else if (0x16 == e.KeyChar)  // CTRL+V
            {
                // Pasted text is queued one character at a time, with a Set after each, so the
                // parser thread can start while later characters are still being added. Empty
                // clipboard text gives an empty array and queues nothing.
                char[] ca = Clipboard.GetText().ToCharArray();

                for (int cnt = 0; cnt < ca.Length; cnt++)
                {
                    InputBuff tmp_buffer = new InputBuff();        // 入力バッファ
                    tmp_buffer.Input(ca[cnt].ToString());          // 入力文字列をバッファへ追加
                    mrEvent.Set();                                 // コマンド受信
                }
            }
            else
            {
                // 入力を解析スレッドへ通知
                InputBuff buffer = new InputBuff();
                if (true == key.IsCtl(1))
                {
                    buffer.Clear();
                    mm.Set();
                }
                // The typed character becomes the text to send; empty output queues nothing.
                string output = m_km.KeyMap_KeyPress(e.KeyChar);
                if (output != "")
                {
                    buffer.Input(output);               // 入力文字列をバッファへ追加
                    mrEvent.Set();                      // コマンド受信
                }
            }
            // Handled stops the TextBox from inserting the character itself, so the console text
            // changes only through DispConsole.
            e.Handled = true;
        }

        private void TXTConsole_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The key map has to be read before ChangeFunctionKey labels the keys, and the parser
        /// thread starts only once settings and key map are in place. backcolor and forecolor are
        /// packed ARGB integers.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            CommandConfMng confmng = new CommandConfMng();
            if (!confmng.ReadCommandConf(ref ConfigData))
            {
                confmng.SetDefault(ref ConfigData);
            }

            tbxConsole.BackColor = System.Drawing.Color.FromArgb(ConfigData.backcolor);
            tbxConsole.ForeColor = System.Drawing.Color.FromArgb(ConfigData.forecolor);
            tbxConsole.Font = new System.Drawing.Font(ConfigData.fontname, ConfigData.fontsize);

            m_km.ReadKeyMap(ConfigData.commandmode);
            ChangeFunctionKey();
            ChangeModeString();

            StartCommandParserThread();

            // Called with false here; LBLFunction_Click calls it with true.
            CommandOpt.CommandOptionInit(false);
        }

        /// <summary>
        /// Form2 is given this form. After OK, ConfigData is saved, and a failed save is only
        /// logged while the new colours, font and key map are still applied. Whatever the dialog
        /// returns, the mode label is refreshed and focus goes back to the console.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            using (Form2 dialog = new Form2(this))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    CommandConfMng confmng = new CommandConfMng();
                    try
                    {
                        confmng.SaveCommandConf(ConfigData);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("[Exception]btnAdvanced_Click:{0}", ex.ToString());
                    }

                    tbxConsole.BackColor = System.Drawing.Color.FromArgb(ConfigData.backcolor);
                    tbxConsole.ForeColor = System.Drawing.Color.FromArgb(ConfigData.forecolor);
                    tbxConsole.Font = new System.Drawing.Font(ConfigData.fontname, ConfigData.fontsize);
                    // Mono sets a multiline box's height from its font; the panel's dock fills it again.
                    panel1.PerformLayout();

                    m_km.ReadKeyMap(ConfigData.commandmode);
                    ChangeFunctionKey();
                }
            }
            ChangeModeString();
            tbxConsole.Focus();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tbxConsole.Copy();
        }

        private void LBLFunction_Click(object sender, EventArgs e)
        {
            //EVENT生じるまで初期設定されていない恐れがあるので再設定
            CommandOpt.CommandOptionInit(true);
        }

        // F1でヘルプを表示
        private void CommandPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler does not set Handled, so the key goes on to TXTConsole_KeyDown. The help
            // path is built with backslashes under OPProperties.AppFullPath, taking the file name
            // and tag from the project resources.
            if ("F1".Equals(e.KeyData.ToString()))
            {
                Console.WriteLine("Command-Help");
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + "\\help\\" + Command.Properties.Resources.HELP_FILENAME, Command.Properties.Resources.HELP_TAG);
            }
        }

        #endregion

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label LBLFunction;
        private Button btnAdvanced;
        private Panel panel1;
        private TextBox tbxConsole;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem CopyToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The twelve labels are filled by ChangeFunctionKey in F1-to-F12 order; their table
        /// columns are set in InitializeComponent.
        /// </summary>
        private Label LabelF11;
        private Label LabelF6;
        private Label LabelF4;
        private Label LabelF1;
        private Label LabelF5;
        private Label LabelF2;
        private Label LabelF3;
        private Label LabelF7;
        private Label LabelF8;
        private Label LabelF10;
        private Label LabelF9;
        private Label LabelF12;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Shows ConfigData.commandmode, set by ChangeModeString.
        /// </summary>
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Enabled or disabled only through ChangeFilter.
        /// </summary>
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator3;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs before the base Dispose releases the form, so the parser thread is aborted
            // while the console is whole. Any failure while stopping is only logged, so disposing a
            // form whose thread never started does not throw.
            StopCommandParserThread();
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandPlugin));
            this.LBLFunction = new System.Windows.Forms.Label();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbxConsole = new System.Windows.Forms.TextBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.LabelF11 = new System.Windows.Forms.Label();
            this.LabelF6 = new System.Windows.Forms.Label();
            this.LabelF4 = new System.Windows.Forms.Label();
            this.LabelF1 = new System.Windows.Forms.Label();
            this.LabelF5 = new System.Windows.Forms.Label();
            this.LabelF2 = new System.Windows.Forms.Label();
            this.LabelF3 = new System.Windows.Forms.Label();
            this.LabelF7 = new System.Windows.Forms.Label();
            this.LabelF8 = new System.Windows.Forms.Label();
            this.LabelF10 = new System.Windows.Forms.Label();
            this.LabelF9 = new System.Windows.Forms.Label();
            this.LabelF12 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBLFunction
            // 
            resources.ApplyResources(this.LBLFunction, "LBLFunction");
            this.LBLFunction.Name = "LBLFunction";
            this.LBLFunction.Click += new System.EventHandler(this.LBLFunction_Click);
            // 
            // btnAdvanced
            // 
            resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tbxConsole);
            this.panel1.Name = "panel1";
            // 
            // tbxConsole
            // 
            resources.ApplyResources(this.tbxConsole, "tbxConsole");
            this.tbxConsole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxConsole.ContextMenuStrip = this.contextMenu;
            this.tbxConsole.Name = "tbxConsole";
            this.tbxConsole.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TXTConsole_KeyUp);
            this.tbxConsole.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXTConsole_KeyPress);
            this.tbxConsole.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXTConsole_KeyDown);
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.LabelF11, 12, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF6, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF5, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF7, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF8, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF10, 11, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF9, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelF12, 13, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LabelF11
            // 
            resources.ApplyResources(this.LabelF11, "LabelF11");
            this.LabelF11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF11.Name = "LabelF11";
            // 
            // LabelF6
            // 
            resources.ApplyResources(this.LabelF6, "LabelF6");
            this.LabelF6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF6.Name = "LabelF6";
            // 
            // LabelF4
            // 
            resources.ApplyResources(this.LabelF4, "LabelF4");
            this.LabelF4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF4.Name = "LabelF4";
            // 
            // LabelF1
            // 
            resources.ApplyResources(this.LabelF1, "LabelF1");
            this.LabelF1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF1.Name = "LabelF1";
            // 
            // LabelF5
            // 
            resources.ApplyResources(this.LabelF5, "LabelF5");
            this.LabelF5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF5.Name = "LabelF5";
            // 
            // LabelF2
            // 
            resources.ApplyResources(this.LabelF2, "LabelF2");
            this.LabelF2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF2.Name = "LabelF2";
            // 
            // LabelF3
            // 
            resources.ApplyResources(this.LabelF3, "LabelF3");
            this.LabelF3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF3.Name = "LabelF3";
            // 
            // LabelF7
            // 
            resources.ApplyResources(this.LabelF7, "LabelF7");
            this.LabelF7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF7.Name = "LabelF7";
            // 
            // LabelF8
            // 
            resources.ApplyResources(this.LabelF8, "LabelF8");
            this.LabelF8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF8.Name = "LabelF8";
            // 
            // LabelF10
            // 
            resources.ApplyResources(this.LabelF10, "LabelF10");
            this.LabelF10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF10.Name = "LabelF10";
            // 
            // LabelF9
            // 
            resources.ApplyResources(this.LabelF9, "LabelF9");
            this.LabelF9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF9.Name = "LabelF9";
            // 
            // LabelF12
            // 
            resources.ApplyResources(this.LabelF12, "LabelF12");
            this.LabelF12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelF12.Name = "LabelF12";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.toolStripSeparator3});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // CommandPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LBLFunction);
            this.Controls.Add(this.btnAdvanced);
            this.KeyPreview = true;
            this.Name = "CommandPlugin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommandPlugin_KeyDown);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region IPlugin メンバ

        /// <summary>
        /// An external receive message only clears the console. Every other message is ignored, and
        /// args is neither read nor changed.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.EXTERNAL_RECVMESSAGE:
                    DispConsole("[CLR]");
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
