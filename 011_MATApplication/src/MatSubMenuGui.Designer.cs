namespace MAT.Application
{
	partial class MatSubMenuGui
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatSubMenuGui));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblSysDatSearch = new System.Windows.Forms.Label();
			this.ckbSysDatSearchFilter = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSysDatFind = new System.Windows.Forms.TextBox();
			this.btnSysDatFind = new System.Windows.Forms.Button();
			this.lvSysDatSearchResult = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tvwSysDatCmd = new MAT.CustomControl.CustomTreeView();
			this.btnSysExpand = new System.Windows.Forms.Button();
			this.btnSysCollpase = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabNavi = new System.Windows.Forms.TabControl();
			this.tpStandard = new System.Windows.Forms.TabPage();
			this.tvwStdCmd = new MAT.CustomControl.CustomTreeView();
			this.tpWizard = new System.Windows.Forms.TabPage();
			this.tvwWizard = new MAT.CustomControl.CustomTreeView();
			this.btnWizardExpand = new System.Windows.Forms.Button();
			this.btnWizardCollapse = new System.Windows.Forms.Button();
			this.tpSysData = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tpCmd = new System.Windows.Forms.TabPage();
			this.tvwCmd = new MAT.CustomControl.CustomTreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabNavi.SuspendLayout();
			this.tpStandard.SuspendLayout();
			this.tpWizard.SuspendLayout();
			this.tpSysData.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tpCmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.AccessibleDescription = null;
			this.splitContainer1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.BackgroundImage = null;
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Font = null;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.AccessibleDescription = null;
			this.splitContainer1.Panel1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.BackgroundImage = null;
			this.splitContainer1.Panel1.Controls.Add(this.panel3);
			this.splitContainer1.Panel1.Font = null;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.AccessibleDescription = null;
			this.splitContainer1.Panel2.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.BackgroundImage = null;
			this.splitContainer1.Panel2.Controls.Add(this.panel4);
			this.splitContainer1.Panel2.Font = null;
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Controls.Add(this.lblSysDatSearch);
			this.panel3.Controls.Add(this.ckbSysDatSearchFilter);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.txtSysDatFind);
			this.panel3.Controls.Add(this.btnSysDatFind);
			this.panel3.Controls.Add(this.lvSysDatSearchResult);
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			// 
			// lblSysDatSearch
			// 
			this.lblSysDatSearch.AccessibleDescription = null;
			this.lblSysDatSearch.AccessibleName = null;
			resources.ApplyResources(this.lblSysDatSearch, "lblSysDatSearch");
			this.lblSysDatSearch.Font = null;
			this.lblSysDatSearch.Name = "lblSysDatSearch";
			// 
			// ckbSysDatSearchFilter
			// 
			this.ckbSysDatSearchFilter.AccessibleDescription = null;
			this.ckbSysDatSearchFilter.AccessibleName = null;
			resources.ApplyResources(this.ckbSysDatSearchFilter, "ckbSysDatSearchFilter");
			this.ckbSysDatSearchFilter.BackgroundImage = null;
			this.ckbSysDatSearchFilter.Font = null;
			this.ckbSysDatSearchFilter.Name = "ckbSysDatSearchFilter";
			this.ckbSysDatSearchFilter.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtSysDatFind
			// 
			this.txtSysDatFind.AccessibleDescription = null;
			this.txtSysDatFind.AccessibleName = null;
			resources.ApplyResources(this.txtSysDatFind, "txtSysDatFind");
			this.txtSysDatFind.BackColor = System.Drawing.SystemColors.Window;
			this.txtSysDatFind.BackgroundImage = null;
			this.txtSysDatFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSysDatFind.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtSysDatFind.Name = "txtSysDatFind";
			this.txtSysDatFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSysDatFind_KeyPress);
			// 
			// btnSysDatFind
			// 
			this.btnSysDatFind.AccessibleDescription = null;
			this.btnSysDatFind.AccessibleName = null;
			resources.ApplyResources(this.btnSysDatFind, "btnSysDatFind");
			this.btnSysDatFind.BackColor = System.Drawing.SystemColors.Control;
			this.btnSysDatFind.BackgroundImage = null;
			this.btnSysDatFind.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSysDatFind.Name = "btnSysDatFind";
			this.btnSysDatFind.UseVisualStyleBackColor = false;
			this.btnSysDatFind.Click += new System.EventHandler(this.btnSysDatFind_Click);
			// 
			// lvSysDatSearchResult
			// 
			this.lvSysDatSearchResult.AccessibleDescription = null;
			this.lvSysDatSearchResult.AccessibleName = null;
			resources.ApplyResources(this.lvSysDatSearchResult, "lvSysDatSearchResult");
			this.lvSysDatSearchResult.BackColor = System.Drawing.SystemColors.Window;
			this.lvSysDatSearchResult.BackgroundImage = null;
			this.lvSysDatSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvSysDatSearchResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.lvSysDatSearchResult.Font = null;
			this.lvSysDatSearchResult.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lvSysDatSearchResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSysDatSearchResult.HideSelection = false;
			this.lvSysDatSearchResult.MultiSelect = false;
			this.lvSysDatSearchResult.Name = "lvSysDatSearchResult";
			this.lvSysDatSearchResult.ShowItemToolTips = true;
			this.lvSysDatSearchResult.UseCompatibleStateImageBehavior = false;
			this.lvSysDatSearchResult.View = System.Windows.Forms.View.Details;
			this.lvSysDatSearchResult.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvSysDatSearchResult_MouseUp);
			this.lvSysDatSearchResult.Click += new System.EventHandler(this.lvSysDatSearchResult_Click);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// panel4
			// 
			this.panel4.AccessibleDescription = null;
			this.panel4.AccessibleName = null;
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.BackgroundImage = null;
			this.panel4.Controls.Add(this.tvwSysDatCmd);
			this.panel4.Controls.Add(this.btnSysExpand);
			this.panel4.Controls.Add(this.btnSysCollpase);
			this.panel4.Font = null;
			this.panel4.Name = "panel4";
			// 
			// tvwSysDatCmd
			// 
			this.tvwSysDatCmd.AccessibleDescription = null;
			this.tvwSysDatCmd.AccessibleName = null;
			resources.ApplyResources(this.tvwSysDatCmd, "tvwSysDatCmd");
			this.tvwSysDatCmd.BackgroundImage = null;
			this.tvwSysDatCmd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvwSysDatCmd.Font = null;
			this.tvwSysDatCmd.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tvwSysDatCmd.FullRowSelect = true;
			this.tvwSysDatCmd.HideSelection = false;
			this.tvwSysDatCmd.Name = "tvwSysDatCmd";
			this.tvwSysDatCmd.NodeMouseClickAfter += new MAT.CustomControl.CustomTreeView.OnNodeMouseClickDelegate(this.TreeNodeMouseClickAfter);
			this.tvwSysDatCmd.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSysDatCmd_AfterSelect);
			this.tvwSysDatCmd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwSysDatCmd_KeyPress);
			this.tvwSysDatCmd.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ClkSysDatTvwNd);
			// 
			// btnSysExpand
			// 
			this.btnSysExpand.AccessibleDescription = null;
			this.btnSysExpand.AccessibleName = null;
			resources.ApplyResources(this.btnSysExpand, "btnSysExpand");
			this.btnSysExpand.BackColor = System.Drawing.SystemColors.Control;
			this.btnSysExpand.BackgroundImage = null;
			this.btnSysExpand.Name = "btnSysExpand";
			this.btnSysExpand.UseVisualStyleBackColor = false;
			this.btnSysExpand.Click += new System.EventHandler(this.btnSysExpand_Click);
			// 
			// btnSysCollpase
			// 
			this.btnSysCollpase.AccessibleDescription = null;
			this.btnSysCollpase.AccessibleName = null;
			resources.ApplyResources(this.btnSysCollpase, "btnSysCollpase");
			this.btnSysCollpase.BackColor = System.Drawing.SystemColors.Control;
			this.btnSysCollpase.BackgroundImage = null;
			this.btnSysCollpase.Name = "btnSysCollpase";
			this.btnSysCollpase.UseVisualStyleBackColor = false;
			this.btnSysCollpase.Click += new System.EventHandler(this.btnSysCollpase_Click);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.tabNavi);
			this.panel1.Name = "panel1";
			// 
			// tabNavi
			// 
			this.tabNavi.AccessibleDescription = null;
			this.tabNavi.AccessibleName = null;
			resources.ApplyResources(this.tabNavi, "tabNavi");
			this.tabNavi.BackgroundImage = null;
			this.tabNavi.Controls.Add(this.tpStandard);
			this.tabNavi.Controls.Add(this.tpWizard);
			this.tabNavi.Controls.Add(this.tpSysData);
			this.tabNavi.Controls.Add(this.tpCmd);
			this.tabNavi.Font = null;
			this.tabNavi.ImageList = this.imageList1;
			this.tabNavi.Name = "tabNavi";
			this.tabNavi.SelectedIndex = 0;
			// 
			// tpStandard
			// 
			this.tpStandard.AccessibleDescription = null;
			this.tpStandard.AccessibleName = null;
			resources.ApplyResources(this.tpStandard, "tpStandard");
			this.tpStandard.BackColor = System.Drawing.SystemColors.Window;
			this.tpStandard.BackgroundImage = null;
			this.tpStandard.Controls.Add(this.tvwStdCmd);
			this.tpStandard.Font = null;
			this.tpStandard.Name = "tpStandard";
			this.tpStandard.UseVisualStyleBackColor = true;
			// 
			// tvwStdCmd
			// 
			this.tvwStdCmd.AccessibleDescription = null;
			this.tvwStdCmd.AccessibleName = null;
			resources.ApplyResources(this.tvwStdCmd, "tvwStdCmd");
			this.tvwStdCmd.BackgroundImage = null;
			this.tvwStdCmd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvwStdCmd.Font = null;
			this.tvwStdCmd.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tvwStdCmd.HideSelection = false;
			this.tvwStdCmd.Name = "tvwStdCmd";
			this.tvwStdCmd.NodeMouseClickAfter += new MAT.CustomControl.CustomTreeView.OnNodeMouseClickDelegate(this.TreeNodeMouseClickAfter);
			this.tvwStdCmd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwStdCmd_KeyPress);
			this.tvwStdCmd.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ClkTvwNd);
			// 
			// tpWizard
			// 
			this.tpWizard.AccessibleDescription = null;
			this.tpWizard.AccessibleName = null;
			resources.ApplyResources(this.tpWizard, "tpWizard");
			this.tpWizard.BackgroundImage = null;
			this.tpWizard.Controls.Add(this.tvwWizard);
			this.tpWizard.Controls.Add(this.btnWizardExpand);
			this.tpWizard.Controls.Add(this.btnWizardCollapse);
			this.tpWizard.Font = null;
			this.tpWizard.Name = "tpWizard";
			this.tpWizard.UseVisualStyleBackColor = true;
			// 
			// tvwWizard
			// 
			this.tvwWizard.AccessibleDescription = null;
			this.tvwWizard.AccessibleName = null;
			resources.ApplyResources(this.tvwWizard, "tvwWizard");
			this.tvwWizard.BackgroundImage = null;
			this.tvwWizard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvwWizard.Font = null;
			this.tvwWizard.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tvwWizard.FullRowSelect = true;
			this.tvwWizard.HideSelection = false;
			this.tvwWizard.Name = "tvwWizard";
			this.tvwWizard.NodeMouseClickAfter += new MAT.CustomControl.CustomTreeView.OnNodeMouseClickDelegate(this.TreeNodeMouseClickAfter);
			this.tvwWizard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwWizard_KeyPress);
			this.tvwWizard.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwWizard_NodeMouseClick);
			// 
			// btnWizardExpand
			// 
			this.btnWizardExpand.AccessibleDescription = null;
			this.btnWizardExpand.AccessibleName = null;
			resources.ApplyResources(this.btnWizardExpand, "btnWizardExpand");
			this.btnWizardExpand.BackColor = System.Drawing.SystemColors.Control;
			this.btnWizardExpand.BackgroundImage = null;
			this.btnWizardExpand.Name = "btnWizardExpand";
			this.btnWizardExpand.UseVisualStyleBackColor = false;
			this.btnWizardExpand.Click += new System.EventHandler(this.btnWizardExpand_Click);
			// 
			// btnWizardCollapse
			// 
			this.btnWizardCollapse.AccessibleDescription = null;
			this.btnWizardCollapse.AccessibleName = null;
			resources.ApplyResources(this.btnWizardCollapse, "btnWizardCollapse");
			this.btnWizardCollapse.BackColor = System.Drawing.SystemColors.Control;
			this.btnWizardCollapse.BackgroundImage = null;
			this.btnWizardCollapse.Name = "btnWizardCollapse";
			this.btnWizardCollapse.UseVisualStyleBackColor = false;
			this.btnWizardCollapse.Click += new System.EventHandler(this.btnWizardCollapse_Click);
			// 
			// tpSysData
			// 
			this.tpSysData.AccessibleDescription = null;
			this.tpSysData.AccessibleName = null;
			resources.ApplyResources(this.tpSysData, "tpSysData");
			this.tpSysData.BackColor = System.Drawing.SystemColors.Window;
			this.tpSysData.BackgroundImage = null;
			this.tpSysData.Controls.Add(this.panel2);
			this.tpSysData.Font = null;
			this.tpSysData.Name = "tpSysData";
			this.tpSysData.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.SystemColors.Window;
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.splitContainer1);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// tpCmd
			// 
			this.tpCmd.AccessibleDescription = null;
			this.tpCmd.AccessibleName = null;
			resources.ApplyResources(this.tpCmd, "tpCmd");
			this.tpCmd.BackColor = System.Drawing.SystemColors.Window;
			this.tpCmd.BackgroundImage = null;
			this.tpCmd.Controls.Add(this.tvwCmd);
			this.tpCmd.Font = null;
			this.tpCmd.Name = "tpCmd";
			this.tpCmd.UseVisualStyleBackColor = true;
			// 
			// tvwCmd
			// 
			this.tvwCmd.AccessibleDescription = null;
			this.tvwCmd.AccessibleName = null;
			resources.ApplyResources(this.tvwCmd, "tvwCmd");
			this.tvwCmd.BackgroundImage = null;
			this.tvwCmd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvwCmd.Font = null;
			this.tvwCmd.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tvwCmd.HideSelection = false;
			this.tvwCmd.Name = "tvwCmd";
			this.tvwCmd.NodeMouseClickAfter += new MAT.CustomControl.CustomTreeView.OnNodeMouseClickDelegate(this.TreeNodeMouseClickAfter);
			this.tvwCmd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwStdCmd_KeyPress);
			this.tvwCmd.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ClkTvwNd);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "config.png");
			this.imageList1.Images.SetKeyName(1, "sysdata.png");
			this.imageList1.Images.SetKeyName(2, "Command.ico");
			this.imageList1.Images.SetKeyName(3, "_wizard.png");
			// 
			// MatSubMenuGui
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Icon = null;
			this.Name = "MatSubMenuGui";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabNavi.ResumeLayout(false);
			this.tpStandard.ResumeLayout(false);
			this.tpWizard.ResumeLayout(false);
			this.tpSysData.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tpCmd.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabPage tpStandard;
		private System.Windows.Forms.TabPage tpSysData;
		private System.Windows.Forms.TextBox txtSysDatFind;
		private System.Windows.Forms.Button btnSysDatFind;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private MAT.CustomControl.CustomTreeView tvwSysDatCmd;
		private System.Windows.Forms.TabPage tpCmd;
		public System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.TabControl tabNavi;
		private MAT.CustomControl.CustomTreeView tvwStdCmd;
		private MAT.CustomControl.CustomTreeView tvwCmd;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSysExpand;
		private System.Windows.Forms.Button btnSysCollpase;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox ckbSysDatSearchFilter;
		private System.Windows.Forms.ListView lvSysDatSearchResult;
		private System.Windows.Forms.Label lblSysDatSearch;
		private System.Windows.Forms.TabPage tpWizard;
		private MAT.CustomControl.CustomTreeView tvwWizard;
		private System.Windows.Forms.Button btnWizardExpand;
		private System.Windows.Forms.Button btnWizardCollapse;
		private System.Windows.Forms.ImageList imageList1;
	}
}
