/*
 * Builds the fixed layout: navigation panel, splitter, the custom tab control listing open plugin
 * forms, two spacer panels and the tab icon list. It also makes the form an MDI container with key
 * preview and wires the load, shown, closing, key and tab events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MAT.CustomControl;

namespace MATApp
{
	partial class MATBase
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should beDisposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MATBase));
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.NaviPanel = new System.Windows.Forms.Panel();
			this.imlTabImageList = new System.Windows.Forms.ImageList(this.components);
			this.pnlMagicHorizone = new System.Windows.Forms.Panel();
			this.pnlMagicVertical = new System.Windows.Forms.Panel();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.MdiManageTab = new CustomTabControl();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.helpProvider1.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			// 
			// NaviPanel
			// 
			this.NaviPanel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.NaviPanel, "NaviPanel");
			this.NaviPanel.Name = "NaviPanel";
			this.helpProvider1.SetShowHelp(this.NaviPanel, ((bool)(resources.GetObject("NaviPanel.ShowHelp"))));
			// 
			// imlTabImageList
			// 
			this.imlTabImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imlTabImageList, "imlTabImageList");
			this.imlTabImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlMagicHorizone
			// 
			this.pnlMagicHorizone.BackColor = System.Drawing.SystemColors.AppWorkspace;
			resources.ApplyResources(this.pnlMagicHorizone, "pnlMagicHorizone");
			this.pnlMagicHorizone.Name = "pnlMagicHorizone";
			this.helpProvider1.SetShowHelp(this.pnlMagicHorizone, ((bool)(resources.GetObject("pnlMagicHorizone.ShowHelp"))));
			// 
			// pnlMagicVertical
			// 
			this.pnlMagicVertical.BackColor = System.Drawing.SystemColors.AppWorkspace;
			resources.ApplyResources(this.pnlMagicVertical, "pnlMagicVertical");
			this.pnlMagicVertical.Name = "pnlMagicVertical";
			this.helpProvider1.SetShowHelp(this.pnlMagicVertical, ((bool)(resources.GetObject("pnlMagicVertical.ShowHelp"))));
			// 
			// MdiManageTab
			// 
			resources.ApplyResources(this.MdiManageTab, "MdiManageTab");
			this.MdiManageTab.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.MdiManageTab.ImageList = this.imlTabImageList;
			this.MdiManageTab.Name = "MdiManageTab";
			this.MdiManageTab.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.MdiManageTab, ((bool)(resources.GetObject("MdiManageTab.ShowHelp"))));
			this.MdiManageTab.TabStop = false;
			this.MdiManageTab.CloseButtonClick += new System.EventHandler(this.OnClickCloseTab);
			this.MdiManageTab.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpTab);
			// 
			// MATBase
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMagicVertical);
			this.Controls.Add(this.pnlMagicHorizone);
			this.Controls.Add(this.MdiManageTab);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.NaviPanel);
			this.DoubleBuffered = true;
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "MATBase";
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.MATBase_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MATBase_FormClosed);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MATBase_KeyUp);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MATBase_FormClosing);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Each page's Tag holds its Module&lt;IPlugin&gt;, and the control's own Tag holds the
		/// Name of the form last sent a focus event.
		/// </summary>
		private MAT.CustomControl.CustomTabControl MdiManageTab;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel NaviPanel;
		private System.Windows.Forms.ImageList imlTabImageList;
		private System.Windows.Forms.Panel pnlMagicHorizone;
		private System.Windows.Forms.Panel pnlMagicVertical;
		private HelpProvider helpProvider1;
	}
}
