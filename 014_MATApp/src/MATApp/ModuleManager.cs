/*
 * Holds one module slot each for menu, navigation, toolbar, status bar and PBX, plus a dictionary
 * of plugins keyed by DLL name, and fills them from an XML registration file. LoadModules walks
 * the children of the root element, reads each one's type attribute and its dll, form and ctrl
 * child elements, and loads that entry into the matching slot. The first failure stops the walk
 * and records the DLL in ErrorModule. AsPlugin later creates a registered plugin's instance on
 * demand.
 */
using System.Collections.Generic;
using System.Xml;
using MAT.Interface;

namespace MATApp
{
    /// <summary>
    /// モジュール・マネージャー
    /// </summary>
    public class ModuleManager
    {
        private Module<IMenu> modMenu;			// メニューのインスタンス
        private Module<INavi> modNavi;			// ナビゲーションのインスタンス
        private Module<IToolBar> modToolBar;	// ツールバーのインスタンス
        private Module<IStatus> modStatus;		// ステータスバーのインスタンス
        private Module<IPBX> modPbx;			// ＰＢＸのインスタンス
        /// <summary>
        /// Keyed by the dll text from the XML, the same key AsPlugin looks up.
        /// </summary>
        private Dictionary<string, Module<IPlugin>> modPlugin;
        /// <summary>
        /// Stays empty until an entry fails, then keeps that entry's DLL name.
        /// </summary>
        private string errorModule;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ModuleManager()
        {
            modMenu = new Module<IMenu>();
            modNavi = new Module<INavi>();
            modToolBar = new Module<IToolBar>();
            modStatus = new Module<IStatus>();
            modPbx = new Module<IPBX>();
            modPlugin = new Dictionary<string, Module<IPlugin>>();
            errorModule = "";
        }

        /// <summary>
        /// メニューを取得
        /// </summary>
        public Module<IMenu> Menu
        {
            get { return (modMenu); }
        }

        /// <summary>
        /// ナビゲーションを取得
        /// </summary>
        public Module<INavi> Navi
        {
            get { return (modNavi); }
        }

        /// <summary>
        /// ツールバーを取得
        /// </summary>
        public Module<IToolBar> ToolBar
        {
            get { return (modToolBar); }
        }

        /// <summary>
        /// ステータスバーを取得
        /// </summary>
        public Module<IStatus> Status
        {
            get { return (modStatus); }
        }

        /// <summary>
        /// ＰＢＸを取得
        /// </summary>
        public Module<IPBX> Pbx
        {
            get { return (modPbx); }
        }

        /// <summary>
        /// モジュールを取得
        /// </summary>
        public Dictionary<string, Module<IPlugin>> Plugin
        {
            get { return (modPlugin); }
        }

        public Module<IPlugin> AsPlugin(string dll)
        {
            Module<IPlugin> module;
            if (modPlugin.TryGetValue(dll, out module))
            {
                // A plugin that is already usable is returned as is; otherwise LoadInstance
                // creates it from the assembly loaded at registration. An unknown key or a failed
                // creation gives null.
                if (module.IsLoad())
                    return module;

                if (module.LoadInstance())
                    return module;
            }
            return null;
        }

        /// <summary>
        /// エラーが発生したモジュール名
        /// </summary>
        public string ErrorModule
        {
            get { return errorModule; }
        }

        /// <summary>
        /// 各モジュールのＤＬＬを読み込む
        /// </summary>
        /// <param name="FileName">モジュールの設定用のＸＭＬファイル</param>
        /// <returns></returns>
        public bool LoadModules(string FileName, params object[] param)
        {
            XmlDocument regXML = new XmlDocument();
            try
            {
                regXML.Load(FileName);
            }
            catch
            {
                // A missing or malformed file returns false without setting ErrorModule.
                return (false);
            }

            if (regXML.HasChildNodes == false) return(false);

            XmlNode Node = regXML.DocumentElement.FirstChild;
            while (Node != null)
            {
                // Entries without child nodes, such as empty elements or comments, are skipped.
                if (Node.HasChildNodes == false)
                {
                    Node = Node.NextSibling;
                    continue;
                }

                XmlNode AttrNode = Node.FirstChild;
                string sdll = "";
                string sform = "";
                string sctrl = "";
                string type = "";

                // An element with no attributes keeps an empty type and falls to the default case,
                // so it is ignored.
                if (Node.Attributes.Count > 0)
                    type = Node.Attributes.GetNamedItem("type").Value;
                while (AttrNode != null)
                {
                    // Only children with content are read; <dll>Menu.dll</dll> gives sdll
                    // "Menu.dll". Unknown names are ignored, and a repeated name keeps its last
                    // value.
                    if (AttrNode.HasChildNodes == true)
                    {
                        switch (AttrNode.Name)
                        {
                            case "dll":
                                sdll = AttrNode.FirstChild.Value;
                                break;
                            case "form":
                                sform = AttrNode.FirstChild.Value;
                                break;
                            case "ctrl":
                                sctrl = AttrNode.FirstChild.Value;
                                break;
                        }
                    }

                    AttrNode = AttrNode.NextSibling;
                }

                switch (type)
                {
                    // メニューの読み込み
                    case "menu":
                        // The fixed slots are reused, so a second "menu" entry calls Load again on
                        // the same Module and replaces the earlier names and assembly.
                        if (modMenu.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        break;
                    // ナビゲーションの読み込み
                    case "navi":
                        if (modNavi.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        break;
                    // ツールバーの読み込み
                    case "tool":
                        if (modToolBar.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        break;
                    // ステータスバーの読み込み
                    case "status":
                        if (modStatus.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        break;
                    // ＰＢＸの読み込み
                    case "pbx":
                        if (modPbx.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        break;
                    // プラグインの読み込み
                    case "plugin":
                        // Each plugin entry gets its own Module; Load only loads the assembly
                        // here, and AsPlugin creates the instance later.
                        Module<IPlugin> module = new Module<IPlugin>();
                        if (module.Load(sdll, sform, sctrl, param) == false)
                        {
                            errorModule = sdll;
                            return (false);
                        }
                        // A second entry with the same dll text makes Add throw ArgumentException,
                        // which leaves LoadModules.
                        modPlugin.Add(sdll, module);
                        break;
                    // Unknown type values, including an empty one, are skipped without error.
                    default:
                        break;
                }
                Node = Node.NextSibling;
            }

            // Modules loaded before a failure are not unloaded, so an early return can leave some
            // slots filled.
            return (true);
        }



    }
}
