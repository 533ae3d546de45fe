/*
 * Shows a help topic by passing a help file path and an optional location either to a running help
 * viewer window or to a newly started viewer process. The path is joined to the location by a tab
 * and packed with its byte size into a copy-data struct. The viewer window is then looked up by a
 * title taken from the message resources. If it exists, the text is sent to it and it is brought
 * to the front. Otherwise DisplayHelp.exe in the application folder is started with the quoted
 * path and location as two arguments.
 */
using System;
using NORREVO.Common;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace NORREVO.Common
{
    /// <summary>
    /// ヘルプ表示クラスです。
    /// </summary>
    public class Help
    {
        #region API
        /// <summary>
        /// WM_COPYDATA で送るパラメータ用の構造体です。
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public uint cbData;
            public string lpData;
        }

        /// <summary>
        /// クラスメソッド: 指定されたウィンドウをフォアグラウンドにし、アクティブにします。
        /// </summary>
        [DllImport("USER32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// クラスメソッド: 指定されたメッセージを 1 つまたは複数のウィンドウに送信します。 
        /// </summary>
        [DllImport("USER32.dll")]
        private static extern IntPtr SendMessage(IntPtr window, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        #endregion

        #region 一般メソッド
        /// <summary>
        /// ヘルプを表示する
        /// </summary>
        /// <param name="Path">ヘルプファイルパス</param>
        public static void DisplayHelp(string Path)
        {
            // With an empty location, a running viewer receives only the path, while a new process
            // still gets an empty quoted second argument.
            DisplayHelp(Path, "");
        }

        /// <summary>
        /// ヘルプを表示する
        /// </summary>
        /// <param name="Path">ヘルプファイルパス</param>
        /// <param name="Tag">表示場所</param>
        public static void DisplayHelp(string Path, string Tag)
        {
            //ヘルプ・ビューア（表示）用パラメータ
            COPYDATASTRUCT CopyData = new COPYDATASTRUCT();
            string p;
            // Tag must not be null because its length is read here. For example, Path "a.chm" with
            // Tag "idx" gives "a.chm\tidx".
            if (Tag.Length > 0)
            {
                p = Path + "\t" + Tag;
            }
            else
            {
                p = Path;
            }
            CopyData.dwData = IntPtr.Zero;
            System.Text.Encoding enc = System.Text.Encoding.Default;
            // The size is counted in ANSI code page bytes plus 1 for the terminating null; for example,
            // "a.chm" gives 6.
            CopyData.cbData = (uint)(enc.GetByteCount(p) + 1);
            CopyData.lpData = p;

            //ウィンドウハンドル
            int hWnd = WinAPI.FindWindow(null, Message.GetMessage("HELP"));
            // A handle of zero means no window with that title was found, so the viewer is
            // launched instead.
            if (hWnd > 0)
            {
                //表示場所の送信
                SendMessage(new IntPtr(hWnd), 0x004A, IntPtr.Zero, ref CopyData);
                //画面のアクティブ化
                SetForegroundWindow(new IntPtr(hWnd));
                return;
            }
            else
            {
                try
                {
                    Path = "\"" + Path + "\"";
                    Tag = "\"" + Tag + "\"";
                    Process.Start(OPProperties.AppFullPath + @"\DisplayHelp.exe", Path + " " + Tag);
                }
                catch
                {
                    // A failed launch is swallowed, so the caller gets no sign that help did not
                    // open.
                    return;
                }
            }
        }
        #endregion

    }
}
