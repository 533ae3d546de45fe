/*
 * Loads a UI component or plugin from a DLL in the executable's folder and exposes it through the
 * interface IF. Load records the DLL, form type name and control name, and loads the assembly. For
 * interfaces other than IPlugin it creates the instance at once through LoadInstance; an IPlugin
 * module waits until LoadInstance is called later. LoadInstance constructs the type by reflection,
 * calls InitializeMATPlugin with the stored parameters, and then asks for a child window, using
 * the base object when that is unavailable. Show and Close act on that view object when it is a
 * Form.
 */
using MAT.CustomControl;
using MAT.Interface;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MATApp
{
    /// <summary>
    /// プラグインを実行クラス
    /// </summary>
    public class Module<IF> where IF : class
    {
        private string _sDll;
        private string _sFormName;
        private string _sCtrl;
        private IF _modBaseInterface;   // モジュールのインターフェース
        private IF _modViewInterface;   // 親子ウィンドウのインターフェース
        private object _modInstance;
        private Assembly _asm;
        private Control _lac; // 最後にアクティブになったコントロール
        /// <summary>
        /// Arguments given to Load, kept so that a later LoadInstance passes the same values to
        /// InitializeMATPlugin.
        /// </summary>
        private object[] _param;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Module()
        {
            _sDll = "";
            _sFormName = "";
            _sCtrl = "";

            _modBaseInterface = default(IF);
            _modViewInterface = default(IF);
            _modInstance = null;

            _asm = null;
            _lac = null;
        }

        /// <summary>
        /// DLLからインターフェースを取得
        /// </summary>
        /// <param name="dll"></param>
        /// <returns></returns>
        private Assembly GetAssembly(string dll)
        {
            Assembly asm = null;
            // The DLL name is resolved against the executable's directory; any load error is
            // swallowed and gives null, which Load reports as failure.
            try
            {
                // DLLからAssemblyを取得。
                asm = Assembly.LoadFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), dll));
            }
            catch (Exception e)
            {
            }
            return asm;
        }

        /// <summary>
        /// DLLのクラスリフレクションからインスタンス作成
        /// </summary>
        /// <param name="asm"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private object GetInstance(Assembly asm, string name)
        {
            object instance = null;
            try
            {
                // CreateInstance with no arguments calls the parameterless constructor; an unknown
                // type name makes GetType return null, and the exception that follows is turned
                // into a null result.
                instance = asm.GetType(name).InvokeMember(null, BindingFlags.CreateInstance, null, null, null);
            }
            catch (Exception e)
            {
            }

            return instance;
        }

        /// <summary>
        /// モジュールハンドルを取得
        /// </summary>
        /// <param name="dll"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private object GetModuleHandle(string dll, string name)
        {
            object handle = null;
            try
            {
                // DLLからAssemblyを取得。
                Assembly asm = GetAssembly(dll);

                // Combines GetAssembly with the same construction, so a null assembly also ends
                // inside the try and returns null.
                handle = asm.GetType(name).InvokeMember(null, BindingFlags.CreateInstance, null, null, null);
            }
            catch (Exception e)
            {
            }
            return handle;
        }

        private void ReleaseInstance()
        {
            // Only the object references are dropped; _asm and the stored names stay, so
            // LoadInstance can create the module again.
            _modInstance = null;
            _modBaseInterface = default(IF);
            _modViewInterface = default(IF);
        }

        /// <summary>
        /// モジュールをDLLから読み込み
        /// </summary>
        /// <param name="sdll"></param>
        /// <param name="sform"></param>
        /// <param name="sctrl"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool Load(string sdll, string sform, string sctrl, params object[] param)
        {
            _sDll = sdll;
            _sFormName = sform;
            _sCtrl = sctrl;

            _param = param;

            // DLLからアセンブリ取得
            _asm = GetAssembly(_sDll);
            if (_asm == null) return false;

            // Non-plugin components are instantiated here, so Load's result tells whether the
            // component started; plugins only have their assembly loaded at this point.
            if (typeof(IF) != typeof(IPlugin))
            {
                return LoadInstance();
            }
            else
            {
                return true;
            }
        }

        public bool LoadInstance()
        {
            // リフレクションからインスタンス取得
            try
            {
                // Depends on _asm set by a successful Load; if Load has not succeeded, _asm is
                // null, the call throws, and the result is false.
                _modInstance = _asm.GetType(_sFormName).InvokeMember(null, BindingFlags.CreateInstance, null, null, null);
            }
            catch (Exception e)
            {
                return false;
            }

            _modBaseInterface = _modInstance as IF;
            // The cast gives null when the created type does not implement IF, so a wrong form
            // name fails here.
            if (_modBaseInterface == null) return false;

            // インターフェースへのアクセス
            bool ret;
            try
            {
                // The method is found by name and may be non-public; a missing method, wrong
                // argument count or non-bool return throws inside the try and counts as failure.
                ret = (bool)_modBaseInterface.GetType().InvokeMember("InitializeMATPlugin", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _modBaseInterface, _param);
            }
            catch (Exception e)
            {
                return false;
            }

            if (!ret)
            {
                return false;
            }

            try
            {
                // If the call throws, for example because the method does not exist, the base
                // object becomes the view; a result that is not IF becomes null, and IsLoad then
                // reports false.
                _modViewInterface = _modBaseInterface.GetType().InvokeMember("GetChildWindowInstance", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _modBaseInterface, null) as IF;
            }
            catch (Exception e)
            {
                _modViewInterface = _modBaseInterface;
            }

            return true;
        }

        /// <summary>
        /// ＤＬＬ名
        /// </summary>
        public string DllName
        {
            get { return (_sDll); }
        }

        /// <summary>
        /// フォーム名
        /// </summary>
        public string FormName
        {
            get { return (_sFormName); }
        }

        /// <summary>
        /// コントロール名
        /// </summary>
        public string ControlName
        {
            get { return (_sCtrl); }
        }

        /// <summary>
        /// モジュールのインスタンスを取る
        /// </summary>
        public object Instance
        {
            get { return _modInstance; }
        }

        public IF BaseInterface
        {
            get { return _modBaseInterface; }
        }
        
        public IF Interface
        {
            get { return _modViewInterface; }
        }

        public Control LastActivateControl
        {
            get { return _lac; }
            set { _lac = value; }
        }

        /// <summary>
        /// 現在のモジュールの読み込みの有無を調べる
        /// </summary>
        /// <returns></returns>
        public bool IsLoad()
        {
            if (_modViewInterface != null)
            {
                // GetMethod(string) finds only public methods, so a loaded module must expose a
                // public ProcMessage on its view object.
                if (_modViewInterface.GetType().GetMethod("ProcMessage") != null) return true;
            }

            return false;
        }

        /// <summary>
        /// フォームを表示
        /// </summary>
        public void Show()
        {
            Form formObj = _modViewInterface as Form;
            // The last active control is cleared on every Show, even when the view is not a Form.
            _lac = null; // ポインタクリア
            if (formObj != null)
            {
                formObj.Show();
            }
        }

        /// <summary>
        /// 現在のモジュールを終了する
        /// </summary>
        public bool Close()
        {
            Form formObj = _modViewInterface as Form;
            bool bRet = false;

            if (formObj != null)
            {
                try
                {
                    formObj.Close();

                    // A FormClosing handler can cancel the close and leave the form visible; in
                    // that case the instance is kept and false is returned.
                    if (formObj.Visible == false)
                    {
                        _lac = null;
                        formObj.Dispose();
                        ReleaseInstance();
                        bRet = true;
                    }
                }
                catch (Exception e)
                {
                }
            }

            return (bRet);
        }

        /// <summary>
        /// DLLの比較
        /// </summary>
        /// <param name="dll"></param>
        /// <returns></returns>
        public bool Equals(string dll)
        {
            // String != compares ordinally and case-sensitively against the name given to Load, so
            // "A.dll" and "a.dll" are different.
            if (_sDll != dll) return false;

            return true;
        }

        /// <summary>
        /// フォームの比較
        /// </summary>
        /// <param name="dll"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Equals(string dll, string name)
        {
            if (_sDll != dll) return false;
            if (_sFormName != name) return false;

            return true;
        }

        public MATPluginForm GetMATPluginForm()
        {
            // Uses the raw instance rather than the view object; the result is null when that
            // instance is not a MATPluginForm.
            return _modInstance as MATPluginForm;
        }
    }
}
