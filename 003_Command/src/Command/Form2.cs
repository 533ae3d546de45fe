/*
 * Dialog that edits the console settings on a sample label and a mode combo box. The sample label
 * carries the chosen colors and font, and the combo box carries the key mode. Only the OK click
 * writes them into the parent's CommandConf, so Cancel leaves ConfigData untouched. Changing the
 * mode fills a list with that mode's function-key texts from the resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MAT.Application;

namespace Command
{
	/// <summary>
	/// 詳細設定 (Advanced): 色・フォント・キーモード。OK で CommandPlugin.ConfigData を書き換える。
	/// モードごとのファンクションキーの割当てを一覧で見せる (CLASSIC と ENTER は同じ割当て)。
	/// </summary>
	class Form2 : Form
	{
		/// <summary>
		/// The order must match the three combo items added in the constructor, because the combo
		/// index is used directly as an index into this array.
		/// </summary>
		private static readonly string[] MODES = { "CLASSIC", "STANDARD", "ENTER" };

		private CommandPlugin parent;
		private ComboBox cboMode = new ComboBox();
		private Label lblSample = new Label();
		private Label lblKeys = new Label();
		private Button btnBack = new Button();
		private Button btnFore = new Button();
		private Button btnFont = new Button();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public Form2(CommandPlugin parent)
		{
			this.parent = parent;
			InitializeComponent();

			cboMode.Items.AddRange(new object[] { Properties.Resources.IM_CLASSIC, Properties.Resources.IM_STANDARD, Properties.Resources.IM_ENTER });
			int idx = Array.IndexOf(MODES, parent.ConfigData.commandmode);
			// An unknown or empty stored mode falls back to index 1, STANDARD. Setting
			// SelectedIndex here raises SelectedIndexChanged, which was hooked in
			// InitializeComponent, so the key list is filled at once.
			cboMode.SelectedIndex = (idx < 0) ? 1 : idx;
			lblSample.BackColor = Color.FromArgb(parent.ConfigData.backcolor);
			lblSample.ForeColor = Color.FromArgb(parent.ConfigData.forecolor);
			lblSample.Font = new Font(parent.ConfigData.fontname, parent.ConfigData.fontsize);
		}

		private void InitializeComponent()
		{
			Label lblMode = new Label();
			lblMode.Text = "Key mode";
			lblMode.SetBounds(12, 15, 90, 20);
			cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
			cboMode.SetBounds(110, 12, 170, 21);
			cboMode.Name = "cboMode";
			cboMode.SelectedIndexChanged += new EventHandler(cboMode_SelectedIndexChanged);

			btnBack.Text = "Back color...";
			btnBack.SetBounds(12, 45, 130, 25);
			btnBack.Click += new EventHandler(btnColor_Click);
			btnFore.Text = "Text color...";
			btnFore.SetBounds(150, 45, 130, 25);
			btnFore.Click += new EventHandler(btnColor_Click);
			btnFont.Text = "Font...";
			btnFont.SetBounds(288, 45, 130, 25);
			btnFont.Click += new EventHandler(btnFont_Click);

			lblSample.Text = "ST  160 > 1234 : 5678";
			lblSample.BorderStyle = BorderStyle.FixedSingle;
			lblSample.TextAlign = ContentAlignment.MiddleLeft;
			lblSample.SetBounds(12, 80, 406, 40);

			lblKeys.BorderStyle = BorderStyle.FixedSingle;
			lblKeys.SetBounds(12, 130, 406, 190);

			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(236, 330, 88, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(330, 330, 88, 25);

			this.Text = "Advanced";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(430, 367);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.Controls.AddRange(new Control[] { lblMode, cboMode, btnBack, btnFore, btnFont, lblSample, lblKeys, btnOK, btnCancel });
		}

		// 選んだモードのファンクションキーの割当てを表示する
		private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// CLASSIC and ENTER both read the _CLASSIC resources.
			string suffix = (MODES[cboMode.SelectedIndex] == "STANDARD") ? "_STANDARD" : "_CLASSIC";
			string s = "";
			for (int i = 1; i <= 12; i++)
			{
				// Only F5 in STANDARD mode takes a trailing 1. For example, i=5 gives
				// F5_STANDARD1, i=4 gives F4_STANDARD, and in ENTER mode i=5 gives F5_CLASSIC.
				string name = "F" + i + suffix + ((i == 5 && suffix == "_STANDARD") ? "1" : "");
				// ResourceManager.GetString returns null for a missing name, which joins into the
				// text as nothing.
				s += "F" + i + "\t" + Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture) + "\r\n";
			}
			lblKeys.Text = s;
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				// One handler serves both color buttons; sender decides which color of the sample
				// is edited.
				dlg.Color = (sender == btnBack) ? lblSample.BackColor : lblSample.ForeColor;
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				if (sender == btnBack) lblSample.BackColor = dlg.Color;
				else lblSample.ForeColor = dlg.Color;
			}
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			using (FontDialog dlg = new FontDialog())
			{
				dlg.Font = lblSample.Font;
				if (dlg.ShowDialog(this) == DialogResult.OK) lblSample.Font = dlg.Font;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// CommandConf is a class, so conf is the parent's own object and these assignments
			// change its settings directly; nothing is saved here.
			CommandConf conf = parent.ConfigData;
			conf.backcolor = lblSample.BackColor.ToArgb();
			conf.forecolor = lblSample.ForeColor.ToArgb();
			conf.fontname = lblSample.Font.Name;
			conf.fontsize = lblSample.Font.Size;
			conf.commandmode = MODES[cboMode.SelectedIndex];
		}
	}
}
