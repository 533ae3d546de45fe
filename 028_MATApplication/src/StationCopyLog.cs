/*
 * Records the requests of a station copy run as a UTF-16 CSV file: the constructor starts a run by
 * removing any earlier file, WriteLog adds or rewrites rows and leaves the file read-only, and
 * DeleteLogFile removes a named file. Errors inside the file steps are swallowed.
 */
using System;
using System.IO;
using System.Text;
using MAT.Cygnus;

namespace MAT.Application
{
	/// <summary>
	/// 端末複写実行のﾛｸﾞを残す
	/// </summary>
	class StationCopyLog
	{
		private string		fileName;
		private string		folderName;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="_fileName">log file name</param>
		public StationCopyLog(string _fileName)
		{
			this.fileName = _fileName;
			this.folderName = Path.GetDirectoryName(fileName);
			try
			{
				if(!Directory.Exists(this.folderName))
				{
					Directory.CreateDirectory(this.folderName);
				}
				if(this.fileName.Length > 0)
				{
					FileInfo fInfo = new FileInfo(this.fileName);
					if(fInfo.Exists)
					{
						// The read-only flag left by a previous WriteLog must be cleared before
						// Delete can succeed.
						fInfo.Attributes = FileAttributes.Normal;
						fInfo.Delete();
					}
				}
			}
			catch
			{
				// do not thing.
			}
		}
		/// <summary>
		/// write log
		/// </summary>
		public void WriteLog(LISTREQUEST resReq, FileMode fm)
		{
			this.WriteLog(resReq, fm, string.Empty);
		}
		/// <summary>
		/// write log
		/// </summary>
		public void WriteLog(LISTREQUEST resReq, FileMode fm, string comment)
		{
			string	lineFmt = "\"{0}\",\"{1}\",\"{2}\",\"{3}\"" + Environment.NewLine;
			StringBuilder	sb	= new StringBuilder(10000);
			if(comment.Length > 0)
			{
				// A non-empty comment becomes its own row, with four empty columns and the comment
				// in the fifth.
				sb.AppendLine("\"\",\"\",\"\",\"\",\"" + comment + "\"");
			}
			for(int i=0; i<resReq.Count; i++)
			{
				// Each request entry becomes one row of four quoted fields, in index order.
				sb.AppendFormat(lineFmt, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i));
			}
			FileInfo	fInfo = new FileInfo(this.fileName);
			if(fInfo.Exists)
			{
				try { fInfo.Attributes = FileAttributes.Normal; } catch {}
			}
			try
			{
				// The mode passed in decides whether rows are added to the existing file or
				// replace it; ReadOnly was cleared above so that opening for write does not fail
				// on a file from an earlier call.
				using(FileStream stream = new FileStream(this.fileName, fm, FileAccess.Write, FileShare.Read))
				using(StreamWriter sWriter = new StreamWriter(stream, Encoding.Unicode))
				{
					sWriter.WriteLine(sb.ToString());
					sWriter.Flush();
				}
				fInfo.Attributes = FileAttributes.ReadOnly;
			}
			catch {}
			return;
		}
		/// <summary>
		/// ﾌｧｲﾙを削除
		/// </summary>
		/// <param name="file">Delete file name</param>
		public static void DeleteLogFile(string file)
		{
			try
			{
				if(file.Length > 0)
				{
					FileInfo fInfo = new FileInfo(file);
					if(fInfo.Exists)
					{
						fInfo.Attributes = FileAttributes.Normal;
						fInfo.Delete();
					}
				}
			}
			catch
			{
				// do not thing.
			}
		}
	}
}
