/*
 * A find-and-replace dialog over a DataGridView that belongs to a ScriptPlugin. The host opens it
 * with FindShow. The search button, the replace buttons and Enter call GetInitData to turn the
 * options into the SerchFlag, ReplaceFlag and FindCols fields, and then call FindNext. FindNext
 * walks the grid one cell at a time over the first MAX_COLS columns and wraps at the edges. It
 * tests each cell with IsMatch and rewrites cells through IsReplace and Replace. Changed cells are
 * collected in repbuff and pushed as one CELL_REPLACE memento into HistoryCollection. StartCells,
 * befRow and befCol persist between calls so repeated searches can tell when they have passed the
 * whole grid.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using MAT.Application.Properties;
using MAT.Application.Script;
using NORREVO.Common;

namespace MAT.Application
{
	public class FindForm2 : System.Windows.Forms.Form
	{
		#region メンバ変数

		const int MAX_ITEMS = 10;
		/// <summary>
		/// Number of leading grid columns the search walks; it is also the length of FindCols, and
		/// index i there stands for column i.
		/// </summary>
		const int MAX_COLS = 5;

		/// <summary>
		/// 必要なデザイン変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox grpDet;
		private System.Windows.Forms.CheckBox chkwholeWord;
		private System.Windows.Forms.CheckBox chkCase;
		private System.Windows.Forms.CheckBox reverse;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Label lblFindStr;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.Button btnReplaceAll;
		private System.Windows.Forms.ComboBox cboReplaceStr;
		private System.Windows.Forms.ComboBox cboFind;
		private System.Windows.Forms.Panel PnlReplace;
		private System.Windows.Forms.Label lblReplaceStr;
		private System.Windows.Forms.Button btnDet;
		private System.Windows.Forms.TabControl tabMenu;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tSSLMsg;
		private System.Windows.Forms.Panel pnlSerch;
		private System.Windows.Forms.GroupBox grpRange;
		private System.Windows.Forms.CheckBox chkSD;
		private System.Windows.Forms.CheckBox chkFD;
		private System.Windows.Forms.CheckBox chkCMD;
		private System.Windows.Forms.CheckBox chkRange;
		private System.Windows.Forms.CheckBox chkMsg;
		private System.Windows.Forms.CheckBox chkED;
		private Label lbOption;

		private DataGridView dg;

		/// <summary>
		/// Per-column search flags filled by GetSerchRange; FindNext skips any column whose flag is
		/// false.
		/// </summary>
		private bool[] FindCols = new bool[MAX_COLS];

		private delegate void FindAsyncDelegate(int mode);
		/// <summary>
		/// Either a regex from GetSerchRange's companion GetSerchStr (when whole word is off) or
		/// the raw find text (when whole word is on), which IsMatch then compares literally.
		/// </summary>
		private string SerchFlag;
		/// <summary>
		/// Escaped literal pattern from GetReplaceStr that Replace runs over cell text.
		/// </summary>
		private string ReplaceFlag;

		private int FindRg = 0;
		/// <summary>
		/// Cells visited since the search last restarted; it carries over between FindNext calls
		/// and is reset when the cursor moves, when an option changes, or after a wrap or a miss.
		/// </summary>
		private int StartCells = 0;

		/// <summary>
		/// Cells changed by one FindNext call; it is replaced with a new list at the start of each
		/// call and becomes the undo entry.
		/// </summary>
		List<MAT.Application.Script.cell> repbuff = new List<MAT.Application.Script.cell>();

		ScriptPlugin gParent;

		private string _ReplaceStr;
		private bool _reverse;
		private bool _matchCase;
		private bool _wholeWord;

		private bool _closed;

		/// <summary>
		/// Cell where the previous FindNext stopped; if the current cell differs, the walk counts
		/// from zero again.
		/// </summary>
		private int befRow;
		private int befCol;

		enum FunctionMode : int
		{
			Serch = 0,
			Replace = 1,
			ReplaceAll = 2,

		}

		#endregion

		#region プロシージャ

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindForm2));
            this.grpDet = new System.Windows.Forms.GroupBox();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.chkRange = new System.Windows.Forms.CheckBox();
            this.chkMsg = new System.Windows.Forms.CheckBox();
            this.chkED = new System.Windows.Forms.CheckBox();
            this.chkSD = new System.Windows.Forms.CheckBox();
            this.chkFD = new System.Windows.Forms.CheckBox();
            this.chkCMD = new System.Windows.Forms.CheckBox();
            this.chkwholeWord = new System.Windows.Forms.CheckBox();
            this.chkCase = new System.Windows.Forms.CheckBox();
            this.reverse = new System.Windows.Forms.CheckBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblFindStr = new System.Windows.Forms.Label();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.cboReplaceStr = new System.Windows.Forms.ComboBox();
            this.cboFind = new System.Windows.Forms.ComboBox();
            this.PnlReplace = new System.Windows.Forms.Panel();
            this.lblReplaceStr = new System.Windows.Forms.Label();
            this.btnDet = new System.Windows.Forms.Button();
            this.tabMenu = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tSSLMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlSerch = new System.Windows.Forms.Panel();
            this.lbOption = new System.Windows.Forms.Label();
            this.grpDet.SuspendLayout();
            this.grpRange.SuspendLayout();
            this.PnlReplace.SuspendLayout();
            this.tabMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlSerch.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDet
            // 
            this.grpDet.Controls.Add(this.grpRange);
            this.grpDet.Controls.Add(this.chkwholeWord);
            this.grpDet.Controls.Add(this.chkCase);
            this.grpDet.Controls.Add(this.reverse);
            resources.ApplyResources(this.grpDet, "grpDet");
            this.grpDet.Name = "grpDet";
            this.grpDet.TabStop = false;
            // 
            // grpRange
            // 
            this.grpRange.Controls.Add(this.chkRange);
            this.grpRange.Controls.Add(this.chkMsg);
            this.grpRange.Controls.Add(this.chkED);
            this.grpRange.Controls.Add(this.chkSD);
            this.grpRange.Controls.Add(this.chkFD);
            this.grpRange.Controls.Add(this.chkCMD);
            resources.ApplyResources(this.grpRange, "grpRange");
            this.grpRange.Name = "grpRange";
            this.grpRange.TabStop = false;
            // 
            // chkRange
            // 
            resources.ApplyResources(this.chkRange, "chkRange");
            this.chkRange.Name = "chkRange";
            this.chkRange.UseVisualStyleBackColor = true;
            this.chkRange.CheckedChanged += new System.EventHandler(this.chkRange_CheckedChanged);
            // 
            // chkMsg
            // 
            resources.ApplyResources(this.chkMsg, "chkMsg");
            this.chkMsg.Checked = true;
            this.chkMsg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMsg.Name = "chkMsg";
            this.chkMsg.UseVisualStyleBackColor = true;
            // 
            // chkED
            // 
            resources.ApplyResources(this.chkED, "chkED");
            this.chkED.Checked = true;
            this.chkED.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkED.Name = "chkED";
            this.chkED.UseVisualStyleBackColor = true;
            // 
            // chkSD
            // 
            resources.ApplyResources(this.chkSD, "chkSD");
            this.chkSD.Checked = true;
            this.chkSD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSD.Name = "chkSD";
            this.chkSD.UseVisualStyleBackColor = true;
            // 
            // chkFD
            // 
            resources.ApplyResources(this.chkFD, "chkFD");
            this.chkFD.Checked = true;
            this.chkFD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFD.Name = "chkFD";
            this.chkFD.UseVisualStyleBackColor = true;
            // 
            // chkCMD
            // 
            resources.ApplyResources(this.chkCMD, "chkCMD");
            this.chkCMD.Checked = true;
            this.chkCMD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCMD.Name = "chkCMD";
            this.chkCMD.UseVisualStyleBackColor = true;
            // 
            // chkwholeWord
            // 
            resources.ApplyResources(this.chkwholeWord, "chkwholeWord");
            this.chkwholeWord.Name = "chkwholeWord";
            this.chkwholeWord.CheckedChanged += new System.EventHandler(this.wholeWord_CheckedChanged);
            // 
            // chkCase
            // 
            resources.ApplyResources(this.chkCase, "chkCase");
            this.chkCase.Name = "chkCase";
            this.chkCase.CheckedChanged += new System.EventHandler(this.matchCase_CheckedChanged);
            // 
            // reverse
            // 
            resources.ApplyResources(this.reverse, "reverse");
            this.reverse.Name = "reverse";
            this.reverse.CheckedChanged += new System.EventHandler(this.reverse_CheckedChanged);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblFindStr
            // 
            resources.ApplyResources(this.lblFindStr, "lblFindStr");
            this.lblFindStr.Name = "lblFindStr";
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnReplaceAll
            // 
            resources.ApplyResources(this.btnReplaceAll, "btnReplaceAll");
            this.btnReplaceAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // cboReplaceStr
            // 
            this.cboReplaceStr.FormattingEnabled = true;
            resources.ApplyResources(this.cboReplaceStr, "cboReplaceStr");
            this.cboReplaceStr.Name = "cboReplaceStr";
            // 
            // cboFind
            // 
            this.cboFind.FormattingEnabled = true;
            resources.ApplyResources(this.cboFind, "cboFind");
            this.cboFind.Name = "cboFind";
            this.cboFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFind_KeyPress);
            // 
            // PnlReplace
            // 
            this.PnlReplace.BackColor = System.Drawing.SystemColors.Control;
            this.PnlReplace.Controls.Add(this.lblReplaceStr);
            this.PnlReplace.Controls.Add(this.cboReplaceStr);
            resources.ApplyResources(this.PnlReplace, "PnlReplace");
            this.PnlReplace.Name = "PnlReplace";
            // 
            // lblReplaceStr
            // 
            resources.ApplyResources(this.lblReplaceStr, "lblReplaceStr");
            this.lblReplaceStr.Name = "lblReplaceStr";
            // 
            // btnDet
            // 
            resources.ApplyResources(this.btnDet, "btnDet");
            this.btnDet.Name = "btnDet";
            this.btnDet.UseVisualStyleBackColor = true;
            this.btnDet.Click += new System.EventHandler(this.btnDet_Click);
            // 
            // tabMenu
            // 
            resources.ApplyResources(this.tabMenu, "tabMenu");
            this.tabMenu.Controls.Add(this.tabPage1);
            this.tabMenu.Controls.Add(this.tabPage3);
            this.tabMenu.HotTrack = true;
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.SelectedIndex = 0;
            this.tabMenu.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMenu_Selected);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSSLMsg});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // tSSLMsg
            // 
            this.tSSLMsg.Name = "tSSLMsg";
            resources.ApplyResources(this.tSSLMsg, "tSSLMsg");
            // 
            // pnlSerch
            // 
            resources.ApplyResources(this.pnlSerch, "pnlSerch");
            this.pnlSerch.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSerch.Controls.Add(this.lbOption);
            this.pnlSerch.Controls.Add(this.btnDet);
            this.pnlSerch.Controls.Add(this.grpDet);
            this.pnlSerch.Name = "pnlSerch";
            // 
            // lbOption
            // 
            resources.ApplyResources(this.lbOption, "lbOption");
            this.lbOption.Name = "lbOption";
            // 
            // FindForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.pnlSerch);
            this.Controls.Add(this.PnlReplace);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabMenu);
            this.Controls.Add(this.cboFind);
            this.Controls.Add(this.lblFindStr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindForm2_FormClosed);
            this.Shown += new System.EventHandler(this.FindForm2_Shown);
            this.grpDet.ResumeLayout(false);
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            this.PnlReplace.ResumeLayout(false);
            this.tabMenu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlSerch.ResumeLayout(false);
            this.pnlSerch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Finddg is the grid that is searched and edited; the replace buttons stay hidden until
		/// ReplaceShow(true).
		/// </summary>
		public FindForm2(ScriptPlugin Parent, DataGridView Finddg)
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();

			dg = Finddg;
			StartCells = 0;

			this.gParent = Parent;

			btnReplace.Visible = false;
			btnReplaceAll.Visible = false;
			_reverse = false;
			_matchCase = false;
			_wholeWord = false;
			tabMenu.SelectTab(0);

		}

		#region パブリック メソッド

		/// <summary>
		/// argType 0 opens the find tab and 1 opens the replace tab; any other value skips that
		/// setup but still shows and activates the form.
		/// </summary>
		public void FindShow(int argType)
		{
			switch (argType)
			{
				case 0:
					ReplaceShow(false);
					SetFindStr();
					tabMenu.SelectTab(0);
					cboFind.Select();
					break;
				case 1:
					ReplaceShow(true);
					SetFindStr();
					tabMenu.SelectTab(1);
					cboFind.Select();
					break;
			}

			this.Owner = gParent;
			this.Visible = true;

			this.Activate();
		}


		public void SetFindStr()
		{
			// CurrentCellAddress is (-1,-1) when there is no current cell, so the find box is
			// filled only when a cell is current and its value is not null.
			Point point = this.dg.CurrentCellAddress;
			int x = point.X;
			Point point2 = this.dg.CurrentCellAddress;
			if (x >= 0 && point2.Y >= 0)
			{
				if (this.dg.CurrentCell.Value != null)
				{
					this.cboFind.Text = this.dg.CurrentCell.Value.ToString();
				}
			}
		}

		#endregion

		#region プライベート メソッド

		private string GetSerchStr(string pattern)
		{
			// mode bit 1 means match case and bit 2 means whole word; the same encoding is used in
			// GetReplaceStr, Replace and IsMatch.
			int mode = 0;

			if (pattern.Length == 0)
			{
				return "";
			}

			if (this._matchCase)
			{
				mode++;
			}

			if (this._wholeWord)
			{
				mode += 2;
			}

			switch (mode)
			{
				// Partial match: the text is escaped and wrapped so the whole cell matches when it
				// contains the text anywhere, e.g. "a.b" becomes "^.*a\.b.*$".
				case 0:
				case 1:
					pattern = Regex.Escape(pattern);
					pattern = "^.*" + pattern + ".*$";
					break;
				// Whole word leaves the text unescaped because IsMatch compares it to the cell
				// with string equality, not a regex.
				case 2:
					break;
				case 3:
					break;
			}
			return pattern;
		}

		private string GetReplaceStr(string pattern)
		{
			int mode = 0;
			if (this._matchCase)
			{
				mode++;
			}
			if (this._wholeWord)
			{
				mode += 2;
			}
			// An empty find text becomes \A\z, which matches only an empty string, so replacing
			// with empty find text fills empty cells.
			if (pattern.Length == 0)
			{
				return @"\A\z";
			}
			pattern = Regex.Escape(pattern);
			return pattern;
		}

		/// <summary>
		/// Must run before FindNext, which reads FindCols, SerchFlag and, when argSerch is false,
		/// ReplaceFlag and _ReplaceStr.
		/// </summary>
		private void GetInitData(bool argSerch)
		{
			GetSerchRange();

			// Set options
			SerchFlag = GetSerchStr(cboFind.Text);

			tSSLMsg.Text = "";
			if (!argSerch)
			{
				ReplaceFlag = GetReplaceStr(cboFind.Text);
				_ReplaceStr = cboReplaceStr.Text;
			}
		}

		private void GetSerchRange()
		{
			int i;
			if (chkRange.Checked)
			{
				for (i = 0; i < FindCols.Length; i++)
				{
					switch (i)
					{
						case 0:
							FindCols[i] = chkCMD.Checked;
							break;
						case 1:
							FindCols[i] = chkFD.Checked;
							break;
						case 2:
							FindCols[i] = chkSD.Checked;
							break;
						case 3:
							FindCols[i] = chkED.Checked;
							break;
						case 4:
							FindCols[i] = chkMsg.Checked;
							break;
					}

				}
			}
			else
			{
				// With range limiting off, all five columns are searched whatever the column boxes
				// show.
				for (i = 0; i < FindCols.Length; i++)
				{
					FindCols[i] = true;
				}
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			this.GetInitData(true);
			if (this.SerchFlag.Length > 0)
			{
				this.cboAutoItemAdd(this.cboFind);
			}
			this.FindNext((int)FunctionMode.Serch);
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The panel is anchored to the top while the height changes so it does not move, then
		/// anchored to the bottom again.
		/// </summary>
		private void btnDet_Click(object sender, System.EventArgs e)
		{
			this.pnlSerch.Anchor = (AnchorStyles.Left | AnchorStyles.Top);

			if (grpDet.AutoSize)
			{
				// Height is reduced before AutoSize is cleared, while the group still has its full
				// height; expanding sets AutoSize first so the added height is the grown size.
				this.Height -= this.grpDet.Height;
				this.grpDet.AutoSize = false;
				btnDet.Text = "+";
				grpDet.Enabled = false;
			}
			else
			{
				this.grpDet.AutoSize = true;
				this.Height += this.grpDet.Height;
				btnDet.Text = "-";
				grpDet.Enabled = true;
			}
			this.pnlSerch.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
		}

		private void btnReplaceAll_Click(object sender, System.EventArgs e)
		{
			this.GetInitData(false);
			if (this._ReplaceStr.Length > 0)
			{
				this.cboAutoItemAdd(this.cboReplaceStr);
			}
			this.FindNext((int)FunctionMode.ReplaceAll);
		}

		private void btnReplace_Click(object sender, System.EventArgs e)
		{
			this.GetInitData(false);
			if (this._ReplaceStr.Length > 0)
			{
				this.cboAutoItemAdd(this.cboReplaceStr);
			}
			this.FindNext((int)FunctionMode.Replace);
		}

		private void cboAutoItemAdd(ComboBox cbo)
		{
			string text = cbo.Text;
			// Only typed text not already listed is added; the oldest entry is dropped once more
			// than 10 exist, so the list holds at most 11.
			if (cbo.SelectedIndex == -1 && !cbo.Items.Contains(text))
			{
				if (cbo.Items.Count > 10)
				{
					cbo.Items.RemoveAt(0);
				}
				cbo.Items.Add(text);
			}
		}

		// Functions

		private void Replace(ref string text)
		{
			int mode = 0;
			Regex regex;


			if (this._matchCase)
			{
				mode++;
			}

			if (this._wholeWord)
			{
				mode += 2;
			}

			// Match case decides only between IgnoreCase and Singleline; the whole-word bit does
			// not change the replacement, so modes 2 and 3 act like 0 and 1.
			switch (mode)
			{
				case 0:
					regex = new Regex(this.ReplaceFlag, RegexOptions.IgnoreCase);
					text = regex.Replace(text, this._ReplaceStr);
					break;
				case 1:
					regex = new Regex(this.ReplaceFlag, RegexOptions.Singleline);
					text = regex.Replace(text, this._ReplaceStr);
					break;
				case 2:
					regex = new Regex(this.ReplaceFlag, RegexOptions.IgnoreCase);
					text = regex.Replace(text, this._ReplaceStr);
					break;
				case 3:
					regex = new Regex(this.ReplaceFlag, RegexOptions.Singleline);
					text = regex.Replace(text, this._ReplaceStr);
					break;
			}
		}

		// Functions
		public void IsCose()
		{
			// Setting _closed first makes FindForm_FormClosing skip its detach-and-hide step.
			this._closed = true;
			this.Close();
		}

		private bool IsMatch(string actual)
		{
			bool result = false;
			int mode = 0;
			if (this._matchCase)
			{
				mode++;
			}
			if (this._wholeWord)
			{
				mode += 2;
			}
			// An empty search matches only empty cells; a null cell reaches here as "".
			if (this.SerchFlag.Length == 0 && actual.Length == 0)
			{
				return true;
			}
			if (this.SerchFlag.Length == 0 && actual.Length > 0)
			{
				return false;
			}
			switch (mode)
			{
				case 0:
					result = Regex.IsMatch(actual, this.SerchFlag, RegexOptions.IgnoreCase);
					break;
				case 1:
					result = Regex.IsMatch(actual, this.SerchFlag, RegexOptions.Singleline);
					break;
				// Whole word without match case compares upper-cased strings, so "abc" matches a
				// cell "ABC" but not "abcd".
				case 2:
					result = (actual.ToUpper() == this.SerchFlag.ToUpper());
					break;
				case 3:
					result = (actual == this.SerchFlag);
					break;
			}
			return result;
		}

		private bool IsReplace()
		{
			// Used first in Replace mode, so the cell selected by the previous search is replaced
			// before the walk moves on.
			return this.IsReplace(this.dg.CurrentCell);
		}

		private bool IsReplace(int col, int row)
		{
			return this.IsReplace(this.dg[col, row]);
		}

		/// <summary>
		/// The replaced text is always written back to the cell, but the cell's position and its
		/// old and new values go into repbuff only when the text changed.
		/// </summary>
		private bool IsReplace(DataGridViewCell dc)
		{
			bool result = false;
			MAT.Application.Script.cell cell = new MAT.Application.Script.cell();
			cell.Col = dc.ColumnIndex;
			cell.Row = dc.RowIndex;
			if (dc.Value != null)
			{
				string text = dc.Value.ToString();
				this.Replace(ref text);
				result = (dc.Value.ToString() != text);
				cell.Value = text;
				cell.BefValue = dc.Value;
				dc.Value = text;
			}
			else
			{
				string newText = "";
				this.Replace(ref newText);
				result = ("" != newText);
				cell.Value = "";
				cell.BefValue = "";
				dc.Value = newText;
			}

			if (result == true)
			{
				repbuff.Add(cell);
			}
			return result;
		}

		private void ReplaceShow(bool val)
		{
			if (val)
			{
				// AutoSize marks whether the panel's height is already counted in the form height,
				// so repeated calls do not grow or shrink the form twice.
				if (!PnlReplace.AutoSize)
				{
					this.PnlReplace.AutoSize = true;
					this.Height += this.PnlReplace.Height;
				}
			}
			else if (PnlReplace.AutoSize)
			{
				this.Height -= this.PnlReplace.Height;
				this.PnlReplace.AutoSize = false;
			}
			this.PnlReplace.Visible = val;
			this.btnReplace.Visible = val;
			this.btnReplaceAll.Visible = val;
		}

		private void FindNext(int argMode)
		{
			GridState gys;
			Point point;
			// The last grid row is left out of the walk and treated as the new-row line.
			int rows = dg.Rows.Count - 1;
			int col = 0;
			int row = 0;
			int enflg = 0;
			int replacount = 0;
			bool isFind = false;
			bool bflg = false;
			string srcStr = "";

			// Set controls
			try
			{
				HistoryCollection.Processing = true;
				tSSLMsg.Text = Resources.T010;
				// DoEvents lets the status text paint before the walk starts.
				System.Windows.Forms.Application.DoEvents();
				repbuff = new List<MAT.Application.Script.cell>();

				dg.SuspendLayout();

				if (argMode == (int)FunctionMode.Replace)
				{
					// Replace first
					isFind = IsReplace();
				}
				point = dg.CurrentCellAddress;
				row = point.Y;
				col = dg.CurrentCellAddress.X;

				// An empty grid returns here; the finally block still runs and reports not found.
				if (rows == 0)
				{
					return;
				}


				// Set start cell
				if (dg.CurrentRow.IsNewRow)
				{
					if (!this._reverse)
					{
						row = 0;
						col = 0;
					}
					else
					{
						col = MAX_COLS - 1;
						row = rows - 1;
					}
				}


				if (befRow != row || befCol != col)
				{
					StartCells = 0;
				}


				// The walk steps one cell before it tests anything, so the current cell is never
				// matched again. For example, with rows=3 going forward from row 2, col 4, it
				// moves to row 0, col 0.
				if (this._reverse)
				{
					col--;
					if (col < 0)
					{
						row--;
						col = MAX_COLS - 1;
						if (row < 0)
						{
							row = rows - 1;
						}
					}
				}
				else
				{
					col++;
					if (col >= MAX_COLS)
					{
						col = 0;
						row++;
						if (row >= rows)
						{
							row = 0;
						}
					}
				}

				int visits = 0;
				for (int i = 0; i < rows + 1; i++)
				{
					// visits is capped at rows*MAX_COLS so each cell is tested at most once per
					// call; breaking at a row edge lets the outer loop step to the next row.
					for (int j = 0; j < MAX_COLS && visits < rows * MAX_COLS; j++)
					{
						visits++;
						bflg = false;
						srcStr = "";

						StartCells++;

						if (FindCols[col])
						{
							if (dg.Rows[row].Cells[col].Value != null)
							{
								srcStr = dg.Rows[row].Cells[col].Value.ToString();
							}

							bflg = IsMatch(srcStr);
						}
						if (bflg)
						{
							// Find and Replace stop at the first match with row and col on it;
							// ReplaceAll keeps going and counts the cells it changed.
							if (argMode != (int)FunctionMode.ReplaceAll)
							{
								break;
							}

							if (IsReplace(col, row))
							{
								replacount++;
							}
						}

						if (this._reverse)
						{
							col--;
							if (col < 0)
							{
								col = MAX_COLS - 1;
								break;
							}
						}
						else
						{
							col++;
							if (col >= MAX_COLS)
							{
								col = 0;
								break;
							}
						}
					}

					if (bflg && argMode != (int)FunctionMode.ReplaceAll)
					{
						break;
					}

					if (this._reverse)
					{
						row--;
						if (row < 0)
						{
							row = rows - 1;
						}
					}
					else
					{
						row++;
						if (row >= rows)
						{
							row = 0;
						}
					}
				}

				if (repbuff.Count > 0)
				{
					gys = new GridState();
					gys.Control = dg;
					gys.Value = repbuff;

					HistoryCollection.item.Add(new Memento(MAT.Application.Script.Action.CELL_REPLACE, gys));
				}
			}
			catch
			{
			}
			finally
			{
				// Processing is cleared here so an exception cannot leave it set.
				HistoryCollection.Processing = false;
				befRow = row;
				befCol = col;

				dg.Enabled = true;
				dg.ResumeLayout();
				if (bflg)
				{
					// StartCells adds up across repeated searches from the match just selected.
					// Once it exceeds the grid size (for example 11 with rows=2), the search has
					// come round to its start, so T007 is shown instead of selecting the cell.
					if (StartCells > rows * MAX_COLS)
					{
						enflg = -1;
						StartCells = 0;
					}
					else
					{
						dg.CurrentCell = dg[col, row];
						dg.CurrentCell.Selected = true;
					}
				}
				else
				{
					enflg = 1;
					StartCells = 0;
				}


				tSSLMsg.Text = "";
				if (argMode == (int)FunctionMode.Replace)
				{
					// In Replace mode, a replacement on the current cell hides the not-found and
					// wrap messages.
					if (isFind)
					{
						enflg = 0;
					}
				}
				if (argMode == (int)FunctionMode.ReplaceAll)
				{
					if (replacount > 0)
					{
						enflg = 2;
					}
				}


				switch (enflg)
				{
					case -1:
						tSSLMsg.Text = Resources.T007;
						break;
					case 1:
						tSSLMsg.Text = Resources.T008;
						break;
					case 2:
						tSSLMsg.Text = StringCheck.GetMessageString(Resources.T009, replacount.ToString());
						break;
				}
			}
		}
		#region デリゲート用イベント

		private void tabMenu_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			bool flg = false;

			// Tab index 1 is the replace tab.
			if (tabMenu.SelectedIndex == 1)
			{
				flg = true;
			}

			ReplaceShow(flg);
		}

		private void reverse_CheckedChanged(object sender, System.EventArgs e)
		{
			// A new direction or match rule makes the visited-cell count meaningless, so it
			// restarts.
			StartCells = 0;
			_reverse = this.reverse.Checked;
		}

		private void wholeWord_CheckedChanged(object sender, EventArgs e)
		{
			StartCells = 0;

			_wholeWord = this.chkwholeWord.Checked;
		}

		private void matchCase_CheckedChanged(object sender, EventArgs e)
		{
			StartCells = 0;

			_matchCase = this.chkCase.Checked;
		}

		private void FindForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			tSSLMsg.Text = "";
			// Unless IsCose set _closed, the form detaches from its owner and hides.
			if (!this._closed)
			{
				this.Owner = null;
				this.Hide();
			}
		}

		private void FindForm2_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Calls the parent's fr_null once the form has closed.
			gParent.fr_null();
		}

		private void chkRange_CheckedChanged(object sender, EventArgs e)
		{
			chkCMD.Enabled = chkRange.Checked;
			chkFD.Enabled = chkRange.Checked;
			chkSD.Enabled = chkRange.Checked;
			chkED.Enabled = chkRange.Checked;
			chkMsg.Enabled = chkRange.Checked;
		}

		private void FindForm2_Shown(object sender, EventArgs e)
		{
			// Form.Shown fires only the first time the form is displayed, so the range options are
			// reset once.
			InitControls();
		}

		private void InitControls()
		{
			chkRange.Checked = false;
			chkCMD.Enabled = false;
			chkFD.Enabled = false;
			chkSD.Enabled = false;
			chkED.Enabled = false;
			chkMsg.Enabled = false;
		}
		#endregion

		#endregion

		private void cboFind_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter works as the search button only on the find tab; on the replace tab it does
			// nothing here.
			if (this.tabMenu.SelectedIndex == 0 && e.KeyChar == '\r')
			{
				this.GetInitData(true);
				if (this.SerchFlag.Length > 0)
				{
					this.cboAutoItemAdd(this.cboFind);
				}
				this.FindNext((int)FunctionMode.Serch);
			}
		}
		#endregion
	}
}
