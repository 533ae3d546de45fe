/*
 * Builds four navigation trees at construction time: standard, system data, command and wizard.
 * Each is read from an XML file under the application path, and then all four tab pages are
 * removed so that they appear only when ProcMessage asks for them. Clicking a node, or pressing
 * Enter on it, turns the node's Tag into messages sent through ObjMATBase, so InitializeMATPlugin
 * must run before any node is opened. A system data search works in three steps: SysDatSearchStart
 * fills Cmd with screen keys on the UI thread, SysDatFind scans each key's screen file on a worker
 * thread into sl, and SysDatAddList then fills the result list on the UI thread and empties both
 * collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using NORREVO;
using NORREVO.Common;

using MAT.Events;
using MAT.Interface;

namespace MAT.Application
{
	/// <summary>
	/// Description : é»Menuäæ«Ýåëâ°ì(ãÐçÄçÜÉe)
	/// </summary>
	public partial class MatSubMenuGui : System.Windows.Forms.Form, INavi, IMATPluginBase
	{
		/* --- çÄÍÞ --- */
		#region Çü¢é
		// XMLÍÞâ⁄î³Ì¡ëÙÍýÞÉo×
		private const string FILE_NAME_STD = @"\database\standard.xml";
		/// <summary>
		/// Each of these paths is appended to OPProperties.AppFullPath when a tree is loaded;
		/// SearchSystemDataList appends this same relative path to Application.StartupPath instead.
		/// </summary>
		private const string FILE_NAME_SYSDAT = @"\database\systemdata.xml";
		private const string FILE_NAME_CMD = @"\database\command.xml";
		private const string FILE_NAME_WIZARD = @"\database\wizard.xml";

		private ListViewItem preListVi = new ListViewItem();
		/// <summary>
		/// Remembers the last wizard node that opened a page, so that SetSubmenuWizard can step to
		/// the next or previous node. It starts as a detached node with a null Tag, so stepping
		/// does nothing until a wizard page has been opened.
		/// </summary>
		private TreeNode old_wizard_node = new TreeNode();
		#endregion

		#region âûÅpÏÆü[Új
		#region â£ÑÎôÊ
		/// <summary>
		/// Worker thread running SysDatFind; a new search aborts it if it is still alive.
		/// </summary>
		private Thread t;
		/// <summary>
		/// Search keys: a cmdno, optionally followed by an stitle index. For example, cmdno "12"
		/// with stitle index "3" gives "123". The first two characters always name the screen file.
		/// </summary>
		private List<string> Cmd = new List<string>();
		/// <summary>
		/// Copied from the text box by SysDatSearchInit, so that the worker thread matches against
		/// a fixed string rather than reading the control.
		/// </summary>
		private string SearchStr = "";
		/// <summary>
		/// Maps each search key to its matches; SysDatFind fills it and SysDatAddList consumes and
		/// clears it.
		/// </summary>
		private Dictionary<string, SysDatSearchList> sl = new Dictionary<string, SysDatSearchList>();
		/// <summary>
		/// Reset before each child of a screen is scanned. It lets only the first yy or fd subtree
		/// of that child be searched for style numbers 2/12 and 3/13.
		/// </summary>
		private bool IsIndexDataRead;
		/// <summary>
		/// Set by a ctl element and read by a later rng element during the same recursive walk;
		/// fmt, yy, fd and sd reset it.
		/// </summary>
		private string ctrlTyp = string.Empty;
		/// <summary>
		/// Zero-padding width taken from a len element's fix attribute, used to format range
		/// numbers; reset together with ctrlTyp.
		/// </summary>
		private string fixedLength = string.Empty;
		/// <summary>
		/// True only while the children of a col element are being walked; matches found there get
		/// the tag "cell".
		/// </summary>
		private bool fromCol;
		/// <summary>
		/// Result of LoadTree in the constructor, reported back by InitializeMATPlugin.
		/// </summary>
		private bool InitializeStatus;
		/// <summary>
		/// Plugin base given by InitializeMATPlugin; every SendMessage and PostMessage call goes
		/// through it, so it must be set before any node is opened.
		/// </summary>
		private IMATBase ObjMATBase;
		#endregion
		#endregion

		/* --- åóÜé --- */
		#region åóÜé
		public MatSubMenuGui()
		{
			// ÉfÉUÉCÉiÉTÉ|Å[Égé§Åi.NET FrameworkÈÕÇ…é§àÔÅj
			InitializeComponent();
			// ÉÅÉpÅ[ëÛêî
			this.InitializeStatus = LoadTree();
			// Åö2015.10.02 çÏåÏÆuexeã◊Éãuâºèàâ¡
			// ó{éq¢ÜÖÑåãónìIÏÆîöÌæ‿ÿ
			// é{îðë§̉°é¬çÏåÏîIæÊâ∑ã√
			// é{îðë§é¬çÏåÏÊÝâ∑h¢é©ï
			tabNavi.TabPages.Remove(this.tpStandard);
			// The trees are filled but no page is shown until SetTabBtnShow inserts it.
			tabNavi.TabPages.Remove(this.tpWizard);
			tabNavi.TabPages.Remove(this.tpSysData);
			tabNavi.TabPages.Remove(this.tpCmd);
			// Åö2015.10.02 çÏåÏÆuexeã◊Éãuâºèàâ¡
		}
		#endregion

		#region connection tvp[
		/// <summary>
		/// é¬çÏé{îðëºéqïÜé̀Þ`ëΩÛ
		/// </summary>
		/// <param name="tabpage"> ÝâåèÃë‰é̀Þ</param>
		/// <param name="on"> æ´ñÒãfåÞ</param>
		private bool SetTabBtnShow(string tabpage, bool on)
		{
			// é̀Þâõ•°¬
			if (tabpage.Equals("standard"))
			{
				// Returns the page's visibility after the call: true when shown, false when
				// hidden. An unknown name also returns false and changes nothing.
				int idx = tabNavi.TabPages.IndexOf(tpStandard);
				if (on)
				{
					if (idx == -1)
					{
						// Standard is always first, so it is inserted at index 0 without
						// consulting Get_TabPagecount.
						tabNavi.TabPages.Insert(0, tpStandard);
					}
					return true;
				}
				else
				{
					if (idx != -1)
					{
						tabNavi.TabPages.Remove(tpStandard);
					}
					return false;
				}
			}
			// æmôÄâõ•°¬
			else if (tabpage.Equals("systemdata"))
			{
				int idx = tabNavi.TabPages.IndexOf(tpSysData);
				if (on)
				{
					if (idx == -1)
					{
						// Inserts at the position that keeps the fixed order standard, wizard,
						// systemdata, command, counting only the pages currently present.
						int cnt = Get_TabPagecount(tabpage);
						tabNavi.TabPages.Insert(cnt, tpSysData);
					}
					return true;
				}
				else
				{
					if (idx != -1)
					{
						tabNavi.TabPages.Remove(tpSysData);
					}
					return false;
				}
			}
			// måΩêóâõ•°¬
			else if (tabpage.Equals("command"))
			{
				int idx = tabNavi.TabPages.IndexOf(tpCmd);
				if (on)
				{
					if (idx == -1)
					{
						int cnt = Get_TabPagecount(tabpage);
						tabNavi.TabPages.Insert(cnt, tpCmd);
					}
					return true;
				}
				else
				{
					if (idx != -1)
					{
						tabNavi.TabPages.Remove(tpCmd);
					}
					return false;
				}
			}
			// é¬çÏâõ•°¬
			else if (tabpage.Equals("wizard"))
			{
				int idx = tabNavi.TabPages.IndexOf(tpWizard);
				if (on)
				{
					if (idx == -1)
					{
						int cnt = Get_TabPagecount(tabpage);
						tabNavi.TabPages.Insert(cnt, tpWizard);
					}
					return true;
				}
				else
				{
					if (idx != -1)
					{
						tabNavi.TabPages.Remove(tpWizard);
					}
					return false;
				}
			}

			return false;
		}
		/// <summary>
		/// TABÉy[ÉWÇ÷ÇÃóLå¯âª
		/// </summary>
		/// <param name="tp"> TABÉy[ÉWÅiâÊñwdlgÅj</param>
		private void SetTabPageAct(TabPage tp)
		{
			// The page must already be in tabNavi; IndexOf returns -1 for a page that
			// SetTabBtnShow has removed.
			tabNavi.SelectedIndex = tabNavi.TabPages.IndexOf(tp);
		}
		#endregion

		#region evfÅ[È̸
		/// <summary>
		/// evfÅ[È̸ãöÉï
		/// </summary>
		/// <returns>True:É[É, False:èO</returns> 
		public bool LoadTree()
		{
			// Stops at the first file that fails to load, so the trees after it stay empty and the
			// constructor records false.
			if (this.LoadTree_Standard() == false) return false;
			if (this.LoadTree_SystemData() == false) return false;
			if (this.LoadTree_Command() == false) return false;
			if (this.LoadTree_Wizard() == false) return false;

			return true;
		}

		private bool LoadTree_Standard()
		{
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				// A missing or malformed file only makes this method return false; no message is
				// shown here.
				string path = OPProperties.AppFullPath + FILE_NAME_STD;
				xmldoc.Load(path);
			}
			catch (Exception e)
			{
				return false;
			}

			if (xmldoc != null)
			{
				// The first child of each category gives the translated root text, and MakeTreeStd
				// turns the siblings of that child into leaf nodes.
				XmlNodeList nodes_item = xmldoc.SelectNodes("standard/categories/category");
				for (int i = 0; i < nodes_item.Count; i++)
				{
					String s = TranslateItem(nodes_item[i].FirstChild.InnerText);
					TreeNode node = new TreeNode(s);

					MakeTreeStd(nodes_item[i].FirstChild, ref node);
					tvwStdCmd.Nodes.Add(node);
				}

				tvwStdCmd.ExpandAll();
			}
			return true;
		}

		private bool LoadTree_SystemData()
		{
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				string path = OPProperties.AppFullPath + FILE_NAME_SYSDAT;
				xmldoc.Load(path);
			}
			catch (Exception e)
			{
				return false;
			}

			if (xmldoc != null)
			{
				// Each cmds element becomes a root node titled by its first child's trimmed text;
				// MakeTreeSysDat adds its commands.
				XmlNodeList nodes_item = xmldoc.SelectNodes("rmenu/cmds");
				for (int i = 0; i < nodes_item.Count; i++)
				{
					TreeNode node = new TreeNode(nodes_item[i].FirstChild.InnerText.Trim());

					MakeTreeSysDat(nodes_item[i].FirstChild, ref node);
					tvwSysDatCmd.Nodes.Add(node);
				}
			}

			return true;
		}

		private bool LoadTree_Command()
		{
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				string path = OPProperties.AppFullPath + FILE_NAME_CMD;
				xmldoc.Load(path);
			}
			catch (Exception e)
			{
				return false;
			}
			if (xmldoc != null)
			{
				// Each item becomes a single flat node whose Tag is the NodeInfo built by
				// MakeTreeCmd.
				XmlNodeList nodes_item = xmldoc.SelectNodes("command/item");
				for (int i = 0; i < nodes_item.Count; i++)
				{
					String s = TranslateItem(nodes_item[i].FirstChild.InnerText);
					TreeNode node = new TreeNode(s);

					MakeTreeCmd(nodes_item[i].FirstChild, node);
					tvwCmd.Nodes.Add(node);
				}
				// MakeTreeCmd adds no child nodes, so the root lines are hidden for this flat
				// list.
				tvwCmd.ShowRootLines = false;
			}
			return true;
		}
		private bool LoadTree_Wizard()
		{
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				string path = OPProperties.AppFullPath + FILE_NAME_WIZARD;
				xmldoc.Load(path);
			}
			catch (Exception e)
			{
				return false;
			}
			if (xmldoc != null)
			{
				// Each service becomes a root node and each of its subservice elements a child.
				// The child's Tag joins, with commas, the first attribute's name and value of the
				// subservice's first child, then the values of the remaining attributes. For
				// example, attributes dll="A.dll" and cmd="3" give "dll,A.dll,3".
				XmlNodeList nodes_item = xmldoc.SelectNodes("rmenu/service");
				for (int i = 0; i < nodes_item.Count; i++)
				{
					TreeNode node = new TreeNode(nodes_item[i].FirstChild.InnerText.Trim());
					tvwWizard.Nodes.Add(node);
					XmlNodeList nodes_subservice = nodes_item[i].SelectNodes("subservice");
					for (int j = 0; j < nodes_subservice.Count; j++)
					{
						node = new TreeNode(nodes_subservice[j].FirstChild.InnerText.Trim());
						if (nodes_subservice[j].FirstChild.Attributes.Count > 0)
						{
							// Tag starts as null, and concatenating null with a string yields the
							// string alone, so the Tag begins with the attribute name.
							node.Tag = node.Tag + nodes_subservice[j].FirstChild.Attributes[0].Name + "," +
								nodes_subservice[j].FirstChild.Attributes[0].Value;
							for (int k = 1; k < nodes_subservice[j].FirstChild.Attributes.Count; k++)
							{
								node.Tag = node.Tag + "," + nodes_subservice[j].FirstChild.Attributes[k].Value;
							}
						}
						MakeTreeWizard(nodes_subservice[j].FirstChild, ref node);
						// Nodes[i] is the service root added in this same pass, because root nodes
						// are added in loop order.
						tvwWizard.Nodes[i].Nodes.Add(node);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// ÉtÉ@ÉCÉãÉGÉâÅ[ÉÅÉbÉZÅ[ÉWîöÌæÕ
		/// </summary>
		/// <param name="str"></param>
		private void NotifyFileErr(String str)
		{
			// Shows message E001 with str appended in brackets, then sends M_ERR with empty
			// arguments; ObjMATBase must already be set.
			String file_err_message;
			file_err_message = NORREVO.Common.Message.GetMessage("E001");
			MessageBox.Show(this, file_err_message + " [" + str + "]", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			CArgs args = new CArgs();
			SendMessage(UApi.M_ERR, ref args);
		}
		/// <summary>
		/// é¬çÏâõ•ÇåÞã∂âªåãÉï
		/// </summary>
		/// <param name="xnode">XmlNode</param>
		/// <param name="trnode">TreeNode</param>
		public void MakeTreeStd(XmlNode xnode, ref TreeNode trnode)
		{

			// Walks the sibling chain. An item with children is flattened by recursing with the
			// same trnode, so nested items all land directly under the category. A keyword adds a
			// child whose text is translated and whose NodeInfo keeps the untranslated keyword.
			while (xnode != null)
			{
				if (xnode.Name.Equals("item") && xnode.HasChildNodes)
					MakeTreeStd(xnode.FirstChild, ref trnode);
				if (xnode.Name.Equals("keyword"))
				{
					String s = TranslateItem(((XmlElement)xnode).InnerText);
					TreeNode trn_item = trnode.Nodes.Add(s);
					NodeInfo nd = new NodeInfo();
					nd.keyword = ((XmlElement)xnode).InnerText;
					trn_item.Tag = nd;
				}
				if (xnode.Name.Equals("destination"))
				{
					// A destination fills in the NodeInfo of the most recently added child, so
					// each destination must come after its keyword.
					NodeInfo nd = (NodeInfo)trnode.LastNode.Tag;
					nd.destination = ((XmlElement)(xnode)).InnerText;
					trnode.LastNode.Tag = nd;
				}
				xnode = xnode.NextSibling;
			}
		}
		/// <summary>
		/// æmôÄâõ•ÇåÞã∂âªåãÉï
		/// </summary>
		/// <param name="xnode">XmlNode</param>
		/// <param name="argnode">TreeNode</param>
		public void MakeTreeSysDat(XmlNode xnode, ref TreeNode argnode)
		{
			// A cmd element adds a child named by its cmdno. When that cmd has fewer than two
			// child nodes, its Tag is the cmdno and it opens directly. Otherwise it stays untagged
			// and its stitle elements become the tagged, clickable grandchildren.
			while (xnode != null)
			{
				if (xnode.Name.Equals("cmd"))
				{
					TreeNode trn_item = argnode.Nodes.Add(xnode.Attributes["cmdno"].Value);
					if (xnode.HasChildNodes)
					{
						XmlElement ele = (XmlElement)xnode;
						if (ele.ChildNodes.Count < 2)
						{
							trn_item.Tag = xnode.Attributes["cmdno"].Value;
						}
						MakeTreeSysDat(xnode.FirstChild, ref trn_item);
					}
				}
				if (xnode.Name.Equals("title"))
				{
					if (xnode.HasChildNodes)
						argnode.Text = "CM" + xnode.ParentNode.Attributes["cmdno"].Value + " " + xnode.InnerText;
				}
				if (xnode.Name.Equals("stitle"))
				{
					if (xnode.HasChildNodes)
					{
						TreeNode trn_item = argnode.Nodes.Add(xnode.InnerText);
						// The Tag is the parent cmdno followed by the stitle index. For example,
						// "12" and "3" give "123", the same key format that SearchSystemDataList
						// produces.
						trn_item.Tag = xnode.ParentNode.Attributes["cmdno"].Value + xnode.Attributes["index"].Value;
					}
				}
				xnode = xnode.NextSibling;
			}
		}
		/// <summary>
		/// åóÜÈé¬çÏâõ•ÇåÞã∂âªåãÉï
		/// </summary>
		/// <param name="xnode">XmlNode</param>
		/// <param name="trnode">TreeNode</param>
		public void MakeTreeCmd(XmlNode xnode, TreeNode trnode)
		{
			// Adds no children; it only fills the given node's Tag. The keyword creates a new
			// NodeInfo and the destination writes into it, so keyword must come first.
			while (xnode != null)
			{
				if (xnode.Name.Equals("keyword"))
				{
					String s = TranslateItem(((XmlElement)xnode).InnerText);
					NodeInfo nd = new NodeInfo();
					nd.keyword = ((XmlElement)xnode).InnerText;
					trnode.Tag = nd;
				}
				if (xnode.Name.Equals("destination"))
				{
					NodeInfo nd = (NodeInfo)trnode.Tag;
					nd.destination = ((XmlElement)(xnode)).InnerText;
					trnode.Tag = nd;
				}
				xnode = xnode.NextSibling;
			}
		}

		/// <summary>
		/// é¬çÏâõ•ÉNÉäÉbÉNèàóù
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClkTvwNd(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeView tv = (TreeView)sender;
			TreeNode tn = e.Node;
			Rectangle r = tn.Bounds;
			int x = r.X + r.Width;
			int y = r.Y + r.Height;
			// Opens a page only when the click point lies inside the node's text bounds, edges
			// included. For Bounds X=20 and Width=50, clicks at e.X from 20 to 70 qualify, so
			// clicks on the expand glyph or the empty row do not open a page.
			if ((r.X <= e.X && e.X <= x) && (r.Y <= e.Y && e.Y <= y))
			{
				tv.SelectedNode = tn;
				LoadTreeViewPage(tn);
			}
		}
		private void tvwStdCmd_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter opens the selected node, just as a click on its text does.
			if (e.KeyChar.Equals('\r'))
			{
				TreeView tv = (TreeView)sender;
				TreeNode tn = tv.SelectedNode;
				LoadTreeViewPage(tn);
			}
		}

		private void LoadTreeViewPage(TreeNode lvi)
		{
			CArgs args = new CArgs();
			NodeInfo nd = (NodeInfo)lvi.Tag;
			// Nodes without a NodeInfo, such as category headers, open nothing.
			if (nd == null) return;
			// The keywords "trace" and "pamlog" are posted asynchronously with POST_PN instead of
			// switching pages; every other keyword switches to its destination with M_NXT.
			if ("trace".Equals(nd.keyword))
			{
				args.SetInArguments(Cygnus.PAM.TRC_PLG, true);
				PostMessage(UApi.POST_PN, args, null);
				return;
			}
			if ("pamlog".Equals(nd.keyword))
			{
				args.SetInArguments(Cygnus.PAM.PCHK_PLG, true);
				PostMessage(UApi.POST_PN, args, null);
				return;
			}
			args.SetInArguments(nd.destination, true);
			SendMessage(UApi.M_NXT, ref args);
		}
		private void ClkSysDatTvwNd(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeView tv = (TreeView)sender;
			TreeNode tn = e.Node;
			Rectangle r = tn.Bounds;
			int x = r.X + r.Width;
			int y = r.Y + r.Height;
			if ((r.X <= e.X && e.X <= x) && (r.Y <= e.Y && e.Y <= y))
			{
				tv.SelectedNode = tn;
				// Untagged nodes pass null, which LoadSysDatPage ignores.
				LoadSysDatPage((string)tn.Tag);
			}
		}
		private void tvwSysDatCmd_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('\r'))
			{
				TreeView tv = (TreeView)sender;
				TreeNode tn = tv.SelectedNode;
				LoadSysDatPage((string)tn.Tag);
			}
		}
		private void LoadSysDatPage(string _tag)
		{
			try
			{
				// Tags shorter than two characters are rejected, so the width-2 format below
				// leaves accepted keys unchanged.
				if (!string.IsNullOrEmpty(_tag) && _tag.Length > 1)
				{
					string cmd = string.Format("{0,2}", _tag);
					CArgs args = new CArgs();
					// First switches to the SystemData.dll page, then sends it the key so that it
					// shows that command's screen; any exception is discarded.
					args.SetInArguments("SystemData.dll", true);
					SendMessage(UApi.M_NXT, ref args);
					args.SetInArguments("SystemData.dll", cmd);
					SendMessage(UApi.MSG_PC_COMMAND, ref args);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// X[^XoÀÃüÉN
		/// </summary>
		private void SendStsMessage(string message)
		{
			// Sends the text to the status bar through M_STB_V2.
			CArgs args = new CArgs();
			args.SetInArguments(message);
			SendMessage(UApi.M_STB_V2, ref args);
		}

		private string TranslateItem(string keyword)
		{
			string value;
			ResourceManager rm = Properties.Resources.ResourceManager;
			// Uses keyword as a resource name; a missing or empty resource falls back to the
			// keyword itself, so untranslated XML text still shows.
			value = rm.GetString(keyword);
			if (string.IsNullOrEmpty(value))
			{
				value = keyword;
			}
			return value;
		}

		#endregion

		#region ÉCÉxÉìÉgîö¿¶
		//================================================================
		// æmôÄâõ•™åÛîFÃÑÏ‰ﬂ
		//================================================================
		private void btnSysExpand_Click(object sender, EventArgs e)
		{
			// BeginUpdate and EndUpdate suppress repainting while every node changes state.
			tvwSysDatCmd.BeginUpdate();
			tvwSysDatCmd.ExpandAll();
			tvwSysDatCmd.EndUpdate();
		}
		private void btnSysCollpase_Click(object sender, EventArgs e)
		{
			tvwSysDatCmd.BeginUpdate();
			tvwSysDatCmd.CollapseAll();
			tvwSysDatCmd.EndUpdate();
		}
		private void btnSysDatFind_Click(object sender, EventArgs e)
		{
			SysDatSearchStart();
		}
		private void lvSysDatSearchResult_Click(object sender, EventArgs e)
		{
			try
			{
				// The focused item's Tag is a SysDatSearchItem. When no item is focused, the
				// exception is discarded and nothing opens.
				var tag = lvSysDatSearchResult.Items[lvSysDatSearchResult.FocusedItem.Index].Tag;
				SysDatSearchPage(tag);
			}
			catch
			{
			}
		}
		private void lvSysDatSearchResult_MouseUp(object sender, MouseEventArgs e)
		{
			if (lvSysDatSearchResult.SelectedItems.Count > 0)
			{
				Rectangle lvir = lvSysDatSearchResult.SelectedItems[0].Bounds;
				int llox = lvir.X;
				int lurx = lvir.X + lvir.Width;

				int lory = lvir.Y;
				int lury = lvir.Y + lvir.Height;
			}
		}
		private void txtSysDatFind_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('\r'))
			{
				SysDatSearchStart();
				// Marking the key as handled keeps the Enter character from reaching the text box
				// after the search starts.
				e.Handled = true;
			}
		}

		//================================================================
		// é¬çÏâõ•™åÛîFÃÑÏ‰ﬂ
		//================================================================
		private void TreeNodeMouseClickAfter(object sender)
		{
			CArgs args = new CArgs();
			// Every tree in the designer is wired to this handler, so any node click asks the base
			// to resize the layout through M_RSIZE.
			SendMessage(UApi.M_RSIZE, ref args);
		}
		private void tvwWizard_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeView tv = (TreeView)sender;
			TreeNode tn = e.Node;
			Rectangle r = tn.Bounds;
			int x = r.X + r.Width;
			int y = r.Y + r.Height;
			// Uses the same text-bounds test as ClkTvwNd before opening the node's wizard page.
			if ((r.X <= e.X && e.X <= x) && (r.Y <= e.Y && e.Y <= y))
			{
				tv.SelectedNode = tn;
				LoadWizardPage((string)tn.Tag);
			}
		}
		private void tvwWizard_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('\r'))
			{
				TreeView tv = (TreeView)sender;
				TreeNode tn = tv.SelectedNode;
				LoadWizardPage((string)tn.Tag);
			}
		}
		private void SetSubmenuWizard(string set)
		{
			// Does nothing until LoadWizardPage has remembered a tagged node.
			if (old_wizard_node == null || old_wizard_node.Tag == null)
				return;
			// When the user has since selected some other node, selection first returns to the
			// remembered node, so the step is taken from the last opened page.
			if(tvwWizard.SelectedNode == null || tvwWizard.SelectedNode.Tag == null || tvwWizard.SelectedNode.Tag.ToString() != old_wizard_node.Tag.ToString())
				tvwWizard.SelectedNode = old_wizard_node;
			switch (set)
			{
				// "1" moves to the next sibling and "-1" to the previous one; only the selection
				// moves and no page is opened. Past either end the result is null, so later steps
				// return early until another page opens.
				case "1":
					tvwWizard.SelectedNode = tvwWizard.SelectedNode.NextNode;
					old_wizard_node = tvwWizard.SelectedNode;
					break;
				case "-1":
					tvwWizard.SelectedNode = tvwWizard.SelectedNode.PrevNode;
					old_wizard_node = tvwWizard.SelectedNode;
					break;
				default:
					break;
			}
		}
		private void btnWizardExpand_Click(object sender, EventArgs e)
		{
			tvwWizard.BeginUpdate();
			tvwWizard.ExpandAll();
			tvwWizard.EndUpdate();
		}
		private void btnWizardCollapse_Click(object sender, EventArgs e)
		{
			tvwWizard.BeginUpdate();
			tvwWizard.CollapseAll();
			tvwWizard.EndUpdate();
		}
		public void MakeTreeWizard(XmlNode xnode, ref TreeNode argnode)
		{
			while (xnode != null)
			{
				// A page with children is flattened by recursing with the same argnode.
				if (xnode.Name.Equals("page") && xnode.HasChildNodes)
				{
					MakeTreeWizard(xnode.FirstChild, ref argnode);
				}
				if (xnode.Name.Equals("title"))
				{
					if (xnode.HasChildNodes)
					{
						TreeNode trn = argnode.Nodes.Add(xnode.InnerText);
						XmlNode xn = xnode.ParentNode.ParentNode;
						XmlNodeList xl = xn.ChildNodes;
						// The Tag is the text of the second child of the title's grandparent, a
						// comma, then the parent's index attribute. For example, "W1" and index
						// "2" give "W1,2", which LoadWizardPage sends to Wizard.dll.
						trn.Tag = trn.Tag + xl.Item(1).InnerText + ",";
						//index
						trn.Tag = trn.Tag + (xnode.ParentNode.Attributes["index"].Value);
					}
				}
				xnode = xnode.NextSibling;
			}
		}
		private int Get_TabPagecount(string tp)
		{
			// Returns the fixed rank of the page minus one for each earlier page that is currently
			// absent. For example, command has rank 3; with wizard absent it gives 2. Unknown
			// names give 0.
			int ret = 0;
			switch (tp)
			{
				case "standard":
					ret = 0;
					break;
				case "wizard":
					ret = 1;
					if (tabNavi.TabPages.IndexOf(tpStandard) == -1)
						ret -= 1;
					break;
				case "systemdata":
					ret = 2;
					if (tabNavi.TabPages.IndexOf(tpStandard) == -1)
						ret -= 1;
					if (tabNavi.TabPages.IndexOf(tpWizard) == -1)
						ret -= 1;
					break;
				case "command":
					ret = 3;
					if (tabNavi.TabPages.IndexOf(tpStandard) == -1)
						ret -= 1;
					if (tabNavi.TabPages.IndexOf(tpWizard) == -1)
						ret -= 1;
					if (tabNavi.TabPages.IndexOf(tpSysData) == -1)
						ret -= 1;
					break;
			}
			return ret;
		}

		private void LoadWizardPage(string _tag)
		{
			try
			{
				// Null, empty or one-character tags are ignored, and any exception, such as a tag
				// with too few parts, is discarded.
				if (!string.IsNullOrEmpty(_tag) && _tag.Length > 1)
				{
					string[] tags = _tag.Split(',');
					CArgs args = new CArgs();
					// A "dll" tag switches to the DLL named in the second part and, when a third
					// part exists, sends that part as a command.
					if (tags[0].Equals("dll"))
					{
						args.SetInArguments(tags[1], true);
						SendMessage(UApi.M_NXT, ref args);
						if (tags.Length > 2)
						{
							args.SetInArguments(tags[1], tags[2]);
							SendMessage(UApi.MSG_PC_COMMAND, ref args);
						}
					}
					else
					{
						// Any other tag opens Wizard.dll with the two parts. The node is
						// remembered for stepping unless the page answers 9 in Out[0].
						args.SetInArguments("Wizard.dll", true);
						SendMessage(UApi.M_NXT, ref args);
						args.SetInArguments("Wizard.dll", tags[0], tags[1]);
						SendMessage(UApi.MSG_PC_COMMAND, ref args);
						if ((int)args.Out[0] != 9)
							old_wizard_node = tvwWizard.SelectedNode;
					}
				}
			}
			catch
			{
			}
		}

		#endregion

		private void tvwSysDatCmd_AfterSelect(object sender, TreeViewEventArgs e)
		{

		}

		#region ÉpÅ[ÉcåüçıÔ⁄åä
		private void SysDatSearchInit()
		{
			// Takes a snapshot of the search text and empties all state left by a previous search.
			SearchStr = txtSysDatFind.Text;
			Cmd.Clear();
			lvSysDatSearchResult.Items.Clear();
			sl.Clear();
		}
		private void SysDatSearchPage(Object _tag)
		{
			if (_tag != null)
			{
				try
				{
					SysDatSearchItem sdi = (SysDatSearchItem)_tag;
					// Header rows carry only the command key, with empty control key and position.
					// A Tag that is not a SysDatSearchItem is discarded by the catch.
					if (sdi.Cmd.Length > 1)
					{
						string cmd = string.Format("{0,2}", sdi.Cmd);
						CArgs args = new CArgs();
						args.SetInArguments("SystemData.dll", true);
						SendMessage(UApi.M_NXT, ref args);
						args.SetInArguments("SystemData.dll", cmd);
						SendMessage(UApi.MSG_PC_COMMAND, ref args);
						// After opening the screen, sends the match's control key and position so
						// that SystemData.dll can go to the matched field.
						args.SetInArguments("SystemData.dll", sdi.CtlKey, sdi.Pos);
						SendMessage(UApi.MSG_PC_SYSDATA_START, ref args);
					}
				}
				catch
				{
				}
			}
		}
		private void SysDatSearchCallBack()
		{
			try
			{
				// May be reached from the worker thread; Invoke runs SysDatAddList on the list's
				// thread and waits for it to finish.
				if (lvSysDatSearchResult.InvokeRequired)
				{

					lvSysDatSearchResult.Invoke(new MethodInvoker(SysDatAddList));
				}
				else
				{
					SysDatAddList();
				}
			}
			catch
			{
			}
			finally
			{
				// Re-enables the search controls even when filling the list failed.
				SetSysDatWaitStyle(false);
			}
		}
		private void SysDatAddList()
		{
			var fwcmd = "";
			long i = 0;
			try
			{
				lvSysDatSearchResult.BeginUpdate();
				lvSysDatSearchResult.Items.Clear();
				// Keeps the order of Cmd. A header "CM" plus the two-character prefix is added
				// whenever that prefix changes, so keys "121" and "122" share one "CM12" header.
				foreach (var cmd in Cmd)
				{
					if (sl.ContainsKey(cmd))
					{
						SysDatSearchList sdiOs = sl[cmd];
						if (sdiOs.Item.Length > 0)
						{
							if (fwcmd != cmd.Substring(0, 2))
							{
								ListViewItem lvit = lvSysDatSearchResult.Items.Add("CM" + cmd.Substring(0, 2));
								lvit.Tag = new SysDatSearchItem(cmd, "", "", "");
								fwcmd = cmd.Substring(0, 2);
							}
							foreach (SysDatSearchItem sdi in sdiOs.Item)
							{
								// Stores the full key so that clicking the row opens the matching
								// screen.
								sdi.Cmd = cmd;
								ListViewItem lvi = lvSysDatSearchResult.Items.Add("  " + sdi.Lng);
								lvi.Tag = sdi;
								// Counts match rows only; headers are not counted in the label.
								i++;
							}
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				columnHeader1.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
				lvSysDatSearchResult.EndUpdate();
				// The label shows the count and the translated "items"; sl and Cmd are then
				// emptied for the next search.
				SetProperty(lblSysDatSearch, "Text", i + " " + TranslateItem("items"));
				sl.Clear();
				Cmd.Clear();
			}
		}
		private void SysDatSearchStart()
		{
			// Disables the panel first; SysDatSearchCallBack enables it again.
			SetSysDatWaitStyle(true);
			if (t != null && t.IsAlive)
			{
				t.Abort();
			}

			SysDatSearchInit();
			// Builds the key list synchronously. Empty search text or a load failure leaves Cmd
			// empty, and the direct callback then shows "0 items".
			SearchSystemDataList();
			if (Cmd.Count > 0)
			{
				lblSysDatSearch.Text = TranslateItem("searching");
				// From here the worker reads Cmd and writes sl, and the UI thread leaves both
				// alone until the callback.
				t = new Thread(new ThreadStart(SysDatFind));
				t.Start();
			}
			else
			{
				SysDatSearchCallBack();
			}
		}
		private void SearchSystemDataList()
		{
			if (txtSysDatFind.Text.Length == 0)
			{
				return;
			}
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				xmldoc.Load(System.Windows.Forms.Application.StartupPath + FILE_NAME_SYSDAT);

				if (xmldoc != null)
				{
					XmlNodeList cmds = xmldoc.SelectNodes("rmenu/cmds/cmd");
					// A cmd with stitle children gives one key per stitle, cmdno plus index. A cmd
					// with other children gives the bare cmdno. A childless cmd gives no key.
					for (int i = 0; i < cmds.Count; i++)
					{
						var cmd = cmds[i].Attributes["cmdno"].Value;
						if (cmds[i].HasChildNodes)
						{
							XmlNodeList stitles = cmds[i].SelectNodes("stitle");
							if (stitles.Count == 0)
							{
								Cmd.Add(cmd);
							}
							else
							{
								for (int k = 0; k < stitles.Count; k++)
								{
									XmlElement ele = (XmlElement)stitles[k];
									var att = ele.GetAttribute("index");
									Cmd.Add(cmd + att);

								}

							}
						}
					}
				}
			}
			catch
			{
				// Any failure drops all keys, so the search finishes with no results.
				Cmd.Clear();
			}
		}
		public void SysDatFind()
		{
			int i = 0;
			int rc = 0;
			try
			{
				for (int j = 0; j < Cmd.Count; j++)
				{
					if (Cmd[j].Length > 0)
					{
						i = j;
						SysDatSearchList l = new SysDatSearchList();
						// A duplicate key makes Dictionary.Add throw, which ends the whole scan
						// through the catch below.
						sl.Add(Cmd[j], l);
						rc = SysDatSearchScreen(Cmd[j], l);
					}
				}
			}
			catch
			{
				// On failure the controls are re-enabled and the label shows the translated
				// "error00"; the callback is then skipped and the list keeps its cleared state.
				SetSysDatWaitStyle(false);
				SetProperty(lblSysDatSearch, "Text", TranslateItem("error00"));
				rc = -1;
				Console.WriteLine("i =" + i.ToString());
			}
			if (rc != -1)
			{
				SysDatSearchCallBack();
			}
		}

		private int SysDatSearchScreen(string Key, SysDatSearchList argSl)
		{
			var xmlnode = (XmlNode)null;
			var sno = string.Empty;
			// The first two characters select the file, for example key "123" loads CM12.xml, and
			// the rcmd element whose info equals "12".
			var cmdfw = Key.Substring(0, 2);
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.Load(System.Windows.Forms.Application.StartupPath + "\\database\\CM" + cmdfw + ".xml");
			XmlNode xmlnd = xmldoc.SelectSingleNode("//rcmd[info= '" + cmdfw + "']");
			// The rest of the key, "3" in that example, selects the style with index 3; a bare
			// two-character key takes the first style.
			if (Key.Length > 2)
			{
				var index = Key.Substring(2, Key.Length - 2);
				xmlnode = xmlnd.SelectSingleNode("cmd/screen/style[@index=" + index + "]");
				sno = ((XmlElement)xmlnode).GetAttribute("sno");
			}
			else
			{

				xmlnode = xmlnd.SelectSingleNode("cmd/screen/style");
				sno = ((XmlElement)xmlnode).GetAttribute("sno");
			}

			if (xmlnode.Name != "style")
				return -1;
			// Every sibling of the chosen style under its screen element is scanned, each with
			// IsIndexDataRead reset.
			for (int i=0;i < xmlnode.ParentNode.ChildNodes.Count;i++)
			{
				IsIndexDataRead = false;
				SysDatSearchTag(argSl,xmlnode.ParentNode.ChildNodes[i].FirstChild, "", sno);
			}
				
			return 0;
		}
		private void SysDatSearchTag(SysDatSearchList argSl, XmlNode xnode, string argKey, string styleNo)
		{
			string lng = "";
			string lpos = "";
			string ltag = "";
			// The position is inherited from the caller; a col or ctl element replaces it for its
			// own subtree and for the siblings after it in this call.
			lpos = argKey;
			while (xnode != null)
			{
				lng = "";
				// Only element nodes enter the switch; text and comment nodes are just stepped
				// over.
				if (xnode.GetType().ToString().IndexOf("XmlElement") >= 0)
				{
					// With the filter box unchecked, only stitle texts are collected; checking it
					// searches every label, caption and range value.
					if (!this.ckbSysDatSearchFilter.Checked)
					{
						if ("stitle".Equals(xnode.Name))
						{
							ltag = "stitle";
							lng = xnode.InnerText;
						}
					}
					else
					{
						switch (xnode.Name)
						{
							case "fmt":
								ctrlTyp = string.Empty;
								fixedLength = string.Empty;
								// Only a fmt inside mix is descended.
								if (xnode.ParentNode.Name == "mix" && xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								break;
							case "subctl":
								ltag = "0";
								// The pos attribute becomes the tag stored as the match's Pos.
								ltag = ((XmlElement)xnode).GetAttribute("pos");
								lng = xnode.InnerText;
								break;
							case "func":
								ltag = "func";
								lng = xnode.InnerText;
								break;
							case "stitle":
								ltag = "stitle";
								lng = xnode.InnerText;
								break;
							case "lng":
								// Inside a col the tag is "cell"; otherwise ltag keeps whatever an
								// earlier sibling in this call set.
								if (fromCol)
									ltag = "cell";
								lng = xnode.InnerText;
								break;
							case "rng":

								break;
							case "col":
								lpos = ((XmlElement)xnode).GetAttribute("key");
								// A non-empty cap attribute is matched as the column's own text.
								if (((XmlElement)xnode).GetAttribute("cap") != "")
								{
									lng = ((XmlElement)xnode).GetAttribute("cap");
								}
								fromCol = true;
								if (xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								fromCol = false;
								break;
							case "ctl":
								lpos = ((XmlElement)xnode).GetAttribute("key");
								ctrlTyp = ((XmlElement)xnode).GetAttribute("ctype");
								if (xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								break;
							case "style ":
								if (xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								break;
							case "yy":
								ctrlTyp = string.Empty;
								fixedLength = string.Empty;
								// For style numbers 2 or 12, only the first yy subtree is read per
								// screen child; the flag is shared with fd, so whichever comes
								// first wins.
								if (styleNo.Equals("2") || styleNo.Equals("12"))
								{
									if (IsIndexDataRead == false)
									{
										IsIndexDataRead = true;
										if (xnode.HasChildNodes)
										{
											SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
										}
									}
								}
								else
								{
									if (xnode.HasChildNodes)
									{
										SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
									}
								}
								break;
							case "fd":
								ctrlTyp = string.Empty;
								fixedLength = string.Empty;
								if (styleNo.Equals("3") || styleNo.Equals("13"))
								{
									if (IsIndexDataRead == false)
									{
										IsIndexDataRead = true;
										if (xnode.HasChildNodes)
										{
											SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
										}
									}
								}
								else
								{
									if (xnode.HasChildNodes)
									{
										SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
									}
								}
								break;
							case "sd":
								ctrlTyp = string.Empty;
								fixedLength = string.Empty;
								if (xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								break;
							case "len":
								// Sets the zero-padding width for the range numbers of a later
								// rng.
								fixedLength = ((XmlElement)xnode).GetAttribute("fix");
								break;
							case "val":

								break;
							case "def":

								break;
							case "img":

								break;
							case "cmd":
							case "tbl":
							case "mix":
							case "case":
							// Container elements and any unlisted name are descended without
							// collecting text.
							default:

								if (xnode.HasChildNodes)
								{
									SysDatSearchTag(argSl, xnode.FirstChild, lpos, styleNo);
								}
								break;
						}
					}
				}
				if (lng.Length != 0)
				{
					if (SysDatStringIsMatch(lng))
					{
						// Matches are stored as text, control key and tag; the tag becomes the
						// item's Pos.
						argSl.Add(lng, lpos, ltag);
					}
				}
				if (xnode.Name.Equals("rng"))
				{
					// 2015.11.26 Åöíl X7300 Ãîâå èΩâfÇÊÇÍÇ»ÇÔà‚É
					if (ctrlTyp.Equals("2") || ctrlTyp.Equals("9") || ctrlTyp.Equals("7"))
					{
						var dmin = ((XmlElement)xnode).GetAttribute("dmin");
						var dmax = ((XmlElement)xnode).GetAttribute("dmax");
						if (fromCol)
							ltag = "cell";
						var min = int.Parse(dmin);
						var max = int.Parse(dmax);
						for (var j = min; j <= max; j++)
						{
							if (SysDatStringIsMatch(j.ToString("d" + fixedLength)))
							{
								argSl.Add(j.ToString("d" + fixedLength), lpos, ltag);
							}
						}

					}
				}
				xnode = xnode.NextSibling;
			}
		}
		private bool SysDatStringIsMatch(string actual)
		{
			// The search text is escaped, so it matches as a literal, case-insensitive substring;
			// "a.b" matches only a real dot.
			return Regex.IsMatch(actual, Regex.Escape(SearchStr), RegexOptions.IgnoreCase);
		}

		private void SetSysDatWaitStyle(bool onoff)
		{
			// Goes through SetProperty so it can run on the worker thread. A failed set writes
			// "error00" into the label.
			if (!SetProperty(panel3, "UseWaitCursor", onoff))
			{
				SetProperty(lblSysDatSearch, "Text", TranslateItem("error00"));
			}
			foreach (Control c in panel3.Controls)
			{
				// Every control in the panel except the status label is disabled while waiting and
				// enabled afterwards.
				if (!lblSysDatSearch.Name.Equals(c.Name))
				{
					if (!SetProperty(c, "Enabled", !onoff))
					{
						SetProperty(lblSysDatSearch, "Text", TranslateItem("error00"));
					}
				}
			}
		}

		private class SysDatSearchList
		{
			/// <summary>
			/// Matches for one search key; Item returns a new array on each read.
			/// </summary>
			private List<SysDatSearchItem> _item = new List<SysDatSearchItem>();

			public SysDatSearchList()
			{

			}
			public void Add(string lng, string key, string pos)
			{
				SysDatSearchItem sdi = null;
				try
				{
					// The key is stored as CtlKey and pos as Pos; Cmd stays empty until
					// SysDatAddList assigns the full key.
					sdi = new SysDatSearchItem("", lng, key, pos);
					_item.Add(sdi);
				}
				catch
				{

				}
				finally
				{
					sdi = null;
				}
			}
			public void Clear()
			{
				_item.Clear();
			}
			public SysDatSearchItem[] Item
			{
				get
				{
					return _item.ToArray();
				}
			}
		}
		private class SysDatSearchItem
		{
			private string _lng = string.Empty;
			private string _ctlkey = string.Empty;
			private string _pos = string.Empty;
			private string _cmd = string.Empty;

			public SysDatSearchItem()
			{
			}
			public SysDatSearchItem(string cmd, string lng, string key, string pos)
			{
				// Note the argument order: key goes to CtlKey and pos to Pos.
				this.Cmd = cmd;
				this.Lng = lng;
				this.Pos = pos;
				this._ctlkey = key;
			}

			public string Pos
			{
				get { return _pos; }
				set { _pos = value; }
			}
			public string Cmd
			{
				get { return _cmd; }
				set { _cmd = value; }
			}
			public string Lng
			{
				get { return _lng; }
				set { _lng = value; }
			}
			public string CtlKey
			{
				get { return _ctlkey; }
				set { _ctlkey = value; }
			}
		}

		#endregion

		#region MAT.Interface.IMATPluginBase åæñæ

		private bool InitializeMATPlugin(IMATBase Base)
		{
			// Stores the plugin base and reports whether all four trees loaded in the constructor.
			this.ObjMATBase = Base;
			return InitializeStatus;
		}

		#endregion

		#region MATplugin âÒñÕ
		private void SendMessage(int message, ref CArgs args)
		{
			// Synchronous; the receiver may write results into args, as LoadWizardPage reads from
			// Out[0].
			ObjMATBase.SendMessage(message, ref args);
		}
		private void PostMessage(int message, CArgs args, CallBack callBack)
		{
			// Asynchronous; callBack may be null, as LoadTreeViewPage passes.
			ObjMATBase.PostMessage(message, args, callBack);
		}
		#endregion

		#region â£ÑÎôÊ
		/// <summary>
		/// ∏Øπ∞π§ØÃ‡ÇÃÇÊÇ§Ç»åòÔ⁄î≈
		/// </summary>
		/// <param name="c">åòÔ⁄éqÃﬁÇº„Ë</param>
		/// <param name="obj">åòÔ⁄è¨ÕﬁÇ∞</param>
		/// <returns>True:π≤Ω›π∞Ãﬁ(Æ≤¬›∞¿∞°)</returns>
		private bool AddToControl(Control c, Control obj)
		{
			bool bl = true;
			// From another thread, the add runs on c's thread and its exceptions are discarded; on
			// the owning thread exceptions propagate. It always returns true.
			if (c.InvokeRequired)
			{
				c.Invoke(new MethodInvoker(delegate()
				{
					try
					{
						c.Controls.Add(obj);
					}
					catch
					{

					}
				}
				));
			}
			else
			{
				c.Controls.Add(obj);
			}
			return bl;
		}
		/// <summary>
		/// ∏Øπ∞¿›æ›Ãﬁº™›ÇñÛîF
		/// </summary>
		/// <param name="obj">ÇçÏê¨Ç≥ÇÍÇΩÉCÉìÉXÉ^ÉìÉX</param>
		/// <param name="name">ÉÅÉ\ÉbÉhñº</param>
		/// <param name="args">ÉÅÉ\ÉbÉhà¯êî</param>
		private void ExecMethod(Object obj, string name, params Object[] args)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new MethodInvoker(delegate()
					{
						// Calls a method by name through reflection, public or not, on this form's
						// thread; any failure is discarded.
						obj.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, obj, args);
					}));
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					obj.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, obj, args);
				}
				catch
				{

				}
			}
		}
		/// <summary>
		/// ∏Øπ∞¿›æ›Ãﬁº™›Ç…ílÇê›íË
		/// </summary>
		/// <param name="obj">ÇçÏê¨Ç≥ÇÍÇΩÉCÉìÉXÉ^ÉìÉX</param>
		/// <param name="name">ÉvÉçÉpÉeÉBñº</param>
		/// <param name="args">ÉvÉçÉpÉeÉBílÅiê›íËíl</param>
		/// <returns>True:∏Øπ∞π§Ø(Æ≤°˛∞ƒ)</returns>
		private bool SetProperty(Object obj, string name, params Object[] args)
		{
			bool bl = false;
			// obj must be a Control. It returns true only when the named property, public or not,
			// was set without an exception, for example SetProperty(lblSysDatSearch, "Text", "5
			// items").
			if (((Control)obj).InvokeRequired)
			{
				try
				{
					Control c = (Control)obj;
					c.Invoke(new MethodInvoker(delegate()
					{
						obj.GetType().InvokeMember(name, BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, obj, args);
					}));
					bl = true;
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					obj.GetType().InvokeMember(name, BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, obj, args);
					bl = true;
				}
				catch
				{

				}
			}
			return bl;
		}

		private void InitComponent()
		{
			// Runs the designer setup on this form's thread, discarding any exception.
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new MethodInvoker(delegate()
					{
						this.InitializeComponent();
					}));
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					this.InitializeComponent();
				}
				catch
				{

				}
			}
		}
		/// <summary>
		/// ∏≤œ∏Ø›plugin¨∞◊∞
		/// </summary>
		/// <param name="message">÷∏Ω ◊∞ƒﬁØ∏</param>
		/// <param name="args">≥“¿›ﬁØ≤</param>
		public void ProcMessage(Navi message, ref CArgs args)
		{
			switch (message)
			{
				case Navi.M_SGM_TAB:
					// In[0] is a page name ("standard", "wizard", "systemdata" or "command") and
					// In[1] the show flag; the resulting visibility is returned in the out
					// arguments.
					args.SetOutArguments(SetTabBtnShow((string)args.In[0], (bool)args.In[1]));
					break;
				case Navi.M_STD_ACT:
					SetTabPageAct(tpStandard);
					break;
				case Navi.M_SYS_ACT:
					SetTabPageAct(tpSysData);
					break;
				case Navi.M_OP2_ACT:
					SetTabPageAct(tpCmd);
					break;
				case Navi.M_WZD_ACT:
					SetTabPageAct(tpWizard);
					break;
				case Navi.MSG_PC_WIZARD_MENU:
					break;
				case Navi.MSG_PC_COMMAND_FIND:
					break;
				case Navi.MSG_PC_SYSDAT_SELECTED:
					// In[1] carries "1" or "-1" to step the wizard selection; the other listed
					// messages are accepted and ignored.
					SetSubmenuWizard((string)args.In[1]);
					break;
				case Navi.MSG_PC_SYSDAT_FIND:
					break;
				default:
					break;
			}

		}
		#endregion
	}
}
