/*
 * Holds the console settings that are serialized to XML, and loads, defaults and saves them
 * through UserRemember at userdb\Command.conf. The fields are public because XmlSerializer writes
 * only public members.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using NORREVO;
using NORREVO.Common;

namespace Command
{
	/// <summary>
	/// コンソールの設定 (色は ARGB の整数、モードは KeyMap のモード名)
	/// </summary>
	[XmlRoot("CommandConf")]
	public class CommandConf
	{
		public int backcolor;
		public int forecolor;
		public string fontname = "";
		public float fontsize;
		public string commandmode = "";
	}

	/// <summary>
	/// 設定の読み書き: userdb\Command.conf
	/// </summary>
	public class CommandConfMng
	{
		private string FileName = OPProperties.UserDBFullPath + "\\Command.conf";

		public bool ReadCommandConf(ref CommandConf conf)
		{
			// The bool from Load is passed back unchanged; conf goes by ref so Load can replace
			// the caller's object.
			return new UserRemember<CommandConf>(FileName).Load(ref conf);
		}

		// 既定値はリソースから (色は名前、サイズは不変カルチャの数値)
		public void SetDefault(ref CommandConf conf)
		{
			conf.backcolor = Color.FromName(Properties.Resources.BACKCOLOR).ToArgb();
			conf.forecolor = Color.FromName(Properties.Resources.FORECOLOR).ToArgb();
			conf.fontname = Properties.Resources.FONTNAME;
			// The invariant culture makes a resource such as "9.75" read as 9.75 even under a
			// locale that uses a comma as its decimal separator.
			conf.fontsize = float.Parse(Properties.Resources.FONTSIZE, CultureInfo.InvariantCulture);
			conf.commandmode = Properties.Resources.COMMANDMODE;
		}

		public void SaveCommandConf(CommandConf conf)
		{
			// Creating the folder first lets the save work when userdb does not exist yet;
			// CreateDirectory does nothing if it already exists.
			System.IO.Directory.CreateDirectory(OPProperties.UserDBFullPath);
			new UserRemember<CommandConf>(FileName).Save(conf);
		}
	}
}
