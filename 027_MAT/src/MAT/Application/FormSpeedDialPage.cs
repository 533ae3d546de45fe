using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
	/// <summary>
	/// A page of the speed dial plugin whose content is not in the first commit (system block,
	/// system memory area, station block: nothing says what they read or write). It shows the
	/// title of its menu choice and leads back to the menu.
	/// </summary>
	public class FormSpeedDialPage : Form, IFormDisplay
	{
		public FormSpeedDialPage(SpeedDialPlugin parent, string menuChoice)
		{
			FormBorderStyle = FormBorderStyle.None;
			Label title = new Label();
			title.AutoSize = true;
			title.Location = new Point(12, 12);
			title.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			title.Text = new ComponentResourceManager(typeof(FormMenu)).GetString(menuChoice + ".Text");
			Button menu = new Button();
			menu.Name = "btnMenu";
			menu.Location = new Point(12, 48);
			menu.Size = new Size(110, 28);
			menu.Text = new ComponentResourceManager(typeof(FormBigBlockSetting)).GetString("btnBack.Text");
			menu.Click += delegate { parent.ShowForm(SpeedDialPlugin.Page.MENU); };
			Controls.Add(title);
			Controls.Add(menu);
		}

		public void DisplayForm(object[] args)
		{
		}

		public bool IsPageChange()
		{
			return true;
		}
	}

	/// <summary>システム短縮設定画面</summary>
	public class FormSystem : FormSpeedDialPage
	{
		public FormSystem(SpeedDialPlugin parent) : base(parent, "optSystemBlock")
		{
		}

		/// <summary>PBX 切断時: 読み出したデータを捨てる (この画面は何も持たない)</summary>
		public void ClearData()
		{
		}
	}

	/// <summary>システム呼出しメモリ設定画面</summary>
	public class FormSystemMemory : FormSpeedDialPage
	{
		public FormSystemMemory(SpeedDialPlugin parent) : base(parent, "optSystemMemoryArea")
		{
		}
	}

	/// <summary>ワンタッチ＆短縮設定画面</summary>
	public class FormStation : FormSpeedDialPage
	{
		public FormStation(SpeedDialPlugin parent) : base(parent, "optBlockNo")
		{
		}
	}
}
