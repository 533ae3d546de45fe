/*
 * Moves area data between a saved file and the Post side, which is reached through the parent
 * form's PBXComm, and can save it, load it back or compare the two. TaskList picks the job from
 * the request's ObjectID, and the helpers share state through fields. _File holds what the file
 * says about each area and _PBX what the Post side reports. _Bytes and _HederRecord are the open
 * file streams, and _DataRecord holds one area's bytes in memory. Saving writes a header file and
 * a temporary data file, then appends the second to the first. Loading and verifying first check
 * the whole file with GetFileInfo, then walk each area block by block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using MAT.Application.Interface;
using MAT.Cygnus;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    /// <summary>
    /// Every step of one TaskList call reads and writes the same instance fields, and the next call
    /// replaces the area tables.
    /// </summary>
    public class Slv : IMATtoCMD
    {
        /// <summary>
        /// Offset of the kind byte (DK) in every record. A record holds a two-byte size, a two-byte
        /// data length BN, a processor byte, an area byte, a four-byte block number, a byte at
        /// offset 10 that is not read here, DK at 11 and data from offset 12.
        /// </summary>
        const int idx_DK = 11;
        /// <summary>
        /// ReadFile_OneBlockData returns this instead of a MsgCode when it meets the zero size that
        /// closes an area, and callers treat it like any other non-success code.
        /// </summary>
        const int AreaDataEnd = 4114;
        /// <summary>
        /// VerifyArea compares only areas with these numbers and skips the rest.
        /// </summary>
        static int[] VerifyTargetArea = new int[] { 1, 3, 82 };

        /// <summary>
        /// Request of the current TaskList call, cast from its object argument.
        /// </summary>
        SLVREQUEST mRequest;
        /// <summary>
        /// Temporary data file of a save, named from the target with its extension changed;
        /// TaskList deletes it after every save attempt.
        /// </summary>
        string TEMPFILE = string.Empty;
        string _ConnectionAcount = string.Empty;

        /// <summary>
        /// Form that shows the busy messages and progress, and owns the PBXComm link that toPBX
        /// sends through.
        /// </summary>
        frmMain _Parent;
        /// <summary>
        /// Verify log named by the request; it gets the summary and the per-block reports only when
        /// differences were found.
        /// </summary>
        string _LogPath = string.Empty;
        /// <summary>
        /// Per-block verify reports are appended here first and later copied into _LogPath.
        /// </summary>
        string _DmyLogPath = string.Empty;
        string busyTitle = string.Empty;

        /// <summary>
        /// Area table as reported by the Post side (processor, area, block count, version) for each
        /// area index.
        /// </summary>
        BlockInfo _PBX;
        /// <summary>
        /// Area table as written to or read from the file, indexed the same way as _PBX.
        /// </summary>
        BlockInfo _File;
        /// <summary>
        /// During a save this is the temporary data file being written; during a load or verify it
        /// is the area file opened for reading.
        /// </summary>
        System.IO.FileStream _Bytes;
        /// <summary>
        /// Target file of a save; it receives the header, one entry per area and finally the
        /// contents of _Bytes.
        /// </summary>
        System.IO.FileStream _HederRecord;
        /// <summary>
        /// Copy of one area's records plus its end mark, refilled by ReadFile_OneAreaData for each
        /// area and then read record by record.
        /// </summary>
        System.IO.MemoryStream _DataRecord;
        /// <summary>
        /// Number of differing bytes found by the current verify; VerifyArea resets it at the
        /// start.
        /// </summary>
        long TotalErrCnt;

        /// <summary>
        /// Seconds since midnight when the current job started; Progress_Time uses it for the
        /// remaining time.
        /// </summary>
        double startTime;
        /// <summary>
        /// Last percentage shown, so SlvBusy updates the display only when the value changes.
        /// </summary>
        int bfprog;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="oMain">このインスタンスが属するformMainのインスタンス</param>
        public Slv(frmMain oMain)
        {
            // The temporary log name is chosen once per instance, so every verify on this instance
            // appends its reports to the same file until VerifyArea deletes it.
            _Parent = oMain;

            //作業ログファイル名はランダムにしておく。
            this._DmyLogPath = OPProperties.AppFullPath + @"\Temp\" + Path.GetRandomFileName();
        }

        /// <summary>
        /// 作業メイン。保存、ロード、照合が実行できる。
        /// </summary>
        /// <param name="argRequest">SLV要求の専用クラス</param>
        /// <param name="cnt">返却用の照合エラー件数</param>
        /// <returns>4096：処理正常終了、それ以外：エラー</returns>
        public int TaskList(Object argRequest, ref long cnt)
        {
            // TotalErrCnt is reset only by VerifyArea, so cnt carries the byte mismatch count of a
            // verify; after a save or load it holds what the last verify on this instance left.
            var retInt = TaskList(argRequest);
            cnt = this.TotalErrCnt;
            return retInt;
        }


        /// <summary>
        /// 作業メイン。保存、ロード、照合が実行できる。
        /// </summary>
        /// <param name="argRequest">SLV要求の専用クラス</param>
        /// <returns>4096：処理正常終了、それ以外：エラー</returns>
        public int TaskList(Object argRequest)
        {
            // Stays 0 when ObjectID is none of "2", "3" or "4", or when an exception is thrown
            // before a job sets it, since the catch below swallows it.
            int iRetCode = 0;

            try
            {
                // A request of another type makes this cast throw, and the empty catch then leaves
                // the result at 0.
                mRequest = (SLVREQUEST)argRequest;
                _ConnectionAcount = mRequest.ConnectionAccount;
                //------------------------------------
                // エリアファイル名チェック
                //------------------------------------
                if (mRequest.FileName.Length == 0)
                {
                    // The finally below still clears the percentage, but the block after it, which
                    // disposes _DataRecord and resets the title, is skipped by this early return.
                    return ((int)MsgCode.FileAccessErr);
                }

                // Fresh tables on each call, so no area data from a previous job survives.
                _File = new BlockInfo();
                _PBX = new BlockInfo();

                // 作業%のクリア追加
                _Parent.BusyPer("0%");
                this.startTime = DateTime.Now.TimeOfDay.TotalSeconds;

                switch (mRequest.ObjectID)
                {
                    //------------------------------------
                    // SLV保存
                    //------------------------------------
                    case "2":
                        // An empty BusyMessage in the request falls back to the default text for
                        // the job.
                        _Parent.BusyMessage(mRequest.BusyMessage == "" ? lng.MSG(25) : mRequest.BusyMessage);

                        // Only the office name, the area count and the processor and area numbers
                        // come from the request. GetBlockDataInfo later asks the Post side for the
                        // block counts and version.
                        _File.OfficeName = mRequest.OfficeName;
                        _File.AreaCount = mRequest.Count;
                        _PBX.AreaCount = mRequest.Count;
                        for (int pos = 0; pos < mRequest.Count; pos++)
                        {
                            _File.Comment[pos].ProcessorNo = mRequest[pos].ProceccerNo;
                            _File.Comment[pos].AreaNo = mRequest[pos].AreaNo;
                        }
                        iRetCode = SaveArea(mRequest.FileName);

                        // On failure the partly written target is deleted. The temporary file is
                        // deleted in every case; Killfile turns a failed delete, such as one on an
                        // empty TEMPFILE, into a code that is ignored here.
                        if (iRetCode != (int)MsgCode.noErr) Killfile(mRequest.FileName);
                        Killfile(TEMPFILE);
                        break;
                    //------------------------------------
                    //	SLVロード
                    //------------------------------------
                    case "3":
                        // Loading and verifying read each area into this memory stream; saving
                        // does not use it.
                        _DataRecord = new MemoryStream();
                        _Parent.BusyMessage(mRequest.BusyMessage == "" ? lng.MSG(26) : mRequest.BusyMessage);

                        iRetCode = LoadArea(mRequest.FileName);
                        break;
                    //------------------------------------
                    //	SLV照合(SLV照合)
                    //------------------------------------
                    case "4":
                        // The default verify message gets a count of 0 placed into message 27;
                        // VerifyDataBlock later updates it with the running total.
                        _Parent.BusyMessage(mRequest.BusyMessage == "" ? MakeMsg.MakeStrings(lng.MSG(27), "0") : mRequest.BusyMessage);
                        
                        _LogPath = mRequest.VerifyLogFileName;
                        // The old log is removed first because the log is only ever appended to.
                        Killfile(_LogPath);

                        _DataRecord = new MemoryStream();

                        iRetCode = VerifyArea(mRequest.FileName);
                        if (iRetCode == (int)MsgCode.noErr)
                        {
                            // A verify that ran through without a communication or file error
                            // still reports slvVerifyNG when any byte differed. A verify that
                            // failed deletes its log.
                            if (this.TotalErrCnt > 0) iRetCode = ((int)MsgCode.slvVerifyNG);
                        }
                        else
                        {
                            Killfile(_LogPath);
                        }
                        break;
                }
            }
            catch { }
            finally
            {
                // Clears the percentage whether the job ended normally or threw.
                _Parent.BusyPer("");
            }

            try
            {
                // Releases the in-memory area copy of a load or verify and resets the busy title;
                // errors here are ignored and do not change the result.
                if (_DataRecord != null)
                {
                    _DataRecord.Close();
                    _DataRecord.Dispose();
                    _DataRecord = null;
                }

                _Parent.BusyTitle();
            }
            catch { }

            return iRetCode;
        }

        #region 保存処理
        /// <summary>
        /// 保存メイン
		/// エリアファイルを保存する。
        /// </summary>
        /// <param name="argFileName">エリアファイル名</param>
        /// <returns>4096：処理正常終了、4097～：保存失敗</returns>
        private int SaveArea(string argFileName)
        {
            int iRetCode = (int)MAT.Cygnus.MsgCode.AreaSaveError;
            // The target is deleted first. File.Delete does not fail for a missing file, so only a
            // real delete failure stops the save here.
            iRetCode = Killfile(argFileName);
            if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

            try
            {
                _HederRecord = System.IO.File.Create(argFileName);
            }
            catch
            {
                return (int)MAT.Cygnus.MsgCode.FileAccessErr;
            }

            try
            {
                // Only the extension ".syd" (compared case-sensitively) gives a ".slvtmp"
                // temporary file; any other gives ".flttmp", both next to the target.
                var ext = Path.GetExtension(argFileName);
                if (ext == ".syd")
                    TEMPFILE = Path.ChangeExtension(argFileName, ".slvtmp");
                else
                    TEMPFILE = Path.ChangeExtension(argFileName, ".flttmp");
                _Bytes = System.IO.File.Create(TEMPFILE);
            }
            catch
            {
                // _HederRecord is already open here, so it is closed before returning; the empty
                // target stays on disk until TaskList deletes it.
                if (_HederRecord != null) { _HederRecord.Close(); _HederRecord = null; }
                if (_Bytes != null) { _Bytes.Close(); _Bytes = null; }
                return (int)MAT.Cygnus.MsgCode.FileAccessErr;
            }

            try
            {
                this.startTime = System.DateTime.Now.TimeOfDay.TotalSeconds;

                // Order matters: the header goes first, then each area in turn adds its seven-byte
                // entry to _HederRecord and its records to _Bytes, and only then are the data
                // bytes appended. The file therefore reads header, area entries, then area data.
                iRetCode = MakeHederRecord();
                if (iRetCode != (int)MsgCode.noErr) throw new Exception("Err");
                for (int pos = 0; pos < this._File.AreaCount; pos++)
                {
                    iRetCode = SaveDataBlock(pos);
                    if (iRetCode != (int)MsgCode.noErr) throw new Exception("Err");
                }

                iRetCode = FileConvine();

            }
            catch
            {
                // A thrown exception keeps any error code a step already set; only an exception
                // that arrives while the code still says noErr becomes AreaSaveError.
                if (iRetCode == (int)MsgCode.noErr)
                    iRetCode = (int)MAT.Cygnus.MsgCode.AreaSaveError;
            }
            finally
            {
                // Both streams are closed on every path, which also flushes the combined file.
                if (_HederRecord != null) { _HederRecord.Close(); _HederRecord = null; }
                if (_Bytes != null) { _Bytes.Close(); _Bytes = null; }
            }

            return iRetCode;
        }
        /// <summary>
        /// 個別データ保存メイン
		/// 保存ファイルのデータ部分を保存する。
        /// </summary>
        /// <param name="idx">配列のインデックス</param>
        /// <returns>4096：処理正常終了、4097～：保存失敗</returns>
        private int SaveDataBlock(int idx)
        {
            int iRetCode = (int)MAT.Cygnus.MsgCode.AreaSaveError;
            int idxBlockNo = 0;
            int ErrCnt = 0;
            byte[] byData = { };
            bool IsExit = false;

            try
            {
                // Asks the Post side for this area's block count and version, storing them in
                // _PBX, before anything is written.
                iRetCode = GetBlockDataInfo(idx);
                if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

                // The comment record goes into the data file ahead of the area's blocks.
                MakeCommentRecord(idx);
                IsExit = false;
                do
                {
                    // idxBlockNo is the block to request next; on a successful reply
                    // ReadDataRecord moves it on by one, or by the record's DK value.
                    iRetCode = ReadDataRecord(idx, ref idxBlockNo, ref byData);
                    switch (iRetCode)
                    {
                        case (int)MsgCode.noErr:
                            // Each record is written after a FF FF FF prefix. TotalAreaBlockCnt
                            // counts the record bytes plus these three, but not the comment record
                            // or the end mark; records of 270 and 13 bytes give 273 + 16 = 289.
                            byte[] zero3B = { 0xff, 0xff, 0xff };
                            _Bytes.Write(zero3B, 0, 3);
                            _Bytes.Write(byData, 0, byData.Length);
                            _PBX.Comment[idx].TotalAreaBlockCnt += (byData.Length + 3);
                            SlvBusy(idxBlockNo, this._PBX.Comment[idx].AreaBlockCnt, idx, this._File.AreaCount);
                            break;
                        case (int)MsgCode.slvEndMark:
                            IsExit = true;
                            break;
                        // Errors are counted over the whole area, not per block, and the third one
                        // ends the loop with that error code.
                        default:
                            ErrCnt++;
                            if (ErrCnt > 2)
                            {
                                IsExit = true;
                            }
                            break;
                    }
                } while ((idxBlockNo < _PBX.Comment[idx].AreaBlockCnt) & (IsExit == false));

                // The area's header entry and end mark are written only when the last read
                // succeeded. An end mark or error code is returned as it is, and SaveArea treats
                // any code other than noErr as a failed save.
                if (iRetCode == (int)MsgCode.noErr)
                {
                    // Six little-endian bytes of the byte total; each byte cast keeps only the low
                    // eight bits of its quotient. For example, 70000 (0x011170) gives 70 11 01 00
                    // 00 00 in hex.
                    byte[] byteCnt = new byte[] { 
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt % 256 ),
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt / 256 ),
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt / 65536 ),
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt / 16777216 ),
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt / 4294967296 ),
						(byte)( _PBX.Comment[idx].TotalAreaBlockCnt / 1099511627776 )
					};

                    // Each area's header entry is its area number followed by the six count bytes,
                    // seven bytes in all; GetFileHeder reads them back in the same order.
                    _HederRecord.WriteByte((byte)_PBX.Comment[idx].AreaNo);
                    _HederRecord.Write(byteCnt, 0, byteCnt.Length);
                    MakeEndMarkRecord();
                }
            }
            catch
            {
                iRetCode = (int)MsgCode.AreaSaveError;
            }

            return iRetCode;
        }

        /// <summary>
        /// ヘッダ部保存メイン
        /// 保存するファイルのヘッダ部分を作成する
        /// </summary>
        /// <returns>4096：処理正常終了、4097～：保存失敗</returns>
        private int MakeHederRecord()
        {
            // Header layout as GetFileHeder checks it: three zero bytes, the office name from
            // offset 3, a zero byte at 35, the date from 36, two spaces at 46 and 47, the time
            // from 48, three zero bytes at 56 to 58 and the area count at 59.
            _HederRecord.WriteByte((byte)0);
            _HederRecord.WriteByte((byte)0);
            _HederRecord.WriteByte((byte)0);
            // Returns AreaFileErr with the header partly written, and SaveArea then abandons the
            // file.
            if (_File.OfficeName.Length > 35)
            {
                return (int)MAT.Cygnus.MsgCode.AreaFileErr;
            }
            byte[] wbyte = _File.OfficeName;
            _HederRecord.Write(wbyte, 0, wbyte.Length );

            // After the name the stream jumps to offset 35 whatever the name's length.
            _HederRecord.Position = 35;
            _HederRecord.WriteByte(00);
            Encoding myEncode = System.Text.Encoding.UTF8;
            wbyte = myEncode.GetBytes(DateTime.Now.ToString("yyyy/MM/dd"));
            _HederRecord.Write(wbyte, 0, wbyte.Length);
            _HederRecord.WriteByte(((byte)0x20));
            _HederRecord.WriteByte(((byte)0x20));
            wbyte = myEncode.GetBytes(DateTime.Now.ToString("HH:mm:ss"));
            _HederRecord.Write(wbyte, 0, wbyte.Length);

            _HederRecord.WriteByte(00);
            _HederRecord.WriteByte(00);
            _HederRecord.WriteByte(00);
            // The count is stored in one byte, so more than 255 areas cannot be saved.
            if (_File.AreaCount > 255)
            {
                return (int)MAT.Cygnus.MsgCode.AreaFileErr;
            }
            _HederRecord.WriteByte((byte)_File.AreaCount);
            return (int)MAT.Cygnus.MsgCode.noErr;
        }
        /// <summary>
        /// コメント部保存メイン
		/// 保存ファイルのコメント部分を作成する
        /// </summary>
        /// <param name="idx">配列のインデックス</param>
        private void MakeCommentRecord(int idx)
        {
            // Comment record of seven bytes: processor number, area number, four-byte
            // little-endian block count and version byte, all from the Post side's reply.
            // GetFileCommentData reads them in this order.
            _Bytes.WriteByte((byte)_PBX.Comment[idx].ProcessorNo);
            _Bytes.WriteByte((byte)_PBX.Comment[idx].AreaNo);
            _Bytes.WriteByte((byte)(_PBX.Comment[idx].AreaBlockCnt % 256));
            _Bytes.WriteByte((byte)(_PBX.Comment[idx].AreaBlockCnt / 256));
            _Bytes.WriteByte((byte)(_PBX.Comment[idx].AreaBlockCnt / 65536));
            _Bytes.WriteByte((byte)(_PBX.Comment[idx].AreaBlockCnt / 16777216));
			_Bytes.WriteByte((byte)_PBX.Comment[idx].OfficeDataVer);
        }

        /// <summary>
        /// エリアエンドマーク作成メイン
		/// 保存ファイルのフッタ部分を作成する
        /// </summary>
        private void MakeEndMarkRecord()
        {
            // Closes one area's records with the FF FF FF record prefix followed by a zero record
            // size, which readers take as the end of the area.
            byte[] wbyte = { 255, 255, 255, 0, 0 };
            _Bytes.Write(wbyte, 0, wbyte.Length);
        }

        /// <summary>
        /// ファイル結合
        /// </summary>
        /// <returns>4096：処理正常終了、4097～：保存失敗</returns>
        private int FileConvine()
        {
            try
            {
                // Rewinds the temporary data file and copies it byte by byte onto the end of
                // _HederRecord, which stands just after the last area entry.
                _Bytes.Position = 0;
                int iByte = 0;
                while ((iByte = _Bytes.ReadByte()) != -1)
                {
                    _HederRecord.WriteByte((byte)iByte);
                }
                return ((int)MsgCode.noErr);
            }
            catch
            {
                return ((int)MAT.Cygnus.MsgCode.AreaSaveError);
            }
        }
        #endregion

        #region ロード処理
        /// <summary>
        /// ロードメイン
		/// SLVファイルの情報を取得してPostへの書込みを呼ぶ
        /// </summary>
        /// <param name="argFileName">エリアファイル名</param>
        /// <returns>4096：処理正常終了、それ以外：エラー</returns>
        private int LoadArea(string argFileName)
        {
            int iRetCode = (int)MAT.Cygnus.MsgCode.AreaSaveError;
            try
            {
                // _Bytes is reused here as the read stream of the area file.
                _Bytes = new System.IO.FileStream(argFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch
            {
                return (int)MsgCode.FileAccessErr;
            }

            try
            {
                // The whole file is checked before anything is sent, so a damaged file is rejected
                // before any block reaches the Post side.
                iRetCode = GetFileInfo();
                if (iRetCode != (int)MsgCode.noErr) return iRetCode;

                this.startTime = System.DateTime.Now.TimeOfDay.TotalSeconds;
                for (var pos = 0; pos < _File.AreaCount; pos++)
                {
                    iRetCode = LoadDataBlock(pos);
                    // The first failing area stops the load, and areas already sent stay sent.
                    if (iRetCode != (int)MsgCode.noErr) break;
                }
            }
            finally
            {
                _Bytes.Close();
            }
            return iRetCode;
        }

        #region ファイル情報読込
        /// <summary>
        /// エリア名称指定ファイルの情報取得メイン
		/// エリア名称指定ファイル情報を取得する
        /// </summary>
        /// <returns>保存ファイルエラーコード</returns>
        private int GetFileInfo()
        {
            int iRetCode = 0;

            try
            {
                // The header fills _File.AreaCount and each area's byte total. The comment records
                // are then read in sequence because each ReadFile_OneAreaData leaves _Bytes just
                // past the area's end mark, where the next comment record begins.
                iRetCode = GetFileHeder();
                if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

                for (var iArea = 0; iArea < _File.AreaCount; iArea++)
                {
                    var blkCnt = 0;

                    iRetCode = GetFileCommentData(iArea);
                    if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

                    // Loads the area into _DataRecord after checking that it ends with the
                    // five-byte end mark.
                    iRetCode = ReadFile_OneAreaData(iArea);
                    if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

                    // Walks the in-memory records: each must start with FF FF FF, and a zero
                    // two-byte size ends the walk. For example, a size of 0x0110 (272) makes the
                    // record 274 bytes long, size field included.
                    do
                    {
                        byte[] zero3B = new byte[3];
                        byte[] retb = { };

                        _DataRecord.Read(zero3B, 0, 3);
                        if ((zero3B[0] != 255) | (zero3B[1] != 255) | (zero3B[2] != 255))
                        {
                            return ((int)MsgCode.AreaFileErr);
                        }
                        int recSiz = 0;
                        _DataRecord.Read(zero3B, 0, 2);
                        if ((zero3B[0] == 0) & (zero3B[1] == 0))
                        {
                            break;
                        }
                        recSiz = zero3B[0] % 256;
                        recSiz += (zero3B[1] * 256);
                        Array.Resize(ref retb, recSiz + 2);
                        // Steps back over the size bytes so that retb starts with the size field,
                        // matching the record layout used by the rest of the class.
                        _DataRecord.Position = _DataRecord.Position - 2;
                        _DataRecord.Read(retb, 0, recSiz + 2);
                        int blkNo = retb[2] % 256;
                        blkNo += (retb[3] * 256);
                        int blkInc = retb[6] % 256;
                        blkInc += (retb[7] * 256);
                        blkInc += (retb[8] * 65536);
                        blkInc += (retb[9] * 16777216);
                        
                        int len = retb.Length;
                        // A DK of 0 needs a record of BN plus 12 bytes, DK 1 to 4 need exactly 13
                        // bytes, and any other DK marks the file as damaged.
                        switch (retb[idx_DK])
                        {
                            case 0:
                                blkInc++;
                                if (len != blkNo + 12)
                                {
                                    iRetCode = ((int)MsgCode.AreaFileErr);
                                }
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                blkInc = blkInc + retb[idx_DK];
                                blkNo = 1;
                                if (len != blkNo + 12)
                                {
                                    iRetCode = ((int)MsgCode.AreaFileErr);
                                }
                                break;
                            default:
                                iRetCode = ((int)MsgCode.AreaFileErr);
                                break;
                        }
                    } while ((blkCnt < this._File.Comment[iArea].AreaBlockCnt) & (iRetCode == (int)MsgCode.noErr));
                }
            }
            catch
            {
                // Also catches indexing past the end of a short record.
                iRetCode = ((int)MAT.Cygnus.MsgCode.AreaFileErr);
            }

            return (iRetCode);
        }

        /// <summary>
        /// 保存ファイル情報取得処理
		/// 保存ファイルのヘッダ部分を展開する
        /// </summary>
        /// <returns>保存ファイルエラーコード</returns>
        private int GetFileHeder()
        {
            Int64 cnt = 0;
            try
            {
                // Checks the fixed bytes written by MakeHederRecord at offsets 0 to 2, 35, 46 and
                // 47, and 56 to 58; the name, date and time are not checked.
                _Bytes.Position = 0;    //先頭データを取得
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }

                _Bytes.Position = 35;
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }
                _Bytes.Position = 46;
                if (_Bytes.ReadByte() != 0x20) { return ((int)MsgCode.AreaFileErr); }
                if (_Bytes.ReadByte() != 0x20) { return ((int)MsgCode.AreaFileErr); }

                _Bytes.Position = 56;
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }	//未サポート
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }	//未サポート
                if (_Bytes.ReadByte() != 0) { return ((int)MsgCode.AreaFileErr); }	//未サポート
                // The area count at offset 59 is followed by one seven-byte entry per area.
                this._File.AreaCount = _Bytes.ReadByte();
                _PBX.AreaCount = this._File.AreaCount;
                for (var iArea = 0; iArea < _File.AreaCount; iArea++)
                {
                    _File.Comment[iArea].AreaNo = _Bytes.ReadByte();
                    // Six bytes, lowest first; for example 21 01 00 00 00 00 in hex gives 0x0121 =
                    // 289.
                    cnt = _Bytes.ReadByte() % 256;
                    cnt += (_Bytes.ReadByte() * 256);
                    cnt += (_Bytes.ReadByte() * 65536);
                    cnt += (_Bytes.ReadByte() * 16777216);
                    cnt += (_Bytes.ReadByte() * 4294967296);
                    cnt += (_Bytes.ReadByte() * 1099511627776);
                    _File.Comment[iArea].TotalAreaBlockCnt = cnt;
                }
                // HederLength marks the start of the first comment record.
                _File.HederLength = _Bytes.Position;
            }
            catch
            {
                return ((int)MsgCode.AreaFileErr);
            }

            return ((int)MsgCode.noErr);
        }

        /// <summary>
        /// エリアコメントデータ展開
		/// 保存ファイルのコメント部分を展開する
        /// </summary>
        /// <param name="idx">配列のインデックス</param>
        /// <returns>保存ファイルエラーコード</returns>
        private int GetFileCommentData(int idx)
        {
            try
            {
                // Reads from wherever _Bytes stands, so this must follow GetFileHeder or the
                // previous area's ReadFile_OneAreaData.
                this._File.Comment[idx].ProcessorNo = _Bytes.ReadByte();
                int setByte = _Bytes.ReadByte();
                // The comment record must name the same area as the header entry at this index.
                if (_File.Comment[idx].AreaNo != setByte) { return ((int)MsgCode.AreaFileErr); }
                int cnt = _Bytes.ReadByte() % 256;
                cnt += (_Bytes.ReadByte() * 256);
                cnt += (_Bytes.ReadByte() * 65536);
                cnt += (_Bytes.ReadByte() * 16777216);
                _File.Comment[idx].AreaBlockCnt = cnt;
                _File.Comment[idx].OfficeDataVer = _Bytes.ReadByte();
                // Position is the first byte of the area's records; ReadFile_OneAreaData seeks
                // there later.
                _File.Comment[idx].Position = _Bytes.Position;
            }
            catch
            {
                return ((int)MsgCode.AreaFileErr);
            }

            return ((int)MsgCode.noErr);
        }

        /// <summary>
        /// 保存ファイルデータ展開
		/// 保存ファイルのデータを1ブロック展開する
        /// </summary>
        /// <param name="argBL">次のブロック番号</param>
        /// <param name="retB">読み込んだブロックデータ</param>
        /// <returns>保存ファイルエラーコード</returns>
        private int ReadFile_OneBlockData(ref int argBL, ref byte[] retB)
        {
            // Reads the next record from _DataRecord into retB, in the same way as the checking
            // walk in GetFileInfo, and sets argBL to the block number that follows it.
            try
            {
                byte[] zero3B = new byte[3];

                _DataRecord.Read(zero3B, 0, 3);
                if ((zero3B[0] != 255) | (zero3B[1] != 255) | (zero3B[2] != 255))
                {
                    return ((int)MsgCode.AreaFileErr);
                }

                int recSiz = 0;
                _DataRecord.Read(zero3B, 0, 2);
                if ((zero3B[0] == 0) & (zero3B[1] == 0))
                {
                    // A zero size is the end mark; AreaDataEnd is returned and retB keeps the
                    // previous record.
                    return AreaDataEnd;
                }
                recSiz = zero3B[0] % 256;
                recSiz += (zero3B[1] * 256);
                Array.Resize(ref retB, recSiz + 2);
                _DataRecord.Position = _DataRecord.Position - 2;
                _DataRecord.Read(retB, 0, recSiz + 2);


                // Next block number: the record's four-byte block number plus 1 when DK is 0, or
                // plus DK otherwise. For example, block 0x10 with DK 3 gives 0x13.
                int blkInc = retB[6] % 256;
                blkInc += (retB[7] * 256);
                blkInc += (retB[8] * 65536);
                blkInc += (retB[9] * 16777216);
                if (retB[idx_DK] == 0)
                {
                    blkInc++;
                }
                else
                {
                    blkInc = blkInc + retB[idx_DK];
                }
                argBL = blkInc;
            }
            catch
            {
                return ((int)MAT.Cygnus.MsgCode.AreaFileErr);
            }
            return ((int)MAT.Cygnus.MsgCode.noErr);
        }

        /// <summary>
        /// 保存ファイルの1エリアを読込む
		/// 保存ファイルのデータを読込む
        /// </summary>
        /// <param name="argArea">配列のインデックス</param>
        /// <returns>保存ファイルエラーコード</returns>
        private int ReadFile_OneAreaData(int argArea)
        {
            int iRetCode = 0;
            try
            {
                long blkCnt = _File.Comment[argArea].TotalAreaBlockCnt;
                long areaPos = _File.Comment[argArea].Position;
                // Rejects negative values and any count whose bytes plus the five-byte end mark
                // would run past the end of the file. With a 1000-byte file and Position 80, the
                // count may be at most 915.
                if (blkCnt < 0 || areaPos < 0 || areaPos > _Bytes.Length || blkCnt > _Bytes.Length - areaPos - 5)
                {
                    return ((int)MAT.Cygnus.MsgCode.AreaFileErr);
                }
                // Empties and shrinks the memory stream so that a short area after a long one does
                // not keep the old buffer.
                _DataRecord.SetLength(0);
                _DataRecord.Capacity = 0;
                byte[] readByte = new byte[blkCnt + 5];
                _Bytes.Position = (_File.Comment[argArea].Position);
                _Bytes.Read(readByte, 0, readByte.Length);
                // The five bytes after the counted data must be FF FF FF 00 00 as
                // MakeEndMarkRecord writes them; otherwise the byte total in the header does not
                // match the data.
                if (
                    (readByte[blkCnt] == 255) &
                    (readByte[blkCnt + 1] == 255) &
                    (readByte[blkCnt + 2] == 255) &
                    (readByte[blkCnt + 3] == 0) &
                    (readByte[blkCnt + 4] == 0)
                   )
                {
                    iRetCode = ((int)MAT.Cygnus.MsgCode.noErr);
                }
                else
                {
                    iRetCode = ((int)MAT.Cygnus.MsgCode.AreaFileErr);
                }
                if (iRetCode == (int)MAT.Cygnus.MsgCode.noErr)
                {
                    // The copy includes the end mark, so record reading stops on the zero size
                    // rather than at the end of the stream.
                    _DataRecord.Write(readByte, 0, readByte.Length);
                    _DataRecord.Position = 0;
                }
            }
            catch
            {
                iRetCode = ((int)MAT.Cygnus.MsgCode.AreaFileErr);
            }

            return (iRetCode);
        }
        #endregion

        #region ファイル出力処理
        /// <summary>
        /// エリアファイル復元処理
		/// 保存ファイルのブロックデータをPostへ書き込む
        /// </summary>
        /// <param name="idx">配列のインデックス</param>
        /// <returns>保存ファイルエラーコード</returns>
        private int LoadDataBlock(int idx)
        {
            byte[] retB = { };
            int iBlockNoEnd = 0;
            int idxBlockNo = 0;
            int ErrCnt = 0;
            int iRetCode = 0;
            bool IsExit = false;

            // The Post side's block count is fetched first, because only blocks below the smaller
            // of the two counts are sent.
            iRetCode = GetBlockDataInfo(idx);
            if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

            // For example, 500 blocks on the Post side and 480 in the file give an end of 480.
            if (_PBX.Comment[idx].AreaBlockCnt <= _File.Comment[idx].AreaBlockCnt)
            {
                iBlockNoEnd = _PBX.Comment[idx].AreaBlockCnt;
            }
            else
            {
                iBlockNoEnd = _File.Comment[idx].AreaBlockCnt;
            }

            iRetCode = ReadFile_OneAreaData(idx);
            if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

            do
            {
                // Each file record is read once, and idxBlockNo becomes its block number plus 1 or
                // plus DK. The end mark or an empty record ends the area with AreaFileErr.
                iRetCode = ReadFile_OneBlockData(ref idxBlockNo, ref retB);
                if (iRetCode != (int)MsgCode.noErr || retB.Length == 0) return (int)MsgCode.AreaFileErr;
                IsExit = false;
                do
                {
                    // The same record is resent until the reply settles it. Success here is 0, not
                    // noErr, and errors are counted over the whole area, so the third one stops
                    // the load with its code.
                    iRetCode = WriteDataRecord(retB);
                    switch (iRetCode)
                    {
                        case 0:
                            SlvBusy(idxBlockNo, iBlockNoEnd, idx, this._File.AreaCount);
                            IsExit = true;
                            break;
                        // Only 0 is success. 120 (a version check error) or the end mark stops the
                        // load with its code, and so do three other errors.
                        case 120:
                        case (int)MsgCode.slvEndMark:
                            IsExit = true;
                            break;
                        default:
                            ErrCnt++;
                            if (ErrCnt > 2)
                            {
                                IsExit = true;
                            }
                            break;
                    }
                } while (IsExit == false);
                // Any code other than 0 ends the area, including the end mark and 120.
                if (iRetCode != 0) return (iRetCode);
            } while ((idxBlockNo < iBlockNoEnd));

            return (int)MsgCode.noErr;
        }

        /// <summary>
        /// データレコードをPostへ送信する
        /// </summary>
        /// <param name="argbyte">送信するブロックデータ</param>
        /// <returns>Postからのエラーコード</returns>
        private int WriteDataRecord(byte[] argbyte)
        {
            int iRetCode;
            // Sends the record under code 22 and then reads the answer left in cygnusData.
            var cygnusData = new CygnusDataMethod();

            cygnusData.Add((byte)22, argbyte);
            iRetCode = toPBX(cygnusData);
            if (iRetCode != (int)MsgCode.noErr)
            {
                return (iRetCode);
            }

            iRetCode = (int)MsgCode.AreaSaveError;
            // The result is the reply's ErrCD when the reply kind is 22 or 24 and ErrCD is not -1.
            // A transport error from toPBX is returned as it is, and anything else gives
            // AreaSaveError.
            if ((cygnusData.Contents == 22) || (cygnusData.Contents == 24))
            {
                if (cygnusData.ErrCD != -1)
                {
                    iRetCode = cygnusData.ErrCD;
                }
            }
            return (iRetCode);
        }

        #endregion
        #endregion
        #region 照合処理

        /// <summary>
        /// 照合メイン
		/// SLVファイルとPostのデータを照合する
        /// </summary>
        /// <param name="argFileName">エリアファイル名</param>
        /// <returns>4096：処理正常終了、それ以外：エラー</returns>
        private int VerifyArea(string argFileName)
        {
            int iRetCode = (int)MsgCode.AreaSaveError;

            string StY = "";
            string EdY = "";
            TotalErrCnt = 0;
            try
            {
                _Bytes = new System.IO.FileStream(argFileName, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                return (int)MsgCode.FileAccessErr;
            }

            try
            {
                iRetCode = GetFileInfo();
                if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

                startTime = System.DateTime.Now.TimeOfDay.TotalSeconds;

                // The start and end stamps in the report header include the weekday name from the
                // "(ddd)" format.
                StY = System.DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");

                for (var idx = 0; idx < _File.AreaCount; idx++)
                {
                    // Areas outside VerifyTargetArea are skipped. A file holding only one area
                    // that is not a target gives slvVerifyErr_NotTargerArea instead of a silent
                    // success.
                    if (IsVerifyTargetArea( _File.Comment[idx].AreaNo ))
                    {
                        iRetCode = VerifyDataBlock(idx);
                        // The first failing area stops the verify, and differences already found
                        // stay counted.
                        if (iRetCode != (int)MsgCode.noErr) break;
                    }
                    else
                    {
                        if (this._File.AreaCount == 1)
                        {
                            iRetCode = (int)MsgCode.slvVerifyErr_NotTargerArea;
                            break;
                        }
                    }
                }

                EdY = System.DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
            }
            finally
            {
                _Bytes.Close();
            }
            // The final log is built only when differences were found: a summary header first,
            // then the per-block reports collected in _DmyLogPath, after which the temporary log
            // is deleted.
            if (0 < TotalErrCnt)
            {
                try
                {
                    var util = new SLV();
                    // Header data for the report comes from a separate parse of the same file by
                    // the SLV class.
                    var hdr = util.GetFileHeader(argFileName);

                    var sb = new StringBuilder();
                    sb.Append(lng.MSG(15) + StY + " - " + EdY + "\r\n");    // 照合開始時間
                    sb.Append(lng.MSG(58) + TotalErrCnt.ToString() + "\r\n");     // Total
                    sb.Append("\r\n");

                    sb.Append(lng.MSG(52) + "\r\n");         // エラーリスト

                    int maxLen;
                    try
                    {
                        // maxLen becomes the largest Encoding.Default byte count among the five
                        // labels, so that PadByte can line up their colons; if counting fails, 1
                        // leaves the labels unpadded.
                        maxLen = Encoding.Default.GetByteCount(lng.MSG(53)) < Encoding.Default.GetByteCount(lng.MSG(54)) ? Encoding.Default.GetByteCount(lng.MSG(54)) : Encoding.Default.GetByteCount(lng.MSG(53));
                        maxLen = maxLen < Encoding.Default.GetByteCount(lng.MSG(55)) ? Encoding.Default.GetByteCount(lng.MSG(55)) : maxLen;
                        maxLen = maxLen < Encoding.Default.GetByteCount(lng.MSG(56)) ? Encoding.Default.GetByteCount(lng.MSG(56)) : maxLen;
                        maxLen = maxLen < Encoding.Default.GetByteCount(lng.MSG(57)) ? Encoding.Default.GetByteCount(lng.MSG(57)) : maxLen;
                    }
                    catch
                    {
                        maxLen = 1;
                    }
                    sb.Append(" " + this.PadByte(lng.MSG(53), maxLen, ' ', false) + " : " + hdr._filename + "\r\n");             // ファイル名
                    sb.Append(" " + this.PadByte(lng.MSG(54), maxLen, ' ', false) + " : " + hdr._datetime + "\r\n");             // 作成日時
                    sb.Append(" " + this.PadByte(lng.MSG(55), maxLen, ' ', false) + " : " + hdr._officename + "\r\n");           // 局名
                    sb.Append(" " + this.PadByte(lng.MSG(56), maxLen, ' ', false) + " : " + hdr._areaname + "\r\n");             // エリア名
                    sb.Append(" " + this.PadByte(lng.MSG(57), maxLen, ' ', false) + " : " + hdr._areanumber + "\r\n");           // エリア番号
                    sb.Append("\r\n");

                    File.AppendAllText(this._LogPath, sb.ToString(), Encoding.UTF8);     // AppendAllTextはファイルが存在しないとき、新規に作成される。

                    // 作業ログファイルに書き出した照合結果を追記する。
                    File.AppendAllText(this._LogPath, File.ReadAllText(this._DmyLogPath), Encoding.UTF8);

                    Killfile(_DmyLogPath);
                }
                catch ( Exception ex )
                {
                    // A failure while writing the report is only logged, and the verify result is
                    // still returned.
                    LogDiagnosing.Log( "PIM.exe", "Exception {0}", ex.ToString() );
                }
            }

            return (iRetCode);
        }

        /// <summary>
        /// 個別データ照合メイン
        /// </summary>
        /// <param name="idx">配列のインデックス</param>
        /// <returns>4096：処理正常終了、それ以外：エラー</returns>
        private int VerifyDataBlock(int idx)
        {
            // Holds the current file record, which may stand for several blocks.
            byte[] fileData = { };

            int iBlockNoEnd = 0;
            // idxBlockNo is the next Post block. idxBlockNoEnd is the block after the current file
            // record, and idxBlockInc is that record's DK value.
            int idxBlockNo = 0;
            int preBlockNo = 0;
            int idxBlockInc = 0;
            int idxBlockNoEnd = 0;

            int ErrCnt = 0;
            int iRetCode = 0;
            byte[] retB = null;

            iRetCode = GetBlockDataInfo(idx);
            if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

            if (_PBX.Comment[idx].AreaBlockCnt <= _File.Comment[idx].AreaBlockCnt)
            {
                iBlockNoEnd = _PBX.Comment[idx].AreaBlockCnt;
            }
            else
            {
                iBlockNoEnd = _File.Comment[idx].AreaBlockCnt;
            }

            iRetCode = ReadFile_OneAreaData(idx);
            if (iRetCode != (int)MsgCode.noErr) return (iRetCode);

            try
            {
                do
                {
                    // 開始ブロック番号の保持
                    preBlockNo = idxBlockNo;

                    // Post更新データ取得
                    iRetCode = ReadDataRecord(idx, ref idxBlockNo, ref retB);
                    switch (iRetCode)
                    {
                        case (int)MsgCode.noErr:
                            // Each block covered by the Post record is compared against the file
                            // record that covers it; for a Post record running from 4 up to 7,
                            // blocks 4, 5 and 6 are each compared.
                            for (int idxData = preBlockNo; idxData < idxBlockNo; idxData++)
                            {
                                // A new file record is read on the first block, when the block
                                // reaches the end of the current record, or at or before its
                                // start. For example, a file record for block 4 with DK 3 ends at
                                // 7: it is read at block 4, reused for 5 and 6, and block 7 reads
                                // the next one.
                                if (idxBlockNoEnd + idxBlockInc == 0 || idxBlockNoEnd <= idxData || idxBlockNoEnd - idxBlockInc >= idxData)
                                {
                                    // ファイルデータ取得
                                    iRetCode = ReadFile_OneBlockData(ref idxBlockNoEnd, ref fileData);
                                    // A missing file record ends the area with AreaFileErr.
                                    if (iRetCode != (int)MsgCode.noErr || fileData.Length == 0) return (int)MsgCode.AreaFileErr;
                                    SlvBusy(idxData, iBlockNoEnd, idx, this._File.AreaCount);
                                    idxBlockInc = fileData[idx_DK];
                                }

                                // Each block is compared separately, so differences in a record
                                // that covers several blocks are counted once per block.
                                var blc = CompSLVData(idxData, retB, fileData);
                                this.TotalErrCnt += blc;
                            }
                            // The busy message shows the running total after each Post record.
                            this._Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(27), TotalErrCnt.ToString() ));  //照合中 1234件　と表示させる。
                            break;
                        // The end mark returns its code, which VerifyArea treats as a failure and
                        // stops.
                        case (int)MsgCode.slvEndMark:
                            return (iRetCode);
                        // Errors are counted over the whole area. After the first two the loop
                        // asks again from idxBlockNo, and the third returns the error.
                        default:
                            ErrCnt++;
                            if (ErrCnt > 2)
                            {
                                return (iRetCode);
                            }
                            break;
                    }
                } while (idxBlockNo < iBlockNoEnd);

                iRetCode = (int)MsgCode.noErr;
            }
            catch
            {
                // An exception while comparing, such as a record shorter than its fields, gives
                // AreaSaveError.
                iRetCode = (int)MsgCode.AreaSaveError;
            }

            return (iRetCode);
        }
        #endregion

        #region 共通処理

        /// <summary>
        /// 照合、保存の作業中の%表示
        /// </summary>
        /// <param name="argBL">処理中のブロック番号</param>
        /// <param name="argEndBL">最終ブロック番号</param>
        /// <param name="argArea">処理中のエリアのインデックス</param>
        /// <param name="argAreaCnt">エリア数</param>
        private void SlvBusy(int argBL, int argEndBL, int argArea, int argAreaCnt)
        {
            try
            {
                // Overall percentage is the block share within the current area plus 100 for each
                // earlier area, divided by the area count. For the second of two areas (index 1)
                // at block 50 of 200 it is (25 + 100) / 2 = 62. A zero end block count throws, and
                // the empty catch ignores it.
                var per = ((argBL * 100 / argEndBL) + (argArea * 100)) / argAreaCnt;    //本部単位の%表示

                if (bfprog != per)
                {
                    // Capped at 100 before being shown.
                    if (per > 100) per = 100;
                    bfprog = per;
                    //プログレスバーにパーセント表示
                    _Parent.BusyProgressBarValue(per);
                    _Parent.BusyPer(per.ToString() + "%");

                    //残り時間表示
                    Progress_Time(per);
                }
            }
            catch { }
        }

        /// <summary>
        /// 残り時間表示
        /// </summary>
        /// <param name="per">パーセント</param>
        private void Progress_Time(int per)
        {
            StringBuilder str;

            // No estimate at 0%, which would divide by zero below.
            if (per == 0)
            {
                return;
            }

            //現在時刻の取得
            double now = DateTime.Now.TimeOfDay.TotalSeconds;

            //経過時間の算出
            double takt = now - this.startTime;
            if (takt < 0)
            {
                // startTime is seconds since midnight, so a job that passes midnight gets a day
                // added back to its elapsed time.
                takt += 3600 * 24;     // 日付をまたいだ場合
            }

            //残り時間の算出
            long remain = System.Convert.ToInt64(Math.Round(((takt / ((double)per)) * 100 - takt), 0, MidpointRounding.AwayFromZero));
            // remain is elapsed / per * 100 - elapsed, rounded away from zero; for 30 s elapsed at
            // 25% it is 120 - 30 = 90 s, shown as 1 minute 30 seconds. A zero estimate leaves the
            // title unchanged.
            if (remain == 0)
            {
                return;
            }

            //残り時間(時:分:sec)へ変換する。
            str = new StringBuilder("");
            // A remaining time of a day or more keeps only the part beyond whole days.
            if (remain >= (3600 * 24))
            {
                remain = remain % (3600 * 24);
            }
            if (remain >= 3600)
            {
                int Hour = (int)remain / 3600;
                StringBuilder sbs = str;
                sbs.Append(Hour.ToString() + " ");
                sbs.Append(lng.MSG(38));
                remain = (int)remain % 3600;
            }
            // Minutes are not subtracted from remain, but the seconds below take remain modulo 60,
            // so the result is the same. For example, 3725 s gives 1 hour, leaving 125, then 2
            // minutes and 5 seconds.
            if (remain >= 60)
            {
                int Minute = (int)remain / 60;
                StringBuilder sbs = str;
                sbs.Append(" " + Minute.ToString() + " ");
                sbs.Append(lng.MSG(39));
            }
            int Second = (int)remain % 60;
            if (Second > 0)
            {
                str.Append(" " + Second.ToString() + " ");
                str.Append(lng.MSG(40));
            }

            // The formatted time replaces $1 in message 41 and becomes the busy title.
            var strRemain = MakeMsg.MakeStrings(lng.MSG(41), str.ToString());  // $1： % [残り時間＞XX時間XX分XX秒]

            _Parent.BusyTitle(strRemain.ToString());
        }

        /// <summary>
        /// データ同士を比較し、エラーが１つでもある場合は、エラー情報をログに出力する。
        /// </summary>
        /// <param name="bl">ブロック番号</param>
        /// <param name="argPBXData">Postから取得したデータ</param>
        /// <param name="argFileData">保存ファイルから読み込んだデータ</param>
        /// <returns>検出したエラー数</returns>
        private long CompSLVData(long bl, byte[] argPBXData, byte[] argFileData)
        {
            // Both records are decoded with ConvSLVRecord; a DK 0 record gives 256 bytes with the
            // unused tail zero, and any other kind gives a single byte.
            var ErrCnt = 0;
            RecordInfo PBX;
            RecordInfo File;
            var CPU = "";
            var FILE = "";

            //PBXのデータ→レコードを読み解き、オブジェクトに詰める
            PBX = ConvSLVRecord(argPBXData);

            //ファイルから読み込んだデータ→レコードを読み解き、オブジェクトに詰める
            File = ConvSLVRecord(argFileData);

            // The byte-by-byte dump runs only when the decoded data differ. A single-byte record
            // against a 256-byte one always differs in length, so it always goes to the dump.
            StringBuilder sbErr = new StringBuilder();
            //[11]はデータレコードの種別
            if (!ArrayEquals(PBX.Data, File.Data))
            {
                //ここから比較対象を１つの文字列にする
                StringBuilder wsb = new StringBuilder();
                StringBuilder fsb = new StringBuilder();
                // The 256 positions are laid out as 16 rows of 16, with " -" after the eighth
                // column.
                for (var rc = 0; rc <= 15; rc++)	//16ブロック
                {
                    wsb.Length = 0;
                    fsb.Length = 0;
                    bool chkcpu = false;

                    for (var cp = 0; cp <= 15; cp++)
                    {
                        var bl1 = rc * 16 + cp;

                        // A record with a non-zero DK uses its single byte for all 256 positions.
                        // CPU takes the file's byte and FILE the Post side's byte.
                        if (File.DK != 0)
                            CPU = File.Data[0].ToString("X2");
                        else
                            CPU = File.Data[bl1].ToString("X2");

                        if (PBX.DK != 0)
                            FILE = PBX.Data[0].ToString("X2");
                        else
                            FILE = PBX.Data[bl1].ToString("X2");

                        // Equal bytes print " .." on the first line and blanks on the second, and
                        // each unequal byte counts one error. For example, Post 0xA5 against file
                        // 0xA7 at position 0x23 shows " A5" above " A7" on the row labelled 20:.
                        if (FILE == CPU)
                        {
                            wsb.Append((" .."));
                            fsb.Append("   ");
                        }
                        else
                        {
                            chkcpu = true;
                            ErrCnt++;
                            wsb.Append((" " + FILE));
                            fsb.Append((" " + CPU));
                        }
                        if (cp == 7)
                        {
                            wsb.Append(" -");
                            fsb.Append(" -");
                        }
                    }
					//エラー行はブロックの先頭にエラーアドレスを表示
                    if (chkcpu == true)
                    {
                        // Only rows with a difference are logged. The first line gets "CPU" padded
                        // to five plus the row's start offset in hex, the second "FILE" padded to
                        // eight, so the columns line up.
                        wsb.Insert(0, ("CPU".PadRight(5, ' ') + 
							((rc * 16).ToString("X2")) + ":"));
                        fsb.Insert(0, ("FILE".PadRight(8, ' ')));
                        sbErr.Append(wsb.ToString() + "\r\n");
                        sbErr.Append(fsb.ToString() + "\r\n");
                        sbErr.Append("\r\n");
                    }
                }
            }

            // A log entry is written only when at least one byte differed.
            if (ErrCnt > 0)
            {
                MakeVerifyLog(bl, PBX, sbErr.ToString(), ErrCnt);
            }

            return (ErrCnt);
        }

        /// <summary>
        /// SLVレコードを変える
        /// </summary>
        /// <param name="argSLVData">ファイルから読み込んだデータ</param>
        /// <returns>SLVデータを展開したクラス</returns>
        private RecordInfo ConvSLVRecord(byte[] argSLVData)
        {
            // Decodes the header fields from the little-endian record layout; Dn is the index of
            // the last byte.
            RecordInfo retRC;
            retRC = new RecordInfo();
            retRC.RCS = argSLVData[0] % 256;
            retRC.RCS += (argSLVData[1] * 256);
            retRC.BN = argSLVData[2] % 256;
            retRC.BN += (argSLVData[3] * 256);
            retRC.ProcessNo = argSLVData[4];
            retRC.AreaNo = argSLVData[5];
            retRC.BlockNo = argSLVData[6] % 256;
            retRC.BlockNo += (argSLVData[7] * 256);
            retRC.BlockNo += (argSLVData[8] * 65536);
            retRC.BlockNo += (argSLVData[9] * 16777216);
			retRC.DK = argSLVData[idx_DK];
			retRC.Dn = argSLVData.Length - 1;

            // For DK 0 the BN data bytes from offset 12 are copied into a 256-byte buffer. A BN
            // above 256 or past the record's end throws, and VerifyDataBlock turns that into
            // AreaSaveError.
            if (retRC.DK == 0)
            {
                byte[] wdata = new byte[256];
                Array.Copy(argSLVData, 12, wdata, 0, retRC.BN);
                retRC.Data = wdata;
            }
            else
            {
                byte[] wdata = new byte[1];
                Array.Copy(argSLVData, 12, wdata, 0, 1);
                retRC.Data = wdata;
            }
            return (retRC);
        }

        /// <summary>
        /// 違いがあった場合にログを作る。
        /// </summary>
        /// <param name="PBX">SLVクラス</param>
        /// <param name="argErrList">エラーリスト</param>
        private void MakeVerifyLog(long bl, RecordInfo PBX, string argErrList, int errcount)
        {
            try
            {
                StringBuilder reportData = new StringBuilder();
                reportData.Append(lng.MSG(18));

                // The location is the area number padded to two places and the block number as
                // eight upper-case hex digits; area 3, block 300 gives " 3/0000012C".
                reportData.Append(PBX.AreaNo.ToString().PadLeft(2, ' ') + "/" + System.Convert.ToString((Int32)bl, 16).ToUpper().PadLeft(8, '0'));

                reportData.Append(System.Environment.NewLine);

                reportData.Append("    " + lng.MSG(22));       // データ・エラー検出
                reportData.Append(System.Environment.NewLine);

                reportData.Append(lng.MSG(23));                 // (切り取り線)
                reportData.Append(System.Environment.NewLine);

                reportData.Append(argErrList);

                reportData.Append(lng.MSG(23));                 // (切り取り線)
                reportData.Append(System.Environment.NewLine);

                reportData.Append(lng.MSG(24) + errcount.ToString());   // 検出エラー数：
                reportData.Append(System.Environment.NewLine);

                reportData.Append(System.Environment.NewLine);
                

                System.Text.Encoding codeW = System.Text.Encoding.UTF8;
				// Appended to the temporary log; VerifyArea later copies it in after the summary.
				File.AppendAllText(this._DmyLogPath, reportData.ToString(), codeW);     // AppendAllTextはファイルが存在しないとき、新規に作成される。
            }
            catch { }
        }

        /// <summary>
        /// True only when both arrays have the same length and every element compares equal through
        /// Equals.
        /// </summary>
        private bool ArrayEquals(Array b1, Array b2)
        {
            if (b1.Length != b2.Length)
            {
                return false;
            }

            for (Int32 i = 0; i < b1.Length; i++)
            {
                if (!b1.GetValue(i).Equals(b2.GetValue(i)))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region シリアルロードファイル処理

        #region Postから情報を得る処理
        /// <summary>
        /// 保存ファイルのエリア情報取得
        /// </summary>
        /// <param name="idx">指定ファイル</param>
        /// <returns>保存ファイルエラーコード</returns>
        private int GetBlockDataInfo(int idx)
        {
            var iRetCode = 0;
            byte[] bytData;
            var cygnusData = new CygnusDataMethod();

            // Request code 17 with the file's processor and area numbers. The reply must be
            // exactly seven bytes: processor, area, four-byte block count and version.
            cygnusData.Add((byte)17, new int[] { _File.Comment[idx].ProcessorNo, 
                                                       _File.Comment[idx].AreaNo });
            iRetCode = toPBX(cygnusData);
            if (iRetCode != (int)MsgCode.noErr) 
                return (iRetCode);

            bytData = cygnusData.DATA;
            // A missing or empty reply gives PostDataErr, and any other length than seven gives
            // slvDataErr.
            if (bytData == null || bytData.Length == 0) 
                return ((int)MsgCode.PostDataErr);

            if (bytData.Length == 7)
            {
                this._PBX.Comment[idx].ProcessorNo = bytData[0];
                this._PBX.Comment[idx].AreaNo = bytData[1];

                var comCnt = bytData[2] % 256;
                comCnt += (bytData[3] * 256);
                comCnt += (bytData[4] * 65536);
                comCnt += (bytData[5] * 16777216);
                this._PBX.Comment[idx].AreaBlockCnt = comCnt;
				this._PBX.Comment[idx].OfficeDataVer = bytData[6];
            }
            else
            {
                return ((int)MsgCode.slvDataErr);
            }
            return (iRetCode);
        }

        /// <summary>
        /// Postからブロックデータを取得する
        /// </summary>
        /// <param name="argArea">対象のエリア番号</param>
        /// <param name="argBL">取得したブロック番号</param>
        /// <param name="argMem">取得したブロックデータ</param>
        /// <returns></returns>
        private int ReadDataRecord(int argArea, ref int argBL, ref byte[] argMem)
        {
            int iRetCode = 0;
            // argMem is cleared first, so the caller sees null whenever no valid record came back.
            argMem = null;
            byte[] bytData;
            var cygnusData = new CygnusDataMethod();
            // Request code 19 with the Post side's processor and area numbers and the wanted block
            // number.
            cygnusData.Add((byte)19, new int[] { _PBX.Comment[argArea].ProcessorNo, 
                                                       _PBX.Comment[argArea].AreaNo, 
                                                       argBL });
            iRetCode = toPBX(cygnusData);
            if (iRetCode != (int)MsgCode.noErr)
            {
                return (iRetCode);
            }

            // Postからの返答データ処理
            iRetCode = (int)MsgCode.AreaSaveError;

            // A reply of kind 19 with ErrCD -1 carries a record. Kind 19 with another ErrCD, or
            // kind 24 with ErrCD not -1, returns that ErrCD, and anything else gives
            // AreaSaveError.
            if (cygnusData.Contents == 19)  // 正常な返却値があった場合
            {
                if (cygnusData.ErrCD == -1)
                {
                    bytData = cygnusData.DATA;
                    try
                    {
                        var recSiz = bytData[0] % 256;
                        recSiz += (bytData[1] * 256);
                        var blkNo = bytData[2] % 256;
                        blkNo += (bytData[3] * 256);
                        var len = bytData.Length;

                        // The size field must equal the record length less its own two bytes. The
                        // DK rules match those in GetFileInfo: DK 0 needs BN + 12 bytes and DK 1
                        // to 4 need exactly 13.
                        if (recSiz != (bytData.Length - 2))
                        {
                            iRetCode = (int)MsgCode.slvDataErr;
                        }
                        else
                        {
                            argMem = bytData;
                            iRetCode = (int)MsgCode.noErr;

                            switch (argMem[idx_DK])
                            {
                                case 0:
                                    // argBL advances by 1 for DK 0, or by DK, before the length is
                                    // checked, so a length error still moves the block number on.
                                    argBL = (argBL + 1);
                                    if (len == (blkNo + idx_DK + 1))
                                    {
                                        break;
                                    }
                                    iRetCode = ((int)MsgCode.slvDataErr);
                                    break;
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    argBL = (argBL + argMem[idx_DK]);
                                    blkNo = 1;
                                    if (len == (blkNo + idx_DK + 1))
                                    {
                                        break;
                                    }
                                    iRetCode = ((int)MsgCode.slvDataErr);
                                    break;
                                default:
                                    iRetCode = ((int)MsgCode.slvDataErr);
                                    break;
                            }
                        }
                    }
                    catch
                    {
                        iRetCode = ((int)MsgCode.slvDataErr);
                    }
                }
                else
                {
                    iRetCode = cygnusData.ErrCD; //PBX error
                }
            }
            else if (cygnusData.Contents == 24) //PBX error
            {
                if (cygnusData.ErrCD != -1)
                {
                    iRetCode = cygnusData.ErrCD;
                }
            }
            return (iRetCode);
        }

        /// <summary>
        /// Every request goes through the parent's PBXComm. Its return code is the transport
        /// result, which callers check before reading the reply fields.
        /// </summary>
        private int toPBX(CygnusDataMethod argData)
        {
            int iRetCode = _Parent.PBXComm.MATtoSend(argData);
            return (iRetCode);
        }
        #endregion
        #endregion

        #region 共通処理　ファイル削除処理
        /// <summary>
		/// ファイルを削除する。
        /// </summary>
        private int Killfile(string argFile)
        {
            // File.Delete does not fail for a missing file, so only a real failure, such as an
            // empty path, a missing folder or a locked file, gives FileAccessErr.
            try
            {
                System.IO.File.Delete(argFile);
            }
            catch
            {
                return (int)MAT.Cygnus.MsgCode.FileAccessErr;
            }
            return (int)MAT.Cygnus.MsgCode.noErr;
        }
        #endregion

        #region 共通処理　文字コード変換処理
        /// <summary>
        /// Pads str with chr up to len bytes as counted by Encoding.Default, on the left or the
        /// right; a 4-byte label with len 10 gets 6 pad characters. A string already len bytes or
        /// wider, or a negative len, comes back unchanged, and if counting throws, only len pad
        /// characters are returned.
        /// </summary>
        private string PadByte(string str, int len, char chr, bool isleft)
        {
            var ret = "";

            if (len < 0) return str as String;
            try
            {
                var margin = len - Encoding.Default.GetByteCount(str);

                if (0 < margin)
                {
                    // PadLeft on the empty string yields margin copies of chr, which are then put
                    // before or after str.
                    ret = isleft ? ret.PadLeft(margin, chr) + str : str + ret.PadLeft(margin, chr);
                }
                else
                {
                    ret = str;
                }
            }
            catch
            {
                ret = "";
                ret = isleft ? ret.PadLeft(len, chr) : ret.PadRight(len, chr);
            }
            return ret;
        }
        #endregion

        #region 照合対象エリア判定
        /// <summary>
        /// 引数にわたされるエリア番号が照合対象かを判定する。
        /// </summary>
        /// <param name="areaNum">照合するエリア番号</param>
        /// <returns>照合対象エリアならtrue、そうでなければfalse</returns>
        private bool IsVerifyTargetArea(int areaNum)
        {
            // Builds a list from VerifyTargetArea on each call and tests whether it contains
            // areaNum.
            var ret = false;
            List<int> targetAreaResult = new List<int>();

            targetAreaResult.AddRange(VerifyTargetArea);

            if (targetAreaResult.Contains(areaNum)) ret = true;

            return (ret);
        }
        #endregion
    }
}
