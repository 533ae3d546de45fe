/*
 * Hosts the trunk sub-windows for the plugin and relays their reads. ProcMessage opens a window of
 * the requested kind, keeps at most one per kind in formList and makes the main form its owner;
 * the window calls CloseSubWindow when it closes. A window's SendRequest posts its LISTREQUEST and
 * stores one request ID, callback and form. CallBack later passes only the matching response to
 * that callback on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Application;
using MAT.CustomControl;
using MAT.Interface;
using PCPRO.CommonEnum;
using MAT.Cygnus;

namespace MAT.Application
{
    public partial class CommonSubWindow : MATPluginForm, IPlugin, IMATPluginBase
    {
        /// <summary>
        /// ID of the single outstanding request, emptied once its response is delivered.
        /// </summary>
        String _reqID = String.Empty;
        public delegate void ReqestCallback(LISTREQUEST req);
        private ReqestCallback EvCallback = null;
        /// <summary>
        /// Form whose thread runs EvCallback. A new SendRequest replaces it along with the ID and
        /// callback, so a response to an older request no longer matches and is dropped.
        /// </summary>
        private Form readForm = null;
        Dictionary<SubWindowKind, Form> formList = new Dictionary<SubWindowKind, Form>();

        public CommonSubWindow()
        {
            InitializeComponent();
            InitializeStatus = true;
        }

        private void DisplaySubWindow(SubWindowKind kind)
        {
            Form subForm = null;
            // A kind that is already open is neither created again nor brought forward, and kinds
            // other than the two trunk windows create nothing.
            if (!formList.ContainsKey(kind))
            {
                switch (kind)
                {
                    case SubWindowKind.SUBW_ASSIGNEDTRUNK:
                        subForm = new AssignedTrunkForm(this);
                        break;

                    case SubWindowKind.SUBW_AVAILABLETRUNK:
                        subForm = new AvailableTrunkForm(this);
                        break;

                    default:
                        break;
                }

                if (subForm != null)
                {
                    formList.Add(kind, subForm);
                    // ObjMATBase is cast to Form, so the main object must be a Form for ownership
                    // to work.
                    Form mainForm = (Form)ObjMATBase;
                    mainForm.AddOwnedForm(subForm);
                    subForm.Show();
                }
            }

        }

        public void CloseSubWindow(SubWindowKind kind)
        {
            if (formList.ContainsKey(kind))
            {
                Form subForm = formList[kind];
                Form mainForm = (Form)ObjMATBase;
                mainForm.RemoveOwnedForm(subForm);
                // Removing the entry before Close means the nested call from the sub-window's
                // FormClosing handler finds no key and returns.
                formList.Remove(kind);
                subForm.Close();
            }
        }

        /// <summary>
        /// 送信処理。
        /// </summary>
        /// <param name="argreq">リストリクエスト</param>
        /// <param name="argev">応答ハンドラ</param>
        /// <param name="form">呼び出し元フォーム</param>
        public void SendRequest(LISTREQUEST argreq, ReqestCallback argev, Form form)
        {
            _reqID = argreq.RequestID;
            EvCallback = argev;
            readForm = form;
            CArgs oArgs = new CArgs();
            oArgs.SetInArguments(new Object[2] { PAM.IpcmDiskSetPlgn, argreq });
            PostMessage((int)MAT.Events.Plugin.ipSetLisToIpc, oArgs, new CallBack(CallBack));
        }

        public void CallBack(CArgs args)
        {
            LISTREQUEST oResponse = args.Out[0] as LISTREQUEST;

            if (readForm.IsDisposed)
            {
                return;
            }

            try
            {
                // Clearing the ID before calling back makes a repeat of the same response be
                // ignored.
                if (oResponse.RequestID.Equals(_reqID))
                {
                    _reqID = String.Empty;

                    if (readForm.InvokeRequired)
                    {
                        readForm.Invoke((MethodInvoker)delegate()
                        {
                            EvCallback(oResponse);
                        });
                    }
                    else
                    {
                        EvCallback(oResponse);
                    }
                }
            }
            catch
            {
                // Any exception thrown while matching or by the handler is discarded here.
                ;
            }
            finally
            {
                // The form reference is kept while a request is still pending, that is when the
                // response ID did not match.
                if (_reqID.Length == 0)
                {
                    readForm = null;
                }
            }
        }

        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.siDisplaySubWindow:
                    // The sub-window kind arrives as the second input argument.
                    SubWindowKind sKind = (SubWindowKind)args.In[1];
                    DisplaySubWindow(sKind);
                    break;
            }
        }
    }
}
