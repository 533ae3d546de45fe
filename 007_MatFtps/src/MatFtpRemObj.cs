/*
 * Dispatches string commands from a remote caller to the static FTP server helpers and returns
 * their results as strings. args[0] names the command, later elements carry its parameters, and
 * output is appended to the caller's ret list. Because the class derives from MarshalByRefObject,
 * remote callers use it by reference through .NET Remoting. An exception that escapes a case is
 * logged, clears ret and yields false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;

using NORREVO;

namespace MatFtps
{
    public class MatFtpRemObj : System.MarshalByRefObject
    {
        /// <summary>
        /// args needs at least one element; an empty list throws inside the try, so the call
        /// returns false. Most cases append to ret, so entries the caller already put there stay in
        /// front.
        /// </summary>
        public bool matftpRequest(List<string> args, ref List<string> ret)
        {
            bool success;

            try
            {
                switch (args[0])
                {
                    case "MATFTPS_LOGIN":
                    {
                        // The login code is returned as text, and success is true whatever that
                        // code is.
                        int result = FTPCommon.ftpLogin();

                        ret.Add(result.ToString());

                        success = true;
                        break;
                    }

                    case "MATFTPS_LOGOUT":
                    {
                        int result = FTPCommon.ftpLogout();

                        ret.Add(result.ToString());

                        success = true;
                        break;
                    }

                    case "MATFTPS_DISP":
                    {
                        FTPCommon.FtpServerGUIVisible();

                        success = true;
                        break;
                    }
                    
                    case "MATFTPS_START":
                    {            
                        // Needs args[1]; if it is missing, the outer catch returns false.
                        if (matftpd.start(args[1]))
                            success = true;
                        else
                            success = false;
                            
                        break;
                    }
                    
                    case "MATFTPS_STOP":
                    {
                        if (matftpd.stop())
                            success = true;
                        else
                            success = false;
                        
                        break;
                    }

                    case "MATFTPS_USERINFO":
                    {
                        try
                        {
                            // The name is upper-cased before lookup. If this fails, the inner
                            // catch handles it, so nothing is logged.
                            FtpUser user = FtpUserCtl.GetFtpUserInfo(args[1].ToUpper());

                            ret.Add(user.user);
                            ret.Add(user.pass);
                            ret.Add(user.folder);

                            success = true;
                        }
                        catch
                        {
                            // Any partial output is replaced with exactly three empty strings, so
                            // the caller still gets user, password and folder slots, with false.
                            ret.Clear();

                            ret.Add("");
                            ret.Add("");
                            ret.Add("");
                            
                            success = false;
                        }
                        
                        break;
                    }
                    case "MATFTPS_CHANGEUSERINFO":
                    {
                        // Reads args[1] through args[3], so args needs at least four elements.
                        if (FtpUserCtl.ChangeFtpUserInfo(args[1], args[1], args[2], args[3]))
                            success = true;
                        else
                            success = false;

                        break;
                    }
                    
                    case "MATFTPS_FILELIST":
                    {
                        // Joins the keys whose value is true, with a tab after each. Keys a=true,
                        // b=false, c=true give "a\tc\t"; no true keys give one empty string.
                        string _filelist = "";
                        foreach (string _key in FTPCommon.MPDLFileList.Keys)
                        {
                            if (FTPCommon.MPDLFileList[_key])
                            {
                                _filelist += _key;
                                _filelist += "\t";
                            }
                        }
                        ret.Add(_filelist);
                        success = true;
                        
                        break;
                    }
                    case "MATFTPS_USERLIST":
                    {
                        try
                        {
                            // Adds one "user\tpass\tfolder" line per stored user; an empty list
                            // adds nothing and still succeeds.
                            for(Int32 _index = 0; _index < FtpUserCtl.FtpUserDataList.Count; _index++)
                            {
                                string ftpuser = "";
                                ftpuser  = FtpUserCtl.FtpUserDataList[_index].user;
                                ftpuser += "\t";
                                ftpuser += FtpUserCtl.FtpUserDataList[_index].pass;
                                ftpuser += "\t";
                                ftpuser += FtpUserCtl.FtpUserDataList[_index].folder;
                                ret.Add(ftpuser);
                            }
                            success = true;
                        }
                        catch
                        {
                            // Drops lines already added, so a failed listing never returns a
                            // partial list.
                            ret.Clear();
                            success=false;
                        }
                        
                        break;
                    }
                    
                    case "MATFTPS_IPADDRESS":
                    {
                        // Unlike the other cases, this one clears ret first, so the result is
                        // exactly two elements: the address, then the command port as text.
                        ret.Clear();
                        ret.Add(FtpConfMng.FtpConfigData.FTPIPAddress);
                        ret.Add(Convert.ToString(FtpConfMng.FtpConfigData.FTPCommandPort));
                        success = true;
                        
                        break;
                    }
                    
                    default:
                    {
                        // An unknown command leaves ret unchanged and returns false.
                        success = false;
                        
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                success = false;
                ret.Clear();

                LogDiagnosing.Log("Matftps.dll","[LEVEL-Exception][matftpRequest]{0}",ex.ToString());
            }
            
            return success;
        }
    }
}
