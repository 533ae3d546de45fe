/*
 * Builds a data-entry screen at run time from an XML screen definition held in cXML. It reads
 * values from and writes values to a remote unit through LISTREQUEST batches, and puts each reply
 * back into the generated controls. AutoMakeWindow selects a screen, and GetDOMTreeValue() creates
 * the controls through MakeData and the Load* methods, registering each one in CmdtoCtl under its
 * CtlKey. btn_Click and ActionPBX run the check passes and MakeOfficeData composes the request
 * rows; SendRequest posts them and CallBack hands the reply to RequestCallback, which routes it
 * through LookupDT or UpdateDT to toScreen and SetErr. _ActST locks out re-entry while a build or
 * a request is running, and _ChangePoint tracks the edited controls that are painted blue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using MAT.Application.Properties;

using MAT.CustomControl;
using MAT.Cygnus;
using MAT.Events;
using MAT.Interface;

using NORREVO;
using NORREVO.Common;
using sup = MAT.Application.TextSupport;
using Myitem = MAT.Application.MyStruct;

namespace MAT.Application
{
	public partial class SystemDataPlugin : MATPluginForm, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
	{
		/// <summary>
		/// Shown in lblFunction by initTitle when the form is not in wizard mode.
		/// </summary>
		private const string PLAGIN_NAME = "System Data";
		private const string FONT_NAME = "Tahoma";
		/// <summary>
		/// Result codes passed between CheckData, CheckDataRange, MakeOfficeData, SendRequest and
		/// ActionPBX; btn_Click, myButtones_Click and RequestCallback turn them into messages, and
		/// 0 means success.
		/// </summary>
		private const int NO_DATA = 80;
		private const int DATA_RANGE_ERR = 81;
		private const int PBX_SEND_ERR = 82;
		private const int NOT_REG_DATA = 83;
		private const int DATA_TYPE_ERR = 84;
		private const int NOT_VER = 85;
		private const int NOT_SEND = 86;
		private const int TRK_DATA_SAME = 87;
		private const int TRK_NOT_ASSIGNED = 145;

		/// <summary>
		/// TabIndex bands: CtlPos.TitleTabindex numbers title (key) controls from 200 and
		/// CtlPos.Tabindex numbers data controls from 300. SetFocus and AutoRead jump to the first
		/// index of a band, and GetTabIndextoControl uses the bands to prune its search.
		/// </summary>
		private const int TABINDEX_KEY_INDEX_MIN = 200;
		private const int TABINDEX_DT_MIN = 300;

		/// <summary>
		/// CtlType codes from the XML definition; MakeData switches on them to pick a Load* method.
		/// The TYPE_GRID_* codes are a separate set compared with XMLData.col_st, so their digits
		/// overlap these.
		/// </summary>
		private const string TYPE_LABEL = "0";
		private const string TYPE_TEXT = "1";
		private const string TYPE_CBO = "2";
		private const string TYPE_OPTION = "3";
		private const string TYPE_PICTURE = "4";
		private const string TYPE_CHECK = "5";
		private const string TYPE_BTN = "6";
		private const string TYPE_GRID = "7";
		private const string TYPE_DISP_TEXT = "8";
		private const string TYPE_DISP_CBO = "9";
		private const string TYPE_GRID_TEXT = "0";
		private const string TYPE_GRID_LABEL = "1";
		private const string TYPE_GRID_CBO = "2";
		private const string TYPE_GRID_OPTION = "3";
		private const string TYPE_GRID_DISP_CBO = "4";

		/// <summary>
		/// These are fields, not constants, because GetLocalLng lowers each by one for non-"JA"
		/// markets before Form1_Load and MakeTitle build fonts from them.
		/// </summary>
		private int FONT_SIZE = 9;
		private int FONT_TITLESIZE = 11;
		private int FONT_EXPLANATION = 10;

		/// <summary>
		/// Id of the PBX list in flight. CallBack ignores replies with another RequestID, and
		/// FormClosing posts a cancel for it while it is non-empty.
		/// </summary>
		private string ReqID = "";


		/// <summary>
		/// Mode true builds the wizard variant, which has one sub-title label, the recommend button
		/// and no Report.
		/// </summary>
		public SystemDataPlugin(bool Mode)
		{
			initmode(Mode);
		}

		/// <summary>
		/// InitializeComponent must run before initTitle touches lblFunction. Report exists only
		/// outside wizard mode, so every report use checks for null.
		/// </summary>
		private void initmode(bool mode)
		{
			InitializeComponent();
			this.WizardMode = mode;
			GetLocalLng();
			initTitle();
			InitializeStatus = true;
			if (!WizardMode)
			{
				report = new Report();
			}
		}

		/// <summary>
		/// Resets the form between screens. It drops search highlights, disposes the generated
		/// controls, and then recreates the dictionaries and lists that CollectionClear has just
		/// nulled. MakeData and the Load* methods add to CmdtoCtl, CtlKey and _recommend without
		/// null checks, so a build must follow this method and not CollectionClear alone.
		/// </summary>
		private void InitilaizeData()
		{
			if (tlpSearch != null)
			{
				tlpSearch.Search(null);
				tlpSearch = null;
			}
			if (preDgvCol != null)
			{
				((GridViewEx)preDgvCol.DataGridView).Search(null, -1);
				preDgvCol = null;
			}
			// MainbackAction(5) is the VerRef phase, which clears tlpTitle and pnlDt (and tlpDt's
			// rows and styles) before the controls are disposed.
			MainbackAction(5);
			ControlsClear();
			CollectionClear();
			toolTip1.RemoveAll();
			ReadFlag = false;
			ApplyWithoutReadFlag = false;
			ReqID = "";
			CMDkey = "";
			sup.Version = "";
			g_Event = 0;
			this.CmdtoCtl = new Dictionary<string, object>();
			this.CtlKey = new List<string>();
			this._recommend = new Dictionary<string, string>();
			this._ChangePoint = new List<object>();
			this._PBXData = new Dictionary<string, string>();
			this.cXML = new SystemDataXML();
			// toolTip1.RemoveAll above also removed the tooltips on the fixed buttons, so they are
			// set again here; the recommend button exists only in wizard mode.
			toolTip1.SetToolTip(btnRead, lng.MSG(6));
			toolTip1.SetToolTip(btnWrite, lng.MSG(7));
			if (this.WizardMode)
			{
				toolTip1.SetToolTip(this.btnRecommend, lng.MSG(10));
			}
			toolTip1.IsBalloon = true;
			// InitRequest runs last so that the new PBX list supplies the ReqID and the node and
			// row maps start empty.
			InitRequest();
		}

		/// <summary>
		/// Called before every compose pass. It replaces all three request lists, so ReqID changes
		/// and CallBack drops any late reply to an older list. The maps from cmd+fd to node and
		/// grid row are also rebuilt, because MakeOfficeData uses them to find duplicates and
		/// LookupDT/UpdateDT use them to route replies.
		/// </summary>
		private void InitRequest()
		{
			this.PBX = new LISTREQUEST();
			this.del_PBX = new LISTREQUEST();
			this.Write_PBX = new LISTREQUEST();
			this.ReqID = this.PBX.RequestID;
			this._CmdtoNodeidx = new Dictionary<string, int>();
			this._CmdtoRowidx = new Dictionary<string, int>();
			sup.Version = OPProperties.ConnectUnitProgVer;
		}

		/// <summary>
		/// Only drops references. Nothing is disposed here; ControlsClear handles the controls.
		/// </summary>
		private void CollectionClear()
		{
			try
			{
				cXML = null;
				ActControl = null;
				this.CtlKey = null;
				this.CmdtoCtl = null;
				this._CmdtoNodeidx = null;
				this._CmdtoRowidx = null;
				this._PBXData = null;
				this._recommend = null;
				this.PBX = null;
				this.del_PBX = null;
				this.Write_PBX = null;
				this._ChangePoint = null;
				NotVersionCellStyle = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Disposes each generated control array and tlpDt, then nulls the fields in finally even
		/// if disposal fails. The Load* methods treat a null array as the signal to allocate a new
		/// one-element array, so the next build starts its indices at zero again.
		/// </summary>
		private void ControlsClear()
		{
			this.ControlsDispose(this.lblFunc);
			this.ControlsDispose(myTextBoxes);
			this.ControlsDispose(myLabeles);
			this.ControlsDispose(myComboBoxes);
			this.ControlsDispose(myRadioGp);
			this.ControlsDispose(myGroupCheck);
			this.ControlsDispose(myPicture);
			this.ControlsDispose(myButtones);
			this.ControlsDispose(myTblPnl);
			this.ControlsDispose(myGrid);
			try
			{
				if (tlpDt != null)
				{
					this.tlpDt.Dispose();
				}
			}
			catch
			{
			}
			finally
			{
				this.tlpDt = null;
				this.lblFunc = null;
				this.myTblPnl = null;
				this.myTextBoxes = null;
				this.myLabeles = null;
				this.myGrid = null;
				this.myComboBoxes = null;
				this.myRadioGp = null;
				this.myGroupCheck = null;
				this.myPicture = null;
				this.myButtones = null;
				this.myGrid = null;
			}
		}

		/// <summary>
		/// Disposes each element on its own inside try, so one failing control does not stop the
		/// rest; a null array is skipped.
		/// </summary>
		private void ControlsDispose(Control[] Ctl)
		{
			if (Ctl != null)
			{
				for (int i = 0; i < Ctl.Length; i++)
				{
					try
					{
						Ctl[i].Dispose();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Wizard mode keeps one sub-title label, which holds the function text. Otherwise there
		/// are two labels, title and explanation. MakeTitle indexes lblFunc[1] only in the
		/// non-wizard branch, which matches these sizes.
		/// </summary>
		public void initTitle()
		{
			if (WizardMode)
			{
				this.lblFunction.Text = "";
				this.lblFunc = new Label[1];
			}
			else
			{
				this.lblFunction.Text = PLAGIN_NAME;
				this.lblFunc = new Label[2];
			}
			for (int i = 0; i < lblFunc.Length; i++)
			{
				this.lblFunc[i] = new Label();
			}
		}

		/// <summary>
		/// The "MARKET" message is upper-cased before the compare, so "ja" also counts. Any other
		/// market uses the font sizes one point smaller.
		/// </summary>
		private void GetLocalLng()
		{
			_ = System.Threading.Thread.CurrentThread.CurrentUICulture;
			if (!"JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
			{
				FONT_SIZE = 8;
				FONT_TITLESIZE = 10;
				FONT_EXPLANATION = 9;
			}
		}

		/// <summary>
		/// In wizard mode, when NextTab finds no further tab stop, focus passes to the next control
		/// of the top-level form and false is returned so the host handles Tab. Otherwise the form
		/// moves focus itself and scrolls the nearest TableLayoutPanelEx ancestor so the new
		/// control is visible. Any exception falls back to the base handling.
		/// </summary>
		protected override bool ProcessTabKey(bool forward)
		{
			System.Windows.Forms.Control parent = null;
			try
			{
				if (WizardMode && !(this.NextTab(base.ActiveControl, ref parent)))
				{
					if ((base.TopLevelControl != null) && (base.TopLevelControl is Form))
					{
						base.TopLevelControl.SelectNextControl(base.TopLevelControl, true, true, true, true);
						((Form)base.TopLevelControl).Activate();
						return false;
					}
				}
				if (forward)
				{
					base.SelectNextControl(base.ActiveControl, true, true, true, true);
					parent = this.FindParent(base.ActiveControl);
					if (parent != null)
					{
						((TableLayoutPanelEx)parent).ScrollControlIntoView(base.ActiveControl);
					}
					base.ActiveControl.Focus();
					return true;
				}
				else
				{
					base.SelectNextControl(base.ActiveControl, false, true, true, true);
					parent = this.FindParent(base.ActiveControl);
					if (parent != null)
					{
						((TableLayoutPanelEx)parent).ScrollControlIntoView(base.ActiveControl);
					}
					base.ActiveControl.Focus();
					return true;
				}
			}
			catch
			{
			}
			return base.ProcessTabKey(forward);
		}

		/// <summary>
		/// Walks up the parent chain to the first TableLayoutPanelEx. It returns null on reaching a
		/// Form or a control with no parent.
		/// </summary>
		private Control FindParent(Control act)
		{
			Control parent = act.Parent;
			if (parent == null)
			{
				return null;
			}

			if ((parent is Form))
			{
				return null;
			}
			if ((parent is TableLayoutPanelEx))
			{
				return parent;
			}
			else
			{
				return this.FindParent(parent);
			}
		}

		/// <summary>
		/// Steps over controls with TabStop false by recursing. It returns false only when
		/// GetNextControl runs out of controls. The first TableLayoutPanelEx parent seen is stored
		/// in parent if that is still null.
		/// </summary>
		private bool NextTab(Control ctl, ref Control parent)
		{
			bool ret = true;
			Control next = GetNextControl(ctl, true);

			if (next == null)
			{
				return false;
			}

			if ((parent == null) && (next.Parent is TableLayoutPanelEx))
			{
				parent = next.Parent;
			}

			if (next.TabStop == false)
			{
				ret = NextTab(next, ref parent);
			}

			return ret;
		}

		public MAT.Interface.IMATBase SetBase
		{
			set
			{
				this.ObjMATBase = value;
			}
		}

		/// <summary>
		/// Host entry point; the element names the screen inside an already loaded definition.
		/// </summary>
		public int Run(XmlElement xe)
		{
			return AutoMakeWindow(xe);
		}

		/// <summary>
		/// Returns 0 without work while _ActST is non-zero, that is, while a build or a request is
		/// running. ret is the SearchScreen result unless the build fails, which forces -1 and
		/// clears the panels. The new thread's AutoRead immediately Invokes itself back onto the UI
		/// thread, so the automatic read runs after this method has resumed layout.
		/// </summary>
		public int AutoMakeWindow(XmlElement xe)
		{
			int ret = 0;
			try
			{
				if (this._ActST != 0)
				{
					return 0;
				}
				InitilaizeData();
				SuspendLayout();
				initTitle();
				ret = initPoint(xe);
				if (GetDOMTreeValue())
				{
					ret = -1;
				}
				btnRecommend.Visible = this.WizardMode;
			}
			catch
			{
				ret = -1;
			}
			finally
			{
				if (ret == -1)
				{
					MainbackAction(5);
				}
				ResumeLayout();
			}
			if (ret != -1)
			{
				Thread ts = new Thread(AutoRead);
				ts.Start();
			}
			return ret;
		}

		/// <summary>
		/// Selects the screen in cXML and copies its Style into g_Style and its CMD into g_Key
		/// through CMDkey. A null element leaves ret at -1.
		/// </summary>
		private int initPoint(XmlElement Key)
		{

			int ret = -1;
			if (Key != null)
			{
				ret = cXML.SearchScreen(Key);
				this.g_Style = cXML.Style;
				this.CMDkey = cXML.CMD;
			}
			return ret;
		}

		/// <summary>
		/// Clears the previous highlight, then highlights the control or grid column registered
		/// under Key. pos "stitle" or "func" picks a title label instead. A grid column is searched
		/// only when no label was picked and there is no tlpDt (grid styles 10 and up); "cell"
		/// passes 0 and other pos values pass -1 to GridViewEx.Search. An unknown Key makes the
		/// indexer throw, and the catch ignores it.
		/// </summary>
		public void FindID(string Key, string pos)
		{
			Control Findctl = null;

			if (this._ActST != 0)
			{
				return;
			}
			try
			{
				if (tlpSearch != null)
				{
					tlpSearch.Search(null);
					tlpSearch = null;
				}
				if (preDgvCol != null)
				{
					((GridViewEx)preDgvCol.DataGridView).Search(null, -1);
					preDgvCol = null;
				}
				switch (pos)
				{
					case "stitle":
						Findctl = lblFunc[0];
						break;
					case "func":
						Findctl = lblFunc[1];
						break;
				}
				if ((Findctl == null) && (tlpDt == null))
				{
					if (CmdtoCtl[Key] is DataGridViewColumn)
					{
						DataGridViewColumn col = (DataGridViewColumn)CmdtoCtl[Key];
						if (col.DataGridView is GridViewEx)
						{
							_ = col.HeaderCell.Size;
							int posIndex = -1;
							if (pos == "cell")
							{
								posIndex = 0;
							}
							((GridViewEx)col.DataGridView)
								.FirstDisplayedScrollingColumnIndex = col.HeaderCell.ColumnIndex;
							((GridViewEx)col.DataGridView).Search(col, posIndex);
							preDgvCol = col;
						}
					}
					else
					{
						if (Key.Length > 0)
						{
							Findctl = (Control)CmdtoCtl[Key];
						}
						if (Findctl != null)
						{
							HighlightControl(pos, Findctl);
						}
						preDgvCol = null;
					}
				}
				else
				{
					if (Key.Length > 0)
					{
						Findctl = (Control)CmdtoCtl[Key];
					}
					if (Findctl != null)
					{
						HighlightControl(pos, Findctl);
					}
					preDgvCol = null;
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Works only for controls inside a TableLayoutPanelEx. pos "0" moves to the cell one
		/// column left and "1" one column right; for example, a control at column 2, row 4 with pos
		/// "0" highlights the control at column 1, row 4. A control without a cell position is
		/// ignored. AutoScrollMargin of half tlpDt's height keeps the target away from the edge.
		/// </summary>
		private void HighlightControl(string pos, Control Findctl)
		{
			if ((Findctl.Parent is TableLayoutPanelEx))
			{
				tlpSearch = (TableLayoutPanelEx)Findctl.Parent;
				_ = tlpSearch.AutoScrollPosition;
				if (pos.Length > 0)
				{
					System.Windows.Forms.TableLayoutPanelCellPosition cp = tlpSearch.GetCellPosition(Findctl);
					if (cp.Column == -1 || cp.Row == -1)
					{
						return;
					}
					if (pos == "0")
					{
						Findctl = tlpSearch.GetControlFromPosition(cp.Column - 1, cp.Row);
					}
					else if (pos == "1")
					{
						Findctl = tlpSearch.GetControlFromPosition(cp.Column + 1, cp.Row);
					}
				}
				if (tlpDt != null)
				{
					tlpDt.AutoScrollMargin = new Size(0, tlpDt.Height / 2);
					tlpDt.ScrollControlIntoView(Findctl);
				}
				tlpSearch.Search(Findctl);
				Findctl.Select();
			}
		}


		/// <summary>
		/// Returns null for an unknown key, and also for a grid column, because the cast to Control
		/// throws and the catch swallows it.
		/// </summary>
		public Control FindControl(string Key)
		{
			try
			{
				return (Control)CmdtoCtl[Key];
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// For a control inside a sub-table, moves up to the sub-table itself and returns the
		/// control in column 0 of its tlpDt row. CangeData, DataChangedColor and CangeDataRemove
		/// colour that control along with the changed one. Returns null without tlpDt or outside a
		/// table.
		/// </summary>
		private Control GetFirstLabelControl(Control ctl)
		{
			if ((ctl.Parent is TableLayoutPanelEx))
			{
				if (ctl.Parent != tlpDt)
				{
					ctl = ctl.Parent;
				}
				if (tlpDt != null)
				{
					int Row = -1;
					Row = tlpDt.GetRow(ctl);
					if (Row != -1)
					{
						return tlpDt.GetControlFromPosition(0, Row);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// TabIndexプロパティからコントロールを探す
		/// </summary>
		/// <param name="t">コントロール（フォームまたはコンテナ）</param>
		/// <param name="index">TabIndex値</param>
		/// <returns>指定したTabIndexを持つコントロール</returns>
		private Control GetTabIndextoControl(Control t, int index)
		{
			Control ctl = null;
			try
			{
				// When looking for a title-band index (200–299), containers numbered 300 or more
				// are not searched. The search is depth-first: each child is tested, then searched
				// inside, before the next sibling. A control with TabStop false matches only when
				// its TabIndex is above 0.
				if (TABINDEX_KEY_INDEX_MIN <= index && index < TABINDEX_DT_MIN && t != null && t.TabIndex >= TABINDEX_DT_MIN)
				{
					return null;
				}
				foreach (Control c in t.Controls)
				{
					if (c.TabStop)
					{
						if (c.TabIndex == index)
						{
							return c;
						}
					}
					else if (c.TabIndex > 0)
					{
						if (c.TabIndex == index)
						{
							return c;
						}
					}

					ctl = GetTabIndextoControl(c, index);
					if (ctl != null)
					{
						return ctl;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Indexにフォーカスを移動させる
		/// </summary>
		/// <param name="no">TabIndex値</param>
		private void SetFocus(int no)
		{
			Control ctl;
			ctl = GetTabIndextoControl(this, no);

			if (ctl != null)
			{
				// ActiveControl is set before Focus so the container's idea of the active control
				// matches the focused one.
				base.ActiveControl = ctl;
				ctl.Focus();
			}
		}

		/// <summary>
		/// Default constructor: non-wizard mode with a Report.
		/// </summary>
		public SystemDataPlugin()
		{
			initmode(false);
		}

		/// <summary>
		/// Key names the definition file. The same key as the current screen returns 0 without
		/// rebuilding. A failed load gives 1 and message E002; a failed search or build gives -1,
		/// clears the panels and shows E012. On success debugmode 0 starts the automatic read, and
		/// other modes only focus the Read button.
		/// </summary>
		public int AutoMakeWindow(string Key)
		{
			int ret = 0;

			try
			{
				if (this._ActST != 0)
				{
					return 0;
				}
				if (CMDkey == Key)
				{
					return 0;
				}
				this.InitilaizeData();
				if (!this.Load_xmlData(Key))
				{
					ret = 1;
				}
				else
				{
					CMDkey = Key;
					this.initTitle();
					SuspendLayout();
					ret = initPoint(Key);
					if (this.GetDOMTreeValue())
					{
						ret = -1;
					}
				}
			}
			catch
			{
				ret = -1;
			}

			if (ret == -1)
			{
				MainbackAction(5);
				lng.DispMessage(this, 2, "E012", "");
			}
			else if (ret == 1)
			{
				lng.DispMessage(this, 2, "E002", "");
			}
			else
			{
				if (debugmode == 0)
				{
					Thread ts = new Thread(AutoRead);
					ts.Start();
				}
				else
				{
					btnRead.Focus();
				}
			}

			ResumeLayout();
			return ret;
		}

		/// <summary>
		/// Marshals itself onto the UI thread first. Styles 20 and up do nothing. If style % 10 is
		/// 0 or 1 there is no title key, and if the title area has no TextBox or ComboBox there is
		/// nothing to enter, so the Read button is clicked, but only with a connected account.
		/// Otherwise focus goes to TabIndex 200 or to btnRead. Example: g_Style 12 gives 2, and a
		/// title holding a TextBox gets focus instead of a read.
		/// </summary>
		private void AutoRead()
		{
			bool BtnRead = false;
			Control cntrl;

			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					this.AutoRead();
				}));
				return;
			}

			try
			{
				if (this.g_Style >= 20)
				{
					return;
				}
				if (this.g_Style % 10 < 2)
				{
					BtnRead = true;
				}
				else if (GetChildsType(tlpTitle) == 0)
				{
					BtnRead = true;
				}
				if ((BtnRead == true) && (OPProperties.ConnectAccount.Length > 0))
				{
					btnRead.PerformClick();
				}
				else
				{
					cntrl = null;
					if (BtnRead == false)
					{
						cntrl = GetTabIndextoControl(this, TABINDEX_KEY_INDEX_MIN);
					}
					if (cntrl != null)
					{
						base.ActiveControl = cntrl;
						cntrl.Focus();
					}
					else
					{
						base.ActiveControl = btnRead;
					}
				}

			}
			catch
			{
			}
			return;

		}

		/// <summary>
		/// Returns 1 as soon as any TextBox or ComboBox is found, searching panels recursively and
		/// skipping labels; otherwise 0.
		/// </summary>
		public int GetChildsType(Control parent)
		{
			int ret = 0;
			Control child;

			foreach (Control c in parent.Controls)
			{
				child = c;
				if (child is Label)
				{
					continue;
				}
				else if (child is Panel || child is TableLayoutPanel)
				{
					if (child.Controls.Count > 0)
					{
						ret = GetChildsType(child);
					}
				}
				else if (child is ComboBox || child is TextBox)
				{
					return 1;
				}

				if (ret == 1)
				{
					break;
				}
			}
			return ret;
		}

		private int initPoint(string Key)
		{
			int ret = -1;
			// Keys shorter than two characters leave ret at -1 without searching.
			if (Key.Length > 1)
			{
				ret = cXML.SearchScreen(Key);
				g_Style = cXML.Style;
			}
			return ret;
		}

		/// <summary>
		/// Returns false on any exception from loading; cXML then still holds the new, partly
		/// loaded object.
		/// </summary>
		public Boolean Load_xmlData(string FileName)
		{
			cXML = null;
			try
			{
				cXML = new SystemDataXML();
				cXML.LoadXML(FileName);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Runs after the constructor, so DefFont already uses the market-adjusted FONT_SIZE. The
		/// three paddings are read by LoadLabel and LoadRadio during later builds.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{			
			this.DefFont = new Font(FONT_NAME, FONT_SIZE);
			this.MouseWheel += new MouseEventHandler(this.SystemDataPlugin_MouseWheel);
			this.pdLabel = new Padding(3, 3, 3, 3);
			this.pdsub = new Padding(5, 5, 5, 5);
			this.pdOpt = new Padding(0, 10, 0, 10);
		}

		/// <summary>
		/// Read and Write share this handler and tell them apart by the designer Tag. In debugmode
		/// 0 and 2 a connected account is required. Write without a completed read asks M029, and
		/// Yes performs a Read with ApplyWithoutReadFlag set, so toScreen keeps the user's edits
		/// and marks where they differ from the unit.
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			int ret = -1;
			Button btn = (Button)sender;

			if (this._ActST != 0)
			{
				return;
			}

			try
			{
				if (debugmode == 0 || debugmode == 2)
				{
					if (OPProperties.ConnectAccount.Length == 0)
					{
						lng.DispMessage(this, 2, "E031", "");
						return;
					}
				}

				if (btn.Tag.ToString() == "READ")
				{
					if (report != null)
					{
						report.InitilaizeValue(true, cXML.Title);
					}
					ret = ActionPBX((int)Action.Read);
				}
				else
				{
					if (debugmode == 2)
					{
						if (lng.DispMessage(this, 1, "1", "") != 6)
						{
							return;
						}
					}
					// ReadFlag is set by a successful read reply and cleared when a title key is
					// edited, so a write always follows a read of the current key.
					if (ReadFlag == false)
					{
						if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show(lng.MSG("M029"),
						this.Text, MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
						{
							return;
						}
						else
						{
							ApplyWithoutReadFlag = true;
							if (report != null)
							{
								report.InitilaizeValue(true, cXML.Title);
							}
							ret = ActionPBX((int)Action.Read);
						}
					}
					else
					{
						if (report != null)
						{
							report.InitilaizeValue(false);
						}
						ret = ActionPBX((int)Action.Write);

					}
				}
			}
			catch
			{
			}
			// PBX_SEND_ERR clears ReqID so that closing the form does not cancel a request that
			// was never posted.
			switch (ret)
			{
				case NO_DATA:
					lng.DispMessage(this, 2, "E013", "");
					break;
				case DATA_RANGE_ERR:
					lng.DispMessage(this, 2, "E012", "");
					break;
				case NOT_VER:
					lng.DispMessage(this, 1, "2", "");
					break;
				case PBX_SEND_ERR:
					ReqID = "";
					break;
				case TRK_DATA_SAME:
					lng.DispMessage(this, 2, "E041", "");
					break;

			}
			// ActionPBX locks the controls just before SendRequest, so any non-zero result here
			// unlocks them again; on 0 they stay locked until RequestCallback.
			if (ret != 0)
			{
				if (debugmode == 0 || debugmode == 2)
				{
					LockContlols(true);
				}
			}

		}

		/// <summary>
		/// Buttons defined in the XML send their own node at once. Tag holds the node number that
		/// LoadButton stored, so GetDOMTreeValue composes only that node in DirectBtn mode. The
		/// confirmation must return 6 to continue.
		/// </summary>
		private void myButtones_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			if (debugmode == 0 || debugmode == 2)
			{
				if (OPProperties.ConnectAccount.Length == 0)
				{
					lng.DispMessage(this, 2, "E031", "");
					return;
				}
			}
			if (lng.DispMessage(this, 1, "1", "") != 6)
			{
				return;
			}

			sup.Version = OPProperties.ConnectUnitProgVer;

			InitRequest();
			// InitRequest above gives a fresh PBX list and empty maps for this single-node
			// request.
			int ret = GetDOMTreeValue((int)Action.DirectBtn, (int)Mode.All, (int)btn.Tag);
			if (ret == 0)
			{
				ret = SendRequest((int)Action.DirectBtn);
			}
			switch (ret)
			{
				case NOT_VER:
					lng.DispMessage(this, 1, "2", "");
					break;
				case PBX_SEND_ERR:
					lng.DispMessage(this, 2, "E040", "");
					break;
			}
		}

		private void myTextBoxes_MouseHover(Object sender, EventArgs e)
		{
			this.Tooltip_show(true, true);
		}

		/// <summary>
		/// Runs the check passes for a Read or Write, composes the request and sends it. Read first
		/// applies version rules (VerRef, which may return NOT_VER), then checks title and data
		/// fields without their SD values. For title-keyed styles (style % 10 above 1), only the
		/// title key is read first, with protocol 0x0A. The reply reaches CheckDataAssign, which
		/// calls back with 0x0A (HederEv); that case switches to a full Read of every field. Write
		/// checks title and data fields with their SD values.
		/// </summary>
		private int ActionPBX(int Act)
		{
			int ret = 0;
			int mode = 2;
			int Ptcl = 0;

			InitRequest();
			Ptcl = Act;
			switch (Act)
			{
				case (int)Action.Read:
					ret = GetDOMTreeValue((int)Action.VerRef, (int)Mode.All, -1);
					if (ret != 0)
					{
						return ret;
					}
					if (debugmode == 0 || debugmode == 2)
					{
						for (int i = (int)Mode.Title; i <= (int)Mode.Data; i++)
						{
							ret = this.GetDOMTreeValue((int)Action.FDCheck, i, -1);
							if (ret != 0)
							{
								break;
							}
						}
					}
					if (ret != 0)
					{
						return ret;
					}
					if (this.g_Style % 10 > 1)
					{
						if (debugmode == 0 || debugmode == 2)
						{
							ret = this.GetDOMTreeValue((int)Action.Check, (int)Mode.Title, -1);
							// Ptcl becomes g_Event in SendRequest, so this routes the reply to the
							// HederEv case of RequestCallback.
							Ptcl = 0x0A;
							mode = (int)Mode.Title;
						}
					}
					break;
				case (int)Action.Write:
					if (debugmode == 0 || debugmode == 2)
					{
						for (int i = (int)Mode.Title; i <= (int)Mode.Data; i++)
						{
							ret = this.GetDOMTreeValue((int)Action.Check, i, -1);
							if (ret != 0)
							{
								break;
							}
						}
					}
					break;
				case 0x0A:
					if (this.g_Style % 10 > 1)
					{
						Act = (int)Action.Read;
						Ptcl = (int)Action.Read;
					}
					break;
			}

			// The composing pass reuses Act and mode as set above. The form is locked only once
			// composing succeeds, so check errors leave it usable.
			if (ret == 0)
			{
				ret = this.GetDOMTreeValue(Act, mode, -1);
				if (ret == 0)
				{
					if (debugmode == 0 || debugmode == 2)
					{
						LockContlols(false);
					}
					ret = SendRequest(Ptcl);
				}
			}

			return ret;
		}

		/// <summary>
		/// Runs one pass over the XML nodes, or over NodeNo alone when it is not -1. Read composes
		/// read rows (MakeOfficeData with Write), Write composes write rows (MakeOfficeData with
		/// MakeWindow), and Check/FDCheck validate with or without SD fields. DirectBtn composes
		/// until a check error and VerRef applies version rules. The result is the last non-zero
		/// check error or TRK_DATA_SAME; other MakeOfficeData codes such as NOT_SEND only skip that
		/// node.
		/// </summary>
		private int GetDOMTreeValue(int Act, int mode, int NodeNo)
		{
			int ret = 0;
			int ret_FD = 0;
			int FDcnt = 0;
			int ret_Title_READ = Act;


			try
			{
				this.MainbackAction((int)Action.Check);
				for (int cnt = 0; cnt < this.cXML.Count; cnt++)
				{
					MyDtclass TempDt = new MyDtclass();
					if (NodeNo != -1)
					{
						cnt = NodeNo;
					}
					this.cXML.Action = Act;
					ret = this.cXML.Get_Dt(mode, cnt, ref TempDt, "", Act);
					if (TempDt.Cnt > 0)
					{
						// A Read of the title fields becomes Title_Read. From then on it stays
						// Title_Read for later nodes, and MakeOfficeData keeps only the first grid
						// row.
						if (Act == (int)Action.Read && mode == (int)Mode.Title)
						{
							ret_Title_READ = (int)Action.Title_Read;
						}
						switch (ret_Title_READ)
						{
							case (int)Action.Title_Read:
								ret = MakeOfficeData(TempDt, cnt, ret_Title_READ);
								break;
							case (int)Action.Read:
								ret = MakeOfficeData(TempDt, cnt, (int)Action.Write);
								if (ret == TRK_DATA_SAME)
								{
									return ret;
								}
								break;
							case (int)Action.Write:
								ret = MakeOfficeData(TempDt, cnt, (int)Action.MakeWindow);
								if (ret == TRK_DATA_SAME)
								{
									return ret;
								}
								break;
							case (int)Action.Check:
								ret = CheckData(TempDt, ref FDcnt, mode, true);
								if (ret != 0)
								{
									ret_FD = ret;
								}
								break;
							case (int)Action.FDCheck:
								ret = CheckData(TempDt, ref FDcnt, mode, false);
								if (ret != 0)
								{
									ret_FD = ret;
								}
								break;
							case (int)Action.DirectBtn:
								if (ret_FD == 0)
								{
									ret = MakeOfficeData(TempDt, cnt, ret_Title_READ);
								}
								if (ret != 0)
								{
									ret_FD = ret;
								}
								break;

							case (int)Action.VerRef:
								ReflectionVer(TempDt, cnt);
								break;
						}
					}
					// A title read stops at the first node that added any row to PBX, and a title
					// check stops after its first checked node, because only node 0 carries the
					// title key.
					if (Act == (int)Action.Read && mode == (int)Mode.Title)
					{
						if (PBX.Count > 0)
						{
							return ret_FD;
						}
					}
					else if ((Act == (int)Action.Check && mode == (int)Mode.Title) && FDcnt > 0)
					{
						return ret_FD;
					}
					if (NodeNo != -1)
					{
						break;
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.MainbackAction((int)Action.MakeWindow);
			}
			// After the node loop, the screen-level vermin/vermax pair must also pass
			// sup.CheckVer, or NOT_VER is returned.
			if (Act == (int)Action.VerRef)
			{
				if (!sup.CheckVer(cXML.vermin, cXML.vermax))
				{
					this.MainbackAction((int)Action.MakeWindow);
					return NOT_VER;
				}
			}
			return ret_FD;
		}

		/// <summary>
		/// Builds the window from cXML and returns true on any failure. _ActST is 2 during the
		/// build, so AutoMakeWindow, FindID and btn_Click return early. Styles below 10 get the
		/// two-column tlpDt; higher styles have LoadGrid place a grid straight into pnlDt. Each
		/// node is built in tag order yy, fd, sd, combine, which fixes the column-0/column-1
		/// placement in LoadTable.
		/// </summary>
		private bool GetDOMTreeValue()
		{
			String[] Tag = { "yy", "fd", "sd", "combine" };
			Boolean ErrFlag = false;
			CtlPos Temp = new CtlPos();
			int LockMode = 2;

			_ActST = 2;
			MakeTitle(Temp);
			if (g_Style < 10)
			{
				tlpDt = new TableLayoutPanelEx();
			}
			try
			{
				MainbackAction((int)Action.Write);
				cXML.Action = (int)Action.MakeWindow;
				for (int cnt = 0; cnt < this.cXML.Count; cnt++)
				{
					MyDtclass TempDt = new MyDtclass();
					Temp.OrderNo = cnt;
					for (int Tag_i = 0; Tag_i < 4; Tag_i++)
					{
						// Get_Dt fills TempDt with the fields of one tag only; a tag absent from
						// the node leaves Cnt at 0 and is skipped.
						this.cXML.Get_Dt((int)Mode.All, cnt, ref TempDt, Tag[Tag_i], -1);
						if ((TempDt.Cnt > 0) &&
							MakeData(Temp, TempDt, cnt))
						{
							throw new Exception("MakeData");

						}
					}
				}
				// Any writable data control enables all buttons (0). Only read-only controls
				// disable Write (1). No data controls disable all three (2). The finally applies
				// this even after a failure, when LockMode is still 2.
				if (Temp.WriteCtlCnt > 0)
				{
					LockMode = 0;
				}
				else
				{
					if (Temp.ReadCtlCnt > 0)
					{
						LockMode = 1;
					}
				}
				MakeTitleComment(Temp);
			}
			catch
			{
				ErrFlag = true;
			}
			finally
			{

				BtnState(LockMode);
				MainbackAction((int)Action.MakeWindow);
			}
			// Final layout pass: sizes groups and grid columns, freezes tlpDt's column widths and
			// docks the panels. _ActST then returns to 0 to accept input.
			MainbackAction((int)Action.Title_Read);
			_ActST = 0;
			return ErrFlag;
		}
		/// <summary>
		/// Layout phases keyed by Action values. Write (1) attaches tlpDt to pnlDt at a tiny size
		/// with layout suspended for building, MakeWindow (2) resumes layout, Check (3) suspends it
		/// for a batch of changes, VerRef (5) clears everything, and Title_Read (6) does the final
		/// sizing. Grid screens without tlpDt only hide, show or clear pnlDt. Exceptions are
		/// swallowed.
		/// </summary>
		private void MainbackAction(int Act)
		{
			try
			{
				if (this.tlpDt != null)
				{
					switch (Act)
					{
						case (int)Action.Write:
							this.tlpDt.MouseClick += (new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click));
							pnlDt.Dock = DockStyle.None;
							pnlDt.Controls.Add(this.tlpDt);
							pnlDt.AutoScroll = false;
							pnlDt.Size = new Size(10, 10);

							// Two columns: LoadTable puts YY/FD captions and COMMENT/COMBINE rows
							// in column 0 and SD controls in column 1.
							this.tlpDt.ColumnCount = 2;
							this.tlpDt.AutoSize = false;
							this.tlpDt.AutoScroll = false;
							this.tlpDt.Size = new Size(10, 10);
							this.tlpDt.RowCount = this.cXML.Count;
							this.tlpDt.SuspendLayout();
							this.pnlDt.SuspendLayout();
							break;
						case (int)Action.MakeWindow:
							tlpDt.ResumeLayout();
							tlpDt.Visible = true;
							break;
						case (int)Action.Check:
							pnlDt.Enabled = true;
							this.tlpDt.SuspendLayout();
							break;
						case (int)Action.VerRef:

							tlpTitle.SuspendLayout();
							tlpTitle.Controls.Clear();
							this.pnlDt.SuspendLayout();
							this.tlpDt.SuspendLayout();
							this.tlpDt.Controls.Clear();
							this.tlpDt.ColumnStyles.Clear();
							this.tlpDt.RowStyles.Clear();
							this.tlpDt.ResumeLayout();
							this.pnlDt.Controls.Clear();
							tlpTitle.ResumeLayout();
							pnlDt.ResumeLayout();
							break;
						case (int)Action.Title_Read:
							this.FlowlayoutViewImprovement();
							tlpDt.SuspendLayout();
							// Column 0 is a fixed 350 and column 1 first auto-sizes. After one
							// layout pass its measured width is frozen as Absolute, so later
							// content changes do not resize it; the image handlers repeat this
							// measure-and-freeze.
							tlpDt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));

							tlpDt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));

							// One AutoSize style is added per row up to RowCount, which was set to
							// the node count.
							while (tlpDt.RowStyles.Count < tlpDt.RowCount)
							{
								tlpDt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
							}

							tlpDt.ResumeLayout();

							int[] ColumnWidths = tlpDt.GetColumnWidths();
							tlpDt.ColumnStyles[1].SizeType = SizeType.Absolute;
							tlpDt.ColumnStyles[1].Width = ColumnWidths[1];
							tlpDt.Dock = DockStyle.Fill;
							this.LabelViewImprovement();
							tlpDt.AutoScroll = true;
							pnlDt.Dock = DockStyle.Fill;
							pnlDt.ResumeLayout();
							break;

					}

				}
				else
				{
					switch (Act)
					{
						case (int)Action.Read:
						case (int)Action.Write:
							pnlDt.Dock = DockStyle.None;
							pnlDt.AutoScroll = false;
							pnlDt.Size = new Size(10, 10);
							this.pnlDt.Visible = false;
							break;
						case (int)Action.MakeWindow:
							this.pnlDt.Visible = true;
							break;
						case (int)Action.Check:
							this.pnlDt.Visible = true;
							this.pnlDt.Enabled = true;
							break;
						case (int)Action.VerRef:
							tlpTitle.SuspendLayout();
							tlpTitle.Controls.Clear();
							this.pnlDt.SuspendLayout();
							this.pnlDt.Controls.Clear();
							tlpTitle.ResumeLayout();
							pnlDt.ResumeLayout();
							break;
						case (int)Action.Title_Read:
							FlowlayoutViewImprovement();
							pnlDt.ResumeLayout();
							pnlDt.Dock = DockStyle.Fill;
							break;

					}
				}


			}
			catch
			{
			}

		}

		/// <summary>
		/// Fixes group and grid sizes in two passes. First AutoSize lets check and radio groups
		/// measure their buttons; then AutoSize is switched off while keeping the measured Size, so
		/// later layout does not shrink them. Grid columns stop auto-sizing and take widths from
		/// their own content. Each pass is bracketed by the Check/MakeWindow phases so layout runs
		/// once per pass.
		/// </summary>
		private void FlowlayoutViewImprovement()
		{
			int Cnt = 0;
			int Row = 0;

			try
			{
				this.MainbackAction((int)Action.Check);
				if (myGroupCheck != null)
				{
					for (Cnt = 0; Cnt < myGroupCheck.Length; Cnt++)
					{
						myGroupCheck[Cnt].AutoSize = true;
					}
				}
				if (myRadioGp != null)
				{
					for (Cnt = 0; Cnt < myRadioGp.Length; Cnt++)
					{
						myRadioGp[Cnt].AutoSize = true;
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.MainbackAction((int)Action.MakeWindow);
			}

			try
			{
				this.MainbackAction((int)Action.Check);
				if (myGroupCheck != null)
				{
					for (Cnt = 0; Cnt < myGroupCheck.Length; Cnt++)
					{
						Size MySize = myGroupCheck[Cnt].Size;
						myGroupCheck[Cnt].AutoSize = false;
						myGroupCheck[Cnt].Size = MySize;
					}
				}
				if (myRadioGp != null)
				{
					for (Cnt = 0; Cnt < myRadioGp.Length; Cnt++)
					{
						Size MySize = myRadioGp[Cnt].Size;
						myRadioGp[Cnt].AutoSize = false;
						myRadioGp[Cnt].Size = MySize;
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.MainbackAction((int)Action.MakeWindow);
			}
			if (this.myGrid != null)
			{
				try
				{
					this.MainbackAction((int)Action.Check);
					for (Cnt = 0; Cnt < this.myGrid.Length; Cnt++)
					{
						for (Row = 0; Row < this.myGrid[Cnt].ColumnCount; Row++)
						{
							myGrid[Cnt].Columns[Row].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
							// Every column LoadGrid creates is a ComboBoxColumnEx or a
							// TextBoxColumnEx, so the two casts cover each column.
							if (myGrid[Cnt].Columns[Row] is System.Windows.Forms.DataGridViewComboBoxColumn)
							{
								((ComboBoxColumnEx)myGrid[Cnt].Columns[Row]).UpdateDropDownWidth();
							}
							else
							{
								((TextBoxColumnEx)myGrid[Cnt].Columns[Row]).UpdateWidth();
							}
						}
					}
				}
				catch
				{
				}
				finally
				{
					this.MainbackAction((int)Action.MakeWindow);
				}
			}
		}

		/// <summary>
		/// Labels become auto-sized only after the table columns are frozen, so their width follows
		/// their text.
		/// </summary>
		private void LabelViewImprovement()
		{
			try
			{
				this.MainbackAction((int)Action.Check);
				if (this.myLabeles != null)
				{
					for (int Cnt = 0; Cnt < this.myLabeles.Length; Cnt++)
					{
						myLabeles[Cnt].AutoSize = true;
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.MainbackAction((int)Action.MakeWindow);
			}
		}

		/// <summary>
		/// Classifies a lower-case key for a check mode. 3 means the field is validated in
		/// CheckData; ReflectionVer calls it with Data. Mode.All gives 0. With style % 10 of 2,
		/// "yy" is the title key: Title mode gives 3 only when odr is 0 (the first CheckData call)
		/// and 2 after, and Data mode gives 1. Otherwise "yy" gives 3 in Data mode. "fd" follows
		/// the same rules for style % 10 of 3. Example: style 2, "yy", Title, odr 0 gives 3.
		/// </summary>
		private int CMD_Identification(String Key, int mode, int odr)
		{
			if (mode == (int)Mode.All)
			{
				return 0;
			}
			if (Key == "yy")
			{
				if (this.g_Style % 10 == 2)
				{
					if (mode == (int)Mode.Title)
					{
						if (odr > 0)
						{
							return 2;
						}
						else
						{
							return 3;
						}
					}
					else
					{
						return 1;
					}
				}
				else
				{
					if (mode == (int)Mode.Data)
					{
						return 3;
					}
				}
				return 0;
			}
			else if (Key == "fd")
			{

				if (this.g_Style % 10 == 3)
				{
					if (mode == (int)Mode.Title)
					{
						if (odr > 0)
						{
							return 2;
						}
						else
						{
							return 3;
						}

					}
					else
					{
						return 1;
					}

				}
				else
				{
					if (mode == (int)Mode.Data)
					{
						return 3;
					}
				}
				return 0;
			}
			if (Key == "sd")
			{
				if (mode == (int)Mode.Data)
				{
					return 3;
				}
				if (g_Style % 10 > 1)
				{
					if (mode == (int)Mode.Title)
					{
						return 1;
					}
					else
					{
						return 3;
					}
				}
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// In wizard mode the XML title goes into lblFunction in bold, and tlpMain's minimum width
		/// grows to that label plus the button panel plus 30. A single green label holds the
		/// function text, so comments start at row 1. Otherwise the title and the explanation take
		/// rows 0 and 1 and comments start at row 2.
		/// </summary>
		private void MakeTitle(CtlPos Temp)
		{
			try
			{
				tlpMain.SuspendLayout();

				if (WizardMode == true)
				{
					this.lblFunction.Text = cXML.Title;
					lblFunction.Font = new Font(FONT_NAME, FONT_TITLESIZE, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
					Size MinSize=new Size();
					MinSize.Width = lblFunction.Width+ pnlTitleBtn.Width+30;
					MinSize.Height = tlpMain.MinimumSize.Height;
					tlpMain.MinimumSize = MinSize;
					this.tlpTitle.Controls.Add(lblFunc[0], 0, 0);
					this.lblFunc[0].AutoSize = true;
					lblFunc[0].UseMnemonic = false;
					lblFunc[0].ForeColor = Color.Green;
					this.lblFunc[0].Text = cXML.Func;
					lblFunc[0].Font = new Font(FONT_NAME, FONT_SIZE, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
					Temp.TitleCommentRow = 1;
				}
				else
				{
					for (int Cnt = 0; Cnt < this.tlpTitle.ColumnStyles.Count; Cnt++)
					{
						tlpTitle.ColumnStyles[Cnt] = new ColumnStyle(SizeType.Percent, 100F);
					}

					lblFunc[0].AutoSize = true;
					lblFunc[0].UseMnemonic = false;
					lblFunc[0].Margin = pdLabel;
					lblFunc[1].AutoSize = true;
					lblFunc[1].UseMnemonic = false;
					lblFunc[1].Margin = pdLabel;
					this.lblFunc[0].Text = cXML.Title;
					lblFunc[0].Font = new Font(FONT_NAME, FONT_TITLESIZE, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
					this.lblFunc[1].Text = cXML.Func;
					lblFunc[1].Font = new Font(FONT_NAME, FONT_EXPLANATION, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
					this.tlpTitle.Controls.Add(lblFunc[0], 0, 0);
					this.tlpTitle.Controls.Add(lblFunc[1], 0, 1);

					Temp.TitleCommentRow = 2;
				}
				if (g_Style > 1)
				{
					this.tlpTitle.RowCount = 2;
				}
			}
			catch
			{
			}
			finally
			{
				tlpMain.ResumeLayout();
			}
		}

		/// <summary>
		/// Adds one tlpTitle row per comment field, then MakeData with NodeNo -1 sends them through
		/// LoadTable "COMMENT", which places them from TitleCommentRow downward.
		/// </summary>
		private void MakeTitleComment(CtlPos Temp)
		{
			try
			{
				tlpTitle.SuspendLayout();

				if (cXML.CommentData != null)
				{
					if (cXML.CommentData.Cnt > 0)
					{
						tlpTitle.RowCount = tlpTitle.RowCount + cXML.CommentData.Cnt;
						MakeData(Temp, cXML.CommentData, -1);
					}
				}
			}
			catch
			{
			}
			finally
			{
				tlpTitle.ResumeLayout();
			}
		}

		/// <summary>
		/// value true unlocks (_ActST 0); false locks (_ActST 1) while a request is pending. On
		/// lock the active control is remembered and reselected on unlock. tlpMain changes only
		/// when its state differs. In wizard mode the host is always told the new _ActST through
		/// SendMessage with "Wizard.dll".
		/// </summary>
		private void LockContlols(Boolean value)
		{
			if (value)
			{
				this._ActST = 0;
			}
			else
			{
				this._ActST = 1;
			}
			if (this.tlpMain.Enabled != value)
			{
				try
				{
					if (value == false)
					{
						ActControl = base.ActiveControl;
					}
					this.tlpMain.Enabled = value;
					if (value && ActControl != null && ActControl is Control)
					{
						((Control)ActControl).Select();
					}
				}
				catch
				{
				}
			}

			if (this.WizardMode)
			{
				try
				{
					CArgs args = new CArgs();
					args.SetInArguments(new object[] { "Wizard.dll", this._ActST });
					this.SendMessage(134217742, ref args);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Builds the controls for one tag group of a node. RecordSize counts the group's controls
		/// including sub-labels. Above 1, the group gets its own TableLayoutPanelEx, one row per
		/// field with prefix label, control and suffix label; exactly 1 places the control itself.
		/// Example: one field with a prefix label gives 1 + 1 = 2, so a sub-table is made. Styles
		/// 10, 11 and 20 start the count at 1. Returns true on any exception, which fails the
		/// build.
		/// </summary>
		private Boolean MakeData(CtlPos Temp, MyDtclass Fields, int NodeNo)
		{
			XMLData obj = null;
			int labelOrder = 0;
			int RecordSize = 0;
			string Key = null;
			try
			{
				Temp.subtableRow = 0;
				RecordSize = RecordSize + Fields.Cnt;
				if (this.g_Style == 10 || g_Style == 11 || g_Style == 20)
				{
					RecordSize = 1;
				}
				for (int i1 = 0; i1 < Fields.Cnt; i1++)
				{
					obj = Fields.GetData(i1);
					// InfoCtl gives 1 for the title key of node 0, so its controls go in a row
					// across the title area with title tab indices and no recommendation. It gives
					// 2 for the title key of later nodes, which stops the group so no controls are
					// built.
					labelOrder = InfoCtl(Temp, obj);
					Key = obj.Key;
					// Fields whose CtlKey is already registered reuse the existing control and get
					// nothing new.
					if ((obj.CtlKey == null) || (obj.CtlKey.Length == 0) || (!CmdtoCtl.ContainsKey(obj.CtlKey)))
					{
						if (obj.subCtlType[0].Length > 0)
						{
							RecordSize = RecordSize + 1;
						}
						if (obj.subCtlType[1].Length > 0)
						{
							RecordSize = RecordSize + 1;
						}
						if (labelOrder == 2)
						{
							break;
						}
						// The sub-table is created on the first field, once RecordSize already
						// includes every field of the group. It scrolls only in the title area.
						if ((i1 == 0) && (RecordSize > 1))
						{
							if (myTblPnl == null)
							{
								myTblPnl = new TableLayoutPanelEx[1];
							}
							else
							{
								Array.Resize<TableLayoutPanelEx>(ref myTblPnl, Temp.TblCnt + 1);
							}
							myTblPnl[Temp.TblCnt] = new TableLayoutPanelEx();
							myTblPnl[Temp.TblCnt].TabIndex = Temp.Tabindex;
							Temp.Tabindex++;
							if (labelOrder == 1)
							{
								myTblPnl[Temp.TblCnt].AutoScroll = true;
							}
							else
							{
								myTblPnl[Temp.TblCnt].AutoScroll = false;
							}
							myTblPnl[Temp.TblCnt].MouseEnter += tlpDt_MouseEnter;
							myTblPnl[Temp.TblCnt].AutoSize = true;
							myTblPnl[Temp.TblCnt].SuspendLayout();
						}
						Temp.subtableCol = 0;
						// Slot 0 is the prefix sub-label, slot 1 the main control and slot 2 the
						// suffix sub-label, so their columns in the sub-table follow that order.
						for (int i = 0; i < 3; i++)
						{
							if (i == 0)
							{
								if ((obj.subCtlType[0] == TYPE_LABEL) && (obj.subCtlTxt[0].Length != 0))
								{
									this.LoadLabel(0, Temp, obj, labelOrder);
								}
							}
							else if (i == 1)
							{
								// Only SD data controls are counted for BtnState; title controls
								// never count.
								if (Key.ToUpper() == "SD" && labelOrder != 1)
								{
									CheckWindowCtl(Temp, obj);
								}

								switch (obj.CtlType)
								{
									case TYPE_LABEL:
										this.LoadLabel(Temp, obj);
										break;
									case TYPE_TEXT:
										this.LoadText(Temp, obj, labelOrder, false);
										break;
									case TYPE_CBO:
										this.LoadComboBox(Temp, obj, labelOrder, false);
										break;
									case TYPE_OPTION:
										this.LoadRadio(Temp, obj);
										break;
									case TYPE_CHECK:
										this.LoadCheckBox(Temp, obj);
										break;
									case TYPE_BTN:
										this.LoadButton(Temp, obj, NodeNo);
										break;
									case TYPE_GRID:
										this.LoadGrid(Temp, obj);
										break;
									case TYPE_DISP_TEXT:
										this.LoadText(Temp, obj, labelOrder, true);
										break;
									case TYPE_DISP_CBO:
										this.LoadComboBox(Temp, obj, labelOrder, true);
										break;
								}
							}
							else if (i == 2)
							{
								if ((obj.subCtlType[1] == TYPE_LABEL) && (obj.subCtlTxt[1].Length != 0))
								{
									this.LoadLabel(1, Temp, obj, labelOrder);
								}
							}
							// Grids are left out because LoadGrid docks them in pnlDt and
							// registers the column itself. Combos and radio groups that have a
							// picture leave obj.Ctl null, since their Load method already placed
							// and registered them.
							if (obj.Ctl != null && i == 1 && obj.CtlType != TYPE_GRID)
							{
								if (RecordSize > 1)
								{
									AddsubTableToControl(myTblPnl[Temp.TblCnt], obj.Ctl, Temp.subtableCol, Temp.subtableRow, labelOrder);
									Temp.subtableCol++;
								}
								else
								{
									obj.Ctl.Location = new Point(0, 0);
									// Only option groups and check groups fill their cell; text
									// boxes, combos, labels and buttons keep their own size.
									if (obj.CtlType != TYPE_LABEL
										&& obj.CtlType != TYPE_DISP_TEXT
										&& obj.CtlType != TYPE_DISP_CBO
										&& obj.CtlType != TYPE_TEXT
										&& obj.CtlType != TYPE_CBO
										&& obj.CtlType != TYPE_BTN)
									{
										obj.Ctl.Dock = DockStyle.Fill;
									}
								}
								// Dictionary.Add throws on a duplicate CtlKey, and the catch then
								// fails the whole build. The recommendation value is null for
								// title fields (SetRec skips them), Rec when given, or Def outside
								// wizard mode.
								if (obj.CtlKey.Length != 0)
								{
									if (labelOrder != 1)
									{
										CtlKey.Add(obj.CtlKey);
									}
									CmdtoCtl.Add(obj.CtlKey, obj.Ctl);

									if (labelOrder == 1)
									{
										_recommend.Add(obj.CtlKey, null);
									}
									else if (obj.Rec.Length > 0)
									{
										_recommend.Add(obj.CtlKey, obj.Rec);
									}
									else if (!WizardMode)
									{
										_recommend.Add(obj.CtlKey, obj.Def);
									}
								}
							}
						}
						Temp.subtableRow++;
					}
				}
				// Places the sub-table or the single control. A title key from a later node
				// (labelOrder 2) places nothing.
				if (labelOrder != 2)
				{
					if (RecordSize > 1)
					{
						this.LoadTable(myTblPnl[Temp.TblCnt], Temp, Key);
						myTblPnl[Temp.TblCnt].ResumeLayout();
						Temp.TblCnt++;
					}
					else if (RecordSize == 1)
					{
						if (obj.Ctl != null)
						{
							this.LoadTable(obj.Ctl, Temp, Key);
						}
					}
				}
			}
			catch
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keys are upper case here. Node 0 gets 1 when the key is the title key for the style (YY
		/// for style % 10 of 2, FD for 3), later nodes get 2, and every other key gets 0.
		/// </summary>
		private int InfoCtl(CtlPos Temp, XMLData argXml)
		{
			int Style = 0;
			switch (argXml.Key)
			{
				case ("YY"):
					if (this.g_Style % 10 == 2)
					{
						if (Temp.OrderNo > 0)
						{
							return 2;
						}
						else
						{
							Style = 1;
						}
					}
					break;
				case ("FD"):
					if (this.g_Style % 10 == 3)
					{
						if (Temp.OrderNo > 0)
						{
							return 2;
						}
						else
						{
							Style = 1;
						}
					}
					break;
			}
			return Style;
		}

		/// <summary>
		/// Places a group by key. COMMENT rows go in tlpTitle under the title labels at full width.
		/// YY and FD go to the title area when they are the title key, otherwise to column 0 of the
		/// current tlpDt row. SD goes to column 1 and advances the row, so the row is shared with
		/// the YY/FD caption built before it for the same node. Style 1 gives YY its own row.
		/// </summary>
		private void LoadTable(Control parent, CtlPos Temp, String key)
		{
			switch (key)
			{
				case ("COMMENT"):
					this.tlpTitle.Controls.Add(parent, 0, Temp.TitleCommentRow);
					if (parent is System.Windows.Forms.TableLayoutPanel)
					{
						((System.Windows.Forms.TableLayoutPanel)parent).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
						((System.Windows.Forms.TableLayoutPanel)parent).Dock = DockStyle.Fill;
						((System.Windows.Forms.TableLayoutPanel)parent).AutoSize = false;
					}
					Temp.TitleCommentRow++;
					break;
				case ("YY"):
					if (this.g_Style % 10 == 2)
					{
						tlpTitle.Controls.Add(parent, 0, Temp.TitleCommentRow);
						Temp.TitleCommentRow++;
					}
					else if (g_Style == 1)
					{
						tlpDt.Controls.Add(parent, 0, Temp.Tblrow);
						Temp.Tblrow++;
					}
					else
					{
						tlpDt.Controls.Add(parent, 0, Temp.Tblrow);
					}
					break;
				case ("FD"):
					if (this.g_Style % 10 == 3)
					{
						tlpTitle.Controls.Add(parent, 0, Temp.TitleCommentRow);
						Temp.TitleCommentRow++;
					}
					else
					{
						tlpDt.Controls.Add(parent, 0, Temp.Tblrow);
					}
					break;
				case ("SD"):
					if (this.g_Style < 10)
					{
						tlpDt.Controls.Add(parent, 1, Temp.Tblrow);
						Temp.Tblrow++;
					}
					break;
				case ("COMBINE"):
					if (g_Style < 10)
					{
						this.tlpDt.Controls.Add(parent, 0, Temp.Tblrow);
						// Spanning past ColumnCount covers both columns of tlpDt.
						this.tlpDt.SetColumnSpan(parent, (this.tlpDt.ColumnCount) + 1);
						Temp.Tblrow++;
					}
					break;
			}
		}

		/// <summary>
		/// Returns 1 for keys whose control fills a whole tlpDt row, takes column 1, or sits in the
		/// title area; LoadLabel docks such labels to fill their cell.
		/// </summary>
		private int GetColumn(string key)
		{
			int ret = 0;
			switch (key)
			{
				case "COMMENT":
				case "COMBINE":
					ret = 1;
					break;
				case "YY":
					if (this.g_Style % 10 == 2)
					{
						ret = 1;
					}
					break;
				case "FD":
					if (this.g_Style % 10 == 3)
					{
						ret = 1;
					}
					break;
				case "SD":
					if (this.g_Style < 10)
					{
						ret = 1;
					}
					break;

			}
			return ret;
		}

		/// <summary>
		/// With argHeder 0, the table grows until (argcol, argRow) exists, then the control is
		/// added there. Otherwise (title row) one column is appended to row 0 and the control goes
		/// in it with a 20-pixel bottom margin; for example, ColumnCount 3 becomes 4 and the
		/// control lands in column 3.
		/// </summary>
		private void AddsubTableToControl(TableLayoutPanel c, Control obj, int argcol, int argRow, int argHeder)
		{
			if (argHeder == 0)
			{
				if (c.RowCount <= argRow)
				{
					c.RowCount = argRow + 1;
				}
				if (c.ColumnCount <= argcol)
				{
					c.ColumnCount = argcol + 1;
				}
				c.Controls.Add(obj, argcol, argRow);
			}
			else
			{
				obj.Margin = new Padding(0, 0, 0, 20);
				c.ColumnCount = c.ColumnCount + 1;
				c.Controls.Add(obj, (c.ColumnCount - 1), 0);
			}
		}

		/// <summary>
		/// Main-control label with text items[0].Lng. lblCnt is shared with the sub-labels, so the
		/// array always grows by exactly one per label. The label fills its cell unless it is a
		/// column-0 key that is not on the last tlpDt row.
		/// </summary>
		private void LoadLabel(CtlPos Temp, XMLData argXml)
		{
			int number = Temp.lblCnt;
			if (myLabeles == null)
			{
				myLabeles = new Label[1];
			}
			else
			{
				Array.Resize<Label>(ref myLabeles, (number + 1));
			}
			this.myLabeles[number] = new Label();
			this.myLabeles[number].Name = "myLabel" + number;
			this.myLabeles[number].AutoSize = true;
			if (tlpDt != null)
			{
				if (!(GetColumn(argXml.Key) == 0 && tlpDt.RowCount != Temp.Tblrow + 1))
				{
					myLabeles[number].Dock = DockStyle.Fill;
					this.myLabeles[number].AutoSize = false;
				}
			}
			this.myLabeles[number].MouseClick += (new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click));
			this.myLabeles[number].Text = argXml.items[0].Lng;
			this.myLabeles[number].UseMnemonic = false;
			this.myLabeles[number].Margin = pdLabel;
			this.myLabeles[number].Font = DefFont;
			if (argXml.Fc.Length > 0)
			{
				SetForeColor(myLabeles[number], argXml.Fc);
			}
			argXml.Ctl = this.myLabeles[number];
			Temp.lblCnt++;
		}

		/// <summary>
		/// Sub-label for a prefix (pos 0) or suffix (pos 1). It is added straight into the current
		/// sub-table, and the sub-table column then advances. Empty text returns before anything is
		/// allocated or counted.
		/// </summary>
		private void LoadLabel(int pos, CtlPos Temp, XMLData argXml, int argHeder)
		{

			int number = Temp.lblCnt;
			if (argXml.subCtlTxt[pos].Length == 0)
			{
				return;
			}
			if (myLabeles == null)
			{
				myLabeles = new Label[1];
			}
			else
			{
				Array.Resize<Label>(ref myLabeles, (number + 1));
			}
			this.myLabeles[number] = new Label();
			AddsubTableToControl(myTblPnl[Temp.TblCnt], myLabeles[number], Temp.subtableCol, Temp.subtableRow, argHeder);
			this.myLabeles[number].Margin = pdsub;
			this.myLabeles[number].Name = "myLabel" + number;
			this.myLabeles[number].AutoSize = true;
			this.myLabeles[number].Text = argXml.subCtlTxt[pos];
			this.myLabeles[number].Font = DefFont;
			this.myLabeles[number].UseMnemonic = false;
			if (argXml.Fc.Length > 0)
			{
				SetForeColor(myLabeles[number], argXml.Fc);
			}
			this.myLabeles[number].MouseClick += (new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click));

			Temp.lblCnt++;
			Temp.subtableCol++;

		}

		/// <summary>
		/// Picture box placed in the current sub-table. Callers record its index (PicCnt before the
		/// call) as the control's Picture so Loadimage can find it.
		/// </summary>
		private void LoadPic(CtlPos Temp, XMLData argXml)
		{

			int Number = Temp.PicCnt;
			if (this.myPicture == null)
			{
				this.myPicture = new PictureBox[1];
			}
			else
			{
				Array.Resize<PictureBox>(ref this.myPicture, (Number + 1));
			}
			this.myPicture[Number] = new PictureBox();
			AddsubTableToControl(myTblPnl[Temp.TblCnt], myPicture[Number], Temp.subtableCol, Temp.subtableRow, 0);
			this.myPicture[Number].MouseClick += (new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click));

			this.myPicture[Number].Name = "myPicture" + Number;
			this.myPicture[Number].AutoSize = true;
			this.myPicture[Number].Location = new Point(0, 0);
			Temp.PicCnt++;
			Temp.subtableCol++;
		}

		/// <summary>
		/// Title fields take title-band tab indices and get TextChanged (any edit clears ReadFlag)
		/// and KeyPress (Enter reads). Data fields take data-band indices and get Validating, which
		/// compares the text with the value read kept in Tag. Display-only boxes are read-only and
		/// have no tooltip or handlers.
		/// </summary>
		private void LoadText(CtlPos Temp, XMLData argXml, int argHeder, bool DispOnly)
		{
			int Number = Temp.txtCnt;
			if (this.myTextBoxes == null)
			{
				this.myTextBoxes = new TextBoxEX[1];
			}
			else
			{
				Array.Resize<TextBoxEX>(ref this.myTextBoxes, (Number + 1));
			}
			this.myTextBoxes[Number] = new TextBoxEX();
			this.myTextBoxes[Number].Name = "myTextBox" + Number;
			this.myTextBoxes[Number].TextAlign = HorizontalAlignment.Left;
			this.myTextBoxes[Number].BorderStyle = BorderStyle.FixedSingle;
			this.myTextBoxes[Number].Font = DefFont;
			this.myTextBoxes[Number].ReadOnly = DispOnly;
			if (argHeder == 1)
			{
				this.myTextBoxes[Number].TabIndex = Temp.TitleTabindex;
				Temp.TitleTabindex++;
			}
			else
			{
				this.myTextBoxes[Number].TabIndex = Temp.Tabindex;
				Temp.Tabindex++;
			}

			SetTextPropaty(myTextBoxes[Number], argXml);

			if (!DispOnly)
			{
				toolTip1.SetToolTip(this.myTextBoxes[Number], MakeTooltip(argXml));
				this.myTextBoxes[Number].MouseHover += this.myTextBoxes_MouseHover;
				if (argHeder == 1)
				{
					myTextBoxes[Number].TextChanged += mytextBox_TextChanged;
					myTextBoxes[Number].KeyPress += mytextBox_KeyPress;
				}
				else
				{
					myTextBoxes[Number].Validating += mytextBox_Validating;

				}
			}
			argXml.Ctl = myTextBoxes[Number];
			Temp.txtCnt++;
		}

		/// <summary>
		/// Lenfix takes precedence over Lenmax for MaxLength and width. ReflectionVer calls this
		/// again when re-enabling a field.
		/// </summary>
		private void SetTextPropaty(TextBoxEX Tex, XMLData argXml)
		{

			if (argXml.Def.Length > 0)
			{
				Tex.Text = argXml.Def;
			}
			if (argXml.Lenfix > 0)
			{
				Tex.MaxLength = argXml.Lenfix;
				Tex.UpdateWidth();
			}
			else if (argXml.Lenmax > 0)
			{
				Tex.MaxLength = argXml.Lenmax;
				Tex.UpdateWidth();
			}
			Tex.RestrictionPattern = argXml.InpuType;
		}

		/// <summary>
		/// Items are MyStruct: Title is shown, Data is the value sent and img is the image file.
		/// GetRangevalue fills its first array with display texts, so ItemValue holds the texts and
		/// ItemLngVal the values. SD combos get a blank first item until a read has succeeded, and
		/// toScreen removes it when a value arrives.
		/// </summary>
		private void LoadComboBox(CtlPos Temp, XMLData argXml, int argHeder, bool DispOnly)
		{
			string[] ItemValue = null;
			string[] ItemLngVal = null;
			string[] ItemImage = null;
			int PIndex = -1;
			MyStruct items = new MyStruct();
			int Number = Temp.cboCnt;
			if (myComboBoxes == null)
			{
				myComboBoxes = new ComboBoxEX[1];
			}
			else
			{
				Array.Resize<ComboBoxEX>(ref myComboBoxes, (Number + 1));
			}
			myComboBoxes[Number] = new ComboBoxEX();
			myComboBoxes[Number].Name = "myComboBox" + Number;
			myComboBoxes[Number].DropDownStyle = ComboBoxStyle.DropDownList;
			myComboBoxes[Number].Font = DefFont;
			if (argHeder == 1)
			{
				myComboBoxes[Number].TabIndex = Temp.TitleTabindex;
				Temp.TitleTabindex++;
			}
			else
			{
				myComboBoxes[Number].TabIndex = Temp.Tabindex;
				Temp.Tabindex++;
			}

			myComboBoxes[Number].BeginUpdate();
			GetRangevalue(argXml, ref ItemValue, ref ItemLngVal, ref ItemImage);
			if (ItemValue != null)
			{
				items.Title = "";
				items.Data = "";
				items.img = "";
				if (!ReadFlag)
				{
					if (argXml.Key.Equals("SD"))
					{
						myComboBoxes[Number].Items.Add(items);
					}
				}
				for (int i = 0; i < ItemValue.Length; i++)
				{
					items.Title = ItemValue[i].ToString();
					items.Data = ItemLngVal[i].ToString();
					items.img = ItemImage[i].ToString();
					myComboBoxes[Number].Items.Add(items);
				}
			}
			// With a picture sub-control, the combo is placed beside the picture (after it for a
			// prefix, before it for a suffix) and registered here. argXml.Ctl stays unset so
			// MakeData does not place it a second time.
			if (argXml.subCtlType[0] == TYPE_PICTURE)
			{
				PIndex = Temp.PicCnt;
				LoadPic(Temp, argXml);
				this.AddsubTableToControl(myTblPnl[Temp.TblCnt], myComboBoxes[Number], Temp.subtableCol, Temp.subtableRow, argHeder);
				Temp.subtableCol++;
				CmdtoCtl.Add(argXml.CtlKey, myComboBoxes[Number]);
			}
			else if (argXml.subCtlType[1] == TYPE_PICTURE)
			{
				PIndex = Temp.PicCnt;
				this.AddsubTableToControl(myTblPnl[Temp.TblCnt], myComboBoxes[Number], Temp.subtableCol, Temp.subtableRow, argHeder);
				Temp.subtableCol++;
				LoadPic(Temp, argXml);
				CmdtoCtl.Add(argXml.CtlKey, myComboBoxes[Number]);
			}
			if (PIndex == -1)
			{
				argXml.Ctl = myComboBoxes[Number];
			}
			else
			{
				myComboBoxes[Number].SelectedIndexChanged += myComboimage_SelectedIndexChanged;
			}
			myComboBoxes[Number].Picture = PIndex;
			myComboBoxes[Number].UpdateDropDownWidth();
			myComboBoxes[Number].EndUpdate();
			myComboBoxes[Number].SetFindTag("");
			// Title combos preselect item 0 and use the header handler; data combos compare their
			// index with Tag.
			if (!DispOnly)
			{
				if (argHeder == 1)
				{
					if (myComboBoxes[Number].Items.Count > 0)
					{
						myComboBoxes[Number].SelectedIndex = 0;
					}
					myComboBoxes[Number].SelectedIndexChanged += myHedercomboBox_SelectedIndexChanged;
				}
				else
				{
					myComboBoxes[Number].SelectedIndexChanged += new System.EventHandler(this.myCombo_SelectedIndexChanged);
				}
			}
			Temp.cboCnt++;

		}

		/// <summary>
		/// Each item becomes a CheckBox with the display text in Text and the value in Tag, laid
		/// out left to right. SetFindTag(Def) applies the default.
		/// </summary>
		private void LoadCheckBox(CtlPos Temp, XMLData argXml)
		{
			int Number = Temp.chkCnt;
			int wid = 0;
			int xwid = 0;
			string[] ItemValue = null;
			string[] ItemLngVal = null;
			string[] ItemImage = null;
			System.Windows.Forms.CheckBox chk = null;

			if (myGroupCheck == null)
			{
				myGroupCheck = new GroupCheckGp[1];
			}
			else
			{
				Array.Resize<GroupCheckGp>(ref myGroupCheck, (Number + 1));
			}
			myGroupCheck[Number] = new GroupCheckGp();
			myGroupCheck[Number].Name = "GroupCheck" + Number;
			myGroupCheck[Number].TabIndex = Temp.Tabindex;
			Temp.Tabindex++;

			GetRangevalue(argXml, ref ItemValue, ref ItemLngVal, ref ItemImage);
			if (ItemValue.Length > 0)
			{
				for (int i = 0; i < ItemValue.Length; i++)
				{
					if (ItemValue[i] == null)
					{
						break;
					}
					myGroupCheck[Number].Add();
					chk = myGroupCheck[Number].Get_CheckButton(i);
					chk.Text = ItemValue[i].ToString();
					chk.Tag = ItemLngVal[i].ToString();
					chk.Location = new Point(xwid, wid);
					chk.AutoSize = true;
					chk.UseMnemonic = false;
					chk.Font = DefFont;
					xwid = xwid + chk.Width;
					chk.CheckedChanged += myControls_SelectedChanged;

				}
			}
			myGroupCheck[Number].SetFindTag(argXml.Def);
			argXml.Ctl = myGroupCheck[Number];
			Temp.chkCnt++;
		}

		/// <summary>
		/// Each item becomes a RadioButton whose Tag is a MyStruct holding the value and the image
		/// file. Picture handling follows LoadComboBox; radioimage_CheckedChanged is attached to
		/// rbtn, the button created last.
		/// </summary>
		private void LoadRadio(CtlPos Temp, XMLData argXml)
		{
			int number1 = 0;
			int number = Temp.grpCnt;
			int wid = 0;
			int xwid = 0;
			int PIndex = -1;
			string[] ItemValue = null;
			string[] ItemLngVal = null;
			string[] ItemImage = null;
			Myitem ritems = new Myitem();
			RadioButton rbtn = null;

			if (myRadioGp == null)
			{
				myRadioGp = new RadioGp[1];
			}
			else
			{
				Array.Resize<RadioGp>(ref myRadioGp, (number + 1));
			}
			myRadioGp[number] = new RadioGp();
			myRadioGp[number].Name = "myGroupBox" + number;
			myRadioGp[number].TabIndex = Temp.Tabindex;
			Temp.Tabindex++;
			GetRangevalue(argXml, ref ItemValue, ref ItemLngVal, ref ItemImage);
			if (ItemValue != null)
			{
				for (int i = 0; i < ItemValue.Length; i++)
				{
					if (ItemValue[i] == null)
					{
						break;
					}
					this.myRadioGp[number].AddOption();
					rbtn = this.myRadioGp[number].Get_RadioButton(number1);
					rbtn.Text = ItemValue[i].ToString();
					rbtn.Location = new Point(xwid, wid);
					rbtn.AutoSize = true;
					rbtn.Font = DefFont;
					rbtn.Margin = pdOpt;
					rbtn.UseMnemonic = false;
					ritems.Data = ItemLngVal[i].ToString();
					ritems.img = ItemImage[i].ToString();
					rbtn.Tag = ritems;
					xwid = xwid + rbtn.Width;
					number1++;
				}
			}

			if (argXml.subCtlType[0] == TYPE_PICTURE)
			{
				PIndex = Temp.PicCnt;
				LoadPic(Temp, argXml);
				this.AddsubTableToControl(myTblPnl[Temp.TblCnt], myRadioGp[number], Temp.subtableCol, Temp.subtableRow, 0);
				Temp.subtableCol++;
				CmdtoCtl.Add(argXml.CtlKey, myRadioGp[number]);
			}
			else if (argXml.subCtlType[1] == TYPE_PICTURE)
			{
				PIndex = Temp.PicCnt;
				this.AddsubTableToControl(myTblPnl[Temp.TblCnt], myRadioGp[number], Temp.subtableCol, Temp.subtableRow, 0);
				Temp.subtableCol++;
				LoadPic(Temp, argXml);
				CmdtoCtl.Add(argXml.CtlKey, myRadioGp[number]);
			}
			if (PIndex == -1)
			{
				argXml.Ctl = myRadioGp[number];
			}
			else
			{
				rbtn.CheckedChanged += radioimage_CheckedChanged;
			}
			this.myRadioGp[number].Select_Changed += this.myControls_SelectedChanged;
			this.myRadioGp[number].Picture = PIndex;
			this.myRadioGp[number].SetFindTag("");
			Temp.grpCnt++;
		}

		/// <summary>
		/// Tag holds the node number, so myButtones_Click composes only that node.
		/// </summary>
		private void LoadButton(CtlPos Temp, XMLData argXml, int No)
		{
			int Number = Temp.BtnCnt;
			if (myButtones == null)
			{
				myButtones = new System.Windows.Forms.Button[1];
			}
			else
			{
				Array.Resize<System.Windows.Forms.Button>(ref myButtones, (Number + 1));
			}
			myButtones[Number] = new System.Windows.Forms.Button();
			myButtones[Number].Text = argXml.items[0].Lng;
			myButtones[Number].Name = "myButton" + Number;
			myButtones[Number].AutoSize = true;
			myButtones[Number].Font = DefFont;
			myButtones[Number].UseMnemonic = false;
			myButtones[Number].TabIndex = Temp.Tabindex;
			Temp.Tabindex++;
			myButtones[Number].Tag = No;
			myButtones[Number].Click += myButtones_Click;
			argXml.Ctl = myButtones[Number];
			Temp.BtnCnt++;
		}

		/// <summary>
		/// One grid serves every grid field of the screen: index 0 is created on first use and
		/// docked in pnlDt. Each field defines the column at argXml.col. col_st 0 is editable text,
		/// 1 read-only text, 2 an editable combo and 4 a read-only combo. The column is named after
		/// its index, and an existing column of that name is replaced.
		/// </summary>
		private void LoadGrid(CtlPos Temp, XMLData argXml)
		{
			int number = 0;
			string[] ItemValue = null;
			string[] ItemLngVal = null;
			string[] ItemImage = null;
			GetRangevalue(argXml, ref ItemValue, ref ItemLngVal, ref ItemImage);
			if (myGrid == null)
			{
				myGrid = new GridViewEx[1];

				myGrid[number] = new GridViewEx();
				myGrid[number].Name = "myGrid" + number;
				myGrid[number].Font = DefFont;
				myGrid[number].AllowUserToAddRows = false;
				myGrid[number].AllowUserToDeleteRows = false;
				myGrid[number].ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				myGrid[number].AllowUserToAddRows = false;
				myGrid[number].AllowUserToDeleteRows = false;
				pnlDt.Controls.Add(myGrid[number]);
				myGrid[number].Dock = DockStyle.Fill;
				myGrid[number].TabIndex = Temp.Tabindex;
				Temp.Tabindex++;
				myGrid[number].ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			}

			switch (argXml.col_st)
			{
				case "0":
					{
						if (myGrid[number].Columns.Contains(argXml.col.ToString()))
						{
							myGrid[number].Columns.RemoveAt(argXml.col);
						}
						myGrid[number].Columns.Insert(argXml.col, new TextBoxColumnEx());
						myGrid[number].Columns[argXml.col].Name = argXml.col.ToString();

						
						((TextBoxColumnEx)myGrid[number].Columns[argXml.col]).RestrictionPattern = argXml.InpuType;
						if (argXml.Lenfix > 0)
						{
							((TextBoxColumnEx)myGrid[number].Columns[argXml.col]).Length = argXml.Lenfix;
						}
						else if (argXml.Lenmax > 0)
						{
							((TextBoxColumnEx)myGrid[number].Columns[argXml.col]).Length = argXml.Lenmax;
						}

						myGrid[number].CellValueChanged += myGrid_CellValueChanged;
					}
					break;
				case "1":
					{
						if (myGrid[number].Columns.Contains(argXml.col.ToString()))
						{
							myGrid[number].Columns.RemoveAt(argXml.col);
						}
						myGrid[number].Columns.Insert(argXml.col, new TextBoxColumnEx());
						myGrid[number].Columns[argXml.col].ReadOnly = true;
						myGrid[number].Columns[argXml.col].Name = argXml.col.ToString();
					}
					break;
				case "2":
				case "4":
					{
						if (myGrid[number].Columns.Contains(argXml.col.ToString()))
						{
							myGrid[number].Columns.RemoveAt(argXml.col);
						}
						ComboBoxColumnEx comboboxCol = new ComboBoxColumnEx();
						if (argXml.col_st == "2")
						{
							comboboxCol.SystemDataReadOnly = false;
						}
						else if (argXml.col_st == "4")
						{
							comboboxCol.SystemDataReadOnly = true;
						}
						myGrid[number].Columns.Insert(argXml.col, comboboxCol);
						myGrid[number].CellValueChanged += myGrid_CellValueChanged;
						((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).AutoComplete = true;
					}
					break;
			}
			switch (argXml.col_Align)
			{
				case "1":
					this.myGrid[number].Columns[argXml.col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					break;
				case "2":
					this.myGrid[number].Columns[argXml.col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					break;
				default:
					this.myGrid[number].Columns[argXml.col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					break;
			}
			myGrid[number].Columns[argXml.col].HeaderText = argXml.Cap;
			myGrid[number].Columns[argXml.col].SortMode = DataGridViewColumnSortMode.NotSortable;
			// Combo columns get a blank "NULL" first entry before a read, then one entry per item.
			// Text columns expand the rows to the item count and fill each row's cell with the
			// display text, keeping the value in Tag. Example: a range 1–16 produces 16 rows.
			if (ItemValue.Length > 0)
			{
				if (argXml.col_st == "2" || argXml.col_st == "4")
				{
					MyStruct items = new MyStruct();
					items.Title = "";
					items.Data = "NULL";
					if (!ReadFlag)
					{
						((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).Items.Add(items);
					}

					for (int i = 0; i < ItemValue.Length; i++)
					{
						items.Title = ItemValue[i].ToString();
						items.Data = ItemLngVal[i].ToString();
						((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).Items.Add(items);
					}
					((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).DisplayMember = "Title";
					((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).ValueMember = "Data";
					((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).DisplayStyleForCurrentCellOnly = true;
					((DataGridViewComboBoxColumn)myGrid[number].Columns[argXml.col]).DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
				}
				else
				{
					if (myGrid[number].RowCount < ItemValue.Length)
					{
						myGrid[number].RowCount = ItemValue.Length;
					}
					for (int i = 0; i < ItemValue.Length; i++)
					{
						if (ItemValue[i] == null)
						{
							break;
						}
						myGrid[number].Rows[i].Cells[argXml.col].Value = ItemValue[i].ToString();
						myGrid[number].Rows[i].Cells[argXml.col].Tag = ItemLngVal[i].ToString();
					}
					// Read-only text columns are skipped by Tab.
					if (myGrid[number].Columns[argXml.col].ReadOnly == true && myGrid[number].Columns[argXml.col] is TextBoxColumnEx)
					{
						((TextBoxColumnEx)myGrid[number].Columns[argXml.col]).TabStop = false;
					}

				}
			}
			try
			{
				// Stores a grey copy of this column's style for ReflectionVer to apply to rows and
				// columns outside the version range.
				InitializeCellStyle(argXml.col, myGrid[number].Columns[argXml.col].DefaultCellStyle);
			}
			catch
			{

			}
			myGrid[number].Location = new Point(0, 0);
			if (argXml.Rec.Length > 0)
			{
				_recommend.Add(argXml.CtlKey, argXml.Rec);
			}
			else if (argXml.Def.Length > 0 && !WizardMode)
			{
				_recommend.Add(argXml.CtlKey, argXml.Def);
			}
			// The column, not the grid, is registered, so lookups by key find the column and reach
			// the grid through DataGridView.
			CmdtoCtl.Add(argXml.CtlKey, myGrid[number].Columns[argXml.col]);
			CtlKey.Add(argXml.CtlKey);
		}

		/// <summary>
		/// "NOMAL" restores the system window colours; "NOTVERSION" applies the grey style saved
		/// for the cell's column index.
		/// </summary>
		private void SetCellStyle(DataGridViewCell dc, String argType)
		{
			try
			{
				switch (argType)
				{
					case "NOMAL":
						dc.Style.BackColor = System.Drawing.SystemColors.Window;
						dc.Style.ForeColor = System.Drawing.SystemColors.WindowText;
						dc.Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
						dc.Style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
						break;
					case "NOTVERSION":
						dc.Style = NotVersionCellStyle[dc.ColumnIndex];
						break;
				}
			}
			catch
			{
			}
		}

		private void SetColumnStyle(DataGridViewColumn dc, String argType)
		{
			try
			{
				switch (argType)
				{
					case "NOMAL":
						dc.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
						dc.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
						dc.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
						dc.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
						break;
					case "NOTVERSION":
						dc.DefaultCellStyle = NotVersionCellStyle[dc.Index];
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Grows the array so that index col exists, then stores a copy of cs with greyed colours.
		/// </summary>
		private void InitializeCellStyle(int col, DataGridViewCellStyle cs)
		{
			if (NotVersionCellStyle == null)
			{
				NotVersionCellStyle = new DataGridViewCellStyle[1];
			}
			if (NotVersionCellStyle.Length <= col)
			{
				Array.Resize<DataGridViewCellStyle>(ref NotVersionCellStyle, (col + 1));
			}
			NotVersionCellStyle[col] = new DataGridViewCellStyle(cs);
			NotVersionCellStyle[col].BackColor = System.Drawing.SystemColors.Control;
			NotVersionCellStyle[col].ForeColor = System.Drawing.SystemColors.ControlDark;
			NotVersionCellStyle[col].SelectionBackColor = System.Drawing.SystemColors.Control;
			NotVersionCellStyle[col].SelectionForeColor = System.Drawing.SystemColors.ControlDark;
		}

		/// <summary>
		/// Display-only text, display-only combos and labels count as read controls; text, combo,
		/// option and check controls count as write controls. A grid counts as read for col_st "1",
		/// write for "0" and "2", and not at all for "4".
		/// </summary>
		private void CheckWindowCtl(CtlPos Temp, XMLData argXml)
		{

			switch (argXml.CtlType)
			{
				case TYPE_DISP_TEXT:
				case TYPE_DISP_CBO:
				case TYPE_LABEL:
					Temp.ReadCtlCnt++;
					break;
				case TYPE_TEXT:
				case TYPE_CBO:
				case TYPE_OPTION:
				case TYPE_CHECK:
					Temp.WriteCtlCnt++;
					break;
				case TYPE_GRID:
					if (argXml.col_st == "1")
					{
						Temp.ReadCtlCnt++;
					}
					else if (argXml.col_st != "4")
					{
						Temp.WriteCtlCnt++;
					}
					break;
			}
		}

		/// <summary>
		/// 0 enables all three buttons, 1 disables only Write, 2 disables all; other values change
		/// nothing.
		/// </summary>
		private void BtnState(int st)
		{
			try
			{
				switch (st)
				{
					case 0:
						btnRead.Enabled = true;
						btnWrite.Enabled = true;
						btnRecommend.Enabled = true;
						break;
					case 1:
						btnRead.Enabled = true;
						btnWrite.Enabled = false;
						btnRecommend.Enabled = true;
						break;
					case 2:
						btnRead.Enabled = false;
						btnWrite.Enabled = false;
						btnRecommend.Enabled = false;
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only "blue", "red" and "green" are recognised; any other name keeps the default colour.
		/// </summary>
		private void SetForeColor(Control ctl, string fcolor)
		{
			switch (fcolor)
			{
				case "blue":
					ctl.ForeColor = Color.Blue;
					break;
				case "red":
					ctl.ForeColor = Color.Red;
					break;
				case "green":
					ctl.ForeColor = Color.Green;
					break;
			}
		}

		/// <summary>
		/// WIZARDMODE takes the definition key from In[1], TOOLTIPCTL the on/off flag from In[0],
		/// and FINDID the key and position from In[1] and In[2].
		/// </summary>
		public void ProcMessage(Plugin message, ref CArgs args)
		{
			switch (message)
			{
				case Plugin.WIZARDMODE:
					AutoMakeWindow(Convert.ToString(args.In[1]));
					break;
				case Plugin.TOOLTIPCTL:
					Tooltip_show((bool)args.In[0], true);
					break;
				case Plugin.FINDID:
					this.FindID(args.In[1].ToString(), args.In[2].ToString());
					break;
			}

		}

		/// <summary>
		/// Validates one node's fields for which CMD_Identification gives 3; a node outside its
		/// version range passes. Text runs three steps in order: empty in Title mode gives NO_DATA,
		/// then range, then sup.CheckDataType; the first error stops. Combo and option groups with
		/// no selection give NO_DATA only in Title mode. Grid text columns check every row and
		/// remember the first failing row. sdck false skips SD fields. Cnt counts calls and serves
		/// as the odr order number.
		/// </summary>
		private int CheckData(MyDtclass TempDt, ref int Cnt, int mode, bool sdck)
		{
			XMLData obj;
			object ctl;
			TextBoxEX txt = null;
			ComboBoxEX cbo = null;
			RadioGp rdo = null;
			GridViewEx grid = null;
			DataGridViewColumn col = null;
			int ret = 0;
			int errRow = -1;
			int step = 0;

			if (!sup.CheckVer(TempDt.vermin, TempDt.vermax))
			{
				return 0;
			}
			for (int i = 0; i < TempDt.Cnt; i++)
			{
				obj = TempDt.GetData(i);
				ret = 0;
				if (sdck || obj.Key.ToLower() != "sd")
				{
					if (CMD_Identification(obj.Key.ToLower(), mode, Cnt) == 3 && obj.CtlKey.Length > 0)
					{
						if (CmdtoCtl.ContainsKey(obj.CtlKey))
						{
							ctl = CmdtoCtl[obj.CtlKey];
							switch (obj.CtlType)
							{
								case TYPE_TEXT:
									txt = (TextBoxEX)ctl;
									for (step = 0; step < 3; step++)
									{
										if (step == 0)
										{
											if (mode == (int)Mode.Title && txt.Text.Length == 0)
											{
												ret = NO_DATA;
											}
										}
										else if (step == 1)
										{
											ret = CheckDataRange(txt.Text, obj);
										}
										else
										{
											ret = sup.CheckDataType(txt.Text, obj.InpuType);
										}
										if (ret != 0)
										{
											break;
										}
									}
									break;
								case TYPE_CBO:
									cbo = (ComboBoxEX)ctl;
									if (cbo.SelectedIndex == -1 && mode == (int)Mode.Title)
									{
										ret = NO_DATA;
									}
									break;
								case TYPE_OPTION:
									rdo = (RadioGp)ctl;
									if (rdo.GetValue() == -1 && mode == (int)Mode.Title)
									{
										ret = NO_DATA;
									}
									break;
								case TYPE_GRID:
									if (obj.col_st == TYPE_GRID_TEXT)
									{
										string value = "";
										col = (DataGridViewColumn)ctl;
										grid = (GridViewEx)col.DataGridView;
										foreach (DataGridViewRow row in grid.Rows)
										{
											value = "";
											for (step = 0; step < 2; step++)
											{
												if (step == 0)
												{
													if (row.Cells[obj.col].Value != null)
													{
														value = row.Cells[obj.col].Value.ToString();
													}
													ret = CheckDataRange(value, obj);
												}
												else
												{
													ret = sup.CheckDataType(value, obj.InpuType);
												}
												if (ret != 0)
												{
													errRow = row.Cells[obj.col].RowIndex;
													break;
												}
											}
											if (ret != 0)
											{
												break;
											}
										}
									}
									break;
							}
						}
						if (ret != 0)
						{
							break;
						}
					}
				}
			}
			// Data-mode errors are painted red on the failing field or grid row; title errors are
			// only reported.
			if (mode != (int)Mode.Title && ret != 0)
			{
				SetErr(TempDt, errRow, 0, ret);
			}
			Cnt = Cnt + 1;
			return ret;
		}

		/// <summary>
		/// An empty string passes. Each item is either a discrete Val that must match exactly or a
		/// numeric range (Rngdmin..Rngdmax on wizard screen "30", else Rngmin..Rngmax); any match
		/// passes, and a non-numeric string against a range fails. With no such item the range test
		/// is skipped. Then Lenmax needs Lenmin ≤ length ≤ Lenmax. Example: range 1–8 and input
		/// "09" give 81; "05" with Lenmin 2 and Lenmax 2 gives 0.
		/// </summary>
		private int CheckDataRange(string argStr, XMLData argXml)
		{
			int min = 0;
			int max = 0;
			int value = 0;
			int ret;
			bool noRange = true;

			if (argStr.Length == 0)
			{
				return 0;
			}
			try
			{
				ret = DATA_RANGE_ERR;
				for (int i = 0; i < argXml.ItemCnt; i++)
				{
					if (argXml.items[i].Val.Length > 0)
					{
						noRange = false;
						if (argStr == argXml.items[i].Val)
						{
							ret = 0;
						}
					}
					else if (argXml.items[i].Rngmax > 0)
					{
						noRange = false;
						value = int.Parse(argStr);
						if (WizardMode && cXML.CMD == "30")
						{
							min = argXml.items[i].Rngdmin;
							max = argXml.items[i].Rngdmax;
						}
						else
						{
							min = argXml.items[i].Rngmin;
							max = argXml.items[i].Rngmax;
						}
						if (min <= value && value <= max)
						{
							ret = 0;
						}
					}
					if (ret == 0)
					{
						break;
					}
				}
			}
			catch
			{
				ret = DATA_RANGE_ERR;
			}
			if (ret != 0 && !noRange)
			{
				return DATA_RANGE_ERR;
			}
			try
			{
				if (argXml.Lenfix > 0 && argStr.Length == 0)
				{
					return NO_DATA;
				}
				if (argXml.Lenmax > 0)
				{
					value = argStr.Length;
					min = argXml.Lenmin;
					max = argXml.Lenmax;
					if (min > value || value > max)
					{
						return DATA_RANGE_ERR;
					}
				}
			}
			catch
			{
				return DATA_RANGE_ERR;
			}
			return 0;
		}

		/// <summary>
		/// True for kinds 1–6 and 14–16 from StringCheck.CheckInputLenData; these select the
		/// station conversion in MakeOfficeData and ReplaceTextControlData.
		/// </summary>
		private static bool IsStationKind(string text)
		{
			int kind = (int)StringCheck.CheckInputLenData(text);
			return (kind >= 1 && kind <= 6) || (kind >= 14 && kind <= 16);
		}

		/// <summary>
		/// Composes request rows for one node. yyData, fdData and sdData hold one string per row,
		/// and a grid field expands them to one row per enabled grid row. Each row becomes cmd =
		/// head + yy with its fd and sd. Act Write adds read rows; MakeWindow adds write or delete
		/// rows for values that differ from the last read; DirectBtn does the same but always
		/// sends; Title_Read reads only the first grid row. An early NOT_SEND composes nothing for
		/// this node.
		/// </summary>
		private int MakeOfficeData(MyDtclass TempDt, int cnt, int Act)
		{
			XMLData obj;
			object ctl;
			TextBoxEX txt = null;
			ComboBoxEX cbo = null;
			RadioGp rdo = null;
			GroupCheckGp chk = null;
			DataGridViewColumn col = null;
			GridViewEx grid = null;
			string[] yyData = { "" };
			string[] fdData = { "" };
			string[] sdData = { "" };
			string[] value = { "" };
			string[] gridValue = { "" };
			string cmd = "";
			string fd = "";
			string head = "";
			int act = Act;
			int rowCnt = 0;
			List<bool> verList = null;
			Dictionary<int, int> rowIndex = new Dictionary<int, int>();

			// head is the first two characters of the screen key, or the whole key when it is "!"
			// or "!CARD". For example, key "30" gives "30".
			if ("!".Equals(g_Key.Substring(0, 1)))
			{
				switch (g_Key)
				{
					case "!":
						head = g_Key.Substring(0, 1);
						break;
					case "!CARD":
						head = g_Key.Substring(0, 5);
						break;
					default:
						head = g_Key.Substring(0, 2);
						break;
				}
			}
			else
			{
				head = g_Key.Substring(0, 2);
			}

			try
			{
				if (!sup.CheckVer(TempDt.vermin, TempDt.vermax))
				{
					return NOT_VER;
				}
				// Title_Read composes like Write; the original Act is still checked below to stop
				// grids after their first row.
				if (act == (int)Action.Title_Read)
				{
					act = (int)Action.Write;
				}
				for (int i = 0; i < TempDt.Cnt; i++)
				{
					obj = TempDt.GetData(i);
					// value and gridValue are reset per field, so one field's values never leak
					// into the next key's array.
					Array.Resize<string>(ref value, 1);
					Array.Resize<string>(ref gridValue, 0);
					value[0] = "";
					if (obj.Key == "COMBINE")
					{
						return NOT_SEND;
					}
					// When writing, a non-mix SD label, a button, a display-only field or a
					// read-only grid combo makes the whole node unsendable.
					if (act == (int)Action.MakeWindow && obj.Key == "SD")
					{
						if (obj.Type != "mix" && obj.CtlType == TYPE_LABEL)
						{
							return NOT_SEND;
						}
						if (obj.CtlType == TYPE_BTN || obj.CtlType == TYPE_DISP_TEXT || obj.CtlType == TYPE_DISP_CBO)
						{
							return NOT_SEND;
						}
						if (obj.CtlType == TYPE_GRID && obj.col_st == TYPE_GRID_DISP_CBO)
						{
							return NOT_SEND;
						}
					}
					if (act == (int)Action.Write && obj.Key == "SD")
					{
						if (obj.CtlType == TYPE_BTN)
						{
							return NOT_SEND;
						}
						// A read needs no SD values, only one SD row per YY or FD row, so sdData
						// is sized to match and each row becomes one read.
						if (yyData.Length > value.Length)
						{
							Array.Resize<string>(ref sdData, yyData.Length);
						}
						else if (fdData.Length > value.Length)
						{
							Array.Resize<string>(ref sdData, fdData.Length);
						}
					}
					else if (obj.CtlType == TYPE_BTN)
					{
						// A button's fixed value comes from items[0].Val; the literal "CCC" is
						// sent as an empty value.
						value[0] = obj.items[0].Val;
						if (value[0] == "CCC")
						{
							value[0] = "";
						}
					}
					else if (obj.CtlType.Length == 0 || obj.CtlType == TYPE_LABEL || obj.CtlKey.Length == 0)
					{
						value[0] = obj.items[0].Val;
					}
					else
					{
						ctl = CmdtoCtl[obj.CtlKey];
						switch (obj.CtlType)
						{
							case TYPE_DISP_TEXT:
							case TYPE_TEXT:
								txt = (TextBoxEX)ctl;
								if (txt.Text == null)
								{
									txt.Text = "";
								}
								// Patterns 4 and 5, and pattern 6 when IsStationKind is true, pass
								// the text through ChangeStationString(..., true);
								// ReplaceTextControlData uses false when storing read values.
								if (txt.RestrictionPattern == 4 || txt.RestrictionPattern == 5
									|| (txt.RestrictionPattern == 6 && IsStationKind(txt.Text)))
								{
									value[0] = StringCheck.ChangeStationString(txt.Text, true);
								}
								else
								{
									value[0] = txt.Text;
								}
								break;
							case TYPE_DISP_CBO:
							case TYPE_CBO:
								cbo = (ComboBoxEX)ctl;
								// A combo with no selection makes the node unsendable.
								if (cbo.SelectedItem == null)
								{
									value[0] = "";
									return NOT_SEND;
								}
								value[0] = ((MyStruct)cbo.SelectedItem).Data;
								break;
							case TYPE_OPTION:
								rdo = (RadioGp)ctl;
								value[0] = rdo.GetTag();
								if (rdo.GetValue() < 0)
								{
									return NOT_SEND;
								}
								break;
							case TYPE_CHECK:
								chk = (GroupCheckGp)ctl;
								value[0] = chk.GetTag();
								break;
							// One value per grid row whose verList entry is true; rowIndex maps
							// the compact position rowCnt to the real grid row so replies find
							// their row. Title_Read stops after the first row. In combo columns an
							// empty SD cell loses its rowIndex entry, which later skips that row.
							case TYPE_GRID:
								col = (DataGridViewColumn)ctl;
								grid = (GridViewEx)col.DataGridView;
								if (!sup.CheckVer(TempDt.vermin, TempDt.vermax))
								{
									return NOT_VER;
								}
								Array.Resize<string>(ref gridValue, grid.RowCount);
								rowCnt = 0;
								if (obj.col_st != TYPE_GRID_CBO && obj.col_st != TYPE_GRID_DISP_CBO)
								{
									if (obj.Key == "YY" || obj.Key == "FD")
									{
										verList = CheckRangeVer(obj);
									}
									foreach (DataGridViewRow row in grid.Rows)
									{
										if (verList[row.Index])
										{
											gridValue[rowCnt] = "";
											if (!rowIndex.ContainsKey(rowCnt))
											{
												rowIndex.Add(rowCnt, row.Index);
											}
											if (row.Cells[obj.col].Value != null)
											{
												string cellText = row.Cells[obj.col].Value.ToString();
												if (obj.col_st == TYPE_GRID_LABEL)
												{
													gridValue[rowCnt] = cellText;
												}
												else
												{
													int pattern = ((TextBoxColumnEx)grid.Columns[row.Cells[obj.col].ColumnIndex]).RestrictionPattern;
													if (pattern == 4 || pattern == 5 || (pattern == 6 && IsStationKind(cellText)))
													{
														gridValue[rowCnt] = StringCheck.ChangeStationString(cellText, true);
													}
													else
													{
														gridValue[rowCnt] = cellText;
													}
												}
												// Non-empty grid values are left-padded with zeros
												// to Lenfix.
												if (gridValue[rowCnt].Length > 0)
												{
													gridValue[rowCnt] = Fomat(gridValue[rowCnt], obj.Lenfix);
												}
											}
											rowCnt++;
											if (Act == (int)Action.Title_Read)
											{
												break;
											}
										}
									}
								}
								else
								{
									foreach (DataGridViewRow row in grid.Rows)
									{
										if (verList[row.Index])
										{
											gridValue[rowCnt] = "";
											if (!rowIndex.ContainsKey(rowCnt))
											{
												rowIndex.Add(rowCnt, row.Index);
											}
											if (row.Cells[obj.col].Value != null)
											{
												gridValue[rowCnt] = row.Cells[obj.col].Value.ToString();
											}
											else
											{
												gridValue[rowCnt] = "";
												if (obj.Key == "SD")
												{
													rowIndex.Remove(rowCnt);
												}
											}
											rowCnt++;
											if (Act == (int)Action.Title_Read)
											{
												break;
											}
										}
									}
								}
								Array.Resize<string>(ref gridValue, rowCnt);
								break;
						}
					}
					if (value[0].Length > 0)
					{
						value[0] = Fomat(value[0], obj.Lenfix);
					}
					// MakeOfficeFieldData merges the field into the array of its key. SD values
					// are gathered only for writes and direct buttons.
					switch (obj.Key)
					{
						case "YY":
							MakeOfficeFieldData(ref yyData, value, gridValue, obj.Type);
							break;
						case "FD":
							MakeOfficeFieldData(ref fdData, value, gridValue, obj.Type);
							break;
						case "SD":
							if (act == (int)Action.MakeWindow || act == (int)Action.DirectBtn)
							{
								MakeOfficeFieldData(ref sdData, value, gridValue, obj.Type);
							}
							break;
					}
				}
				// Rows follow sdData. YY and FD fall back to element 0 when shorter. Example:
				// yyData {"01","02","03"}, fdData {"5"} and three SD rows give head+"01",
				// head+"02" and head+"03", each with fd "5".
				for (int row = 0; row < sdData.Length; row++)
				{
					string yy = "";
					cmd = head;
					if (yyData.Length > row)
					{
						yy = yyData[row];
					}
					else
					{
						yy = yyData[0];
					}
					cmd = head + yy;
					fd = "";
					if (fdData.Length > row)
					{
						fd += fdData[row];
					}
					else
					{
						fd = fdData[0];
					}
					if (yy.Length == 0 && fd.Length == 0)
					{
						return NOT_SEND;
					}
					if (fd.Length != 0)
					{
						// cmd+fd must be unique across the whole request. A repeat paints the row
						// red and returns TRK_DATA_SAME, which GetDOMTreeValue passes up at once.
						// Grid styles (above 9) map to the node and the grid row; other styles map
						// to row + cnt.
						if (!_CmdtoNodeidx.ContainsKey(cmd + fd))
						{
							if (g_Style > 9)
							{
								_CmdtoNodeidx.Add(cmd + fd, cnt);
								if (!rowIndex.ContainsKey(row))
								{
									continue;
								}
								_CmdtoRowidx.Add(cmd + fd, rowIndex[row]);
							}
							else
							{
								_CmdtoNodeidx.Add(cmd + fd, row + cnt);
							}
						}
						else
						{
							SetErr(TempDt, row, 1, TRK_DATA_SAME);
							return TRK_DATA_SAME;
						}
						if (sdData[row] == null)
						{
							sdData[row] = "";
						}
						// "!CARD" splits fd into two 2-character parts, so fd must have at least 4
						// characters.
						if (cmd.Equals("!CARD"))
						{
							PBX.AddtoList(1, cmd, fd.Substring(0, 2), fd.Substring(2, 2));
						}
						else if (act == (int)Action.Write || debugmode == 1)
						{
							PBX.AddtoList(1, cmd, fd, sdData[row]);
						}
						else
						{
							bool send = true;
							// Outside DirectBtn and debugmode 2, a value equal to the one last
							// read for cmd+fd is not written again.
							if (act != (int)Action.DirectBtn && debugmode != 2 && _PBXData.ContainsKey(cmd + fd) && _PBXData[cmd + fd] == sdData[row])
							{
								send = false;
							}
							if (send)
							{
								// An empty value on a write becomes a delete row (list type 3);
								// other values become write rows (type 2), hex-encoded when the
								// command's input mode is TYPE_CODE.
								if ((act == (int)Action.MakeWindow || act == (int)Action.DirectBtn) && sdData[row].Length == 0)
								{
									del_PBX.AddtoList(3, cmd, fd, "");
								}
								else
								{
									if (sup.GetInputMode(cmd) == sup.InputMode.TYPE_CODE)
									{
										SV8300Encoding encoding = new SV8300Encoding(cmd, fd);
										sdData[row] = encoding.Gethex(sdData[row]);
									}
									Write_PBX.AddtoList(2, cmd, fd, sdData[row]);
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			return 0;
		}

		/// <summary>
		/// A accumulates per-row strings for one key, B holds one plain value and C the grid
		/// values. "mix" appends and other types replace. With grid values and A already multi-row,
		/// rows are combined index by index over C. A single-row A is expanded to C's length; for
		/// example, A {"1"} and C {"01","02"} with mix give {"101","102"}. Without grid values,
		/// B[0] goes to every row.
		/// </summary>
		private void MakeOfficeFieldData(ref string[] A, string[] B, string[] C, string argType)
		{
			if (C.Length > 0)
			{
				if (A.Length > 1)
				{
					for (int i = 0; i < C.Length; i++)
					{
						if (argType == "mix")
						{
							A[i] = A[i] + C[i];
						}
						else
						{
							A[i] = C[i];
						}
					}
					return;
				}
				Array.Resize<string>(ref A, C.Length);
				string first = A[0];
				for (int i = 0; i < C.Length; i++)
				{
					if (argType == "mix")
					{
						A[i] = first + C[i];
					}
					else
					{
						A[i] = C[i];
					}
				}
				return;
			}
			for (int i = 0; i < A.Length; i++)
			{
				if (argType == "mix")
				{
					A[i] = A[i] + B[0];
				}
				else
				{
					A[i] = B[0];
				}
			}
		}

		/// <summary>
		/// Enables each control by the node's and the field's version ranges. It covers fields
		/// CMD_Identification rates 3 in Data mode, plus grid fields. The first grid field greys
		/// every column, label columns stay read-only but count as enabled, and yy/fd rows inside
		/// their version return to normal. SD columns reuse verList from an earlier yy/fd field of
		/// the same node, so those fields must come first in the node.
		/// </summary>
		private void ReflectionVer(MyDtclass TempDt, int Cnt)
		{
			XMLData obj;
			object ctl;
			bool enable = false;
			bool first = true;
			List<bool> verList = null;
			DataGridViewColumn col;
			GridViewEx grid;

			for (int i = 0; i < TempDt.Cnt; i++)
			{
				obj = TempDt.GetData(i);
				try
				{
					enable = sup.CheckVer(TempDt.vermin, TempDt.vermax);
					if (enable)
					{
						enable = sup.CheckVer(obj.vermin, obj.vermax);
					}
					int ident = CMD_Identification(obj.Key.ToLower(), (int)Mode.Data, -1);
					if ((ident == 3 && obj.CtlKey.Length > 0) || (obj.CtlType == TYPE_GRID && obj.CtlKey.Length > 0))
					{
						if (CmdtoCtl.ContainsKey(obj.CtlKey))
						{
							ctl = CmdtoCtl[obj.CtlKey];
							switch (obj.CtlType)
							{
								case TYPE_LABEL:
									((Label)ctl).Enabled = enable;
									break;
								case TYPE_DISP_TEXT:
								case TYPE_TEXT:
									((TextBoxEX)ctl).Enabled = enable;
									if (enable)
									{
										// Re-enabling re-applies length, width and input pattern
										// from this node's definition.
										SetTextPropaty((TextBoxEX)ctl, obj);
									}
									break;
								case TYPE_DISP_CBO:
								case TYPE_CBO:
									((ComboBoxEX)ctl).Enabled = enable;
									break;
								case TYPE_OPTION:
									((RadioGp)ctl).Enabled = enable;
									break;
								case TYPE_CHECK:
									((GroupCheckGp)ctl).Enabled = enable;
									break;
								case TYPE_BTN:
									((Button)ctl).Enabled = enable;
									break;
								case TYPE_GRID:
									col = (DataGridViewColumn)ctl;
									grid = (GridViewEx)col.DataGridView;
									if (first)
									{
										foreach (DataGridViewColumn column in grid.Columns)
										{
											SetColumnStyle(column, "NOTVERSION");
										}
										first = false;
									}
									if (obj.col_st == TYPE_GRID_LABEL)
									{
										col.ReadOnly = true;
										enable = true;
									}
									else
									{
										col.ReadOnly = !enable;
									}
									if (enable)
									{
										switch (obj.Key.ToLower())
										{
											case "yy":
											case "fd":
												verList = CheckRangeVer(obj);
												foreach (DataGridViewRow row in grid.Rows)
												{
													if (verList[row.Index])
													{
														SetCellStyle(row.Cells[obj.col], "NOMAL");
													}
												}
												break;
											case "sd":
												foreach (DataGridViewRow row in grid.Rows)
												{
													if (obj.col_st == TYPE_GRID_LABEL)
													{
														row.Cells[obj.col].ReadOnly = true;
													}
													else
													{
														row.Cells[obj.col].ReadOnly = !verList[row.Index];
													}
													if (verList[row.Index])
													{
														SetCellStyle(row.Cells[obj.col], "NOMAL");
													}
													else
													{
														SetCellStyle(row.Cells[obj.col], "NOTVERSION");
													}
												}
												break;
										}
									}
									break;
							}
							// With sub-labels the control sits in its own sub-table, so the whole
							// sub-table is enabled or disabled with it.
							if (obj.subCtlTxt[0].Length != 0 || obj.subCtlTxt[1].Length != 0)
							{
								((Control)ctl).Parent.Enabled = enable;
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// One flag per grid row, in the order GetRangevalue expands items: a discrete item adds
		/// one flag, a range adds max - min + 1 flags, and other items add true. Example: items
		/// [Val "A", range 1–3] give four flags. On an exception the list built so far is returned.
		/// </summary>
		private List<bool> CheckRangeVer(XMLData argXml)
		{
			int min;
			int max;
			List<bool> ret = null;
			try
			{
				ret = new List<bool>();
				for (int i = 0; i < argXml.ItemCnt; i++)
				{
					bool enable = false;
					if (argXml.items[i].Val.Length > 0)
					{
						enable = sup.CheckVer(argXml.items[i].vermin, argXml.items[i].vermax);
						ret.Add(enable);
					}
					else if (argXml.items[i].Rngmax > 0)
					{
						if (WizardMode && cXML.CMD == "30")
						{
							min = argXml.items[i].Rngdmin;
							max = argXml.items[i].Rngdmax;
						}
						else
						{
							min = argXml.items[i].Rngmin;
							max = argXml.items[i].Rngmax;
						}
						enable = sup.CheckVer(argXml.items[i].vermin, argXml.items[i].vermax);
						for (int n = 0; n < max + 1 - min; n++)
						{
							ret.Add(enable);
						}
					}
					else
					{
						ret.Add(true);
					}
				}
			}
			catch
			{
			}
			return ret;
		}

		/// <summary>
		/// Appends delete rows, then write rows, to PBX and posts it asynchronously; CallBack
		/// receives the reply. g_Event records the mode for RequestCallback, and HederEv requests
		/// hide the busy display. An empty list returns PBX_SEND_ERR. In debugmode 1 nothing is
		/// posted: the list is saved as SystemData_CM&lt;key&gt;.csv, for example
		/// SystemData_CM30.csv, and no callback follows.
		/// </summary>
		private int SendRequest(int mode)
		{
			int ret = 0;
			try
			{
				if (debugmode == 0 || debugmode == 2)
				{
					if (del_PBX.Count > 0)
					{
						PBX.AddtoList(del_PBX.toArry());
					}
					if (Write_PBX.Count > 0)
					{
						PBX.AddtoList(Write_PBX.toArry());
					}
					if (PBX.Count > 0)
					{
						g_Event = mode;
						if (g_Event == (int)Action.HederEv)
						{
							PBX.ShowBusy = false;
						}
						else
						{
							PBX.ShowBusy = true;
						}
						CArgs args = new CArgs();
						args.SetInArguments(new object[] { PAM.SEND_REQUEST, PBX });
						this.PostMessage(16777221, args, new MAT.Interface.CallBack(CallBack));
					}
					else
					{
						ret = PBX_SEND_ERR;
					}
				}
				else if (FileIO.IsFolder(OPProperties.AppFullPath + "\\pbxfiles\\systemdata\\offline\\", true))
				{
					FileIO.Save_File(OPProperties.AppFullPath + "\\pbxfiles\\systemdata\\offline\\SystemData_CM" + CMDkey + ".csv", PBX);
				}
			}
			catch
			{
				ret = PBX_SEND_ERR;
			}
			return ret;
		}

		/// <summary>
		/// Only the reply for the current ReqID is used; it is copied into PBX and ReqID is cleared
		/// before RequestCallback runs on the UI thread. Any exception resets the form through
		/// InitState.
		/// </summary>
		public void CallBack(CArgs args)
		{
			try
			{
				LISTREQUEST result = (LISTREQUEST)args.Out[0];
				if (result.RequestID.Equals(ReqID))
				{
					PBX = result.Copy();
					ReqID = "";
					if (this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(delegate
						{
							this.RequestCallback();
						}));
					}
					else
					{
						RequestCallback();
					}
				}
			}
			catch
			{
				InitState();
			}
		}

		/// <summary>
		/// Handles a read reply. Each cmd+fd's SD is stored in _PBXData (null for message codes
		/// other than -1, 1 and 153), which MakeOfficeData uses to skip unchanged writes. If the
		/// code is not -1, SD is emptied; on wizard screen "30" the default of the node's third
		/// field is used instead. The node comes from _CmdtoNodeidx and keeps its previous value
		/// when the key is missing. 4098 rows are ignored; -1, 1 and 153 are shown normally; others
		/// are shown red and make the result -1.
		/// </summary>
		private int LookupDT()
		{
			bool err = false;
			string cmd = "";
			string fd = "";
			string sd = "";
			int node = 0;
			int msgCode = -1;

			_PBXData.Clear();
			try
			{
				for (int i = 0; i < PBX.Count; i++)
				{
					MyDtclass TempDt = new MyDtclass();
					try
					{
						cmd = PBX.CMD(i);
						fd = PBX.FD(i);
						sd = PBX.SD(i);
						msgCode = PBX.MSGCode(i);
						if (msgCode != -1)
						{
							sd = "";
							if (WizardMode && cXML.CMD == "30")
							{
								if (_CmdtoNodeidx.ContainsKey(cmd + fd))
								{
									node = _CmdtoNodeidx[cmd + fd];
								}
								cXML.Get_Dt((int)Mode.All, node, ref TempDt, "", -1);
								sd = TempDt.GetData(2).Def;
							}
						}
						SDFilter(cmd, fd, ref sd);
						if (msgCode != 1 && msgCode != -1 && msgCode != 153)
						{
							_PBXData.Add(cmd + fd, null);
						}
						else
						{
							_PBXData.Add(cmd + fd, sd);
						}
					}
					catch
					{
					}
					if (_CmdtoNodeidx.ContainsKey(cmd + fd))
					{
						node = _CmdtoNodeidx[cmd + fd];
					}
					cXML.Action = (int)Action.Read;
					cXML.Get_Dt((int)Mode.All, node, ref TempDt, "", -1);
					int row = -1;
					if (report != null)
					{
						report.SetReportSource(cmd, fd, sd, PBX.ED(i), msgCode, TempDt);
					}
					if (g_Style > 9)
					{
						if (WizardMode && cXML.CMD == "30" && fd == "")
						{
							// On wizard screen "30", replies without fd are spread evenly over the
							// nodes that were read, so the row is the position inside each block.
							// Example: 12 replies over 4 nodes give 3 rows per node, and reply 7
							// lands on row 1.
							int rows = PBX.Count / new HashSet<int>(_CmdtoNodeidx.Values).Count;
							row = i % rows;
						}
						else if (_CmdtoRowidx.ContainsKey(cmd + fd))
						{
							row = _CmdtoRowidx[cmd + fd];
						}
					}
					if (TempDt.Cnt > 0)
					{
						switch (msgCode)
						{
							case 4098:
								break;
							case -1:
							case 1:
							case 153:
								toScreen(0, TempDt, row, sd);
								SetErr(TempDt, row, 1, 0);
								break;
							default:
								toScreen(0, TempDt, row, sd);
								SetErr(TempDt, row, 1, 1);
								err = true;
								break;
						}
					}
				}
			}
			catch
			{
			}
			if (err)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Only command "02" is changed. For fd "1" the slashes are removed, the three letters at
		/// index 5 become a two-digit day code, and the result is the first four characters trimmed
		/// plus that code; for example, "12/34 MON" gives "1234 MON", then "1234" + "01" =
		/// "123401". For fd "2" colons are removed.
		/// </summary>
		private void SDFilter(string CMD, string FD, ref string SD)
		{
			if (SD.Length > 0 && CMD == "02")
			{
				if (FD == "1")
				{
					SD = SD.Replace("/", "");
					string week = "";
					switch (SD.Substring(5, 3))
					{
						case "MON":
							week = "01";
							break;
						case "TUE":
							week = "02";
							break;
						case "WED":
							week = "03";
							break;
						case "THU":
							week = "04";
							break;
						case "FRI":
							week = "05";
							break;
						case "SAT":
							week = "06";
							break;
						case "SUN":
							week = "00";
							break;
					}
					SD = SD.Substring(0, 4);
					SD = SD.Trim();
					SD = SD + week;
				}
				else if (FD == "2")
				{
					SD = SD.Replace(":", "");
				}
			}
		}

		/// <summary>
		/// Handles a write reply. TYPE_CODE values are decoded with SV8300Encoding.GetString. Code
		/// 0 stores the returned value in _PBXData and code 1 stores "", so the next write compares
		/// with what the unit now holds. row keeps its previous value when the key has no grid row.
		/// For 0 and 1, toScreen with Act 1 only refreshes the baseline Tags and the red mark is
		/// cleared; any other code except 4098 paints red and makes the result -1.
		/// </summary>
		private int UpdateDT()
		{
			string cmd = "";
			string fd = "";
			string sd = "";
			int msgCode = -1;
			int node = 0;
			bool err = false;
			int row = 0;

			try
			{
				for (int i = 0; i < PBX.Count; i++)
				{
					MyDtclass TempDt = new MyDtclass();
					cmd = PBX.CMD(i);
					fd = PBX.FD(i);
					sd = PBX.SD(i);
					if (sup.GetInputMode(cmd) == sup.InputMode.TYPE_CODE)
					{
						SV8300Encoding encoding = new SV8300Encoding(cmd, fd);
						sd = encoding.GetString(sd);
					}
					msgCode = PBX.MSGCode(i);
					if (_PBXData.ContainsKey(cmd + fd))
					{
						if (msgCode == 0)
						{
							_PBXData[cmd + fd] = sd;
						}
						if (msgCode == 1)
						{
							_PBXData[cmd + fd] = "";
						}
					}
					else
					{
						if (msgCode == 0)
						{
							_PBXData.Add(cmd + fd, sd);
						}
						if (msgCode == 1)
						{
							_PBXData.Add(cmd + fd, "");
						}
					}
					if (_CmdtoNodeidx.ContainsKey(cmd + fd))
					{
						node = _CmdtoNodeidx[cmd + fd];
					}
					cXML.Action = (int)Action.Read;
					cXML.Get_Dt((int)Mode.All, node, ref TempDt, "", -1);
					if (report != null)
					{
						report.ModifyReportSource(cmd, fd, sd, PBX.ED(i), PBX.MSGCode(i), TempDt);
					}
					if (g_Style > 9 && _CmdtoRowidx.ContainsKey(cmd + fd))
					{
						row = _CmdtoRowidx[cmd + fd];
					}
					if (TempDt.Cnt > 0)
					{
						switch (msgCode)
						{
							case 4098:
								break;
							case 0:
							case 1:
								toScreen(1, TempDt, row, sd);
								SetErr(TempDt, row, 0, 0);
								break;
							default:
								err = true;
								SetErr(TempDt, row, 0, 1);
								break;
						}
					}
				}
			}
			catch
			{
			}
			if (err)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Decides after the title-key read whether to read everything. A first reply code of -1,
		/// 1, 144 or 153 starts the full read through ActionPBX(HederEv); any other code gives
		/// NOT_REG_DATA.
		/// </summary>
		private int CheckDataAssign()
		{
			int msgCode = PBX.MSGCode(0);
			if (msgCode == -1 || msgCode == 1 || msgCode == 144 || msgCode == 153)
			{
				return ActionPBX((int)Action.HederEv);
			}
			return NOT_REG_DATA;
		}

		/// <summary>
		/// Writes one reply into the node's controls. On a read (Act 0) SD values are set (target
		/// 1); after a write (Act 1), and for title-key fields, only the baseline Tag is refreshed
		/// (target 2). With ApplyWithoutReadFlag the user's entries are kept: the read value
		/// becomes the Tag and CangeData marks any difference blue.
		/// </summary>
		private void toScreen(int Act, MyDtclass TempDt, int argRow, string argSD)
		{
			XMLData obj;
			object ctl;
			Label lbl = null;
			TextBoxEX txt = null;
			ComboBoxEX cbo = null;
			RadioGp rdo = null;
			GroupCheckGp chk = null;
			DataGridViewColumn col = null;
			GridViewEx grid = null;
			int index = 0;
			int pos = 0;
			string value = "";
			int target = 0;

			try
			{
				for (int i = 0; i < TempDt.Cnt; i++)
				{
					target = 0;
					obj = TempDt.GetData(i);
					if (obj.Key == "SD")
					{
						value = "";
						// A "mix" SD is split across the node's fields. A fixed-length field takes
						// Lenfix characters. A variable-length field takes the rest when it is
						// last, or text up to the next field's separator literal (InpuType 8).
						// Example: "12AB34" over three fields of Lenfix 2 gives "12", "AB" and
						// "34".
						if (obj.Type == "mix")
						{
							if (obj.Lenfix > 0)
							{
								if (argSD.Length > 0 && argSD.Length >= pos + obj.Lenfix)
								{
									value = argSD.Substring(pos, obj.Lenfix);
									pos += obj.Lenfix;
								}
							}
							else if (argSD.Length >= pos)
							{
								XMLData next = TempDt.GetData(i + 1);
								if (next == null)
								{
									value = argSD.Substring(pos);
									pos += value.Length;
								}
								else if (next.InpuType == 8 && !next.items[0].Val.Equals(""))
								{
									int sep = argSD.IndexOf(next.items[0].Val, pos);
									if (sep != -1)
									{
										sep -= pos;
										value = argSD.Substring(pos, sep);
										pos += sep;
									}
								}
							}
						}
						else
						{
							value = argSD;
						}
						if (Act == 0)
						{
							target = 1;
						}
						else
						{
							target = 2;
						}
					}
					else if (((g_Style % 10 == 2 && obj.Key == "YY") || (g_Style % 10 == 3 && obj.Key == "FD")) && obj.CtlKey.Length > 0)
					{
						target = 2;
					}
					if (target > 0 && CmdtoCtl.ContainsKey(obj.CtlKey))
					{
						ctl = CmdtoCtl[obj.CtlKey];
						if (ctl != null)
						{
							switch (obj.CtlType)
							{
								case TYPE_LABEL:
									lbl = (Label)ctl;
									if (target == 1)
									{
										lbl.Text = value;
									}
									break;
								case TYPE_DISP_TEXT:
									txt = (TextBoxEX)ctl;
									if (target == 1)
									{
										txt.Text = value;
									}
									break;
								case TYPE_DISP_CBO:
									cbo = (ComboBoxEX)ctl;
									if (target == 1)
									{
										// The blank placeholder added before the first read is
										// removed once a real value arrives, so indices match the
										// choices again.
										if (((MyStruct)cbo.Items[0]).Title == "")
										{
											cbo.Items.RemoveAt(0);
										}
										// An unknown value gives index -1, which leaves nothing
										// selected.
										index = FindListindex(cbo, value);
										cbo.SelectedIndex = index;
									}
									break;
								case TYPE_TEXT:
									txt = (TextBoxEX)ctl;
									if (target == 1 && !ApplyWithoutReadFlag)
									{
										txt.Text = value;
									}
									txt.Tag = ReplaceTextControlData(txt, value);
									if (target == 1 && ApplyWithoutReadFlag)
									{
										CangeData(txt, txt.Text);
									}
									break;
								case TYPE_CBO:
									cbo = (ComboBoxEX)ctl;
									if (target == 1)
									{
										if (((MyStruct)cbo.Items[0]).Title == "")
										{
											cbo.Items.RemoveAt(0);
										}
										// When applying without a read, a selection the user
										// already made is kept and only the read index is stored
										// in Tag for comparison.
										if (!ApplyWithoutReadFlag || cbo.SelectedIndex == -1)
										{
											index = FindListindex(cbo, value);
											cbo.SelectedIndex = index;
										}
									}
									if (target == 1 && ApplyWithoutReadFlag)
									{
										cbo.Tag = FindListindex(cbo, value);
										CangeData(cbo, cbo.SelectedIndex.ToString());
									}
									else
									{
										cbo.Tag = cbo.SelectedIndex;
									}
									break;
								case TYPE_OPTION:
									rdo = (RadioGp)ctl;
									if (target == 1 && (rdo.GetTag().Equals("") || !ApplyWithoutReadFlag))
									{
										rdo.SetFindTag(value);
									}
									if (target == 1 && ApplyWithoutReadFlag)
									{
										rdo.Tag = value;
										CangeData(rdo, rdo.GetTag());
									}
									else
									{
										rdo.Tag = rdo.GetTag();
									}
									break;
								case TYPE_CHECK:
									chk = (GroupCheckGp)ctl;
									if (target == 1)
									{
										chk.SetFindTag(value);
									}
									chk.Tag = chk.GetTag();
									break;
								case TYPE_GRID:
									col = (DataGridViewColumn)ctl;
									grid = (GridViewEx)col.DataGridView;
									// argRow -1 means the reply has no grid row, so grid fields
									// are skipped.
									if (argRow != -1)
									{
										if (target == 1)
										{
											if (obj.col_st == TYPE_GRID_CBO || obj.col_st == TYPE_GRID_DISP_CBO)
											{
												DataGridViewComboBoxColumn cboCol = (DataGridViewComboBoxColumn)grid.Columns[obj.col];
												if (((MyStruct)cboCol.Items[0]).Title == "")
												{
													cboCol.Items.RemoveAt(0);
												}
											}
											// Column 0 is always overwritten. Combo cells take the
											// value only when it is one of the choices, otherwise
											// null. Text cells keep user input when applying
											// without a read.
											if (obj.col == 0)
											{
												grid[obj.col, argRow].Value = value;
											}
											else if (obj.col_st == TYPE_GRID_CBO || obj.col_st == TYPE_GRID_DISP_CBO)
											{
												if (obj.col_st == TYPE_GRID_DISP_CBO || !ApplyWithoutReadFlag || grid[obj.col, argRow].Value == null)
												{
													if (FindGridComboItem(col, value))
													{
														grid[obj.col, argRow].Value = value;
													}
													else
													{
														grid[obj.col, argRow].Value = null;
													}
												}
											}
											else
											{
												string current = grid[obj.col, argRow].Value == null ? "" : grid[obj.col, argRow].Value.ToString();
												if (!ApplyWithoutReadFlag || current == "")
												{
													grid[obj.col, argRow].Value = value;
												}
											}
										}
										grid[obj.col, argRow].Tag = ReplaceTextControlData(grid.Columns[obj.col], value);
										if (target == 1 && ApplyWithoutReadFlag)
										{
											string cellText = "";
											if (grid[obj.col, argRow].Value != null)
											{
												cellText = grid[obj.col, argRow].Value.ToString();
											}
											CangeData(grid[obj.col, argRow], cellText);
										}
									}
									break;
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the value as stored for comparison. Patterns 4 and 5 use
		/// ChangeStationString(..., false). Pattern 6 upper-cases the value and uses false when
		/// IsStationKind accepts it, true otherwise. Other patterns return the value unchanged.
		/// </summary>
		private string ReplaceTextControlData(object ctrl, string value)
		{
			string ret = value;
			int pattern = -1;
			if (ctrl is TextBoxEX)
			{
				pattern = ((TextBoxEX)ctrl).RestrictionPattern;
			}
			else if (ctrl is TextBoxColumnEx)
			{
				pattern = ((TextBoxColumnEx)ctrl).RestrictionPattern;
			}
			if (pattern == 4 || pattern == 5)
			{
				ret = StringCheck.ChangeStationString(value, false);
			}
			else if (pattern == 6)
			{
				if (IsStationKind(value.ToUpper()))
				{
					ret = StringCheck.ChangeStationString(value.ToUpper(), false);
				}
				else
				{
					ret = StringCheck.ChangeStationString(value.ToUpper(), true);
				}
			}
			return ret;
		}

		/// <summary>
		/// Colours fields that carry data: SD always, FD for style % 10 of 0–2 and YY for 3. ErrNo
		/// non-zero paints red, except that an SD field with Act 1 has its value cleared instead.
		/// ErrNo 0 paints black and drops the change mark, unless applying without a read on a
		/// field already blue. Grid fields use the cell at argRow and are skipped when argRow is
		/// -1.
		/// </summary>
		private void SetErr(MyDtclass TempDt, int argRow, int Act, int ErrNo)
		{
			XMLData obj = null;
			object ctl = null;
			Control target;
			ComboBoxEX cbo = null;
			DataGridViewColumn col = null;
			GridViewEx grid = null;

			try
			{
				for (int i = 0; i < TempDt.Cnt; i++)
				{
					obj = TempDt.GetData(i);
					if (obj == null)
					{
						continue;
					}
					bool isData = false;
					if (obj.Key == "SD")
					{
						isData = true;
					}
					else
					{
						switch (g_Style % 10)
						{
							case 0:
							case 1:
							case 2:
								if (obj.Key == "FD")
								{
									isData = true;
								}
								break;
							case 3:
								if (obj.Key == "YY")
								{
									isData = true;
								}
								break;
						}
					}
					if (isData && CmdtoCtl.ContainsKey(obj.CtlKey))
					{
						ctl = CmdtoCtl[obj.CtlKey];
						if (obj.CtlType == TYPE_GRID)
						{
							col = (DataGridViewColumn)ctl;
							grid = (GridViewEx)col.DataGridView;
							if (argRow != -1)
							{
								if (ErrNo != 0)
								{
									grid[obj.col, argRow].Style.ForeColor = Color.Red;
								}
								else if (!ApplyWithoutReadFlag || grid[obj.col, argRow].Style.ForeColor != Color.Blue)
								{
									CangeDataRemove(grid[obj.col, argRow]);
									grid[obj.col, argRow].Style.ForeColor = Color.Black;
								}
							}
						}
						else
						{
							target = (Control)ctl;
							if (ErrNo != 0)
							{
								if (obj.Key == "SD" && Act == 1)
								{
									switch (obj.CtlType)
									{
										case TYPE_LABEL:
											((Label)ctl).Text = "";
											break;
										case TYPE_DISP_TEXT:
										case TYPE_TEXT:
											((TextBoxEX)ctl).Text = "";
											break;
										case TYPE_DISP_CBO:
											((ComboBoxEX)ctl).SelectedIndex = -1;
											break;
										case TYPE_CBO:
											cbo = (ComboBoxEX)ctl;
											cbo.SelectedIndex = -1;
											cbo.Tag = -1;
											break;
										case TYPE_OPTION:
											((RadioGp)ctl).SetFindTag("-1");
											break;
										case TYPE_CHECK:
											((GroupCheckGp)ctl).SetFindTag("-1");
											break;
									}
									continue;
								}
								target.ForeColor = Color.Red;
							}
							else if (!ApplyWithoutReadFlag || target.ForeColor != Color.Blue)
							{
								CangeDataRemove(ctl);
								target.ForeColor = Color.Black;
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// First item whose Data equals str exactly; -1 when there is none.
		/// </summary>
		private int FindListindex(ComboBoxEX co, string str)
		{
			MyStruct item;
			for (int i = 0; i < co.Items.Count; i++)
			{
				item = (MyStruct)co.Items[i];
				if (item.Data.Equals(str))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns false for a column that is not a combo column, because the null cast makes the
		/// loop throw into the catch.
		/// </summary>
		private bool FindGridComboItem(DataGridViewColumn column, string value)
		{
			bool found = false;
			try
			{
				DataGridViewComboBoxColumn cboCol = column as DataGridViewComboBoxColumn;
				foreach (MyStruct item in cboCol.Items)
				{
					if (item.Data == value)
					{
						found = true;
						break;
					}
				}
			}
			catch
			{
			}
			return found;
		}

		/// <summary>
		/// Left-pads with '0' to len; for example, "7" with len 3 gives "007". A string already
		/// that long is unchanged, and a negative len makes PadLeft throw, so the string is
		/// returned as is.
		/// </summary>
		private string Fomat(string mStr, int len)
		{
			try
			{
				return mStr.PadLeft(len, '0');
			}
			catch
			{
				return mStr;
			}
		}

		/// <summary>
		/// The tooltip is switched off before IsBalloon changes, so the new style applies when it
		/// is switched on again.
		/// </summary>
		private void Tooltip_show(bool value, bool Balloon)
		{
			if (toolTip1 != null)
			{
				try
				{
					if (toolTip1.Active)
					{
						toolTip1.Active = false;
					}
					toolTip1.IsBalloon = Balloon;
					toolTip1.Active = value;
				}
				catch
				{
					toolTip1.Active = false;
				}
			}
		}

		/// <summary>
		/// True only after a read, and only while at least one change is being tracked.
		/// </summary>
		public bool Change
		{
			get
			{
				if (!ReadFlag)
				{
					return false;
				}
				if (_ChangePoint.Count > 0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Wraps g_Key; MakeOfficeData reads g_Key directly to build the command head.
		/// </summary>
		private string CMDkey
		{
			get
			{
				return g_Key;
			}
			set
			{
				g_Key = value;
			}
		}

		public Form MainForm
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Fills parallel arrays of display texts (argLng), values (argVal) and image files. A
		/// discrete item adds one entry. A range adds one entry per integer from Rngmin to Rngmax,
		/// with the value zero-padded to Lenfix digits and the text being the item's Lng or the
		/// number from Rngdmin..Rngdmax padded to dfix (or Lenfix). Example: 1–3 with Lenfix 2
		/// gives values "01", "02", "03". On wizard screen "30" the padded texts are not filled.
		/// </summary>
		private void GetRangevalue(XMLData argXml, ref string[] argLng, ref string[] argVal, ref string[] argImg)
		{
			int min;
			int max;
			int len;
			int dispLen;
			string lngText;
			string img;
			string text = null;

			argLng = new string[0];
			argVal = new string[0];
			argImg = new string[0];
			for (int i = 0; i < argXml.ItemCnt; i++)
			{
				if ((argXml.items[i].Val.Length > 0 || argXml.items[i].Lng.Length > 0) && argXml.items[i].Rngmax == 0)
				{
					Array.Resize<string>(ref argLng, argLng.Length + 1);
					Array.Resize<string>(ref argVal, argVal.Length + 1);
					Array.Resize<string>(ref argImg, argImg.Length + 1);
					argLng[argLng.Length - 1] = argXml.items[i].Lng;
					argVal[argVal.Length - 1] = argXml.items[i].Val;
					argImg[argImg.Length - 1] = argXml.items[i].img;
				}
				else if (argXml.items[i].Rngmax > 0)
				{
					len = argXml.Lenfix;
					dispLen = argXml.items[i].dfix;
					lngText = argXml.items[i].Lng;
					img = argXml.items[i].img;
					min = argXml.items[i].Rngmin;
					max = argXml.items[i].Rngmax;
					string[] values = new string[max + 1 - min];
					string[] disps = new string[max + 1 - min];
					for (int n = min; n < max + 1; n++)
					{
						values[n - min] = n.ToString("d" + len);
					}
					if (dispLen == 0)
					{
						dispLen = len;
					}
					min = argXml.items[i].Rngdmin;
					max = argXml.items[i].Rngdmax;
					if (!(WizardMode && cXML.CMD == "30"))
					{
						for (int n = min; n < max + 1; n++)
						{
							disps[n - min] = n.ToString("d" + dispLen);
						}
					}
					for (int n = 0; n < values.Length; n++)
					{
						if (lngText.Length > 0)
						{
							text = lngText;
						}
						else
						{
							text = disps[n];
						}
						Array.Resize<string>(ref argLng, argLng.Length + 1);
						Array.Resize<string>(ref argVal, argVal.Length + 1);
						Array.Resize<string>(ref argImg, argImg.Length + 1);
						argLng[argLng.Length - 1] = text;
						argVal[argVal.Length - 1] = values[n];
						argImg[argImg.Length - 1] = img;
					}
				}
			}
		}

		/// <summary>
		/// Lists the ranges and discrete values under header MSG(0), then the allowed characters
		/// for InpuType, then MSG(3) = default, or MSG(5) when Def is empty. The item loop stops
		/// before the last element of items. Any exception gives an empty tooltip.
		/// </summary>
		private string MakeTooltip(XMLData argXml)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				if (argXml.items.Length > 0)
				{
					bool head = false;
					for (int i = 0; i < argXml.items.Length - 1; i++)
					{
						if (argXml.items[i].Rngmax > 0)
						{
							if (!head)
							{
								sb.Append(lng.MSG(0));
								head = true;
							}
							sb.Append(argXml.items[i].Rngmin.ToString("d" + argXml.Lenfix));
							sb.Append("-");
							sb.Append(argXml.items[i].Rngmax.ToString("d" + argXml.Lenfix));
							sb.Append("\n");
						}
						else if (argXml.items[i].Val.Length > 0)
						{
							if (!head)
							{
								sb.Append(lng.MSG(0));
								head = true;
							}
							sb.Append(argXml.items[i].Val);
							sb.Append("\n");
						}
					}
				}
				switch (argXml.InpuType)
				{
					case 0:
					case 3:
						sb.Append(lng.MSG(2));
						sb.Append(" ");
						sb.Append("0-9");
						sb.Append("\n");
						break;
					case 1:
						sb.Append(lng.MSG(2));
						sb.Append(" ");
						sb.Append("0-9,a-f,A-F");
						sb.Append("\n");
						break;
					case 2:
						sb.Append(lng.MSG(2));
						sb.Append(" ");
						sb.Append("a-z,A-Z");
						sb.Append("\n");
						break;
					case 4:
					case 5:
						sb.Append(lng.SetStrings(lng.MSG(1), "0-9, *, #"));
						sb.Append("\n");
						break;
				}
				sb.Append(lng.MSG(3));
				sb.Append("=");
				if (argXml.Def.Length > 0)
				{
					sb.Append(argXml.Def);
				}
				else
				{
					sb.Append(lng.MSG(5));
				}
				return sb.ToString();
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Compares newStr with the baseline in Tag. If it differs, the control (and, after a
		/// connected read or while applying without a read, its column-0 control) joins
		/// _ChangePoint once and turns blue. If it is equal, CangeDataRemove clears the mark. Tag
		/// must be set; the event handlers check that first.
		/// </summary>
		private bool CangeData(object ctl, string newStr)
		{
			bool changed = false;
			if (ctl is Control)
			{
				if (((Control)ctl).Tag.ToString() != newStr)
				{
					changed = true;
					if (!_ChangePoint.Contains(ctl))
					{
						if ((ReadFlag && debugmode == 0) || ApplyWithoutReadFlag)
						{
							Control label = GetFirstLabelControl((Control)ctl);
							if (label != null)
							{
								_ChangePoint.Add(label);
							}
						}
						_ChangePoint.Add(ctl);
					}
				}
			}
			else if (((DataGridViewCell)ctl).Tag.ToString() != newStr)
			{
				changed = true;
				if (!_ChangePoint.Contains(ctl))
				{
					_ChangePoint.Add(ctl);
				}
			}
			if (!changed)
			{
				CangeDataRemove(ctl);
			}
			else
			{
				DataChangedColor(ctl);
			}
			return changed;
		}

		/// <summary>
		/// Blue is shown only after a read in debugmode 0 or while applying without a read.
		/// </summary>
		private void DataChangedColor(object ctl)
		{
			if ((ReadFlag && debugmode == 0) || ApplyWithoutReadFlag)
			{
				if (ctl is Control)
				{
					((Control)ctl).ForeColor = Color.Blue;
					Control label = GetFirstLabelControl((Control)ctl);
					if (label != null)
					{
						label.ForeColor = Color.Blue;
					}
				}
				else
				{
					((DataGridViewCell)ctl).Style.ForeColor = Color.Blue;
				}
			}
		}

		/// <summary>
		/// Removes the control, and its column-0 control if that was tracked, from _ChangePoint. In
		/// debugmode 0 it is always repainted black, tracked or not.
		/// </summary>
		private void CangeDataRemove(object ctl)
		{
			try
			{
				if (_ChangePoint.Contains(ctl))
				{
					_ChangePoint.Remove(ctl);
					if (ctl is Control)
					{
						Control label = GetFirstLabelControl((Control)ctl);
						if (label != null && _ChangePoint.Contains(label))
						{
							label.ForeColor = Color.Black;
							_ChangePoint.Remove(label);
						}
					}
				}
				if (debugmode == 0)
				{
					if (ctl is Control)
					{
						((Control)ctl).ForeColor = Color.Black;
					}
					else
					{
						((DataGridViewCell)ctl).Style.ForeColor = Color.Black;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Repaints every tracked point: black when def is true or no marks should show, blue
		/// otherwise. The list itself is not changed.
		/// </summary>
		private void DataChangedColor(bool def)
		{
			Color color;
			if (def || !(ReadFlag && debugmode == 0))
			{
				color = Color.Black;
			}
			else
			{
				color = Color.Blue;
			}
			try
			{
				SuspendLayout();
				foreach (object point in _ChangePoint)
				{
					if (point is Control)
					{
						((Control)point).ForeColor = color;
					}
					else
					{
						((DataGridViewCell)point).Style.ForeColor = color;
					}
				}
			}
			catch
			{
			}
			finally
			{
				ResumeLayout();
			}
		}

		/// <summary>
		/// Applies the recommended or default value of each registered field; the literal "\"\""
		/// stands for empty. Text boxes take the text and the other controls use SetFindTag. A grid
		/// column fills every editable row. A null value (title fields) is skipped.
		/// </summary>
		private void SetRec()
		{
			object ctl;
			string value;
			foreach (string key in _recommend.Keys)
			{
				ctl = CmdtoCtl[key];
				value = _recommend[key];
				if (value != null)
				{
					try
					{
						SuspendLayout();
						if (value.Equals("\"\""))
						{
							value = "";
						}
						if (ctl is Control)
						{
							if (ctl is TextBoxEX)
							{
								((TextBoxEX)ctl).Text = value;
							}
							else if (ctl is ComboBoxEX)
							{
								((ComboBoxEX)ctl).SetFindTag(value);
							}
							else if (ctl is RadioGp)
							{
								((RadioGp)ctl).SetFindTag(value);
							}
							else if (ctl is GroupCheckGp)
							{
								((GroupCheckGp)ctl).SetFindTag(value);
							}
						}
						else
						{
							DataGridViewColumn col = (DataGridViewColumn)ctl;
							foreach (DataGridViewRow row in col.DataGridView.Rows)
							{
								if (!row.Cells[col.Index].ReadOnly)
								{
									row.Cells[col.Index].Value = value;
								}
							}
						}
					}
					catch
					{
					}
					finally
					{
						ResumeLayout();
					}
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread and dispatches on g_Event. Code 4098 outside a write resets the
		/// form and shows M010. Read clears the marks, fills the screen, marks the form as read and
		/// focuses the first data control. Write updates the baselines and shows M002, E003 or
		/// E004. HederEv either starts the full read through CheckDataAssign, which keeps the form
		/// locked, or unlocks it with a message. tlpDt layout is resumed in every case.
		/// </summary>
		private void RequestCallback()
		{
			int ret = 0;
			try
			{
				if (this.IsDisposed)
				{
					return;
				}
				if (g_Event != (int)Action.Write && PBX.ErrCode == 4098)
				{
					InitState();
					lng.DispMessage(this, 2, "M010", "");
					return;
				}
				switch (g_Event)
				{
					case (int)Action.Read:
						DataChangedColor(true);
						_ChangePoint.Clear();
						ret = LookupDT();
						if (report != null && debugmode == 0)
						{
							report.MakeSystemDataRepo();
						}
						ReadFlag = true;
						if (PBX.ErrCode == 4098)
						{
							lng.DispMessage(this, 2, "M009", "");
							ReadFlag = false;
						}
						else if (ret == -1)
						{
							lng.DispMessage(this, 2, "E001", "");
						}
						else if (PBX.ErrCode == 4096)
						{
							lng.DispMessage(this, 2, "M001", "");
						}
						else if (PBX.ErrCode == 4153)
						{
							lng.DispMessage(this, 2, "E002", "");
						}
						ApplyWithoutReadFlag = false;
						LockContlols(true);
						SetFocus(TABINDEX_DT_MIN);
						break;
					case (int)Action.Write:
						ret = UpdateDT();
						if (report != null && debugmode == 0)
						{
							report.MakeSystemDataRepo();
						}
						if (PBX.ErrCode == 4098)
						{
							lng.DispMessage(this, 2, "M009", "");
						}
						else if (PBX.ErrCode == 4096)
						{
							if (ret == -1)
							{
								lng.DispMessage(this, 2, "E003", "");
							}
							else
							{
								lng.DispMessage(this, 2, "M002", "");
							}
						}
						else
						{
							lng.DispMessage(this, 2, "E004", "");
						}
						LockContlols(true);
						break;
					case (int)Action.HederEv:
						if (PBX.ErrCode == 4096)
						{
							// 0 means the full read was sent, so the form stays locked until its
							// reply arrives.
							ret = CheckDataAssign();
							switch (ret)
							{
								case NO_DATA:
									lng.DispMessage(this, 2, "E013", "");
									LockContlols(true);
									SetFocus(TABINDEX_KEY_INDEX_MIN);
									break;
								case DATA_RANGE_ERR:
								case NOT_REG_DATA:
									lng.DispMessage(this, 2, "E012", "");
									LockContlols(true);
									SetFocus(TABINDEX_KEY_INDEX_MIN);
									break;
								case PBX_SEND_ERR:
									ReqID = "";
									LockContlols(true);
									SetFocus(TABINDEX_KEY_INDEX_MIN);
									break;
								case TRK_DATA_SAME:
									lng.DispMessage(this, 2, "E041", "");
									LockContlols(true);
									SetFocus(TABINDEX_KEY_INDEX_MIN);
									break;
							}
						}
						else
						{
							lng.DispMessage(this, 2, "E002", "");
							LockContlols(true);
							SetFocus(TABINDEX_KEY_INDEX_MIN);
						}
						break;
					case (int)Action.DirectBtn:
						if (PBX.ErrCode == 4098)
						{
							lng.DispMessage(this, 2, "M009", "");
							return;
						}
						if (PBX.MSGCode(0) != 0 && PBX.MSGCode(0) != 4096 && PBX.MSGCode(0) != -1 && PBX.MSGCode(0) != 1)
						{
							lng.DispMessage(this, 2, "E040", "");
						}
						break;
				}
			}
			catch
			{
				InitState();
			}
			finally
			{
				if (tlpDt != null)
				{
					tlpDt.ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Returns the form to the unread, unmarked and unlocked state, marshalling itself onto the
		/// UI thread first.
		/// </summary>
		private void InitState()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					this.InitState();
				}));
				return;
			}
			try
			{
				if (this.IsDisposed)
				{
					return;
				}
				ReadFlag = false;
				DataChangedColor(false);
				_ChangePoint.Clear();
				LockContlols(true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the checked button's image in the group's picture box, then re-measures tlpDt's
		/// column 1 the way the Title_Read phase does, so the new image fits.
		/// </summary>
		private void radioimage_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				RadioButton rbtn = (RadioButton)sender;
				RadioGp group = (RadioGp)rbtn.Parent;
				Loadimage(group.Picture, group.GetImg());
				tlpDt.ColumnStyles[1].SizeType = SizeType.AutoSize;
				int[] ColumnWidths = tlpDt.GetColumnWidths();
				tlpDt.ColumnStyles[1].SizeType = SizeType.Absolute;
				tlpDt.ColumnStyles[1].Width = ColumnWidths[1];
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same as radioimage_CheckedChanged for combos; SelectedIndex -1 throws and is ignored.
		/// </summary>
		private void myComboimage_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBoxEX cbo = (ComboBoxEX)sender;
				MyStruct item = (MyStruct)cbo.Items[cbo.SelectedIndex];
				Loadimage(cbo.Picture, item.img);
				tlpDt.ColumnStyles[1].SizeType = SizeType.AutoSize;
				int[] ColumnWidths = tlpDt.GetColumnWidths();
				tlpDt.ColumnStyles[1].SizeType = SizeType.Absolute;
				tlpDt.ColumnStyles[1].Width = ColumnWidths[1];
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads images/&lt;name&gt; under the current directory. A missing or unreadable file
		/// clears the picture.
		/// </summary>
		private void Loadimage(int no, string name)
		{
			try
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(Environment.CurrentDirectory + "\\images\\" + name, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				{
					myPicture[no].Image = Image.FromStream(fs);
				}
			}
			catch
			{
				myPicture[no].Image = null;
			}
		}

		/// <summary>
		/// Outside wizard mode each double-click toggles debugmode between 0 and 1. Mode 1 skips
		/// the connection check, saves requests to a file instead of sending them, and turns the
		/// title blue.
		/// </summary>
		private void lblFunction_DoubleClick(object sender, EventArgs e)
		{
			if (WizardMode)
			{
				return;
			}
			debugmode++;
			if (debugmode > 1)
			{
				debugmode = 0;
			}
			switch (debugmode)
			{
				case 0:
					lblFunction.ForeColor = SystemColors.ControlText;
					break;
				case 1:
					lblFunction.ForeColor = Color.Blue;
					break;
				case 2:
					lblFunction.ForeColor = Color.Orange;
					break;
			}
			DataChangedColor(false);
		}

		/// <summary>
		/// A user close while a request is pending posts CANCEL_REQUEST for that ReqID.
		/// </summary>
		private void SystemDataPlugin_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (e.CloseReason == CloseReason.UserClosing && ReqID.Length > 0)
				{
					CArgs args = new CArgs();
					args.SetInArguments(new object[] { PAM.CANCEL_REQUEST, ReqID });
					this.PostMessage(16777221, args, null);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Title key edits: ReadFlag stays true only while the text equals the value last read
		/// (Tag), so changing the key forces a read before a write.
		/// </summary>
		private void mytextBox_TextChanged(object sender, EventArgs e)
		{
			ReadFlag = false;
			try
			{
				TextBoxEX txt = (TextBoxEX)sender;
				if (txt.Tag.ToString().Length > 0 && txt.Tag.ToString() == txt.Text)
				{
					ReadFlag = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enter in a title field reads with the new key and is marked handled.
		/// </summary>
		private void mytextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('\r'))
			{
				btnRead.PerformClick();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same rule as mytextBox_TextChanged, using the index stored in Tag.
		/// </summary>
		private void myHedercomboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReadFlag = false;
			try
			{
				ComboBoxEX cbo = (ComboBoxEX)sender;
				if (cbo.Tag.ToString().Length > 0 && int.Parse(cbo.Tag.ToString()) == cbo.SelectedIndex)
				{
					ReadFlag = true;
				}
				DataChangedColor(false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Tooltips appear only while the global setting OPProperties.ToolTipActive allows them.
		/// </summary>
		private void toolTip1_Popup(object sender, PopupEventArgs e)
		{
			e.Cancel = !OPProperties.ToolTipActive;
		}

		/// <summary>
		/// F1 opens the user guide only outside wizard mode.
		/// </summary>
		private void SystemDataPlugin_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				if (WizardMode)
				{
					return;
				}
				NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + "\\Help\\USERGUID.PDF", "h_sys_screen");
				e.Handled = true;
			}
		}

		/// <summary>
		/// Data text boxes are compared with their baseline only when they lose focus.
		/// </summary>
		private void mytextBox_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				if (((Control)sender).Tag != null)
				{
					CangeData(sender, ((Control)sender).Text);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Compares the new index with the read index kept in Tag; -1 is ignored.
		/// </summary>
		private void myCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBoxEX cbo = (ComboBoxEX)sender;
				if (cbo.Tag != null && cbo.SelectedIndex >= 0)
				{
					CangeData(cbo, cbo.SelectedIndex.ToString());
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The sender is a button inside a check or radio group, so the group's combined value is
		/// compared with the group's Tag.
		/// </summary>
		private void myControls_SelectedChanged(object sender, EventArgs e)
		{
			try
			{
				Control parent = ((Control)sender).Parent;
				string value = "";
				if (parent.Tag != null)
				{
					if (parent is GroupCheckGp)
					{
						value = ((GroupCheckGp)parent).GetTag();
					}
					else if (parent is RadioGp)
					{
						value = ((RadioGp)parent).GetTag();
					}
					CangeData(parent, value);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Read-only combo columns are ignored. In wizard mode an edit in column 0 clears ReadFlag,
		/// as a title key edit does.
		/// </summary>
		private void myGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			GridViewEx grid = (GridViewEx)sender;
			try
			{
				if (e.RowIndex != -1 && e.ColumnIndex != -1 && grid[e.ColumnIndex, e.RowIndex].Tag != null)
				{
					ComboBoxColumnEx cboCol = grid.Columns[e.ColumnIndex] as ComboBoxColumnEx;
					if (cboCol == null || !cboCol.SystemDataReadOnly)
					{
						string value = "";
						if (grid[e.ColumnIndex, e.RowIndex].Value != null)
						{
							value = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
						}
						if (WizardMode && e.ColumnIndex == 0)
						{
							ReadFlag = false;
						}
						CangeData(grid[e.ColumnIndex, e.RowIndex], value);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same teardown as InitilaizeData, without creating new collections.
		/// </summary>
		private void SystemDataPlugin_FormClosed(object sender, FormClosedEventArgs e)
		{
			MainbackAction(5);
			ControlsClear();
			CollectionClear();
		}

		private void SystemDataPlugin_MouseWheel(object sender, MouseEventArgs e)
		{
			ScrollPoint(e.Delta);
		}

		/// <summary>
		/// Scrolls tlpDt only when the cursor is over it. AutoScrollPosition reads back negative,
		/// so it is negated before the move is added. Example: delta 120 gives move -120, so the
		/// view scrolls up 120 pixels.
		/// </summary>
		public void ScrollPoint(int pos)
		{
			Point cursor = Cursor.Position;
			if (tlpDt != null)
			{
				Point client = tlpDt.PointToClient(cursor);
				Rectangle area = tlpDt.ClientRectangle;
				if (area.Contains(client))
				{
					int move = pos * -1;
					tlpDt.AutoScrollPosition = new Point(-tlpDt.AutoScrollPosition.X, -tlpDt.AutoScrollPosition.Y + move);
				}
			}
		}

		private void tlpDt_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A click on the background drops focus from an active ComboBox.
		/// </summary>
		private void SystemDataPlugin_Click(object sender, MouseEventArgs e)
		{
			if (base.ActiveControl is ComboBox)
			{
				base.ActiveControl = null;
			}
		}

		/// <summary>
		/// Fills the fields with their recommended values; exceptions are ignored.
		/// </summary>
		private void btnRecommend_Click(object sender, EventArgs e)
		{
			try
			{
				SetRec();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Running position for one build, passed through MakeData and the Load* methods. The *Cnt
		/// counters index the control arrays. Tblrow and TitleCommentRow are the next free rows,
		/// and subtableRow/subtableCol the position inside the current sub-table. The two tab
		/// counters start at their band minima. ReadCtlCnt and WriteCtlCnt decide BtnState.
		/// </summary>
		public class CtlPos
		{
			public int gTop;
			public int ReadCtlCnt;
			public int WriteCtlCnt;
			public int BtnCnt;
			public int PicCnt;
			public int lblCnt;
			public int txtCnt;
			public int cboCnt;
			public int optCnt;
			public int grpCnt;
			public int chkCnt;
			public int Tblrow;
			public int TblCnt;
			public int OrderNo;
			public int subtableRow;
			public int subtableCol;
			public int TitleCommentRow;
			public int TitleTabindex = TABINDEX_KEY_INDEX_MIN;
			public int Tabindex = TABINDEX_DT_MIN;
		}

		/// <summary>
		/// The values serve as request modes, g_Event values and MainbackAction phase numbers.
		/// HederEv (10) is the 0x0A protocol that ActionPBX sends for title-key reads.
		/// </summary>
		private enum Action : int
		{
			Read = 0,
			Write = 1,
			MakeWindow = 2,
			Check = 3,
			DirectBtn = 4,
			VerRef = 5,
			Title_Read = 6,
			HederEv = 10,
			FDCheck = 11,
		}

		/// <summary>
		/// Selects the fields a pass covers: title key fields, data fields, or all;
		/// CMD_Identification returns 0 for All.
		/// </summary>
		private enum Mode : int
		{
			Title = 0,
			Data = 1,
			All = 2,
		}
	}
}
