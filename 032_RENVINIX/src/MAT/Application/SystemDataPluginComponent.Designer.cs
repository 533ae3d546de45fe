using MAT.Application.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using MAT.Events;
using MAT.Cygnus;
using MAT.Interface;
using MAT.CustomControl;

using NORREVO.Common;

namespace MAT.Application
{
	partial class SystemDataPlugin : MATPluginForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.TableLayoutPanel tlpMain;
		public System.Windows.Forms.Panel pnlDt;
		public ButtonEx btnWrite;
		public ButtonEx btnRead;
		private System.Windows.Forms.Label lblFunction;
		private System.Windows.Forms.Panel pnlTitleBtn;
		private TableLayoutPanelEx tlpTitle;
		private System.Windows.Forms.Panel panel1;
		private ButtonEx btnRecommend;

		Boolean ReadFlag = false;
		Boolean ApplyWithoutReadFlag = false;
		private MAT.CustomControl.TableLayoutPanelEx tlpSearch;
		System.Windows.Forms.DataGridViewColumn preDgvCol;

		SystemDataXML cXML;
		private TableLayoutPanelEx tlpDt;
		System.Windows.Forms.Label[] lblFunc;
		private TableLayoutPanelEx[] myTblPnl;
		private TextBoxEX[] myTextBoxes;
		private System.Windows.Forms.Label[] myLabeles;
		private ComboBoxEX[] myComboBoxes;
		private RadioGp[] myRadioGp;
		private GroupCheckGp[] myGroupCheck;
		private System.Windows.Forms.PictureBox[] myPicture;
		private System.Windows.Forms.Button[] myButtones;
		private GridViewEx[] myGrid;

		object ActControl;

		int g_Style;
		int g_Event;
		int _ActST;
		string g_Key;
		Boolean WizardMode;

		List<string> CtlKey;

		Dictionary<string, object> CmdtoCtl;
		Dictionary<string, int> _CmdtoNodeidx;
		Dictionary<string, int> _CmdtoRowidx;
		Dictionary<string, string> _PBXData;
		Dictionary<string, string> _recommend;

		LISTREQUEST PBX;
		LISTREQUEST del_PBX;
		LISTREQUEST Write_PBX;
		List<object> _ChangePoint;

		int debugmode = 0;

		Report report;
		System.Windows.Forms.DataGridViewCellStyle[] NotVersionCellStyle;


		private Font DefFont;

		private Padding pdLabel, pdsub, pdOpt;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemDataPlugin));
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDt = new System.Windows.Forms.Panel();
			this.tlpTitle = new MAT.CustomControl.TableLayoutPanelEx();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlTitleBtn = new System.Windows.Forms.Panel();
			this.btnRecommend = new MAT.CustomControl.ButtonEx();
			this.btnWrite = new MAT.CustomControl.ButtonEx();
			this.btnRead = new MAT.CustomControl.ButtonEx();
			this.lblFunction = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tlpMain.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlTitleBtn.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.pnlDt, 0, 2);
			this.tlpMain.Controls.Add(this.tlpTitle, 0, 1);
			this.tlpMain.Controls.Add(this.panel1, 0, 0);
			this.tlpMain.MinimumSize = new System.Drawing.Size(397, 185);
			// Row and column styles are set here: Mono cannot read a TableLayoutSettings resource.
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.TabStop = true;
			// 
			// pnlDt
			// 
			resources.ApplyResources(this.pnlDt, "pnlDt");
			this.pnlDt.BackColor = System.Drawing.SystemColors.Control;
			this.pnlDt.Name = "pnlDt";
			this.pnlDt.TabStop = true;
			this.pnlDt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click);
			// 
			// tlpTitle
			// 
			this.tlpTitle.AutoScrollControlIntoView = false;
			resources.ApplyResources(this.tlpTitle, "tlpTitle");
			this.tlpTitle.Name = "tlpTitle";
			this.tlpTitle.TabStop = true;
			this.tlpTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.pnlTitleBtn);
			this.panel1.Controls.Add(this.lblFunction);
			this.panel1.Name = "panel1";
			this.panel1.TabStop = true;
			// 
			// pnlTitleBtn
			// 
			resources.ApplyResources(this.pnlTitleBtn, "pnlTitleBtn");
			this.pnlTitleBtn.BackColor = System.Drawing.SystemColors.Control;
			this.pnlTitleBtn.Controls.Add(this.btnRecommend);
			this.pnlTitleBtn.Controls.Add(this.btnWrite);
			this.pnlTitleBtn.Controls.Add(this.btnRead);
			this.pnlTitleBtn.Name = "pnlTitleBtn";
			this.pnlTitleBtn.TabStop = true;
			// 
			// btnRecommend
			// 
			resources.ApplyResources(this.btnRecommend, "btnRecommend");
			this.btnRecommend.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnRecommend.FlatAppearance.BorderSize = 0;
			this.btnRecommend.Image = global::MAT.Application.Properties.Resources.Recommendation;
			this.btnRecommend.Name = "btnRecommend";
			this.btnRecommend.Tag = "DEFAULT";
			this.toolTip1.SetToolTip(this.btnRecommend, resources.GetString("btnRecommend.ToolTip"));
			this.btnRecommend.UseMnemonic = false;
			this.btnRecommend.UseVisualStyleBackColor = true;
			this.btnRecommend.Click += new System.EventHandler(this.btnRecommend_Click);
			// 
			// btnWrite
			// 
			resources.ApplyResources(this.btnWrite, "btnWrite");
			this.btnWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnWrite.FlatAppearance.BorderSize = 0;
			this.btnWrite.Image = global::MAT.Application.Properties.Resources.applyBtn;
			this.btnWrite.MaximumSize = new System.Drawing.Size(46, 42);
			this.btnWrite.MinimumSize = new System.Drawing.Size(46, 42);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Tag = "WRITE";
			this.toolTip1.SetToolTip(this.btnWrite, resources.GetString("btnWrite.ToolTip"));
			this.btnWrite.UseMnemonic = false;
			this.btnWrite.UseVisualStyleBackColor = true;
			this.btnWrite.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnRead
			// 
			resources.ApplyResources(this.btnRead, "btnRead");
			this.btnRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnRead.FlatAppearance.BorderSize = 0;
			this.btnRead.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnRead.Image = global::MAT.Application.Properties.Resources.read;
			this.btnRead.MaximumSize = new System.Drawing.Size(46, 42);
			this.btnRead.MinimumSize = new System.Drawing.Size(46, 42);
			this.btnRead.Name = "btnRead";
			this.btnRead.Tag = "READ";
			this.toolTip1.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
			this.btnRead.UseMnemonic = false;
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new System.EventHandler(this.btn_Click);
			// 
			// lblFunction
			// 
			resources.ApplyResources(this.lblFunction, "lblFunction");
			this.lblFunction.BackColor = System.Drawing.SystemColors.Control;
			this.lblFunction.MaximumSize = new System.Drawing.Size(500, 80);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.DoubleClick += new System.EventHandler(this.lblFunction_DoubleClick);
			// 
			// toolTip1
			// 
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			// 
			// SystemDataPlugin
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tlpMain);
			this.KeyPreview = true;
			this.Name = "SystemDataPlugin";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SystemDataPlugin_Click);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SystemDataPlugin_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemDataPlugin_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SystemDataPlugin_KeyDown);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlTitleBtn.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
