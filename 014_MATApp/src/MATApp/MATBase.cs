/*
 * Routes integer messages to the menu, navigation, status, toolbar, PBX and plugin modules by
 * testing category bits, and hosts plugins as tabbed MDI children. SendMessage handles a message
 * on the caller's thread. PostMessage handles it on a thread-pool thread and stores its callback
 * under a generated id until CallBackMessage brings back args with that id. Every open plugin form
 * has a TabPage whose Tag holds its Module<IPlugin>, and tab clicks, the close menu and close
 * messages all work through ActiveChildForm and Module.Close. The constructors call
 * InitializeBaseApplication after InitializeComponent, because it binds the loaded modules' strips
 * and panels into controls that already exist and then runs logon. OnLoad restores the window
 * bounds and starts the PBX side, and FormClosing lets each bar veto before it stops that side and
 * saves the bounds.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using MAT.Interface;
using MAT.Events;
using MAT.CustomControl;
using System.IO;
using MAT.Application;

namespace MATApp
{
	public partial class MATBase:Form, IMATBase, IMATPluginBase
	{
		/// <summary>
		/// When false, AddTab closes the first open tab before adding a new one, so at most one
		/// plugin tab stays open; InitializeBaseApplication also copies it into
		/// MdiManageTab.Visible once.
		/// </summary>
		private bool mdiChildTabVisibleState = true;
		/// <summary>
		/// Lets the Bind* methods read a named instance field, public or not, from a module object;
		/// with GetField, InvokeMember returns the field's value.
		/// </summary>
		private BindingFlags PluginModuleBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField;

		/// <summary>
		/// Runs PostMessageThread on a pool thread; the callback travels separately through
		/// _ServerManager, keyed by args.CallBackId.
		/// </summary>
		private delegate void PostMessageDelegate(int message, CArgs args, CallBack callBack);
		/// <summary>
		/// Replaced on every PostMessage; ThreadCallback ends each call through the delegate in its
		/// IAsyncResult, not through this field.
		/// </summary>
		private PostMessageDelegate PMD;

		/// <summary>
		/// Runs CallBackMessageThread on a pool thread.
		/// </summary>
		private delegate void CalBackMessageDelegate(CArgs args);
		
		/// <summary>
		/// Pending callbacks keyed by CArgs.CallBackId. PostMessage adds an entry, and
		/// CallBackMessageThread removes it after invoking it. Adding takes no lock: a callback
		/// holds the lock while it runs and may wait for the UI thread, which posts too.
		/// </summary>
		private ConcurrentDictionary<string, CallBack> _ServerManager;

		/// <summary>
		/// True after engineer mode or a logon dialog that was not cancelled; exposed through
		/// InitializeState.
		/// </summary>
		private bool initializeState;

		/// <summary>
		/// Created in InitializeBaseApplication; all routing below reads it, so no message can be
		/// handled before that call.
		/// </summary>
		private ModuleManager ModMng;
		
		/// <summary>
		/// Tests category bits in a fixed order (Base, System, Menu, Navi, Status, Plugin, ToolBar,
		/// PBX), and the first match wins: a value carrying both the Menu and Status bits reaches
		/// only the menu. System messages and messages for a module that is not loaded return with
		/// args untouched.
		/// </summary>
		public void SendMessage(int message, ref CArgs args)
		{
			if (( ( message & ( (int)MAT.Events.BitsMessage.Base ) ) > 0 )) {
				ProcMessage((MAT.Events.Base)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.System ) ) > 0 )) {
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Menu ) ) > 0 )) {
				if( ModMng.Menu.Interface==null ) return;
				ModMng.Menu.Interface.ProcMessage((MAT.Events.Menu)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Navi ) ) > 0 )) {
				if( ModMng.Navi.Interface==null ) return;
				ModMng.Navi.Interface.ProcMessage((MAT.Events.Navi)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Status ) ) > 0 )) {
				if( ModMng.Status.Interface==null ) return;
				ModMng.Status.Interface.ProcMessage((MAT.Events.Status)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Plugin ) ) > 0 )) {

				// Plugin messages must carry the plugin's DLL name in In[0]; an unknown name
				// answers Out = {false} instead of routing.
				Module<IPlugin> module = ModMng.AsPlugin((String)args.In[0]);
				if( module == null ) {
					args.SetOutArguments(new object[] {false});
					return;
				}

				module.Interface.ProcMessage((MAT.Events.Plugin)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.ToolBar ) ) > 0 )) {
				if( ModMng.ToolBar.Interface==null ) return;
				ModMng.ToolBar.Interface.ProcMessage((MAT.Events.ToolBar)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.PBX ) ) > 0 )) {
				if( ModMng.Pbx.Interface==null ) return;
				ModMng.Pbx.Interface.ProcMessage((MAT.Events.PBX)message,ref args);
				return;
			}
			return;
		}

		/// <summary>
		/// The id is written into args before dispatch so the receiver can carry it back to
		/// CallBackMessage; it is a new GUID string with dots in place of dashes. Without a
		/// callback no entry is stored and the id is left as it was.
		/// </summary>
		public void PostMessage(int message, CArgs args, CallBack callBack)
		{
			if( callBack != null ) {
				args.CallBackId = Guid.NewGuid().ToString().Replace('-','.');
				_ServerManager.TryAdd(args.CallBackId,callBack);
			}

			PMD = new PostMessageDelegate(PostMessageThread);
			PMD.BeginInvoke(message, args, callBack, this.ThreadCallback, null);
			return;
		}
		
		/// <summary>
		/// Completion for both async delegate types; EndInvoke finishes the call, and an exception
		/// thrown by the worker is rethrown here on the pool thread.
		/// </summary>
		internal void ThreadCallback(IAsyncResult ar)
		{
			AsyncResult result = (AsyncResult)ar;
			
			if ((result.AsyncDelegate is PostMessageDelegate)) {
				PostMessageDelegate resultDelegate = result.AsyncDelegate as PostMessageDelegate;
				resultDelegate.EndInvoke(ar);
				
			} else if ((result.AsyncDelegate is CalBackMessageDelegate)) {
				CalBackMessageDelegate resultDelegate = result.AsyncDelegate as CalBackMessageDelegate;
				resultDelegate.EndInvoke(ar);
				
			}
		}
		
		/// <summary>
		/// Same routing as SendMessage but off the UI thread, so every handler it reaches
		/// (including ProcMessage below) must marshal UI work itself, as the InvokeRequired
		/// branches do.
		/// </summary>
		private void PostMessageThread(int message, CArgs args, CallBack callBack)
		{
			if( ( message & ( (int)MAT.Events.BitsMessage.Base ) ) > 0 ) {
				ProcMessage((MAT.Events.Base)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.System ) ) > 0 )) {
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Menu ) ) > 0 )) {
				if( ModMng.Menu.Interface==null ) return;
				ModMng.Menu.Interface.ProcMessage((MAT.Events.Menu)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Navi ) ) > 0 )) {
				if( ModMng.Navi.Interface==null ) return;
				ModMng.Navi.Interface.ProcMessage((MAT.Events.Navi)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Status ) ) > 0 )) {
				if( ModMng.Status.Interface==null ) return;
				ModMng.Status.Interface.ProcMessage((MAT.Events.Status)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.Plugin ) ) > 0 )) {
				Module<IPlugin> module = ModMng.AsPlugin((String)args.In[0]);
				if( module == null ) {
					args.SetOutArguments(new object[] {false});
					return;
				}
				
				module.Interface.ProcMessage((MAT.Events.Plugin)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.ToolBar ) ) > 0 )) {
				if( ModMng.ToolBar.Interface==null ) return;
				ModMng.ToolBar.Interface.ProcMessage((MAT.Events.ToolBar)message,ref args);
				return;
			}

			if (( ( message & ( (int)MAT.Events.BitsMessage.PBX ) ) > 0 )) {
				if( ModMng.Pbx.Interface==null ) return;
				ModMng.Pbx.Interface.ProcMessage((MAT.Events.PBX)message,ref args);
				return;
			}
		}
		
		/// <summary>
		/// Skipped when CallBackId is the empty string; otherwise the matching callback runs on a
		/// pool thread, not on the caller's.
		/// </summary>
		public void CallBackMessage(CArgs args)
		{
			
			if( args.CallBackId != "" ) {
				CalBackMessageDelegate CBD = new CalBackMessageDelegate(CallBackMessageThread);
				CBD.BeginInvoke(args,this.ThreadCallback,null);
			}
		}
		
		/// <summary>
		/// Callbacks run one at a time under the lock, and the entry is removed only after the
		/// callback returns, so an id that is unknown or already used does nothing, and an
		/// exception from the callback leaves the entry in place.
		/// </summary>
		private void CallBackMessageThread(CArgs args)
		{
			CallBack _CB;
			lock(_ServerManager)
			{
				if (_ServerManager.TryGetValue(args.CallBackId, out _CB)) {
					_CB(args);
					_ServerManager.TryRemove(args.CallBackId, out _CB);
				}
			}
		}
		
		/// <summary>
		/// Handles Base messages for both SendMessage and PostMessageThread, so it may run on
		/// either the UI thread or a pool thread.
		/// </summary>
		private void ProcMessage(MAT.Events.Base message,ref CArgs args)
		{
			switch(message) {
				// Answers with the application's product version in Out[0].
				case MAT.Events.Base.GetPCProVersion:
					args.SetOutArguments(new object[]{ Application.ProductVersion });
					break;
				case MAT.Events.Base.DispToolTip:
					DispToolTip(args);
					break;
				// In[0] is the plugin DLL name, In[1] a bool that must be true to open it, and
				// In[2] onward are passed to the plugin's Load; fewer than two inputs are ignored.
				case MAT.Events.Base.LoadChildForm:
				case MAT.Events.Base.LoadChildFormSingle:
					{
						if (args.In.Count < 2)
						{
							break;
						}
				
						CArgs tmp;
						tmp = new CArgs();
						
						if( (bool) args.In[1] ) {
				
							Module<IPlugin> module;
							MethodInvoker f1 = null;

							module = ModMng.AsPlugin((String) args.In[0]);
							if( module== null ) {
								// An unknown DLL name shows an error box that includes the name.
								MessageBox.Show( global::MATBase.Properties.Resources.E001 + "\n" + ((String)args.In[0]) , "SV8300 PCPro" , MessageBoxButtons.OK , MessageBoxIcon.Error );
								break;
							}

							Form form = module.Interface as Form;
							if( form == null ) break;

							// Open forms are matched by caption: a child with the same Text is
							// brought forward and refocused instead of loading a second copy.
							foreach( Form childForm in this.MdiChildren ) {
								if( childForm.Text == form.Text ) {
									ActiveChildForm(module);
									SetFocusPlugin();
									return;
								}
							};

							// Load receives the DLL name followed by In[2] onward; for In =
							// {"a.dll", true, x, y} this gives tmp.In = {"a.dll", x, y}.
							tmp = new CArgs();
							tmp.In.Add(((String)args.In[0]));
							for (int i = 2; i < args.In.Count; i++) {
								tmp.In.Add( args.In[i] );
							}
							SendMessage((int)MAT.Events.Plugin.Load, ref tmp);

							// Load answers "CANCEL" to refocus the current tab and stop, or false
							// to stop silently; any other answer, or none, goes on to open the
							// tab.
							if ( tmp.Out.Count > 0 ) {
								if( "CANCEL".Equals( tmp.Out[0]) ) {
									SetFocusPlugin();
									return;
								}

								if( tmp.Out[0] is System.Boolean && (bool) tmp.Out[0]==false ) {
									return;
								}
							}

							// AddTab touches controls, so it is marshalled to the UI thread when
							// reached from PostMessage; if AddTab refuses because the previous
							// single tab would not close, the new module is closed.
							if (this.InvokeRequired) {
								if ((f1 == null)) {
									f1 = new MethodInvoker(
										delegate()
										{
											if (!AddTab(module)) {
												module.Close();
											}
										}
									);
								}

								this.Invoke(f1, null);
							} else {
								if (AddTab(module)) {
								} else {
									module.Close();
									return;
								}
							}
						}
						break;
					}
				// Always answers true.
				case MAT.Events.Base.SomethingIsClose:
					args.SetOutArguments(new object[]{ true });
					break;
				case MAT.Events.Base.Close:
					Close();
					break;
				// Shows the dialog of the plugin registered under that DLL name; Out[0] must be a
				// DialogResult, and neither result leads to further work here.
				case MAT.Events.Base.AddLogonForm:
					{
						CArgs tmp = new CArgs();
						tmp.SetInArguments(new object[]{ "matlogon.dll" } );
						SendMessage( (int) MAT.Events.Plugin.ShowDialog , ref tmp );
						
						if( (DialogResult) tmp.Out[0] != DialogResult.Yes ) {
							return;
						}
					}
					break;
				// Asks each tab's plugin for CloseCheck in tab order; a "CANCEL" answer or a
				// module whose Close returns false ends the loop, and tabs closed before that
				// point stay closed.
				case MAT.Events.Base.CloseChildForm:

					foreach( TabPage tabPage in this.MdiManageTab.TabPages ) {
						
						Module<IPlugin> module = tabPage.Tag as Module<IPlugin>;
						
						if( module != null ) {
							CArgs args2 = new CArgs();
							module.Interface.ProcMessage(MAT.Events.Plugin.CloseCheck,ref args2);
							if( args2.Out.Count > 0 && "CANCEL".Equals( args2.Out[0] ) ) {
								break;
							}
							
							if( module.Close() ) {
								this.MdiManageTab.TabPages.Remove(tabPage);
							} else {
								break;
							}
						}
					}
					break;
				// With In[0] false, lists the DLL names of the open tabs in tab order; with no
				// input or true, lists every registered plugin's DLL name.
				case MAT.Events.Base.GetActivePluginDLL:
					
					if( args.In.Count>0 && !(bool) args.In[0] ) {
						foreach( TabPage tab in MdiManageTab.TabPages ) {
							Module<IPlugin> module = tab.Tag as Module<IPlugin>;
							if( module != null ) {
								args.Out.Add( module.DllName );
							}
						}
					} else {
						foreach( string key in ModMng.Plugin.Keys ) {
							args.Out.Add( ModMng.Plugin[key].DllName );
						}
					}
					break;
				// Ignored unless In[0] is a string.
				case MAT.Events.Base.SetTitle:
					if( args.In.Count>0 && ( args.In[0] is string) ) {
						SetTitle( args.In[0] as string );
						return;
					}
					break;
				case MAT.Events.Base.SetFocusPlugin:
					SetFocusPlugin();
					break;
				case MAT.Events.Base.ConnectPBX:
					ConnectPBXMessage();
					break;
				case MAT.Events.Base.ConnectedPBX:
					ConnectedPBXMessage();
					break;
				case MAT.Events.Base.DisconnectPBX:
					DisconnectPBXMessage();
					break;
				case MAT.Events.Base.DisconnectedPBX:
					DisconnectedPBXMessage();
					break;
				// Accepted and ignored.
				case MAT.Events.Base.AutoConnectPBXAppMessage:
				case Base.AutoDisconnectPBXAppMessage:
			break;
			}
		}
		
		/// <summary>
		/// Restores focus inside the active MDI child only when its caption matches the selected
		/// tab. It first tries the module's saved LastActivateControl while that control is still
		/// inside the form, then the currently focused control, then the lowest-TabIndex focusable
		/// control, and finally sends blur to the previous plugin and focus to this one.
		/// </summary>
		private void SetFocusPlugin() 
		{
			
			if (ActiveMdiChild == null) {
				return;
			}
			
			if (MdiManageTab.TabCount == 0 || ActiveMdiChild.Text != MdiManageTab.SelectedTab.Text) {
				return;
			}
			
			Control nextFocus = null;
			
			Module<IPlugin> selectedModule = GetSelectedTabChildForm();
			nextFocus = selectedModule.LastActivateControl;
			
			// A Select that throws falls through to the search below rather than aborting.
			if (nextFocus != null && IsControl(ActiveMdiChild, nextFocus) == true) {
				try 
				{
					nextFocus.Select();
					FireEventBlurPlugin();
					FireEventFocusPlugin(selectedModule);
					return;
				}
				catch 
				{
				}
			} 
			
			nextFocus = GetFocucedControl(ActiveMdiChild);
			
			if (nextFocus == null) {
				nextFocus = GetTabIndexMinimumControl(ActiveMdiChild);
			}
			
			if( nextFocus==null ) return;

			nextFocus.Select();
			
			FireEventBlurPlugin();
			FireEventFocusPlugin(selectedModule);
		}
		
		/// <summary>
		/// Depth-first search of act's control tree for tgt, comparing references.
		/// </summary>
		bool IsControl(Control act, Control tgt)
		{
			if (act == tgt)
				return true;
			
			if (act.HasChildren)
			{
				foreach (Control t in act.Controls)
				{
					if (IsControl(t, tgt)) {
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Considers focusable children that are tab stops or containers, in ascending TabIndex. A
		/// selectable tab stop is returned, while a container that is not a tab stop or cannot be
		/// selected is searched recursively. Example: a panel at TabIndex 0 with no tab stop that
		/// holds a text box, and a button at TabIndex 2, yields the text box; if the panel yields
		/// nothing, the button is returned. A duplicate TabIndex makes Dictionary.Add throw, which
		/// is logged, so only the first control with that index is kept.
		/// </summary>
		private Control GetTabIndexMinimumControl(Control t)
		{
			Control result = null;
			Dictionary<int, Control> ctlTabIndexDic = new Dictionary<int, Control>();
			List<int> arrayTabIndex = new List<int>();
			foreach ( Control c in t.Controls ) {
				if( c.CanFocus == true ) {
					if( c.TabStop || !c.TabStop && c.HasChildren ) {
						try {
							ctlTabIndexDic.Add( c.TabIndex , c );
							arrayTabIndex.Add( c.TabIndex );
						} catch( Exception ex ) {
							System.Console.WriteLine( "[Exception] {0}" , ex.ToString() );
						}
					}
				}
			}
			arrayTabIndex.Sort();
			foreach( int key in arrayTabIndex ) {
				if( !ctlTabIndexDic[key].TabStop || !ctlTabIndexDic[key].CanSelect ) {
					result = GetTabIndexMinimumControl( ctlTabIndexDic[key] );
				} else {
					result = ctlTabIndexDic[key];
				}
				if( result != null ) {
					return result;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Depth-first search starting with t itself; returns null when nothing in the tree
		/// matches.
		/// </summary>
		private Control GetFocucedControl( Control t ) 
		{
			Control result = null;
			
			if( t.CanSelect && t.Focused ) {
				return t;
			}
			
			foreach (Control c in t.Controls) 
			{
				if (c.CanSelect && t.Focused) {
					return c;
				}
				result = GetFocucedControl(c);
				if (result != null) {
					return result;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Sends In[0] as SetText to each loaded bar and to every tabbed plugin; args.In must have
		/// at least one element.
		/// </summary>
		private void DispToolTip(MAT.Interface.CArgs args)
		{
			CArgs tmp = new CArgs();
			tmp.SetInArguments(new object[]{ args.In[0] } );
			
			if( ModMng.Status.Interface!=null ) {
				ModMng.Status.Interface.ProcMessage(MAT.Events.Status.SetText ,ref tmp );
			}
			
			if( ModMng.ToolBar.Interface!=null ) {
				ModMng.ToolBar.Interface.ProcMessage(MAT.Events.ToolBar.SetText ,ref tmp );
			}
			
			if( ModMng.Menu.Interface!=null ) {
				ModMng.Menu.Interface.ProcMessage(MAT.Events.Menu.SetText ,ref tmp );
			}
			
			if( ModMng.Navi.Interface!=null ) {
				ModMng.Navi.Interface.ProcMessage(MAT.Events.Navi.SetText ,ref tmp );
			}
			
			// The tab control's children are its TabPages, and each Tag is expected to be a
			// Module<IPlugin>.
			if( MdiManageTab.HasChildren ) {
				foreach ( Control C in MdiManageTab.Controls ) {
					Module<IPlugin> module = C.Tag as Module<IPlugin>;
					module.Interface.ProcMessage(MAT.Events.Plugin.SetText ,ref tmp );
				}
			}
		}
		
		/// <summary>
		/// One empty CArgs is shared by all receivers in turn (status, toolbar, menu, navigation,
		/// then each tab's plugin), so Out entries left by one are seen by the next.
		/// </summary>
		private void ConnectPBXMessage()
		{
			CArgs args = new CArgs();
			
			if( ModMng.Status.Interface!=null ) {
				ModMng.Status.Interface.ProcMessage(MAT.Events.Status.ConnectPBX ,ref args );
			}
			
			if( ModMng.ToolBar.Interface!=null ) {
				ModMng.ToolBar.Interface.ProcMessage(MAT.Events.ToolBar.ConnectPBX ,ref args );
			}
			
			if( ModMng.Menu.Interface!=null ) {
				ModMng.Menu.Interface.ProcMessage(MAT.Events.Menu.ConnectPBX ,ref args );
			}
			
			if( ModMng.Navi.Interface!=null ) {
				ModMng.Navi.Interface.ProcMessage(MAT.Events.Navi.ConnectPBX ,ref args );
			}
			
			if( MdiManageTab.HasChildren ) {
				foreach ( Control C in MdiManageTab.Controls ) {
					Module<IPlugin> module = C.Tag as Module<IPlugin>;
					module.Interface.ProcMessage(MAT.Events.Plugin.ConnectPBX ,ref args );
				}
			}
		}
		
		/// <summary>
		/// Unlike ConnectPBXMessage, notifies only the tabbed plugins, not the bars.
		/// </summary>
		private void ConnectedPBXMessage()
		{
			CArgs args = new CArgs();
			
			if( MdiManageTab.HasChildren ) {
				foreach ( Control C in MdiManageTab.Controls ) {
					Module<IPlugin> module = C.Tag as Module<IPlugin>;
					module.Interface.ProcMessage(MAT.Events.Plugin.ConnectedPBX ,ref args );
				}
			}
		}
		
		/// <summary>
		/// Same order and shared CArgs as ConnectPBXMessage, with the disconnect messages.
		/// </summary>
		private void DisconnectPBXMessage()
		{
			CArgs args = new CArgs();
			
			if( ModMng.Status.Interface!=null ) {
				ModMng.Status.Interface.ProcMessage(MAT.Events.Status.DisconnectPBX ,ref args );
			}
			
			if( ModMng.ToolBar.Interface!=null ) {
				ModMng.ToolBar.Interface.ProcMessage(MAT.Events.ToolBar.DisconnectPBX ,ref args );
			}
			
			if( ModMng.Menu.Interface!=null ) {
				ModMng.Menu.Interface.ProcMessage(MAT.Events.Menu.DisconnectPBX ,ref args );
			}
			
			if( ModMng.Navi.Interface!=null ) {
				ModMng.Navi.Interface.ProcMessage(MAT.Events.Navi.DisconnectPBX ,ref args );
			}
			
			if( MdiManageTab.HasChildren ) {
				foreach ( Control C in MdiManageTab.Controls ) {
					Module<IPlugin> module = C.Tag as Module<IPlugin>;
					module.Interface.ProcMessage(MAT.Events.Plugin.DisconnectPBX ,ref args );
				}
			}
		}
		
		/// <summary>
		/// Notifies only the tabbed plugins.
		/// </summary>
		private void DisconnectedPBXMessage()
		{
			CArgs args = new CArgs();
			
			if( MdiManageTab.HasChildren ) {
				foreach ( Control C in MdiManageTab.Controls ) {
					Module<IPlugin> module = C.Tag as Module<IPlugin>;
					module.Interface.ProcMessage(MAT.Events.Plugin.DisconnectedPBX ,ref args );
				}
			}
		}
		
		/// <summary>
		/// Brings the module's form forward: selects its tab (the page Name equals the form Name),
		/// then enables, tops, maximizes and activates the form on the UI thread. When another
		/// child was already active, stores that child's ActiveControl in its module's
		/// LastActivateControl and disables every other tabbed form. Returns false when the
		/// module's Interface is not a Form, otherwise true once an active child exists.
		/// </summary>
		private bool ActiveChildForm(Module<IPlugin> child)
		{
			bool result = false;
			bool isEmpty = false;
			
			Form form = child.Interface as Form;
			if( form==null ) return result;
			
			// With no active child the form is activated here, and isEmpty keeps the block below
			// from doing it a second time.
			if (ActiveMdiChild == null) {
				
				isEmpty = true;
				MethodInvoker f1 = null;
				if (this.InvokeRequired) {
					if ((f1 == null)) {
						f1 = new MethodInvoker(
							delegate()
							{
								if (MdiManageTab.TabCount > 0) {
									if (form.Text != MdiManageTab.SelectedTab.Text) {
										try {
											if( MdiManageTab.TabPages.ContainsKey( form.Name ) ) {
												MdiManageTab.SelectTab(form.Name);
											}
										} catch {
										}
									}
								}
								form.Enabled = true;
								form.TopMost = true;
								form.BringToFront();
								form.WindowState = FormWindowState.Maximized;
								ActivateMdiChild(form);
							}
						);
					}
					this.Invoke(f1);
				} else {
					if (MdiManageTab.TabCount > 0) {
						if (form.Text != MdiManageTab.SelectedTab.Text) {
							try {
								if( MdiManageTab.TabPages.ContainsKey( form.Name ) ) {
									MdiManageTab.SelectTab(form.Name);
								}
							} catch {
							}
						}
					}
					form.Enabled = true;
					form.TopMost = true;
					form.BringToFront();
					form.WindowState = FormWindowState.Maximized;
					ActivateMdiChild(form);
				}
			}
			
			// By this point ActiveMdiChild is either the previously active child or, on the
			// isEmpty path, the form just activated.
			lock (this.ActiveMdiChild) {
				MethodInvoker f1 = null;
				
				Form activeForm = this.ActiveMdiChild;
				// Taken before the switch so the outgoing form's focused control can be stored as
				// its LastActivateControl below.
				Control ActiveMdiControl = activeForm.ActiveControl;
				
				if( !isEmpty ) {
					if( this.InvokeRequired ) {
						if ( f1 == null ) {
							f1 = new MethodInvoker(
								delegate()
								{
									if (MdiManageTab.TabCount > 0) {
										if (form.Text != MdiManageTab.SelectedTab.Text) {
											try {
												if( MdiManageTab.TabPages.ContainsKey( form.Name ) ) {
													MdiManageTab.SelectTab(form.Name);
												}
											} catch {
											}
										}
									}
									if( activeForm != null && form.Text!=activeForm.Text ) {
										activeForm.TopMost = false;
									}
									form.Enabled = true;
									form.TopMost = true;
									form.BringToFront();
									form.WindowState = FormWindowState.Maximized;
									ActivateMdiChild(form);
								}
							);
						}
						this.Invoke(f1);
					} else {
						if (MdiManageTab.TabCount > 0) {
							if (form.Text != MdiManageTab.SelectedTab.Text) {
								try {
									if( MdiManageTab.TabPages.ContainsKey( form.Name ) ) {
										MdiManageTab.SelectTab(form.Name);
									}
								} catch {
								}
							}
						}
						if( activeForm != null && form.Text!=activeForm.Text ) {
							activeForm.TopMost = false;
						}
						form.Enabled = true;
						form.TopMost = true;
						form.BringToFront();
						form.WindowState = FormWindowState.Maximized;
						ActivateMdiChild(form);
					}
				}

				if (activeForm != null) {
					result = true;
					// Pages are matched by caption. Example with tabs A, B, C, switching from A to
					// B: A's module gets A's focused control, and forms A and C are disabled while
					// B stays enabled.
					if (activeForm.Text != form.Text) {
						List<Form> activeObjLi;
						activeObjLi = new List<Form>( MdiManageTab.Controls.Count );
						foreach (Control ctl in MdiManageTab.Controls) {
							if (ctl.Text == activeForm.Text) {
								((Module<IPlugin>)ctl.Tag).LastActivateControl = ActiveMdiControl;
							}
							if (ctl.Text != form.Text) {
								activeObjLi.Add( ((Module<IPlugin>) ctl.Tag).Interface as Form );
							}
						}
						foreach (Form formObj in activeObjLi) {
							formObj.Enabled = false;
						}
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// An empty title gives the bare application caption, and any other title is placed before
		/// it. Nothing is set before the window handle exists, since Invoke needs one.
		/// </summary>
		private void SetTitle(string title)
		{
			MethodInvoker f1 = null;
			
			string newTitle;
			if (title.Length != 0) {
				newTitle = title + " - SV8300 PCPro";
			} else {
				newTitle = "SV8300 PCPro";
			}
			
			if (this.IsHandleCreated == false) {
				return;
			}
			
			if (this.InvokeRequired) {
				if ((f1 == null)) {
					f1 = new MethodInvoker(
						delegate()
						{
							this.Text = newTitle;
						}
					);
				}
				this.Invoke(f1);
			} else {
				this.Text = newTitle;
			}
		}
		
		/// <summary>
		/// Never returns null: with no tabs, or a tag that is not a module, it returns a new empty
		/// Module.
		/// </summary>
		private Module<IPlugin> GetSelectedTabChildForm()
		{
			if( MdiManageTab.TabPages.Count > 0 ) {
				Module<IPlugin> selectedModule = MdiManageTab.SelectedTab.Tag as Module<IPlugin>;
				if( selectedModule != null ) {
					return selectedModule;
				}
			}
			return new Module<IPlugin>();
		}
		
		/// <summary>
		/// MdiManageTab.Tag holds the Name of the plugin form that last received a focus event, so
		/// the event fires only when focus moves to a different form, and only if that form has a
		/// MATPluginForm.
		/// </summary>
		private void FireEventFocusPlugin(Module<IPlugin> plugin)
		{
			Form pluginForm = plugin.Instance as Form;
			if( pluginForm != null && pluginForm.Name != (string) MdiManageTab.Tag ) {
				MATPluginForm matForm = plugin.GetMATPluginForm();
				if( matForm != null ) {
					matForm.FireEventFocusPlugin();
					MdiManageTab.Tag = pluginForm.Name;
				}
			}
		}
		
		/// <summary>
		/// Blurs the recorded form only if it is not the selected tab and its page still exists,
		/// then clears the record so the next FireEventFocusPlugin fires again.
		/// </summary>
		private void FireEventBlurPlugin()
		{
			string lastFocusName = (string) MdiManageTab.Tag;
			if( !string.IsNullOrEmpty( lastFocusName ) && lastFocusName != MdiManageTab.SelectedTab.Name && MdiManageTab.TabPages.ContainsKey( lastFocusName ) ) {
				Module<IPlugin> module = MdiManageTab.TabPages[lastFocusName].Tag as Module<IPlugin>;
				if( module != null ) {
					MATPluginForm matForm = module.GetMATPluginForm();
					if( matForm != null ) {
						matForm.FireEventBlurPlugin();
						MdiManageTab.Tag = string.Empty;
					}
				}
			}
		}
		
		public bool InitializeState {
			get { return initializeState; }
		}
		
		/// <summary>
		/// Loads the module list from the database folder under the current directory; on failure
		/// it shows the failing module and closes. It binds the loaded toolbar, menu, navigation
		/// and status controls in that order, attaches the tab context menu, and then sets the
		/// user: fixed values in engineer mode, otherwise from the logon plugin's dialog. Only a
		/// successful start sends SetUser with the user name to the status module.
		/// </summary>
		public void InitializeBaseApplication()
		{
			ModMng = new ModuleManager();
			
			_ServerManager = new ConcurrentDictionary<string, CallBack>();
			
			if( !ModMng.LoadModules( Environment.CurrentDirectory + "\\database\\IPSMATModules.xml" , new object[] { this } ) ) {
				MessageBox.Show( global::MATBase.Properties.Resources.E001 + "\n" + ( ModMng.ErrorModule ) , "SV8300 PCPro" , MessageBoxButtons.OK , MessageBoxIcon.Error );
				Close();
				return;
			}
			
			if( ModMng.ToolBar.IsLoad() ) {
				BindToolBar( ModMng.ToolBar.Instance , ModMng.ToolBar.ControlName );
			}
			
			if( ModMng.Menu.IsLoad() ) {
				BindMenu( ModMng.Menu.Instance , ModMng.Menu.ControlName );
			}
			
			if( ModMng.Navi.IsLoad() ) {
				BindNavi( ModMng.Navi.Instance , ModMng.Navi.ControlName );
			}
			
			if( ModMng.Status.IsLoad() ) {
				BindStatus( ModMng.Status.Instance , ModMng.Status.ControlName );
			}
			
			MdiManageTab.ContextMenuStrip = CreateMenu();
			
			MdiManageTab.Visible = mdiChildTabVisibleState;
			
			// Engineer mode skips the logon dialog and uses fixed user values.
			if( NORREVO.OPProperties.Engineer ) {
				NORREVO.OPProperties.UserName = "admin";
				NORREVO.OPProperties.UserMngNumber = "0";
				initializeState = true;
			} else {
				NORREVO.OPProperties.UserName = "";
				NORREVO.OPProperties.UserMngNumber = "";

				CArgs args = new CArgs();
				
				args.SetInArguments( new object[]{ "matlogon.dll" } );
				SendMessage( (int) MAT.Events.Plugin.ShowDialog , ref args );
				
				// Only Cancel counts as failure; any other result reads the user name from Out[1]
				// and the management number from Out[2].
				if( (DialogResult) args.Out[0] == DialogResult.Cancel ) {
					initializeState = false;
				} else {
					NORREVO.OPProperties.UserName = (string) args.Out[1];
					NORREVO.OPProperties.UserMngNumber = (string) args.Out[2];
					initializeState = true;
				}
			}
			
			if(initializeState) {
				CArgs args = new CArgs();
				args.SetInArguments( new object[] { NORREVO.OPProperties.UserName } );
				SendMessage( (int)Status.SetUser , ref args);
			}
			
			
		}
		
		/// <summary>
		/// Backs mdiChildTabVisibleState. MdiManageTab.Visible is copied from it only during
		/// construction, so a later change affects only AddTab's single-tab rule.
		/// </summary>
		[Description("mdi tab visible property")]
		[Browsable(true)]
		[DefaultValue( false )]
		public bool MdiChildTabVisible {
			get {
				try {
					return mdiChildTabVisibleState;
				} catch {
					return false;
				}
			}
			set {
				try {
					mdiChildTabVisibleState = value;
				} catch {
				}
			}
		}
		
		/// <summary>
		/// Reports the thread pool's available worker-thread count, as a string, to the status
		/// module.
		/// </summary>
		private void ThreadMethod(Object state)
		{
			CArgs args = new CArgs();
			int workerThreads, completionPortThreads;
			ThreadPool.GetAvailableThreads(out workerThreads, out completionPortThreads);
			args.In.Add( workerThreads.ToString() );
			SendMessage( (int) Status.SetThreadInfo , ref args );
		}
		
		/// <summary>
		/// Reads the field named mod from the module object; it must be a MenuStrip, which is added
		/// to the form and made its main menu. Returns false if the field is missing or of another
		/// type.
		/// </summary>
		public bool BindMenu(object obj , string mod)
		{
			MenuStrip menu;
			
			try {
				menu = obj.GetType().InvokeMember( mod, PluginModuleBindingFlags , null , obj ,null) as MenuStrip;
			} catch ( Exception ) {
				return false;
			}
			
			if( menu == null) {
				return false;
			}
			
			this.Controls.Add(menu);
			MainMenuStrip = menu;
			return true;
		}
		
		/// <summary>
		/// Any Control is accepted; it is placed at the origin of NaviPanel, sized to it and
		/// anchored on all sides so it follows the panel when resized.
		/// </summary>
		public bool BindNavi(object obj , string mod)
		{
			Control navi;
			try {
				navi = obj.GetType().InvokeMember( mod, PluginModuleBindingFlags , null , obj ,null) as Control;
			} catch {
				return false;
			}
			
			if( navi == null) {
				return false;
			}
			
			navi.Location = new Point(0);
			navi.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			navi.Margin = new Padding(0);
			navi.Size = new Size(NaviPanel.Size.Width, NaviPanel.Size.Height);
			
			NaviPanel.Controls.Add(navi);
			return true;
		}

		/// <summary>
		/// The field must be a StatusStrip; it is added to the form with its own docking settings.
		/// </summary>
		public bool BindStatus(object obj , string mod)
		{
			StatusStrip stat;
			
			try {
				stat = obj.GetType().InvokeMember( mod, PluginModuleBindingFlags , null , obj ,null) as StatusStrip;
			} catch {
				return false;
			}
			
			if( stat == null) {
				return false;
			}
			
			this.Controls.Add(stat);
			return true;
		}
		
		/// <summary>
		/// The field must be a ToolStrip; it is added to the form with its own docking settings.
		/// </summary>
		public bool BindToolBar(object obj , string mod)
		{
			ToolStrip tool;
			
			try {
				tool = obj.GetType().InvokeMember( mod, PluginModuleBindingFlags , null , obj ,null) as ToolStrip;
			} catch {
				return false;
			}
			
			if( tool == null) {
				return false;
			}
			
			this.Controls.Add(tool);
			return true;
		}
		
		/// <summary>
		/// Creates the named type from the DLL, calls its InitializeMATPlugin with this form, then
		/// makes it a maximized, borderless MDI child on the UI thread. Returns null when creation
		/// fails or the object is not a Form; in that case the InvokeMember call inside
		/// InvokeMethod throws, and the exception is swallowed there.
		/// </summary>
		public object BindPlugin(string dll , string name)
		{
			MethodInvoker f1 = null;
			
			Form pluginForm = GetModuleHandle(dll, name) as Form;
			
			InvokeMethod<Form>( pluginForm , "InitializeMATPlugin" , new object[] { this } );

			if( pluginForm != null ) {
				if (this.InvokeRequired) {
					if ((f1 == null)) {
						f1 = new MethodInvoker(
							delegate()
							{
								pluginForm.MdiParent = this;
								pluginForm.WindowState = FormWindowState.Maximized;
								pluginForm.FormBorderStyle = FormBorderStyle.None;
								pluginForm.ControlBox = false;
							}
						);
					}
					this.Invoke(f1);
				} else {
					pluginForm.MdiParent = this;
					pluginForm.WindowState = FormWindowState.Maximized;
					pluginForm.FormBorderStyle = FormBorderStyle.None;
					pluginForm.ControlBox = false;
				}
				return pluginForm;
			}
			return pluginForm;
		}
		
		/// <summary>
		/// Queues the named method call on o's own UI thread and returns at once; an o that is not
		/// a Form is ignored, and errors in the call are swallowed.
		/// </summary>
		public void BeginInvokeMethod( object o , string func , params object[] arg)
		{
			Form activeForm = o as Form;
			if( activeForm==null ) return;
			
			activeForm.BeginInvoke( new MethodInvoker( 
				delegate() {
					try {
						o.GetType().InvokeMember( func , BindingFlags.InvokeMethod , null , o , arg );
					} catch( Exception ) {
					}
				}
			) );
			
		}
		
		/// <summary>
		/// Calls a public or non-public instance method by name; returns its result, or null for a
		/// void method or any failure.
		/// </summary>
		public object InvokeMethod<T>( T o , string func , params object[] arg) 
		{
			
			object result = null;
			
			try {
				result = o.GetType().InvokeMember( func , BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance , null , o , arg);
			} catch {
				
			}
			
			return result;
		}
		
		/// <summary>
		/// Reads a public or non-public instance field by name; null on any failure.
		/// </summary>
		public object GetField<T>( T o , string field) 
		{
			
			object result = null;
			
			try {
				result = o.GetType().InvokeMember( field , BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.Public | BindingFlags.Instance , null , o , null );
			} catch {
				
			}
			
			return result;
		}
		
		/// <summary>
		/// Loads the DLL from the executable's folder and creates the named type with its default
		/// constructor; a missing file, an unknown type or a failing constructor all give null.
		/// </summary>
		public object GetModuleHandle(string dll, string name)
		{
			object moduleForm = null; ;
			
			try {
				Assembly m_assembly = Assembly.LoadFile( Path.Combine( Path.GetDirectoryName(  Application.ExecutablePath ) , dll ) );
				moduleForm = m_assembly.GetType(name).InvokeMember(null , BindingFlags.CreateInstance , null, null, null);
			} catch {
				
			}
			
			return moduleForm;
		}
		
		/// <summary>
		/// In single-tab mode, the first page's module must close first; if it refuses, this
		/// returns false and the new module is never shown. Otherwise the form becomes a maximized,
		/// borderless MDI child and gets a page that has the form's Name and Text, the module as
		/// its Tag, and the form's icon.
		/// </summary>
		private bool AddTab(Module<IPlugin> obj)
		{
			
			if (!mdiChildTabVisibleState && ( this.MdiManageTab.Controls.Count > 0 )) {
				TabPage page = this.MdiManageTab.Controls[0] as TabPage;
				if (page != null) {
					Module<IPlugin> existing = page.Tag as Module<IPlugin>;
					if(!existing.Close()) {
						return false;
					}
					this.MdiManageTab.TabPages.Remove(page);
				}
			}

			// Records the outgoing child's focused control so SetFocusPlugin can restore it when
			// that tab is selected again.
			if( ActiveMdiChild != null ) {
				((Module<IPlugin>)MdiManageTab.SelectedTab.Tag).LastActivateControl = ActiveMdiChild.ActiveControl;
			}
			
			Form form = obj.Interface as Form;
			form.ControlBox = false;
			
			Module<IPlugin> Select1 = GetSelectedTabChildForm();
			
			form.MdiParent = this;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			form.WindowState = FormWindowState.Maximized;
			
			try {
				form.Show();
			} catch {
			}
			form.PerformLayout();
			
			// Icons are keyed by form caption, so forms sharing a caption share the first icon
			// added.
			if( this.imlTabImageList.Images.IndexOfKey( form.Text ) == -1 ) {
				this.imlTabImageList.Images.Add( form.Icon );
				this.imlTabImageList.Images.SetKeyName(this.imlTabImageList.Images.Count - 1, form.Text);
			}
			
			TabPage tp = new TabPage();
			tp.Name = form.Name;
			tp.Padding = new System.Windows.Forms.Padding(3);
			tp.Text = form.Text;
			tp.Tag = obj;
			tp.UseVisualStyleBackColor = true;
			tp.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();

			tp.ImageIndex = imlTabImageList.Images.IndexOfKey( form.Text );
			
			// A form closed by its own close button (Mono shows one on MDI children) takes its tab
			// and its instance with it, as "Close tab" does.
			form.FormClosed += delegate {
				// If the page was already removed by another path, this does nothing; otherwise
				// the tab and module go, and the remaining selected tab is activated.
				if( MdiManageTab.TabPages.Contains( tp ) ) {
					MdiManageTab.TabPages.Remove( tp );
					obj.Close();
					if (MdiManageTab.TabCount > 0) {
						ActiveChildForm((Module<IPlugin>) MdiManageTab.SelectedTab.Tag);
					}
				}
			};
			
			// The page is selected before ActiveChildForm, which compares the form's Text with
			// SelectedTab.Text.
			this.MdiManageTab.Controls.Add( tp );
			this.MdiManageTab.SelectTab( tp );
			
			ActiveChildForm( obj );
			
			// Growing and shrinking each panel by one pixel forces a layout pass while leaving the
			// sizes unchanged.
			pnlMagicHorizone.Size = new Size( pnlMagicHorizone.Size.Width , pnlMagicHorizone.Size.Height + 1 );
			pnlMagicHorizone.Size = new Size( pnlMagicHorizone.Size.Width , pnlMagicHorizone.Size.Height - 1 );
			pnlMagicVertical.Size = new Size( pnlMagicVertical.Size.Width + 1 , pnlMagicVertical.Size.Height );
			pnlMagicVertical.Size = new Size( pnlMagicVertical.Size.Width - 1 , pnlMagicVertical.Size.Height );
			return true;

		}// AddTab

		/// <summary>
		/// A single item, with text from the message table, wired to OnClickCloseTab.
		/// </summary>
		private ContextMenuStrip CreateMenu()
		{
			ContextMenuStrip _context = new ContextMenuStrip();
			_context.Items.Add( NORREVO.Common.Message.GetMessage("T001"),null,new EventHandler(OnClickCloseTab));
			_context.Font = Font;
			return _context;
		}
		
		/// <summary>
		/// Also raised by the tab control's close button. The selected plugin answers CloseCheck,
		/// and "CANCEL" keeps it open; if its Close succeeds, the page is removed and the newly
		/// selected tab is activated.
		/// </summary>
		private void OnClickCloseTab( object sender , EventArgs e )
		{
			int index = MdiManageTab.SelectedIndex;
			TabPage page = MdiManageTab.SelectedTab;
			Module<IPlugin> mem = page.Tag as Module<IPlugin>;
			
			CArgs args2 = new CArgs();
			
			mem.Interface.ProcMessage(MAT.Events.Plugin.CloseCheck,ref args2);
			
			if( args2.Out.Count > 0 && "CANCEL".Equals( args2.Out[0] ) ) {
				return;
			}
			
			if( mem.Close() ) {
				MdiManageTab.TabPages.Remove(page);
				if (MdiManageTab.TabCount > 0) {
					ActiveChildForm((Module<IPlugin>) MdiManageTab.SelectedTab.Tag);
				}
			}
		}
		
		/// <summary>
		/// Command-line arguments, each prefixed by a space; parsed in MATBase_Shown.
		/// </summary>
		private StringBuilder Cmdline = new StringBuilder();
		public MATBase()
		{
			InitializeComponent();
			InitializeBaseApplication();
		}
		
		/// <summary>
		/// Example: arguments {"/Cx", "/D"} give " /Cx /D".
		/// </summary>
		public MATBase(ReadOnlyCollection<String> argcmdline)
		{
			InitializeComponent();
			InitializeBaseApplication();
			
			foreach ( String argument in argcmdline ) {
				Cmdline.Append(" " + argument);
			}
		}
		
		/// <summary>
		/// Publishes the window handle only after OrgOnLoad, which may already have asked the form
		/// to close.
		/// </summary>
		void OnLoad(object sender, EventArgs e)
		{
			OrgOnLoad();
			NORREVO.OPProperties.BaseHandle = this.Handle;
		}
		
		/// <summary>
		/// Saves the window bounds only in Normal state, so a maximized or minimized size is never
		/// kept. The bounds are written after the bars are asked, and are saved even if a bar
		/// cancels. A bar vetoes by putting anything in Out.
		/// </summary>
		void MATBase_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Another handler has already cancelled, so no bar is asked.
			if (e.Cancel == true) {
				return;
			}
			
			// One CArgs is reused, and Out is cleared before each bar so one bar's veto is not
			// counted against the next.
			CArgs args = new CArgs();
			if( ModMng.Menu.IsLoad() ) {
				args.Out.Clear();
				SendMessage( (int) MAT.Events.Menu.FormClosing , ref args );
				if( args.Out.Count > 0 ) {
					e.Cancel = true;
				}
			}
			
			if( ModMng.Navi.IsLoad() ) {
				
				args.Out.Clear();
				SendMessage( (int) MAT.Events.Navi.FormClosing , ref args );
				if( args.Out.Count > 0 ) {
					e.Cancel = true;
				}
			}
			
			if( ModMng.Status.IsLoad() ) {
				args.Out.Clear();
				SendMessage( (int) MAT.Events.Status.FormClosing , ref args );
				if( args.Out.Count > 0 ) {
					e.Cancel = true;
				}
			}
			
			if( ModMng.ToolBar.IsLoad() ) {
				args.Out.Clear();
				SendMessage( (int) MAT.Events.ToolBar.FormClosing , ref args );
				if( args.Out.Count > 0 ) {
					e.Cancel = true;
				}
			}

			// The PBX side is shut down only if no bar vetoed, and its refusal cancels the close.
			if (e.Cancel == false && IPS_FormClosing() == false) {
				e.Cancel = true;
			} else if (WindowState == FormWindowState.Normal) {
				PCProConfMng mng = new PCProConfMng();
				PCProConf conf = new PCProConf();
				conf.Point_Left = this.Left;
				conf.Point_Top = this.Top;
				conf.Size_Height = this.Height;
				conf.Size_Width = this.Width;
				mng.SaveConf(conf);
			}
		}
		
		private void MATBase_KeyUp(object sender, KeyEventArgs e)
		{
			IPS_KeyUp(sender,e);
		}
		
		private void MATBase_FormClosed(object sender, FormClosedEventArgs e)
		{
		}
		
		/// <summary>
		/// Creates four working folders under the base directory, logging failures. It restores the
		/// saved bounds or falls back to 1024 by 768, sets the background and the navigation width,
		/// initializes the menu, and then starts PAM, which can close the form.
		/// </summary>
		void OrgOnLoad()
		{
			try {
				CreatePCProDirectory( AppDomain.CurrentDomain.BaseDirectory + "ftproot" );
				CreatePCProDirectory( AppDomain.CurrentDomain.BaseDirectory + "logfiles" );
				CreatePCProDirectory( AppDomain.CurrentDomain.BaseDirectory + "pbxfiles" );
				CreatePCProDirectory( AppDomain.CurrentDomain.BaseDirectory + "reports" );
			} catch {
			}
			
			this.Text = "SV8300 PCPro";
			MdiManageTab.CloseButtonToolTipText = NORREVO.Common.Message.GetMessage("T001");
			PCProConfMng mng = new PCProConfMng();
			PCProConf conf = new PCProConf();
			if( mng.ReadConf( ref conf ) ) {
				this.Width = conf.Size_Width;
				this.Height = conf.Size_Height;
				this.Left = conf.Point_Left;
				this.Top = conf.Point_Top;
			} else {
				this.Width = 1024;
				this.Height = 768;
			}
			
			BackgroundImage = global::MATBase.Properties.Resources.Background;
			
			NaviPanel.Width = 282;
			
			CArgs args = new CArgs();
			SendMessage( (int) MAT.Events.Menu.Initialize , ref args );
			
			
			
			RunPAM();
		}
		
		/// <summary>
		/// An existing folder is left alone; errors are written to the console only.
		/// </summary>
		void CreatePCProDirectory( string _fullpath ) 
		{
			try {
				if(!Directory.Exists(_fullpath)) 
				{
					Directory.CreateDirectory(_fullpath);
				}
			} catch( Exception e ) {
				System.Console.WriteLine( "[Exception]CreatePCProDirectory{0}" , e.ToString() );
			}
		}
		
		/// <summary>
		/// The PBX module must answer a bool in Out[0]; false shows the start error and closes the
		/// form.
		/// </summary>
		private void RunPAM( )
		{
			CArgs tmp = new CArgs( );
			SendMessage( (int)MAT.Events.PBX.StartPAM , ref tmp );
			
			if( ! (bool)tmp.Out[0] ) {
				MessageBox.Show( global::MATBase.Properties.Resources.ERRSTART , "SV8300 PCPro" , MessageBoxButtons.OK , MessageBoxIcon.Error );
				Close();
			}
		}
		
		/// <summary>
		/// A non-empty Out[0] from pbxisconnected means connected, and a disconnect is then
		/// requested. Its bool answer decides, and no answer counts as refusal. StopPAM is sent
		/// only when closing is allowed.
		/// </summary>
		private bool IPS_FormClosing()
		{
			bool isClose = true;
			CArgs args = new CArgs();
			SendMessage( (int)MAT.Events.PBX.pbxisconnected , ref args );
			if( args.Out[0].ToString() != "" ) {
				args.In.Clear();
				args.Out.Clear();
				args.In.Add( "disconnect" );
				SendMessage( (int)MAT.Events.PBX.PcConsoleConnect , ref args );
				if( args.Out.Count > 0 ) {
					isClose = (bool)args.Out[0];
				} else {
					isClose = false;
				}
			} else {
				isClose = true;
			}
			if(isClose) {
				CArgs tmp = new CArgs();
				SendMessage( (int)MAT.Events.PBX.StopPAM , ref tmp );
			}
			return isClose;
		}
		
		/// <summary>
		/// F1 opens the help PDF under the application path and marks the key handled.
		/// </summary>
		private void IPS_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F1) {
				NORREVO.Common.Help.DisplayHelp( NORREVO.OPProperties.AppFullPath + "\\help\\USERGUID.PDF" , "h_cmn_cover" );
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Hit-tests each tab's rectangle with strict bounds, so a click on the border pixel
		/// matches no tab. Left and right clicks both activate the tab under the pointer and
		/// restore its focus; a click on no tab reactivates the selected tab's module.
		/// </summary>
		void OnMouseUpTab(object sender, MouseEventArgs e)
		{
			switch (e.Button) {
				case MouseButtons.Left:
				{
					TabControl control = sender as TabControl;
					if (control == null) {
						break;
					}
											
					for (int i = 0; i < control.Controls.Count; i++) {
						Rectangle r = control.GetTabRect(i);
						if(( r.X < e.X ) && ( e.X < r.X + r.Width) && ( r.Y < e.Y ) && ( e.Y < r.Y + r.Height)) {
							ActiveChildForm( (Module<IPlugin>) control.Controls[i].Tag);
							SetFocusPlugin();
							return;
						}
					}
				}
					break;
				case MouseButtons.Right:
				{
					TabControl control = sender as TabControl;
					if (control == null) {
						break;
					}
										
					for (int i = 0; i < control.Controls.Count; i++) {
						Rectangle r = control.GetTabRect(i);

						if(( r.X < e.X ) && ( e.X < r.X + r.Width) && ( r.Y < e.Y ) && ( e.Y < r.Y + r.Height)) {
							ActiveChildForm( (Module<IPlugin>) control.Controls[i].Tag);
							SetFocusPlugin();
							return;
						}
					}
				}
					break;
			}
			ActiveChildForm( GetSelectedTabChildForm() );
			SetFocusPlugin();
		}
		
		/// <summary>
		/// Checks the card, loads the Chinese-language flags, and then parses the command line.
		/// Each '/'-separated piece starting with C, in either case, goes to SetAutoConnectData. An
		/// invalid one shows an error and sends Close. A valid one sends a named switch with false
		/// to the menu and toolbar, then asks the PBX module to auto-connect.
		/// </summary>
		void MATBase_Shown(object sender, EventArgs e)
		{
			CheckPCPro();
			NORREVO.Common.PCProSettingMng setting = new NORREVO.Common.PCProSettingMng();
			NORREVO.Common.PCProSetting virStting = new NORREVO.Common.PCProSetting();
			setting.ReadConf( ref virStting );
			NORREVO.OPProperties.UsedSimplifiedChinese = virStting.UsedSimplifiedChinese;
			NORREVO.OPProperties.UsedTraditionalChinese = virStting.UsedTraditionalChinese;
			if( Cmdline.ToString().Length == 0 ) return;
			// " /Cx /D" splits into " ", "Cx " and "D"; only "Cx " starts with C.
			String[] arg = Cmdline.ToString().Split('/');
			foreach(String tmp in arg) {
				if( "C".Equals(tmp.Substring(0,1).ToUpper()) ) {
					if ( ! NORREVO.OPProperties.SetAutoConnectData(tmp) ) {
						String Err = NORREVO.Common.Message.GetMessage("E012");
						MessageBox.Show(this,Err,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
						CArgs args = new CArgs();
						SendMessage((int)MAT.Events.Base.Close,ref args);
						break;
					} else {
						CArgs args = new CArgs();
						args.SetInArguments( new object[]{"MATMENUCONNACOUNTOFF", false } );
						// The raw category bit is sent as the message itself, so SendMessage
						// routes it by that bit alone.
						SendMessage( (int) MAT.Events.BitsMessage.Menu , ref args );
						CArgs args2 = new CArgs();
						args2.SetInArguments( new object[]{"MATTOOLBARCONNACOUNTOFF", false } );
						SendMessage( (int) MAT.Events.BitsMessage.ToolBar , ref args2 );
						CArgs args3 = new CArgs();
						args3.In.Add("autoconnect");
						SendMessage( (int) MAT.Events.PBX.PcConsoleConnect , ref args3 );
					}
				}
			}
		}
		
		/// <summary>
		/// Only shows an error; startup continues either way.
		/// </summary>
		void CheckPCPro()
		{
			if( NORREVO.Card.CardInformationMng.isOK == false ) {
				MessageBox.Show( this, NORREVO.Common.Message.GetMessage("E032"), this.Text ,MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
