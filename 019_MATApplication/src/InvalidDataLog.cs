/*
 * Appends each received byte block as a timestamped hex dump to an account-named file under the
 * application's logfiles folder, and rotates that file once it grows past about 2 MB.
 * ConnectionAcount names the file, so it should be set before writing. WriteLog formats the entry,
 * Write appends it and checks the size, and mngLogFile renames the full file and prunes old
 * backups. Failures are caught and reported through LogDiagnosing, not thrown to the caller.
 */
using System;
namespace MAT.Application
{
	//========================//
	//  無効データ記録クラス  //
	//========================//
	public class InvalidDataLog
	{
        /// <summary>
        /// Limit in bytes, checked only after an append, so a file can exceed it by one entry
        /// before it is rotated.
        /// </summary>
        private const long  FILE_MAXSIZE = 2000000;    // 2MByte

		/// <summary>
		/// Shared by every write; it forms both the live file name and the backup search pattern,
		/// so changing it mid-run starts a new file.
		/// </summary>
		private static string _ConnectionAcount = "";

        public static string ConnectionAcount {
            set { _ConnectionAcount = value; }
        }

		//---------------------//
		//  ログファイル書出し //
		//---------------------//
		public static void WriteLog(byte[] bytes)
		{
			try{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
		
				// Fixed format, so the timestamp layout does not depend on machine culture
				// settings.
				sb.Append( "[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "]\r\n" );
		
				// Each byte becomes two uppercase hex digits plus a space, e.g. {0x0A, 0xFF} gives
				// "0A FF ".
				for(int index = 0; index < bytes.Length; index++)
				{
					sb.Append( bytes[index].ToString("X2") + " " );
				}
				sb.Append( "\r\n" );
		
				Write( sb.ToString() );
			}catch(Exception ex){
				// A null array throws at bytes.Length and lands here, so nothing is written for
				// it.
				NORREVO.LogDiagnosing.Log("PIM.exe", "InvalidDataLog.WriteLog():{0}", ex.ToString());

			}
		}

        private static void Write(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;

            try {
                // 保存先のフォルダのパス作成
                string folder = System.IO.Path.Combine(NORREVO.OPProperties.AppFullPath, "logfiles");

                // 保存先のフォルダ存在確認
                if (!NORREVO.Common.File.Script.IsFolder(folder, true))
                    return;

                // 保存先のフォルダにファイルを書く
                string file = System.IO.Path.Combine(folder, "invalid-" + _ConnectionAcount + ".log");
                System.Text.Encoding code = System.Text.Encoding.UTF8;

                System.IO.File.AppendAllText(file, str, code);

                System.IO.FileInfo info = new System.IO.FileInfo(file);
                if (FILE_MAXSIZE < info.Length)
                    mngLogFile(folder, "invalid-" + _ConnectionAcount, "log");

            } catch (Exception ex) {
                NORREVO.LogDiagnosing.Log("PIM.exe", "InvalidDataLog.Write():{0}", ex.ToString());
            }
        }

        private static void mngLogFile(string path, string file, string ext)
        {
            try{
                string realname, backupname;

                realname = System.IO.Path.Combine(path, file + "." + ext);
                // Time is kept only to the second, so two rotations in the same second produce the
                // same backup name.
                backupname = System.IO.Path.Combine(path, file + string.Format("_{0:yyyyMMddHHmmss}", DateTime.Now) + "." + ext);

                // Clears any same-second backup, because File.Move throws if the target already
                // exists.
                System.IO.File.Delete(backupname);
                System.IO.File.Move(realname, backupname);

            } catch (Exception ex) {
                NORREVO.LogDiagnosing.Log("PIM.exe", "InvalidDataLog.mngLogFile():{0}", ex.ToString());
            }

            // A separate try block, so old backups are still pruned even if the rename failed.
            try {
                System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();

                files.AddRange(System.IO.Directory.GetFileSystemEntries(path, file + "_*.log"));
                // The account prefix is the same and the timestamps are fixed-width, so name order
                // puts the oldest first.
                files.Sort();

                // Keeps the newest 50 backups: with 53 matches, indices 0 to 2 are deleted; with
                // 50 or fewer, the loop does not run.
                for (int cnt = 0; cnt < files.Count - 50; cnt++) {
                    System.IO.File.Delete(files[cnt].ToString());
                }

            } catch (Exception ex) {
                NORREVO.LogDiagnosing.Log("PIM.exe", "InvalidDataLog.mngLogFile():{0}", ex.ToString());
            }
        }
	}
}
