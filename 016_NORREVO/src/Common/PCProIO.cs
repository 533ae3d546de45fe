/*
 * Deletes files and whole directory trees, resetting attributes first so that read-only or hidden
 * entries do not block deletion. Both public methods log any exception and report failure as false
 * instead of throwing.
 */
using System;
using System.IO;

namespace NORREVO.Common
{
    /// <summary>
    /// ディレクトリ、ファイルの操作を行うクラス
    /// </summary>
    public class PCProIO
    {
        #region ディレクトリ削除メソッド
        /// <summary>
        /// 指定したディレクトリとその配下をすべて削除する
        /// </summary>
        /// <param name="dir">削除するディレクトリのパス</param>
        /// <returns>削除結果</returns>
        public static bool DeleteDirectory(string dir)
        {
            bool blret = true;
            try
            {
                //再帰で配下のディレクトのすベてのファイル属性を変更する
                DeleteDirectory(new DirectoryInfo(dir));
            }
            catch (Exception e)
            {
                LogDiagnosing.Log("PCPRO.Common.dll", "DeleteDirectory :{0}", e.ToString());
                blret = false;
            }
            return blret;
        }

        /// <summary>
        /// 指定したディレクトリとその配下をすべて削除する
        /// </summary>
        /// <param name="pdi">削除するディレクトリのパス</param>
        private static void DeleteDirectory(DirectoryInfo pdi)
        {
            // ファイルの属性を削除を簡略にするため通常にする
            foreach (FileInfo fi in pdi.GetFiles())
            {
                // Normal clears read-only and the other flags, but only on files directly in this
                // directory. Deeper files are handled by the recursive calls.
                fi.Attributes = System.IO.FileAttributes.Normal;
            }
            // ディレクトリ配下
            foreach (DirectoryInfo childdi in pdi.GetDirectories())
            {
                // Children are processed before this directory, so every file beneath it has its
                // flags cleared before the recursive delete below.
                DeleteDirectory(childdi);
            }
            // 自ディレクトリ
            pdi.Attributes = System.IO.FileAttributes.Directory;
            // The folder's own attributes were just reset to plain Directory, which removes
            // read-only on it before the recursive delete.
            pdi.Delete(true);
        }
        #endregion

        #region ファイル削除メソッド
        /// <summary>
        /// 指定したファイルを削除する
        /// </summary>
        /// <param name="file">削除するファイルのパス</param>
        /// <returns>削除結果</returns>
        public static bool DeleteFile(string file)
        {
            try
            {
                FileInfo fi = new FileInfo(file);
                // A nonexistent file already throws here, so false means the file was either
                // missing or could not be deleted.
                fi.Attributes = System.IO.FileAttributes.Normal;
                fi.Delete();

                return true;
            }
            catch(Exception e)
            {
                LogDiagnosing.Log("PCPRO.Common.dll", "DeleteFile :{0}", e.ToString());
                return false;
            }
        }
        #endregion
    }
}
