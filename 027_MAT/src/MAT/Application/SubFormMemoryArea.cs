/*
 * Runs a dialog that gives a speed-dial or one-touch station a run of consecutive middle memory
 * blocks inside one big block. The constructor picks one of three modes: NEW, ADD or CHANGE. The
 * Load handler fills the assign combo and works out how many free blocks follow the start block,
 * which caps the track bar. Apply validates the input, then setMemoryArea builds one LISTREQUEST
 * and sends it through the parent plugin. The reply goes to setMemoryAreaCallBack, which updates
 * the local StationData, the station groups and the middle-block counts, and closes the dialog
 * only when every entry succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NORREVO;
using NORREVO.Common;
using MAT.Cygnus;
using Message = NORREVO.Common.Message;

namespace MAT.Application
{
	/// <summary>
	/// メモリエリア設定
	/// </summary>
	public class SubFormMemoryArea : Form
	{
		/// <summary>
		/// Supplies the station, group and memory-block managers and sends requests to the device;
		/// it must be non-null before Load runs.
		/// </summary>
		private SpeedDialPlugin parent;
		private SpeedDialKind kind;
		private string bigBlock;
		private string startMiddleBlock;
		/// <summary>
		/// Stays -1 in NEW mode; only the ADD and CHANGE constructors set a real count.
		/// </summary>
		private int memoryBlockCnt = -1;
		/// <summary>
		/// Set only by the CHANGE constructor; Load and setMemoryArea read it only in that mode.
		/// </summary>
		private List<string> stationList;

		private Mode mode;
		/// <summary>
		/// Upper limit for the track bar, computed in Load and enforced by traBlockCount_Scroll.
		/// </summary>
		private int maxBlockCount;
		
		/// <summary>
		/// Pairs the localized combo text with the one-character assign value placed into the block
		/// word; ToString returns the text so the combo shows it.
		/// </summary>
		private struct ComboData
		{
			private string disp;
			public string Disp
			{
				get { return disp; } 
				set { disp = value; }
			}
			private string data;
			public string Data
			{
				get { return data; }
				set { data = value; }
			}
			public override string ToString()
			{
				return disp;
			}
		}

		private enum Mode
		{
			NEW,
			ADD,
			CHANGE
		}
		
		/// <summary>
		/// コンストラクタ モードをNEWに設定
		/// </summary>
		public SubFormMemoryArea(SpeedDialPlugin parent, SpeedDialKind kind,
			string bigBlock, string startMiddleBlock)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			this.parent = parent;
			this.kind = kind;
			this.bigBlock = bigBlock;
			this.startMiddleBlock = startMiddleBlock;
			this.mode = Mode.NEW;
		}

		/// <summary>
		/// コンストラクタ モードをADDに設定
		/// </summary>
		public SubFormMemoryArea(SpeedDialPlugin parent, SpeedDialKind kind,
			string bigBlock, string startMiddleBlock, int memoryBlockCnt) 
			: this(parent, kind, bigBlock, startMiddleBlock)
		{
			this.memoryBlockCnt = memoryBlockCnt;
			// Runs after the chained constructor, so this assignment replaces NEW; the CHANGE
			// constructor does the same for ADD.
			this.mode = Mode.ADD;
		}
		
		/// <summary>
		/// コンストラクタ モードをCHANGEに設定
		/// </summary>
		public SubFormMemoryArea(SpeedDialPlugin parent, SpeedDialKind kind,
			string bigBlock, string startMiddleBlock, int memoryBlockCnt,
			List<string> stationList)
			: this(parent, kind, bigBlock, startMiddleBlock, memoryBlockCnt)
		{
			this.stationList = stationList;
			this.mode = Mode.CHANGE;
		}
		
		private void SubFormMemoryArea_Load(object sender, EventArgs e)
		{
			if (kind == SpeedDialKind.SPEEDDIAL)
				lblExplain.Text = SpeedDialPlugin.GetLocalMsg("MEMORYAREA_EXPLAIN00");
			else
				lblExplain.Text = SpeedDialPlugin.GetLocalMsg("MEMORYAREA_EXPLAIN01");

			ComboData cd;
			cd = new ComboData();
			cd.Data = "0";
			cd.Disp = SpeedDialPlugin.GetLocalMsg("L009");
			this.cboAssign.Items.Add(cd);
			cd = new ComboData();
			cd.Data = "1";
			cd.Disp = SpeedDialPlugin.GetLocalMsg("L010");
			this.cboAssign.Items.Add(cd);
			this.cboAssign.SelectedIndex = 0;

			// startMiddleBlock must hold a decimal number, or int.Parse throws; speed dial allows
			// up to 10 blocks and one-touch up to 4.
			int mb = int.Parse(startMiddleBlock);
			int memoryMaxCnt = 10;
			if (kind == SpeedDialKind.ONETOUCH)
				memoryMaxCnt = 4;
			
			switch (mode)
			{
				case Mode.CHANGE:
					{
						string s = "";
						txtStation.ReadOnly = true;
					
						// Joins the stations with commas and stops after 10; 12 stations show the
						// first 10 followed by "...".
						int cnt = 0;
						foreach (string station in stationList)
						{
							if (s == "")
								s = station;
							else
								s = s + "," + station;
							
							cnt++;
							if (cnt == 10)
							{
								s += "...";
								break;
							}
						}
						txtStation.Text = s;
						
						new ToolTip();
						toolTip.SetToolTip(txtStation, s);

						// A single station preselects its stored assign value. With several
						// stations the combo is disabled and left empty, so setMemoryArea keeps
						// each station's own Assign.
						if (stationList.Count == 1)
						{
							StationData sd;
							if (kind == SpeedDialKind.SPEEDDIAL)
								sd = parent.stationManager.GetSpeedDialStation(stationList[0]);
							else
								sd = parent.stationManager.GetOneTouchStation(stationList[0]);
							if (sd.Assign == "0")
								this.cboAssign.SelectedIndex = 0;
							else
								this.cboAssign.SelectedIndex = 1;
						}
						else
						{
							this.cboAssign.SelectedIndex = -1;
							this.cboAssign.Enabled = false;
						}	

						// Blocks mb to mb+memoryBlockCnt-1 already belong to the stations, so the
						// scan starts after them. With mb 5, count 2 and block 09 allocated,
						// blocks 07 and 08 are free and the limit becomes 4. Address 100 also
						// stops the scan, because block numbers are two digits.
						maxBlockCount = memoryBlockCnt;
						for (int i=memoryBlockCnt; i<memoryMaxCnt; i++)
						{
							int address = mb + i;
							if (address == 100 ||
							    parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, address.ToString("d2")))
								break;
							else
								maxBlockCount++;
						}

						traBlockCount.Value = memoryBlockCnt;
						txtStation.SelectionStart = 0;
					}
					break;
				
				case Mode.NEW:
					{
						// The start block itself counts as one, so the scan begins at the next
						// address.
						maxBlockCount = 1;
						for (int i=1; i<memoryMaxCnt; i++)
						{
							int address = mb + i;
							if (address == 100 ||
							    parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, address.ToString("d2")))
								break;
							else
								maxBlockCount++;
						}
					}
					break;
				
				// ADD keeps the existing count fixed by disabling the track bar.
				case Mode.ADD:
					traBlockCount.Value = memoryBlockCnt;
					traBlockCount.Enabled = false;
					break;
			}
		}
		
		/// <summary>
		/// Lets only digits, backspace (8), '*' and '#' through. It maps a/A to '*' and b/B to '#'
		/// and swallows every other key.
		/// </summary>
		void TxtStation_KeyPress(object sender, KeyPressEventArgs e)
		{
            if (('0' > e.KeyChar || '9' < e.KeyChar) && e.KeyChar != 8 &&
                e.KeyChar != '*' && e.KeyChar != '#')
            {
                if (e.KeyChar == 'a' || e.KeyChar == 'A')
                    e.KeyChar = '*';
                else if (e.KeyChar == 'b' || e.KeyChar == 'B')
                    e.KeyChar = '#';
                else
                    e.Handled = true;	  	
            }
		}

		/// <summary>
		/// The track bar maximum comes from resources and can exceed the free blocks, so the value
		/// is clamped after each scroll.
		/// </summary>
		private void traBlockCount_Scroll(object sender, System.EventArgs e)
		{
			if (traBlockCount.Value > maxBlockCount)
				traBlockCount.Value = maxBlockCount;
		}
		
		/// <summary>
		/// Checks the login first. NEW and ADD then need a station that exists and has no big block
		/// yet. CHANGE instead asks for confirmation and goes on only on Yes.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// ログインしていなければエラー
			if (OPProperties.ConnectAccount.Length == 0)
			{
				MessageBox.Show(Message.GetMessage("E031"),
					parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			if (mode != Mode.CHANGE)
			{
				if (this.txtStation.Text == "")
				{
					MessageBox.Show(Message.GetMessage("E013"),
						parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if (kind == SpeedDialKind.SPEEDDIAL)
				{
					StationData sd;
					sd = parent.stationManager.GetSpeedDialStation(this.txtStation.Text);
					if (sd == null)
					{
						string message = StringCheck.GetMessageString(Message.GetMessage("E019"), 
						                                                 new string[]{this.txtStation.Text});
						MessageBox.Show(message, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (sd.BigBlock != "")
					{
						string message = 
							string.Format(
								SpeedDialPlugin.GetLocalMsg("MSG012"),
								this.txtStation.Text,
								SpeedDialPlugin.GetLocalMsg("L002"));
						MessageBox.Show(message, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}	
				}
				else
				{
					StationData sd;
					sd = parent.stationManager.GetOneTouchStation(this.txtStation.Text);
					if (sd == null)
					{
						string message =
							string.Format(
								SpeedDialPlugin.GetLocalMsg("MSG011"),
								this.txtStation.Text);
						MessageBox.Show(message, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (sd.BigBlock != "")
					{
						string message = 
							string.Format(
								SpeedDialPlugin.GetLocalMsg("MSG012"),
								this.txtStation.Text,
								SpeedDialPlugin.GetLocalMsg("L011"));
						MessageBox.Show(message, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}	
				}
				
				// A zero count in NEW or ADD closes the dialog as Cancel without sending anything.
				if (this.traBlockCount.Value == 0)
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
			}
			else
			{
				DialogResult ret = MessageBox.Show(
					SpeedDialPlugin.GetLocalMsg("MSG005"),
					parent.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button1);
				if (ret != DialogResult.Yes)
					return;
			}

			setMemoryArea();
		}

		/// <summary>
		/// The form stays disabled until the callback re-enables it, which blocks a second Apply
		/// while a request is pending. The word address depends only on the kind.
		/// </summary>
		private void setMemoryArea()
		{
			this.Enabled = false;
			LISTREQUEST req = new LISTREQUEST();
			string wordAddress;
			if (kind == SpeedDialKind.SPEEDDIAL)
				wordAddress = "73";
			else
				wordAddress = "94";
			
			if (mode == Mode.CHANGE)
			{
		    	foreach (string sta in stationList)
		    	{
		    		StationData sd;
		    		if (kind == SpeedDialKind.SPEEDDIAL)
		    			sd = parent.stationManager.GetSpeedDialStation(sta);
		    		else
		    			sd = parent.stationManager.GetOneTouchStation(sta);
		    		string word0 = StringCheck.ChangeStationString(sta,true);
		    		if (traBlockCount.Value == 0)
		    		{
		    			// A zero count in CHANGE writes only the station word; the callback treats
		    			// an empty second word as a cleared assignment.
		    			req.AddtoList((int)Request.WRITE, wordAddress, word0);
		    		}
		    		else
		    		{
		    			string word1;
		    			if (cboAssign.SelectedIndex != -1)
						{
		    				ComboData cd = (ComboData)cboAssign.SelectedItem;
							string assign = cd.Data;
							// The block word packs big block, start middle block, assign and a
							// two-digit count. For example "01", "05", "1" and 3 give "0105103",
							// the layout the callback slices apart.
							word1 = bigBlock + startMiddleBlock + assign +
								traBlockCount.Value.ToString("d2");
						}
		    			else
		    			{
		    				word1 = bigBlock + startMiddleBlock + sd.Assign +
								traBlockCount.Value.ToString("d2");
		    			}
			    		req.AddtoList((int)Request.WRITESPECIAL, wordAddress, word0, word1);
		    		}
	    		}
			}
			else
			{
				ComboData cd = (ComboData)cboAssign.SelectedItem;
				string assign = cd.Data;
				string word0 = StringCheck.ChangeStationString(this.txtStation.Text,true);
				string word1 = bigBlock + startMiddleBlock + assign +
					traBlockCount.Value.ToString("d2");
				req.AddtoList((int)Request.WRITESPECIAL, wordAddress, word0, word1);
			}
			
			// The callback receives this same request object, now filled with a result for each
			// entry.
			parent.SendRequest(req, new SpeedDialPlugin.ReqestCallback(setMemoryAreaCallBack));
		}
		
		/// <summary>
		/// Reads the result of each entry. Code 0 updates the station and counts it; NAK sets
		/// isError to 2 and any other code sets 1. The last failing entry decides which message is
		/// shown. A station that cannot be found locally is skipped and not counted.
		/// </summary>
		private void setMemoryAreaCallBack(IReqIdenti resReq)
		{
			int isError = 0;
			int updateNum = 0;
			
			LISTREQUEST req = (LISTREQUEST)resReq;
			for (int count=0; count<req.Count; count++)
			{
				string retWord0;
				string retWord1;
				StationData sd;
				switch (req.MSGCode(count))
				{
				    case 0:
						retWord0 = StringCheck.ChangeStationString(req.FD(count),false);
						if (kind == SpeedDialKind.SPEEDDIAL)
							sd = parent.stationManager.GetSpeedDialStation(retWord0);
						else
							sd = parent.stationManager.GetOneTouchStation(retWord0);
						if (sd == null)
			    		{
			    			continue;
			    		}     						
			    		// The station is removed from its group first, so an entry whose block
			    		// changes or is cleared leaves no stale group membership.
			    		parent.stationGroupManager.RemoveStationGroup(sd,kind);
			    		retWord1 = req.SD(count);
			    		if (retWord1 == "")
			    		{
			    			sd.BigBlock = "";
				    		sd.MiddleBlock = "";
				    		sd.Assign = "";
				    		sd.MiddleBlockCount = "";
				    	    sd.Kind = SpeedDialKind.SPEEDDIAL_STATION;
			    		}
			    		else
			    		{
				    		// Slices the 7-character block word built in setMemoryArea: 2
				    		// characters big block, 2 middle block, 1 assign, 2 count.
				    		sd.BigBlock = retWord1.Substring(0,2);
				    		sd.MiddleBlock = retWord1.Substring(2,2);
				    		sd.Assign = retWord1.Substring(4,1);
				    		sd.MiddleBlockCount = retWord1.Substring(5,2);
				    		sd.Kind = kind;
				    		parent.stationGroupManager.SetStationGroup(sd,kind);
			    		}
						updateNum++;
						continue;
					
				    case (int)MSGCode.NAK:
				    	isError = 2;
						continue;
						
					default:
						isError = 1;
						continue;
				}
			}
			this.Enabled = true;
			
			// 中ブロックカウント数を更新
			if (updateNum > 0)
			{
				// Middle-block counts are rebuilt from the groups only when at least one station
				// changed.
				parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
			}
		
			// Only a fully successful reply closes the dialog with OK; after any error it stays
			// open.
			if (isError == 0)
			{
				MessageBox.Show(Message.GetMessage("M002"), parent.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.DialogResult = DialogResult.OK;
			}
			else if (isError == 1)
			{
				MessageBox.Show(Message.GetMessage("E004"), parent.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show(Message.GetMessage("M009"), parent.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Releases the designer's components container, which owns the tool tip, before the base
		/// form disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows フォーム デザイナで生成されたコード 
		
		/// <summary>
		/// Container created in InitializeComponent that owns the tool tip.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormMemoryArea));
			this.btnApply = new NORREVO.Common.Controls.ButtonEx();
			this.lblStation = new System.Windows.Forms.Label();
			this.lblExplain = new System.Windows.Forms.Label();
			this.lblMiddleBlock = new System.Windows.Forms.Label();
			this.txtStation = new System.Windows.Forms.TextBox();
			this.traBlockCount = new System.Windows.Forms.TrackBar();
			this.lblMemo0 = new System.Windows.Forms.Label();
			this.lblMemo1 = new System.Windows.Forms.Label();
			this.lblMemo2 = new System.Windows.Forms.Label();
			this.lblMemo3 = new System.Windows.Forms.Label();
			this.lblMemo4 = new System.Windows.Forms.Label();
			this.lblMemo5 = new System.Windows.Forms.Label();
			this.lblMemo6 = new System.Windows.Forms.Label();
			this.lblMemo7 = new System.Windows.Forms.Label();
			this.lblMemo8 = new System.Windows.Forms.Label();
			this.lblMemo9 = new System.Windows.Forms.Label();
			this.lblMemo10 = new System.Windows.Forms.Label();
			this.lblAssign = new System.Windows.Forms.Label();
			this.cboAssign = new System.Windows.Forms.ComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.traBlockCount)).BeginInit();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.FlatAppearance.BorderSize = 0;
			this.btnApply.Name = "btnApply";
			this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblStation
			// 
			resources.ApplyResources(this.lblStation, "lblStation");
			this.lblStation.Name = "lblStation";
			// 
			// lblExplain
			// 
			resources.ApplyResources(this.lblExplain, "lblExplain");
			this.lblExplain.Name = "lblExplain";
			// 
			// lblMiddleBlock
			// 
			resources.ApplyResources(this.lblMiddleBlock, "lblMiddleBlock");
			this.lblMiddleBlock.Name = "lblMiddleBlock";
			// 
			// txtStation
			// 
			this.txtStation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStation, "txtStation");
			this.txtStation.Name = "txtStation";
			this.txtStation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtStation_KeyPress);
			// 
			// traBlockCount
			// 
			this.traBlockCount.LargeChange = 1;
			resources.ApplyResources(this.traBlockCount, "traBlockCount");
			this.traBlockCount.Name = "traBlockCount";
			this.traBlockCount.Scroll += new System.EventHandler(this.traBlockCount_Scroll);
			// 
			// lblMemo0
			// 
			resources.ApplyResources(this.lblMemo0, "lblMemo0");
			this.lblMemo0.Name = "lblMemo0";
			// 
			// lblMemo1
			// 
			resources.ApplyResources(this.lblMemo1, "lblMemo1");
			this.lblMemo1.Name = "lblMemo1";
			// 
			// lblMemo2
			// 
			resources.ApplyResources(this.lblMemo2, "lblMemo2");
			this.lblMemo2.Name = "lblMemo2";
			// 
			// lblMemo3
			// 
			resources.ApplyResources(this.lblMemo3, "lblMemo3");
			this.lblMemo3.Name = "lblMemo3";
			// 
			// lblMemo4
			// 
			resources.ApplyResources(this.lblMemo4, "lblMemo4");
			this.lblMemo4.Name = "lblMemo4";
			// 
			// lblMemo5
			// 
			resources.ApplyResources(this.lblMemo5, "lblMemo5");
			this.lblMemo5.Name = "lblMemo5";
			// 
			// lblMemo6
			// 
			resources.ApplyResources(this.lblMemo6, "lblMemo6");
			this.lblMemo6.Name = "lblMemo6";
			// 
			// lblMemo7
			// 
			resources.ApplyResources(this.lblMemo7, "lblMemo7");
			this.lblMemo7.Name = "lblMemo7";
			// 
			// lblMemo8
			// 
			resources.ApplyResources(this.lblMemo8, "lblMemo8");
			this.lblMemo8.Name = "lblMemo8";
			// 
			// lblMemo9
			// 
			resources.ApplyResources(this.lblMemo9, "lblMemo9");
			this.lblMemo9.Name = "lblMemo9";
			// 
			// lblMemo10
			// 
			resources.ApplyResources(this.lblMemo10, "lblMemo10");
			this.lblMemo10.Name = "lblMemo10";
			// 
			// lblAssign
			// 
			resources.ApplyResources(this.lblAssign, "lblAssign");
			this.lblAssign.Name = "lblAssign";
			// 
			// cboAssign
			// 
			this.cboAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAssign.FormattingEnabled = true;
			resources.ApplyResources(this.cboAssign, "cboAssign");
			this.cboAssign.Name = "cboAssign";
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			// 
			// SubFormMemoryArea
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboAssign);
			this.Controls.Add(this.lblAssign);
			this.Controls.Add(this.lblMemo10);
			this.Controls.Add(this.lblMemo9);
			this.Controls.Add(this.lblMemo8);
			this.Controls.Add(this.lblMemo7);
			this.Controls.Add(this.lblMemo6);
			this.Controls.Add(this.lblMemo5);
			this.Controls.Add(this.lblMemo4);
			this.Controls.Add(this.lblMemo3);
			this.Controls.Add(this.lblMemo2);
			this.Controls.Add(this.lblMemo1);
			this.Controls.Add(this.lblMemo0);
			this.Controls.Add(this.traBlockCount);
			this.Controls.Add(this.txtStation);
			this.Controls.Add(this.lblMiddleBlock);
			this.Controls.Add(this.lblExplain);
			this.Controls.Add(this.lblStation);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SubFormMemoryArea";
			this.Load += new System.EventHandler(this.SubFormMemoryArea_Load);
			((System.ComponentModel.ISupportInitialize)(this.traBlockCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Controls created in InitializeComponent; Load and the event handlers read and change
		/// them.
		/// </summary>
		private NORREVO.Common.Controls.ButtonEx btnApply;
		private System.Windows.Forms.Label lblStation;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.Label lblMiddleBlock;
		private System.Windows.Forms.TextBox txtStation;
		private System.Windows.Forms.TrackBar traBlockCount;
		private System.Windows.Forms.Label lblMemo0;
		private System.Windows.Forms.Label lblMemo1;
		private System.Windows.Forms.Label lblMemo2;
		private System.Windows.Forms.Label lblMemo3;
		private System.Windows.Forms.Label lblMemo4;
		private System.Windows.Forms.Label lblMemo5;
		private System.Windows.Forms.Label lblMemo6;
		private System.Windows.Forms.Label lblMemo7;
		private System.Windows.Forms.Label lblMemo8;
		private System.Windows.Forms.Label lblMemo9;
		private System.Windows.Forms.Label lblMemo10;
		private System.Windows.Forms.Label lblAssign;
		private System.Windows.Forms.ComboBox cboAssign;
		private System.Windows.Forms.ToolTip toolTip;
		#endregion
	}
}
