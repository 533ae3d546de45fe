/*
 * Collects at most one pending conversion log entry per cycle, then writes it as either an event
 * (error) log or a summary log through LogFiles. The expected order is Clear, then
 * SetConvTargetCMD or SetErrorLog, optionally SetConvResultCMD, then WriteLog. The two flags
 * decide which calls are accepted and which log is written. WriteEventsLog and WriteConvertedLog
 * ignore that state and read entries straight from Global.ConvBase and Global.ConvResult.
 */
using MAT.Application.SystemDataConvCommon;

namespace MAT.Application
{
    /// <summary>
    /// イベントログを整形して保存する
    /// </summary>
    class EventLogFormater
    {
        /// <summary>
        /// LOG_SPACE and LOG_SPACE2 wrap each formatted base field in square brackets, e.g. "[" +
        /// field + "]".
        /// </summary>
        private const string LOG_SPACE = "[";
        private const string LOG_SPACE2 = "]";
        /// <summary>
        /// Passed as the first argument to FormatFeild in every formatted field this class builds.
        /// </summary>
        private const int LOG_META = 4;

        /// <summary>
        /// Fields prefixed with r hold the result side; the others hold the target or error side of
        /// the one pending entry.
        /// </summary>
        private EventLogState _els;
        private CmdItem _ci;
        private CmdItem _rci;
        private string _cmd;
        private string _rcmd;
        private string _yy;
        private string _ryy;
        private string _fd;
        private string _rfd;
        private string _cmdyy;
        private string _rcmdyy;
        /// <summary>
        /// Set once any entry is recorded; SetConvTargetCMD refuses to overwrite while it is true.
        /// </summary>
        private bool _logFlag;
        /// <summary>
        /// Marks the pending entry as an error, which blocks result updates and makes WriteLog
        /// write the event log.
        /// </summary>
        private bool _errorFlag;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EventLogFormater()
        {
            Clear();
        }

        /// <summary>
        /// ログをクリアします
        /// </summary>
        public void Clear()
        {
            // Only the flags are reset; old field values stay but are ignored, because every path
            // that sets _logFlag again overwrites them first.
            _logFlag = false;
            _errorFlag = false;
        }

        /// <summary>
        /// ログにエラー情報を保存する
        /// </summary>
        /// <param name="els">エラーの原因</param>
        /// <param name="cmd">実行したコマンド名</param>
        /// <param name="yy">実行した年度</param>
        /// <param name="fd">実行したデータ名称</param>
        /// <param name="ci">実行したコマンド名称</param>
        public void SetErrorLog(EventLogState els, string cmd, string yy, string fd, CmdItem ci)
        {
            // The first error wins, and it replaces any target already recorded; later errors are
            // ignored until Clear.
            if (!_errorFlag) {
                _els = els;
                _cmd = cmd;
                _yy = yy;
                _cmdyy = cmd + yy;
                _fd = fd;
                _ci = ci;
                _logFlag = true;
                _errorFlag = true;
            }
        }

        /// <summary>
        /// ログに変換対象情報を保存する
        /// </summary>
        /// <param name="cmd">実行したコマンド名</param>
        /// <param name="yy">実行した年度</param>
        /// <param name="fd">実行したデータ名称</param>
        /// <param name="ci">実行したコマンド</param>
        public void SetConvTargetCMD(string cmd, string yy, string fd, CmdItem ci)
        {
            // Only the first target is kept, and none after an error; with cmd "A" and yy "2020",
            // _cmdyy becomes "A2020".
            if (!_logFlag) {
                _cmd = cmd;
                _yy = yy;
                _cmdyy = cmd + yy;
                _fd = fd;
                _ci = ci;
                // Clearing _rci means WriteLog writes no summary until a result is attached to
                // this target.
                _rci = null;
                _logFlag = true;
            }
        }

        /// <summary>
        /// ログに最終結果情報を保存する
        /// </summary>
        /// <param name="cmd">実行したコマンド名</param>
        /// <param name="yy">実行した年度</param>
        /// <param name="fd">実行したデータ名称</param>
        public void SetConvResultCMD(string cmd, string yy, string fd, CmdItem ci)
        {
            // A result attaches only to a recorded non-error target; repeated calls overwrite, so
            // the last result wins.
            if (_logFlag && !_errorFlag) {
                _rcmd = cmd;
                _ryy = yy;
                _rcmdyy = cmd + yy;
                _rfd = fd;
                _rci = ci;
            }
        }

        /// <summary>
        /// ログを保存する
        /// </summary>
        public void WriteLog()
        {
            // Nothing is written when no entry was recorded, and a target with no result also
            // writes nothing.
            if (_logFlag) {
                if (_errorFlag) {
                    //イベントログ
                    LogFiles.WriteEventsLog(_els, _ci.FileName, LOG_SPACE + LogFiles.FormatFeild(LOG_META, _cmdyy, _fd, _ci.SD, _ci.ED) + LOG_SPACE2);
                } else if (_rci != null) {
                    //サマリログ
                    LogFiles.WriteConvertedLog(_rcmdyy, _rfd, _rci.SD, _rci.ED, LOG_SPACE + LogFiles.FormatFeild(LOG_META, _cmdyy, _fd, _ci.SD, _ci.ED) + LOG_SPACE2);
                }
            }
        }

        /// <summary>
        /// イベントログを保持しているデータセットのデータからログを保存する
        /// </summary>
        /// <param name="els">エラーの原因</param>
        /// <param name="cmd">実行したコマンド名</param>
        /// <param name="yy">実行したコマンド年度</param>
        /// <param name="fd">実行したデータ名称</param>
        public void WriteEventsLog(EventLogState els, string cmd, string yy, string fd)
        {
            // When the base entry is not alive, the event log gets an empty file name, and
            // FormatFeild gets empty strings for SD and ED.
            if (Global.IsAliveCmdData(cmd, yy, fd, Global.DATA_SOURCE.BASE)) {
                LogFiles.WriteEventsLog(els, Global.ConvBase[cmd][yy][fd].FileName, LOG_SPACE + LogFiles.FormatFeild(LOG_META, cmd + yy, fd, Global.ConvBase[cmd][yy][fd].SD, Global.ConvBase[cmd][yy][fd].ED) + LOG_SPACE2);
            } else {
                LogFiles.WriteEventsLog(els, "", LOG_SPACE + LogFiles.FormatFeild(LOG_META, cmd + yy, fd, "", "") + LOG_SPACE2);
            }
        }

        /// <summary>
        /// サマリログを保持しているデータセットのデータからログを保存する
        /// </summary>
        /// <param name="rCmd">結果で記録するコマンド</param>
        /// <param name="rYy">結果で記録する年度</param>
        /// <param name="rFd">結果で記録するデータ名</param>
        /// <param name="bCmd">基礎で記録するコマンド</param>
        /// <param name="bYy">基礎で記録する年度</param>
        /// <param name="bFd">基礎で記録するデータ名</param>
        public void WriteConvertedLog(string rCmd, string rYy, string rFd,
                                      string bCmd, string bYy, string bFd)
        {
            // Only the base entry's liveness picks the branch; the result entry's SD and ED come
            // from Global.ConvResult in both branches.
            if (Global.IsAliveCmdData(bCmd, bYy, bFd, Global.DATA_SOURCE.BASE)) {
                LogFiles.WriteConvertedLog(rCmd + rYy, rFd, Global.ConvResult[rCmd][rYy][rFd].SD, Global.ConvResult[rCmd][rYy][rFd].ED, LOG_SPACE + LogFiles.FormatFeild(LOG_META, bCmd + bYy, bFd, Global.ConvBase[bCmd][bYy][bFd].SD, Global.ConvBase[bCmd][bYy][bFd].ED) + LOG_SPACE2);
            } else {
                LogFiles.WriteConvertedLog(rCmd + rYy, rFd, Global.ConvResult[rCmd][rYy][rFd].SD, Global.ConvResult[rCmd][rYy][rFd].ED, LOG_SPACE + LogFiles.FormatFeild(LOG_META, bCmd + bYy, bFd, "", "") + LOG_SPACE2);
            }
        }


    }
}
