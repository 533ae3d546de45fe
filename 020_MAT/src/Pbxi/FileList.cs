/*
 * Queues script file names and runs each script against a PBX through a PBXComi instance, then
 * appends a result log. Start parses a comma-separated script into a CommandList of CommandItems,
 * each covering one CONNECT…DISCONNECT block. Execute_Command then steps through connect, command
 * list and disconnect. Each step posts one asynchronous request and returns; the matching callback
 * re-enters Execute_Command, which resumes from the saved idx. The run finishes through End, which
 * writes the log and invokes the caller's callback, so the fields here hold one run's state
 * between callbacks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using MAT.Windows.Forms;
using MAT.Interface;
using MAT.Cygnus;
using System.Windows.Forms;
using NORREVO.Common;

namespace Pbxi
{
  /// <summary>
  /// Process-wide queue of script paths; every access to the list locks on the list object itself.
  /// </summary>
  static class FileList
  {
    static private List<string> _Que = new List<string>();

    static private List<string> Que
    {
      get { return _Que; }
      set { _Que = value; }
    }
    //---------------------------------------------------------------------
    public static bool Add(string file)
    {
      // Rejects empty names and anything whose extension is not .txt in any letter case, logging
      // the reason and returning false.
      if (file.Length == 0) { AppLog.Log("FILE NONE"); return false; }
      if (Path.GetExtension(file).ToLower() != ".txt") { AppLog.Log("Extension is wrong"); return false; }
      lock(Que) { Que.Add(file); }
      return true;
    }

    /// <summary>
    /// Takes from the front of the queue, so files come out in the order they were added; returns
    /// string.Empty when the queue is empty.
    /// </summary>
    public static string Next()
    {
      string srs = string.Empty;
      if (isNext)
      {
        // Remove deletes the first entry equal to srs, which is index 0, so a duplicate path later
        // in the queue stays queued.
        lock (Que) { srs = Que[0]; Que.Remove(srs); }
      }
      return srs;
    }
    //---------------------------------------------------------------------
    public static bool isNext
    {
      get
      {
        lock (Que) { return (Que.Count > 0) ? true : false; }
      }
    }
  }

  /// <summary>
  /// Keeps the parsed script, the current block and the step index between the asynchronous
  /// callbacks of one run.
  /// </summary>
  class CommandManagement
  {
    /// <summary>
    /// Supplied to Start and invoked by End once the whole run finishes or is aborted.
    /// </summary>
    private PBXComi.CallBack EvCallback_Command = null;

    private CommandList cm;
    private CommandItem Currentitem;
    /// <summary>
    /// Step of the state machine in Execute_Command: 0 connects the next block, 1 sends its command
    /// list, 2 disconnects; it persists across callbacks.
    /// </summary>
    private int idx;
    private PBXComi _parent = null;
    private string _pbxifile = string.Empty;
    private string _logpath = string.Empty;
    /// <summary>
    /// Account of the live connection, set after a successful connect and cleared on disconnect;
    /// step 2 reads it.
    /// </summary>
    private string _Account = string.Empty;
    /// <summary>
    /// Set when a command list returns code 4098; it is checked only at step 0, so the current
    /// block still reaches its disconnect step first.
    /// </summary>
    private bool Cancel = false;
    private PBXComi Main
    {
      get { return _parent; }
      set { _parent = value; }
    }
    //---------------------------------------------------------------------
    public CommandManagement(PBXComi main)
    {
      _parent = main;
    }

    private void ConnectCallBack(CArgs args)
    {
      try
      {
        // An empty reply is recorded as 4153, the code ConvErrMsg shows as "NG".
        if (args.Out.Count == 0) { args.Out.Add(4153); }
        Currentitem.ConnectDet.Result = (int)args.Out[0];
        Currentitem.Error = (int)args.Out[0];
        // Codes 4352 and 4249 are kept as the connect result but count as success (4096), so the
        // block's commands still run.
        if (Currentitem.ConnectDet.Result == 4096 || Currentitem.ConnectDet.Result == 4352 || Currentitem.ConnectDet.Result == 4249) { Currentitem.Error = 4096; }
      }
      catch
      {
        Currentitem.ConnectDet.Result = 4153;
        Currentitem.Error = 4153;
      }
      finally
      {
        // Code 4098 (USER CANCEL) stops the run at once through End; any other result continues at
        // step 1, where a failed block is skipped.
        if (Currentitem.Error == 4098) { End(); }
        else
        {
          if (Currentitem.Error == 4096) { _Account = Currentitem.ConnectAccount; }
          Execute_Command();
        }
      }
    }

    private void DisConnectCallBack(CArgs args)
    {
      // Disconnect is always recorded as 4096 whatever the reply holds.
      Currentitem.DisConnectDet.Result = 4096;
      _Account = string.Empty;
      Execute_Command();
    }

    private void CallBack(CArgs args)
    {
      LISTREQUEST Outitem = (LISTREQUEST)args.Out[0];
      try
      {
        // If the returned list is shorter than the one sent, the missing tail is copied back from
        // the sent list. For example, 5 sent and 3 returned gives ct = 2, appending items 3 and 4,
        // so the log keeps every line.
        if (Currentitem.Items.Count != Outitem.Count)
        {
          int ct = Currentitem.Items.Count - Outitem.Count;
          for (int i = ct; i > 0; i--) { Outitem.AddtoList(Currentitem.Items[Currentitem.Items.Count - i]); }
        }
      }
      catch
      {
        // A failure while copying is ignored and the returned list is used as it stands.
        ;
      }
      Currentitem.Items = Outitem;
      if (((LISTREQUEST)args.Out[0]).ErrCode == 4098) { Cancel = true; }
      Execute_Command();
    }

    /// <summary>
    /// Builds cm from the script at path, returning 4096 on success or 4117 when the file cannot be
    /// opened or parsed. Relative paths in the file resolve against the script's folder.
    /// </summary>
    private int Read_pbxiFile(string path)
    {
      int err = 4096;
      Microsoft.VisualBasic.FileIO.TextFieldParser parser = null;
      CommandItem ci = null;
      CygnusDateFormat item = null;
      cm = new CommandList();

      try
      {
        parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(path, System.Text.Encoding.Default);
        if (parser != null)
        {
          parser.SetDelimiters(new string[] { "," });
          while (!parser.EndOfData)
          {
            string logpath = string.Empty;
            string[] st = parser.ReadFields();
            // Pads every record to 5 fields so st[1] and st[2] can be read without a range check;
            // padded fields are null.
            Array.Resize<string>(ref st, 5);
            switch (st[0])
            {
              case "LOG": //ログファイル
                {
                  if (ci == null) { ci = new CommandItem(); }
                  if (st[1] == null) { st[1] = string.Empty; }
                  item = new CygnusDateFormat();
                  // An invalid folder is kept as a plain entry and logged. A valid one replaces
                  // _logpath with a timestamped subfolder, which only affects SCRIPT lines read
                  // after it.
                  if (StringCheck.CheckFolderPathString(st[1]) != 0)
                  {
                    item.FD = st[0];
                    item.SD = st[1];
                    AppLog.Log(string.Format("LOG Command Error [{0}]", st[1]));
                  }
                  else
                  {
                    logpath = NORREVO.Common.File.Path.GetPath(NORREVO.Common.File.Path.GetFullPath(st[1], Path.GetDirectoryName(path)));
                    if (logpath.Length > 0) { _logpath = Path.Combine(logpath, System.DateTime.Now.ToString("yyyyMMdd-HHmmss")); }
                    item.FD = logpath;
                    item.SD = st[1];
                  }
                  ci.Items.AddtoList(item);
                  break;
                }
              // Each CONNECT closes any pending block and opens a new one, so commands before the
              // first CONNECT form a block with no account.
              case "CONNECT": //はじめの接続
                {
                  if (st[1] == null) { st[1] = string.Empty; }
                  if (ci != null)
                  {
                    // Keys are the running count, so blocks are numbered 0, 1, 2… in file order.
                    cm.Items.Add(cm.Items.Count, ci);
                    ci = null;
                  }
                  ci = new CommandItem();
                  ci.ConnectAccount = st[1];
                  break;
                }
              case "SCRIPT":
                {
                  if (st[1] == null) { st[1] = string.Empty; }
                  if (st[2] == null) { st[2] = string.Empty; }
                  if (ci == null) { ci = new CommandItem(); }
                  bool b = false;
                  string listpath = string.Empty;
                  if (st[1].Length > 0)
                  {
                    if (st[2].Length > 0)
                    {
                      logpath = NORREVO.Common.File.Path.GetPath(NORREVO.Common.File.Path.GetFullPath(st[2], Path.GetDirectoryName(path)));
                      listpath = logpath;
                    }
                    string sdpath = NORREVO.Common.File.Path.GetFullPath(st[1], Path.GetDirectoryName(path));
                    if (sdpath.Length > 0)
                    {
                      // A .csv script becomes an @CSV entry whose result log is named after the
                      // csv file inside _logpath; a .list script becomes an @LIST entry that
                      // passes _logpath itself after /L:.
                      if (Path.GetExtension(sdpath).ToLower() == ".csv")
                      {
                        b = true;
                        item = new CygnusDateFormat();
                        item.CMD = "@CSV";
                        item.FD = listpath + " /L:" + Path.Combine(_logpath, Path.GetFileNameWithoutExtension(sdpath) + "-result.log") + " /F:APPEND";
                        item.SD = sdpath;
                        item.CommentStr = logpath;
                        item.MODE = 2;
                        ci.Items.AddtoList(item);
                      }
                      else if (Path.GetExtension(st[1]).ToLower() == ".list")
                      {
                        b = true;
                        item = new CygnusDateFormat();
                        item.CMD = "@LIST";
                        item.FD = listpath + " /L:" + _logpath + " /F:APPEND";
                        item.SD = sdpath;
                        item.CommentStr = logpath;
                        item.MODE = 2;
                        ci.Items.AddtoList(item);
                      }
                    }
                  }
                  // Only SCRIPT lines that became @CSV or @LIST stop here; every other SCRIPT line
                  // falls through and is stored as a plain entry.
                  if (b == true) { break; }

                  item = new CygnusDateFormat();
                  item.FD = st[0];
                  item.SD = st[1];
                  if (st[2] != null) { item.CommentStr = st[2]; }
                  ci.Items.AddtoList(item);
                  break;
                }
              // Marks the current block for disconnect and closes it; the next command starts a
              // new block.
              case "DISCONNECT":
                {
                  if (ci == null) { ci = new CommandItem(); }
                  ci.DisConnect = true;
                  cm.Items.Add(cm.Items.Count, ci);
                  ci = null;
                  break;
                }
              // Any other keyword is stored as a plain command, with its first two fields as FDStr
              // and SDStr.
              default:
                {
                  if (ci == null) { ci = new CommandItem(); }
                  item = new CygnusDateFormat();
                  item.FDStr = st[0];
                  if (st[1] != null) { item.SDStr = st[1]; }
                  if (st[2] != null) { item.CommentStr = st[2]; }
                  ci.Items.AddtoList(item);
                  break;
                }
            }
          }
          // A trailing block without DISCONNECT is still added, but it has no disconnect step.
          if (ci != null)
          {
            cm.Items.Add(cm.Items.Count, ci);
            ci = null;
          }
        }
        else { err = 4117; }
      }
      catch
      {
        err = 4117;
      }
      finally
      {
        if (parser != null)
        {
          parser.Close();
          parser = null;
        }
        // On any failure cm is dropped, so Write_pbxiFile and Execute_Command never see a partly
        // parsed list.
        if (err != 4096) { cm = null; }
      }
      return err;
    }

    /// <summary>
    /// Rebuilds the script as log rows with a date and result per CONNECT, SCRIPT and DISCONNECT,
    /// then appends them in Unicode to &lt;_logpath&gt;\&lt;script name&gt;.log.
    /// </summary>
    public void Write_pbxiFile()
    {
      if (cm == null) { return; }
      List<string[]> array = new List<string[]>();
      try
      {
        foreach (CommandItem ci in cm)
        {
          // The test is by reference identity with string.Empty, not by string value.
          if (!object.ReferenceEquals(ci.ConnectAccount, string.Empty))
          {
            // Result -2 is written with "-" in place of the date and result.
            if (ci.ConnectDet.Result == -2) { array.Add(new string[] { "-", "CONNECT", ci.ConnectAccount, "", "-" }); }
            else { array.Add(new string[] { ci.ConnectDet.Date, "CONNECT", ci.ConnectAccount, "", ConvErrMsg(ci.ConnectDet.Result) }); }
          }
          LISTREQUEST litem = ci.Items;
          for (int i = 0; i < litem.Count; i++)
          {
            // @CSV and @LIST entries are logged as SCRIPT lines; those with an empty ED get "-"
            // for date and result.
            if (litem.CMD(i) == "@CSV" || litem.CMD(i) == "@LIST")
            {
              if (litem.ED(i).Length == 0) { array.Add(new string[] { "-", "SCRIPT", litem.SD(i), litem.Comment(i), "-" }); }
              else { array.Add(new string[] { ((CygnusDateFormat)litem[i]).DATE, "SCRIPT", litem.SD(i), litem.Comment(i), litem.ED(i) }); }
            }
            else
            {
              array.Add(new string[] { litem.FD(i), litem.SD(i), litem.Comment(i) });
            }
          }
          if (ci.DisConnect)
          {
            if (ci.DisConnectDet.Result == -2) { array.Add(new string[] { "-", "DISCONNECT", "", "", "-" }); }
            else { array.Add(new string[] { ci.DisConnectDet.Date, "DISCONNECT", "", "", ConvErrMsg(ci.DisConnectDet.Result) }); }
          }
        }
        string logfile = Path.Combine(_logpath, Path.GetFileNameWithoutExtension(_pbxifile) + ".log");
        if (!NORREVO.Common.File.Script.Write(logfile, array, FileMode.Append, System.Text.Encoding.Unicode))
        {
          AppLog.Log(string.Format("Write LOG Error [{0}]", logfile));
        }
      }
      catch
      {
        AppLog.Log(string.Format("Write LOG Error [{0}]", _logpath));
      }
      return;
    }

    /// <summary>
    /// Resets the cancel flag, stores the callback and runs the script. Returns the read result,
    /// and calls End immediately when reading fails.
    /// </summary>
    public int Start(string file, PBXComi.CallBack callback)
    {
      int ret = 4096;
      Cancel = false;
      EvCallback_Command = callback;

      _pbxifile = file;
      // A relative script path resolves against the folder of the executing assembly.
      string fip = NORREVO.Common.File.Path.GetFullPath(file, NORREVO.Common.File.Path.GetPath(System.Reflection.Assembly.GetExecutingAssembly().Location, true));
      // Default log folder is a yyyyMMdd-HHmmss subfolder beside the script; a LOG line may
      // replace it while reading.
      _logpath = Path.Combine(Path.GetDirectoryName(fip), System.DateTime.Now.ToString("yyyyMMdd-HHmmss"));
      ret = Read_pbxiFile(fip);
      if (ret != 4096)
      {
        AppLog.Log(string.Format("Read File Error [{0}]", fip));
        End();
      }
      else
      {
        if (_logpath.Length == 0) { _logpath = Path.Combine(Path.GetDirectoryName(fip), System.DateTime.Now.ToString("yyyyMMdd-HHmmss")); }
        Execute_Command();
      }
      return ret;
    }

    /// <summary>
    /// Writes the log, which does nothing when cm is null, then notifies the caller; every path
    /// that ends a run goes through here.
    /// </summary>
    public void End()
    {
      Write_pbxiFile();
      EvCallback_Command();
    }

    /// <summary>
    /// Loops through steps without waiting until one posts a request, then returns; the callback
    /// for that request calls back in and resumes at idx.
    /// </summary>
    private void Execute_Command()
    {
      CArgs args = null;

      while (true)
      {
        switch (idx)
        {
          case 0: //Next Account
            {
              if (Cancel) { End(); return; }
              idx++;
              if (cm.isNext)
              {
                Currentitem = cm.Next();
                // A block with no account skips connecting and goes straight to step 1.
                if (Currentitem.ConnectAccount.Length > 0)
                {
                  Currentitem.ConnectDet.Date = System.DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
                  ComData c = new ComData();
                  if (NORREVO.CommonPBXAccount.LoadAccount(Currentitem.ConnectAccount, ref c))
                  {
                    args = new CArgs();
                    args.SetInArguments(PAM.COMMAND, c, "");
                    Main.PostMessage(PAM.BASE_REQUEST1, args, ConnectCallBack);
                    return;
                  }
                  else
                  {
                    // When the account cannot be loaded, the block is marked 4153, so steps 1 and
                    // 2 skip its commands.
                    Currentitem.ConnectDet.Result = 4153;
                    Currentitem.Error = 4153;
                  }
                }
                continue;
              }
              // With no blocks left, the index and current block are reset before End.
              idx = 0;
              Currentitem = null;
              End();
              return;
            }
          case 1: //Command
            {
              idx++;
              if (Currentitem.Items == null) { continue; }
              if (Currentitem.Items.Count == 0) { continue; }
              // Commands run only when the connect produced 4096, which includes the password
              // codes mapped in ConnectCallBack.
              if (Currentitem.Error != 4096) { continue; }
              args = new CArgs();
              Currentitem.Items.UniqueName = "PMI";
              args.SetInArguments(PAM.COMMAND_DISP, Currentitem.Items);
              Main.PostMessage(PAM.BASE_REQUEST1, args, CallBack);
              return;
            }
          case 2: //Disconnect
            {
              idx = 0;
              // With no live account, a block with no items or a connect error is not
              // disconnected.
              if (_Account.Length <= 0)
              {
                if (Currentitem.Items == null) { continue; }
                if (Currentitem.Error != 4096) { continue; }
              }
              if (Currentitem.DisConnect)
              {
                CArgs pla = new CArgs();
                PIMREQUEST prq = new PIMREQUEST();
                // Posts a PIM request for LIST / "PMI" with no callback before the disconnect;
                // "PMI" is the name given to the command list at step 1.
                prq.PIMRequestType = 1;
                prq.Add(PIMMEMORYKIND.LIST);
                prq.Add("PMI");
                pla.SetInArguments(PAM.PIM_COMMAND, prq);
                Main.PostMessage(PAM.BASE_REQUEST1, pla, null);
                Currentitem.DisConnectDet.Date = System.DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
                args = new CArgs();
                args.SetInArguments(PAM.DISCONNECT);
                Main.PostMessage(PAM.BASE_REQUEST1, args, DisConnectCallBack);
                return;
              }
              continue;
            }
          // Any index outside 0–2 restarts at step 0.
          default:
            {
              idx = 0;
              continue;
            }
        }
      }
    }

    /// <summary>
    /// Turns a result code into the label used in the log; codes not listed are written as their
    /// decimal value.
    /// </summary>
    private string ConvErrMsg(long argErr)
    {
      string srs = "";

      switch (argErr)
      {
        case 4096: srs = "OK"; break;
        case 4097: srs = "TIMEOUT"; break;
        case 4098: srs = "USER CANCEL"; break;
        case 4099: srs = "PORT TROUBLES"; break;
        case 4121: srs = "COMM USED"; break;
        case 4119: srs = "COMM ERR"; break;
        case 4153: srs = "NG"; break;
        case 4249: srs = "PASSWORD LOCK"; break;
        case 4352: srs = "PASSWORD UNMACH"; break;
        case 4120: srs = "ALREADY CONNECTED"; break;
        case 36864: srs = "PCPRO LINK ERR"; break;
        default: srs = argErr.ToString(); break;
      }
      return srs;
    }
  }
}
