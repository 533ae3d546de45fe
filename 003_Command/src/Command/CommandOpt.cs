/*
 * Loads per-command FD stepping options from an XML database file and then an XML user file into
 * one shared dictionary keyed by command string. It looks options up by the longest matching
 * command prefix. CommandOptionInit must run before lookups: it clears the dictionary, reads the
 * database file, then lets the user file replace matching keys. Both readers skip out-of-range
 * entries and take the shared reader-writer lock around file access, which the writer takes
 * exclusively. GetOpt falls back to a fresh OptionData, base 10 and step 1, when no prefix
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using NORREVO;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.IO;

namespace Command
{
	/// <summary>
	/// Stepping rule for a command's FD field; when mode is 0 the loaders accept only fdBase 1 to
	/// 16 and fdInterval 1 to 256, and other modes skip that range check.
	/// </summary>
	public class NextFD
	{
		[XmlAttribute("mode")]
		public int mode;

		[XmlElement("fdBase")]
		public int fdBase=10;

		[XmlElement("fdInterval")]
		public int fdInterval=1;
	}

	public class Readonly
	{
		[XmlAttribute("mode")]
		public int mode;

		[XmlElement("fd")]
		public string fd="";
	}

	[XmlRoot("OptionData")]
	public class OptionData
	{
		[XmlElement("cmd")]
		public string cmd="";

		[XmlElement("nextFD")]
		public NextFD nextFD=new NextFD();

		[XmlElement("readOnly")]
		public Readonly readOnly=new Readonly();
	}

	internal class CommandOpt
	{
		static private string fileName;
		static private string userFileName;

		/// <summary>
		/// Shared by every caller; keys are command prefixes exactly as written in the files, and
		/// values are the deserialized objects themselves.
		/// </summary>
		static public Dictionary<string,OptionData> CommandOptDic;

		static ReaderWriterLock rwlock;

		static CommandOpt()
		{
			CommandOptDic = new Dictionary<string,OptionData>();
			rwlock = new ReaderWriterLock();

			CommandOptDic.Clear();
			fileName = OPProperties.AppFullPath + @"\database\CommandOpt.dat";
			userFileName = OPProperties.AppFullPath + @"\userdb\CommandUserOpt.dat";
		}

		public static void CommandOptionInit(bool _makefile)
		{
			// Clearing first means a reload drops commands that no longer appear in either file.
			CommandOptDic.Clear();

			// データベースにあるコマンドオプションを辞書に登録する
			ReadCommandOptFile();

			// ユーザーデータベースのデータで辞書を上書きする
			ReadCommandOptUserFile();
		}

		private static bool ReadCommandOptFile()
		{
			if( ! File.Exists( fileName ) )
				return false;

			XmlSerializer serializer = new XmlSerializer(typeof(List<OptionData>));
			// The lock is taken before the try, so finally only releases a lock that was actually
			// acquired; a 10-second timeout throws out of this method instead.
			rwlock.AcquireReaderLock(10000);
			try
			{
				using (FileStream f = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					List<OptionData> olist = (List<OptionData>)serializer.Deserialize(f);
					foreach(OptionData _optdata in olist)
					{
						// コマンド名をキーにして、辞書に登録する
						if(_optdata.nextFD.mode==0 && ((_optdata.nextFD.fdBase<1||16<_optdata.nextFD.fdBase) || (_optdata.nextFD.fdInterval<1||256<_optdata.nextFD.fdInterval)))
							continue;

						// Within the database file the first entry for a command wins and later
						// duplicates are ignored.
						if(CommandOptDic.ContainsKey(_optdata.cmd)==false)
							CommandOptDic.Add(_optdata.cmd,_optdata);
					}
				}
			}
			catch(Exception ex)
				{
				   // A read or parse failure is only written to the console and the method still
				   // returns true; false means only that the file is missing.
				   Console.WriteLine("{0}",ex.ToString());
				}
			finally
				{
				rwlock.ReleaseReaderLock();
				}

			return true;
		}

		private static bool ReadCommandOptUserFile()
		{
			if( !File.Exists( userFileName ) )
				return false;

			XmlSerializer serializer = new XmlSerializer(typeof(List<OptionData>));
			rwlock.AcquireReaderLock(10000);
			try
			{
				using (FileStream f = new FileStream(userFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					List<OptionData> olist = (List<OptionData>)serializer.Deserialize(f);
					foreach(OptionData _optdata in olist)
					{
						// コマンド名をキーにして、辞書に登録する
						if(_optdata.nextFD.mode==0 && ((_optdata.nextFD.fdBase<1||16<_optdata.nextFD.fdBase) || (_optdata.nextFD.fdInterval<1||256<_optdata.nextFD.fdInterval)))
							continue;

						// Removing then adding lets a user entry replace a database entry, and a
						// later duplicate in the user file replaces an earlier one.
						if(CommandOptDic.ContainsKey(_optdata.cmd)==true)
							CommandOptDic.Remove(_optdata.cmd);

						CommandOptDic.Add(_optdata.cmd,_optdata);
					}
				}
			}
			catch(Exception ex)
				{
				   Console.WriteLine("{0}",ex.ToString());
				}
			finally
				{
				rwlock.ReleaseReaderLock();
				}

			return true;
		}


		private static void WriteCommandOptFile()
		{
			List<OptionData> olist = new List<OptionData>();

			FileStream f;
			XmlSerializer serializer = new XmlSerializer(typeof(List<OptionData>));

			OptionData _optdata = new OptionData();

			// メイラモデルのオプションを生成
			_optdata.cmd = "F0";
			_optdata.nextFD.mode	= 0;
			_optdata.nextFD.fdBase	= 16;
			_optdata.nextFD.fdInterval	= 16;
			_optdata.readOnly.mode	= 1;
			_optdata.readOnly.fd	= "";
			olist.Add(_optdata);

			// パルスモータのオプションを生成
			_optdata.cmd = "20";
			_optdata.nextFD.mode	= 0;
			_optdata.nextFD.fdBase	= 12;			// 0000～0B00以内のアドレス
			_optdata.nextFD.fdInterval	= 1;
			olist.Add(_optdata);

			// モータ停止はＦＤ無し
			_optdata.cmd = "163";
			_optdata.nextFD.mode	= 1;
			olist.Add(_optdata);

			// ＥＡ０１、ＥＡ０２はＦＤ変更不許可
			_optdata.cmd = "EA0";
			_optdata.nextFD.mode	= 0;
			_optdata.nextFD.fdBase	= 10;
			_optdata.nextFD.fdInterval	= 1;
			_optdata.readOnly.mode	= 0;
			_optdata.readOnly.fd	= "F";
			olist.Add(_optdata);

			// FileMode.Create replaces any existing database file; the writer lock keeps readers
			// out while it is rewritten, and any write error is dropped without a trace.
			rwlock.AcquireWriterLock(10000);
			try
			{
				using (f = new FileStream(fileName, FileMode.Create))
				{
					serializer.Serialize(f, olist);
				}
			}
			catch
			{

			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}


		}


		/// <summary>
		/// _cm must not be null. On a match the result is the very object stored in the dictionary,
		/// so changing it changes the shared option for later lookups.
		/// </summary>
		public static OptionData GetOpt(string _cm)
		{
			// _cmをサイズが小さくなる方向に投入していき、合致するキーが見つかるまでループして探す
			// 戻り値のデフォルト値はデフォルトのＦＤ領域を返す
			OptionData _od = new OptionData();	// デフォルト値

			// Tries prefixes longest first, so "F01" matches before "F0". The first hit ends the
			// search; an empty _cm returns defaults (base 10, step 1).
			for(int i=_cm.Length;i>=1;i--)
				{
				try{
					// とりあえずキーがあるかないかをチェック
					if(CommandOptDic.ContainsKey(_cm.Substring(0,i))==false)
						continue;

					// オプション情報コピー
					_od = CommandOptDic[_cm.Substring(0,i)];
				}
				catch(Exception ex)
				   {
				   Console.WriteLine("[Exception]FDBase:{0}",ex.ToString());
				   }
				// Reached after a hit or after a caught exception, so either one ends the search;
				// a miss skips it through continue.
				break;
			}

			return _od;
		}

	}
}
