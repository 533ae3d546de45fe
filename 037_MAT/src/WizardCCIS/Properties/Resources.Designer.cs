namespace WizardCCIS.Properties {
    /// <summary>
    ///   リソースの文字列型の厳密なバインドを行うなどのための、
    ///   厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WizardCCIS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   この厳密に型指定されたリソース クラスを使用して、すべての resource lookup の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string HELP_FILENAME {
            get {
                return ResourceManager.GetString("HELP_FILENAME", resourceCulture);
            }
        }
        
        internal static string HELP_TAG_IP {
            get {
                return ResourceManager.GetString("HELP_TAG_IP", resourceCulture);
            }
        }
        
        internal static string HELP_TAG_TDM {
            get {
                return ResourceManager.GetString("HELP_TAG_TDM", resourceCulture);
            }
        }
        
        internal static string L0000 {
            get {
                return ResourceManager.GetString("L0000", resourceCulture);
            }
        }
        
        internal static string L0001 {
            get {
                return ResourceManager.GetString("L0001", resourceCulture);
            }
        }
        
        internal static string L0002 {
            get {
                return ResourceManager.GetString("L0002", resourceCulture);
            }
        }
        
        internal static string L0003 {
            get {
                return ResourceManager.GetString("L0003", resourceCulture);
            }
        }
        
        internal static string L0004 {
            get {
                return ResourceManager.GetString("L0004", resourceCulture);
            }
        }
        
        internal static string L0005 {
            get {
                return ResourceManager.GetString("L0005", resourceCulture);
            }
        }
        
        internal static string L0006 {
            get {
                return ResourceManager.GetString("L0006", resourceCulture);
            }
        }
        
        internal static string L0007 {
            get {
                return ResourceManager.GetString("L0007", resourceCulture);
            }
        }
        
        internal static string L0008 {
            get {
                return ResourceManager.GetString("L0008", resourceCulture);
            }
        }
        
        internal static string L0100 {
            get {
                return ResourceManager.GetString("L0100", resourceCulture);
            }
        }
        
        internal static string L0101 {
            get {
                return ResourceManager.GetString("L0101", resourceCulture);
            }
        }
        
        internal static string L0102 {
            get {
                return ResourceManager.GetString("L0102", resourceCulture);
            }
        }
        
        internal static string L0103 {
            get {
                return ResourceManager.GetString("L0103", resourceCulture);
            }
        }
        
        internal static string L0104 {
            get {
                return ResourceManager.GetString("L0104", resourceCulture);
            }
        }
        
        internal static string L0105 {
            get {
                return ResourceManager.GetString("L0105", resourceCulture);
            }
        }
        
        internal static string L0106 {
            get {
                return ResourceManager.GetString("L0106", resourceCulture);
            }
        }
        
        internal static string L0107 {
            get {
                return ResourceManager.GetString("L0107", resourceCulture);
            }
        }
        
        internal static string L0108 {
            get {
                return ResourceManager.GetString("L0108", resourceCulture);
            }
        }
        
        internal static string L0109 {
            get {
                return ResourceManager.GetString("L0109", resourceCulture);
            }
        }
        
        internal static string L0110 {
            get {
                return ResourceManager.GetString("L0110", resourceCulture);
            }
        }
        
        internal static string L0111 {
            get {
                return ResourceManager.GetString("L0111", resourceCulture);
            }
        }
        
        internal static string L0112 {
            get {
                return ResourceManager.GetString("L0112", resourceCulture);
            }
        }
        
        internal static string L0113 {
            get {
                return ResourceManager.GetString("L0113", resourceCulture);
            }
        }
        
        internal static string L0114 {
            get {
                return ResourceManager.GetString("L0114", resourceCulture);
            }
        }
        
        internal static string L0115 {
            get {
                return ResourceManager.GetString("L0115", resourceCulture);
            }
        }
        
        internal static string L0116 {
            get {
                return ResourceManager.GetString("L0116", resourceCulture);
            }
        }
        
        internal static string L0117 {
            get {
                return ResourceManager.GetString("L0117", resourceCulture);
            }
        }
        
        internal static string L0118 {
            get {
                return ResourceManager.GetString("L0118", resourceCulture);
            }
        }
        
        internal static string L0119 {
            get {
                return ResourceManager.GetString("L0119", resourceCulture);
            }
        }
        
        internal static string L0120 {
            get {
                return ResourceManager.GetString("L0120", resourceCulture);
            }
        }
        
        internal static string L0121 {
            get {
                return ResourceManager.GetString("L0121", resourceCulture);
            }
        }
        
        internal static string L0122 {
            get {
                return ResourceManager.GetString("L0122", resourceCulture);
            }
        }
        
        internal static string L0123 {
            get {
                return ResourceManager.GetString("L0123", resourceCulture);
            }
        }
        
        internal static string L0124 {
            get {
                return ResourceManager.GetString("L0124", resourceCulture);
            }
        }
        
        internal static string L0125 {
            get {
                return ResourceManager.GetString("L0125", resourceCulture);
            }
        }
        
        internal static string L0126 {
            get {
                return ResourceManager.GetString("L0126", resourceCulture);
            }
        }
        
        internal static string L0127 {
            get {
                return ResourceManager.GetString("L0127", resourceCulture);
            }
        }
        
        internal static string L0128 {
            get {
                return ResourceManager.GetString("L0128", resourceCulture);
            }
        }
        
        internal static string L0129 {
            get {
                return ResourceManager.GetString("L0129", resourceCulture);
            }
        }
        
        internal static string L0130 {
            get {
                return ResourceManager.GetString("L0130", resourceCulture);
            }
        }
        
        internal static string L0131 {
            get {
                return ResourceManager.GetString("L0131", resourceCulture);
            }
        }
        
        internal static string L0132 {
            get {
                return ResourceManager.GetString("L0132", resourceCulture);
            }
        }
        
        internal static string L0133 {
            get {
                return ResourceManager.GetString("L0133", resourceCulture);
            }
        }
        
        internal static string L0134 {
            get {
                return ResourceManager.GetString("L0134", resourceCulture);
            }
        }
        
        internal static string L0135 {
            get {
                return ResourceManager.GetString("L0135", resourceCulture);
            }
        }
        
        internal static string L0136 {
            get {
                return ResourceManager.GetString("L0136", resourceCulture);
            }
        }
        
        internal static string L0137 {
            get {
                return ResourceManager.GetString("L0137", resourceCulture);
            }
        }
        
        internal static string L0138 {
            get {
                return ResourceManager.GetString("L0138", resourceCulture);
            }
        }
        
        internal static string L0139 {
            get {
                return ResourceManager.GetString("L0139", resourceCulture);
            }
        }
        
        internal static string L0140 {
            get {
                return ResourceManager.GetString("L0140", resourceCulture);
            }
        }
        
        internal static string L0141 {
            get {
                return ResourceManager.GetString("L0141", resourceCulture);
            }
        }
        
        internal static string L0142 {
            get {
                return ResourceManager.GetString("L0142", resourceCulture);
            }
        }
        
        internal static string L0143 {
            get {
                return ResourceManager.GetString("L0143", resourceCulture);
            }
        }
        
        internal static string L0144 {
            get {
                return ResourceManager.GetString("L0144", resourceCulture);
            }
        }
        
        internal static string L0145 {
            get {
                return ResourceManager.GetString("L0145", resourceCulture);
            }
        }
        
        internal static string L0146 {
            get {
                return ResourceManager.GetString("L0146", resourceCulture);
            }
        }
        
        internal static string L0147 {
            get {
                return ResourceManager.GetString("L0147", resourceCulture);
            }
        }
        
        internal static string L0148 {
            get {
                return ResourceManager.GetString("L0148", resourceCulture);
            }
        }
        
        internal static string L0149 {
            get {
                return ResourceManager.GetString("L0149", resourceCulture);
            }
        }
        
        internal static string L0150 {
            get {
                return ResourceManager.GetString("L0150", resourceCulture);
            }
        }
        
        internal static string L0151 {
            get {
                return ResourceManager.GetString("L0151", resourceCulture);
            }
        }
        
        internal static string L0152 {
            get {
                return ResourceManager.GetString("L0152", resourceCulture);
            }
        }
        
        internal static string L0153 {
            get {
                return ResourceManager.GetString("L0153", resourceCulture);
            }
        }
        
        internal static string L0154 {
            get {
                return ResourceManager.GetString("L0154", resourceCulture);
            }
        }
        
        internal static string L0155 {
            get {
                return ResourceManager.GetString("L0155", resourceCulture);
            }
        }
        
        internal static string L0156 {
            get {
                return ResourceManager.GetString("L0156", resourceCulture);
            }
        }
        
        internal static string L0157 {
            get {
                return ResourceManager.GetString("L0157", resourceCulture);
            }
        }
        
        internal static string L0158 {
            get {
                return ResourceManager.GetString("L0158", resourceCulture);
            }
        }
        
        internal static string L0159 {
            get {
                return ResourceManager.GetString("L0159", resourceCulture);
            }
        }
        
        internal static string L0160 {
            get {
                return ResourceManager.GetString("L0160", resourceCulture);
            }
        }
        
        internal static string L0161 {
            get {
                return ResourceManager.GetString("L0161", resourceCulture);
            }
        }
        
        internal static string L0162 {
            get {
                return ResourceManager.GetString("L0162", resourceCulture);
            }
        }
        
        internal static string L0163 {
            get {
                return ResourceManager.GetString("L0163", resourceCulture);
            }
        }
        
        internal static string L0164 {
            get {
                return ResourceManager.GetString("L0164", resourceCulture);
            }
        }
        
        internal static string L0165 {
            get {
                return ResourceManager.GetString("L0165", resourceCulture);
            }
        }
        
        internal static string L0166 {
            get {
                return ResourceManager.GetString("L0166", resourceCulture);
            }
        }
        
        internal static string L0167 {
            get {
                return ResourceManager.GetString("L0167", resourceCulture);
            }
        }
        
        internal static string L0168 {
            get {
                return ResourceManager.GetString("L0168", resourceCulture);
            }
        }
        
        internal static string L0169 {
            get {
                return ResourceManager.GetString("L0169", resourceCulture);
            }
        }
        
        internal static string L0170 {
            get {
                return ResourceManager.GetString("L0170", resourceCulture);
            }
        }
        
        internal static string L0171 {
            get {
                return ResourceManager.GetString("L0171", resourceCulture);
            }
        }
        
        internal static string L0172 {
            get {
                return ResourceManager.GetString("L0172", resourceCulture);
            }
        }
        
        internal static string L0173 {
            get {
                return ResourceManager.GetString("L0173", resourceCulture);
            }
        }
        
        internal static string L0174 {
            get {
                return ResourceManager.GetString("L0174", resourceCulture);
            }
        }
        
        internal static string L0175 {
            get {
                return ResourceManager.GetString("L0175", resourceCulture);
            }
        }
        
        internal static string L0176 {
            get {
                return ResourceManager.GetString("L0176", resourceCulture);
            }
        }
        
        internal static string L0177 {
            get {
                return ResourceManager.GetString("L0177", resourceCulture);
            }
        }
        
        internal static string L0178 {
            get {
                return ResourceManager.GetString("L0178", resourceCulture);
            }
        }
        
        internal static string L0179 {
            get {
                return ResourceManager.GetString("L0179", resourceCulture);
            }
        }
        
        internal static string L0180 {
            get {
                return ResourceManager.GetString("L0180", resourceCulture);
            }
        }
        
        internal static string L0181 {
            get {
                return ResourceManager.GetString("L0181", resourceCulture);
            }
        }
        
        internal static string L0182 {
            get {
                return ResourceManager.GetString("L0182", resourceCulture);
            }
        }
        
        internal static string L0183 {
            get {
                return ResourceManager.GetString("L0183", resourceCulture);
            }
        }
        
        internal static string L0184 {
            get {
                return ResourceManager.GetString("L0184", resourceCulture);
            }
        }
        
        internal static string L0185 {
            get {
                return ResourceManager.GetString("L0185", resourceCulture);
            }
        }
        
        internal static string L0186 {
            get {
                return ResourceManager.GetString("L0186", resourceCulture);
            }
        }
        
        internal static string L0187 {
            get {
                return ResourceManager.GetString("L0187", resourceCulture);
            }
        }
        
        internal static string L0188 {
            get {
                return ResourceManager.GetString("L0188", resourceCulture);
            }
        }
        
        internal static string L0189 {
            get {
                return ResourceManager.GetString("L0189", resourceCulture);
            }
        }
        
        internal static string L0190 {
            get {
                return ResourceManager.GetString("L0190", resourceCulture);
            }
        }
        
        internal static string L0191 {
            get {
                return ResourceManager.GetString("L0191", resourceCulture);
            }
        }
        
        internal static string L0192 {
            get {
                return ResourceManager.GetString("L0192", resourceCulture);
            }
        }
        
        internal static string L0193 {
            get {
                return ResourceManager.GetString("L0193", resourceCulture);
            }
        }
        
        internal static string L0194 {
            get {
                return ResourceManager.GetString("L0194", resourceCulture);
            }
        }
        
        internal static string L0195 {
            get {
                return ResourceManager.GetString("L0195", resourceCulture);
            }
        }
        
        internal static string L0196 {
            get {
                return ResourceManager.GetString("L0196", resourceCulture);
            }
        }
        
        internal static string L0197 {
            get {
                return ResourceManager.GetString("L0197", resourceCulture);
            }
        }
        
        internal static string L0198 {
            get {
                return ResourceManager.GetString("L0198", resourceCulture);
            }
        }
        
        internal static string L0199 {
            get {
                return ResourceManager.GetString("L0199", resourceCulture);
            }
        }
        
        internal static string L0200 {
            get {
                return ResourceManager.GetString("L0200", resourceCulture);
            }
        }
        
        internal static string L0201 {
            get {
                return ResourceManager.GetString("L0201", resourceCulture);
            }
        }
        
        internal static string L0202 {
            get {
                return ResourceManager.GetString("L0202", resourceCulture);
            }
        }
        
        internal static string L0203 {
            get {
                return ResourceManager.GetString("L0203", resourceCulture);
            }
        }
        
        internal static string L0204 {
            get {
                return ResourceManager.GetString("L0204", resourceCulture);
            }
        }
        
        internal static string L0205 {
            get {
                return ResourceManager.GetString("L0205", resourceCulture);
            }
        }
        
        internal static string L0206 {
            get {
                return ResourceManager.GetString("L0206", resourceCulture);
            }
        }
        
        internal static string L0207 {
            get {
                return ResourceManager.GetString("L0207", resourceCulture);
            }
        }
        
        internal static string L0208 {
            get {
                return ResourceManager.GetString("L0208", resourceCulture);
            }
        }
        
        internal static string L0209 {
            get {
                return ResourceManager.GetString("L0209", resourceCulture);
            }
        }
        
        internal static string L0210 {
            get {
                return ResourceManager.GetString("L0210", resourceCulture);
            }
        }
        
        internal static string L0211 {
            get {
                return ResourceManager.GetString("L0211", resourceCulture);
            }
        }
        
        internal static string L0212 {
            get {
                return ResourceManager.GetString("L0212", resourceCulture);
            }
        }
        
        internal static string L0213 {
            get {
                return ResourceManager.GetString("L0213", resourceCulture);
            }
        }
        
        internal static string L0214 {
            get {
                return ResourceManager.GetString("L0214", resourceCulture);
            }
        }
        
        internal static string L0215 {
            get {
                return ResourceManager.GetString("L0215", resourceCulture);
            }
        }
        
        internal static string L0216 {
            get {
                return ResourceManager.GetString("L0216", resourceCulture);
            }
        }
        
        internal static string L0217 {
            get {
                return ResourceManager.GetString("L0217", resourceCulture);
            }
        }
        
        internal static string L0218 {
            get {
                return ResourceManager.GetString("L0218", resourceCulture);
            }
        }
        
        internal static string L0219 {
            get {
                return ResourceManager.GetString("L0219", resourceCulture);
            }
        }
        
        internal static string L0220 {
            get {
                return ResourceManager.GetString("L0220", resourceCulture);
            }
        }
        
        internal static string L0221 {
            get {
                return ResourceManager.GetString("L0221", resourceCulture);
            }
        }
        
        internal static string L0222 {
            get {
                return ResourceManager.GetString("L0222", resourceCulture);
            }
        }
        
        internal static string L0223 {
            get {
                return ResourceManager.GetString("L0223", resourceCulture);
            }
        }
        
        internal static string L0224 {
            get {
                return ResourceManager.GetString("L0224", resourceCulture);
            }
        }
        
        internal static string L0225 {
            get {
                return ResourceManager.GetString("L0225", resourceCulture);
            }
        }
        
        internal static string L0226 {
            get {
                return ResourceManager.GetString("L0226", resourceCulture);
            }
        }
        
        internal static string L0227 {
            get {
                return ResourceManager.GetString("L0227", resourceCulture);
            }
        }
        
        internal static string L0228 {
            get {
                return ResourceManager.GetString("L0228", resourceCulture);
            }
        }
        
        internal static string L0250 {
            get {
                return ResourceManager.GetString("L0250", resourceCulture);
            }
        }
        
        internal static string L0251 {
            get {
                return ResourceManager.GetString("L0251", resourceCulture);
            }
        }
        
        internal static string L0252 {
            get {
                return ResourceManager.GetString("L0252", resourceCulture);
            }
        }
        
        internal static string L0253 {
            get {
                return ResourceManager.GetString("L0253", resourceCulture);
            }
        }
        
        internal static string L0300 {
            get {
                return ResourceManager.GetString("L0300", resourceCulture);
            }
        }
        
        internal static string L0301 {
            get {
                return ResourceManager.GetString("L0301", resourceCulture);
            }
        }
        
        internal static string L0302 {
            get {
                return ResourceManager.GetString("L0302", resourceCulture);
            }
        }
        
        internal static string L0303 {
            get {
                return ResourceManager.GetString("L0303", resourceCulture);
            }
        }
        
        internal static string L0304 {
            get {
                return ResourceManager.GetString("L0304", resourceCulture);
            }
        }
        
        internal static string L0305 {
            get {
                return ResourceManager.GetString("L0305", resourceCulture);
            }
        }
        
        internal static string L0306 {
            get {
                return ResourceManager.GetString("L0306", resourceCulture);
            }
        }
        
        internal static string L0307 {
            get {
                return ResourceManager.GetString("L0307", resourceCulture);
            }
        }
        
        internal static string L0308 {
            get {
                return ResourceManager.GetString("L0308", resourceCulture);
            }
        }
        
        internal static string L0309 {
            get {
                return ResourceManager.GetString("L0309", resourceCulture);
            }
        }
        
        internal static string L0310 {
            get {
                return ResourceManager.GetString("L0310", resourceCulture);
            }
        }
        
        internal static string L0311 {
            get {
                return ResourceManager.GetString("L0311", resourceCulture);
            }
        }
        
        internal static string L0312 {
            get {
                return ResourceManager.GetString("L0312", resourceCulture);
            }
        }
        
        internal static string L0313 {
            get {
                return ResourceManager.GetString("L0313", resourceCulture);
            }
        }
        
        internal static string L0314 {
            get {
                return ResourceManager.GetString("L0314", resourceCulture);
            }
        }
        
        internal static string L0315 {
            get {
                return ResourceManager.GetString("L0315", resourceCulture);
            }
        }
        
        internal static string L0316 {
            get {
                return ResourceManager.GetString("L0316", resourceCulture);
            }
        }
        
        internal static string L0317 {
            get {
                return ResourceManager.GetString("L0317", resourceCulture);
            }
        }
        
        internal static string L0318 {
            get {
                return ResourceManager.GetString("L0318", resourceCulture);
            }
        }
        
        internal static string L0319 {
            get {
                return ResourceManager.GetString("L0319", resourceCulture);
            }
        }
        
        internal static string L0320 {
            get {
                return ResourceManager.GetString("L0320", resourceCulture);
            }
        }
        
        internal static string L0321 {
            get {
                return ResourceManager.GetString("L0321", resourceCulture);
            }
        }
        
        internal static string L0322 {
            get {
                return ResourceManager.GetString("L0322", resourceCulture);
            }
        }
        
        internal static string L0323 {
            get {
                return ResourceManager.GetString("L0323", resourceCulture);
            }
        }
        
        internal static string L0324 {
            get {
                return ResourceManager.GetString("L0324", resourceCulture);
            }
        }
        
        internal static string L0325 {
            get {
                return ResourceManager.GetString("L0325", resourceCulture);
            }
        }
        
        internal static string L0326 {
            get {
                return ResourceManager.GetString("L0326", resourceCulture);
            }
        }
        
        internal static string L0327 {
            get {
                return ResourceManager.GetString("L0327", resourceCulture);
            }
        }
        
        internal static string L0328 {
            get {
                return ResourceManager.GetString("L0328", resourceCulture);
            }
        }
        
        internal static string L0329 {
            get {
                return ResourceManager.GetString("L0329", resourceCulture);
            }
        }
        
        internal static string L0330 {
            get {
                return ResourceManager.GetString("L0330", resourceCulture);
            }
        }
        
        internal static string L0331 {
            get {
                return ResourceManager.GetString("L0331", resourceCulture);
            }
        }
        
        internal static string L0350 {
            get {
                return ResourceManager.GetString("L0350", resourceCulture);
            }
        }
        
        internal static string L0351 {
            get {
                return ResourceManager.GetString("L0351", resourceCulture);
            }
        }
        
        internal static string L0352 {
            get {
                return ResourceManager.GetString("L0352", resourceCulture);
            }
        }
        
        internal static string L0353 {
            get {
                return ResourceManager.GetString("L0353", resourceCulture);
            }
        }
        
        internal static string L0354 {
            get {
                return ResourceManager.GetString("L0354", resourceCulture);
            }
        }
        
        internal static string L0355 {
            get {
                return ResourceManager.GetString("L0355", resourceCulture);
            }
        }
        
        internal static string L0356 {
            get {
                return ResourceManager.GetString("L0356", resourceCulture);
            }
        }
        
        internal static string L0357 {
            get {
                return ResourceManager.GetString("L0357", resourceCulture);
            }
        }
        
        internal static string L0358 {
            get {
                return ResourceManager.GetString("L0358", resourceCulture);
            }
        }
        
        internal static string L0359 {
            get {
                return ResourceManager.GetString("L0359", resourceCulture);
            }
        }
        
        internal static string L0360 {
            get {
                return ResourceManager.GetString("L0360", resourceCulture);
            }
        }
        
        internal static string L0361 {
            get {
                return ResourceManager.GetString("L0361", resourceCulture);
            }
        }
        
        internal static string L0362 {
            get {
                return ResourceManager.GetString("L0362", resourceCulture);
            }
        }
        
        internal static string L0363 {
            get {
                return ResourceManager.GetString("L0363", resourceCulture);
            }
        }
        
        internal static string L0364 {
            get {
                return ResourceManager.GetString("L0364", resourceCulture);
            }
        }
        
        internal static string L0365 {
            get {
                return ResourceManager.GetString("L0365", resourceCulture);
            }
        }
        
        internal static string L0366 {
            get {
                return ResourceManager.GetString("L0366", resourceCulture);
            }
        }
        
        internal static string L0367 {
            get {
                return ResourceManager.GetString("L0367", resourceCulture);
            }
        }
        
        internal static string L0368 {
            get {
                return ResourceManager.GetString("L0368", resourceCulture);
            }
        }
        
        internal static string L0369 {
            get {
                return ResourceManager.GetString("L0369", resourceCulture);
            }
        }
        
        internal static string L0370 {
            get {
                return ResourceManager.GetString("L0370", resourceCulture);
            }
        }
        
        internal static string L0371 {
            get {
                return ResourceManager.GetString("L0371", resourceCulture);
            }
        }
        
        internal static string L0372 {
            get {
                return ResourceManager.GetString("L0372", resourceCulture);
            }
        }
        
        internal static string L0373 {
            get {
                return ResourceManager.GetString("L0373", resourceCulture);
            }
        }
        
        internal static string L0374 {
            get {
                return ResourceManager.GetString("L0374", resourceCulture);
            }
        }
        
        internal static string L0375 {
            get {
                return ResourceManager.GetString("L0375", resourceCulture);
            }
        }
        
        internal static string L0376 {
            get {
                return ResourceManager.GetString("L0376", resourceCulture);
            }
        }
        
        internal static string L0377 {
            get {
                return ResourceManager.GetString("L0377", resourceCulture);
            }
        }
        
        internal static string L0378 {
            get {
                return ResourceManager.GetString("L0378", resourceCulture);
            }
        }
        
        internal static string L0379 {
            get {
                return ResourceManager.GetString("L0379", resourceCulture);
            }
        }
        
        internal static string L0380 {
            get {
                return ResourceManager.GetString("L0380", resourceCulture);
            }
        }
        
        internal static string L0381 {
            get {
                return ResourceManager.GetString("L0381", resourceCulture);
            }
        }
        
        internal static string L0400 {
            get {
                return ResourceManager.GetString("L0400", resourceCulture);
            }
        }
        
        internal static string L0401 {
            get {
                return ResourceManager.GetString("L0401", resourceCulture);
            }
        }
        
        internal static string L0402 {
            get {
                return ResourceManager.GetString("L0402", resourceCulture);
            }
        }
        
        internal static string L0403 {
            get {
                return ResourceManager.GetString("L0403", resourceCulture);
            }
        }
        
        internal static string L0404 {
            get {
                return ResourceManager.GetString("L0404", resourceCulture);
            }
        }
        
        internal static string L0405 {
            get {
                return ResourceManager.GetString("L0405", resourceCulture);
            }
        }
        
        internal static string L0410 {
            get {
                return ResourceManager.GetString("L0410", resourceCulture);
            }
        }
        
        internal static string L0411 {
            get {
                return ResourceManager.GetString("L0411", resourceCulture);
            }
        }
        
        internal static string L0412 {
            get {
                return ResourceManager.GetString("L0412", resourceCulture);
            }
        }
        
        internal static string L0413 {
            get {
                return ResourceManager.GetString("L0413", resourceCulture);
            }
        }
        
        internal static string L0414 {
            get {
                return ResourceManager.GetString("L0414", resourceCulture);
            }
        }
        
        internal static string L0415 {
            get {
                return ResourceManager.GetString("L0415", resourceCulture);
            }
        }
        
        internal static string L0416 {
            get {
                return ResourceManager.GetString("L0416", resourceCulture);
            }
        }
        
        internal static string L0417 {
            get {
                return ResourceManager.GetString("L0417", resourceCulture);
            }
        }
        
        internal static string L0418 {
            get {
                return ResourceManager.GetString("L0418", resourceCulture);
            }
        }
        
        internal static string L0420 {
            get {
                return ResourceManager.GetString("L0420", resourceCulture);
            }
        }
        
        internal static string L0421 {
            get {
                return ResourceManager.GetString("L0421", resourceCulture);
            }
        }
        
        internal static string L0422 {
            get {
                return ResourceManager.GetString("L0422", resourceCulture);
            }
        }
        
        internal static string L0423 {
            get {
                return ResourceManager.GetString("L0423", resourceCulture);
            }
        }
        
        internal static string L0424 {
            get {
                return ResourceManager.GetString("L0424", resourceCulture);
            }
        }
        
        internal static string L0500 {
            get {
                return ResourceManager.GetString("L0500", resourceCulture);
            }
        }
        
        internal static string L0501 {
            get {
                return ResourceManager.GetString("L0501", resourceCulture);
            }
        }
        
        internal static string L0502 {
            get {
                return ResourceManager.GetString("L0502", resourceCulture);
            }
        }
        
        internal static string L0503 {
            get {
                return ResourceManager.GetString("L0503", resourceCulture);
            }
        }
        
        internal static string L0504 {
            get {
                return ResourceManager.GetString("L0504", resourceCulture);
            }
        }
        
        internal static string L0505 {
            get {
                return ResourceManager.GetString("L0505", resourceCulture);
            }
        }
        
        internal static string L0506 {
            get {
                return ResourceManager.GetString("L0506", resourceCulture);
            }
        }
        
        internal static string L0507 {
            get {
                return ResourceManager.GetString("L0507", resourceCulture);
            }
        }
        
        internal static string L0508 {
            get {
                return ResourceManager.GetString("L0508", resourceCulture);
            }
        }
        
        internal static string L0509 {
            get {
                return ResourceManager.GetString("L0509", resourceCulture);
            }
        }
        
        internal static string L0510 {
            get {
                return ResourceManager.GetString("L0510", resourceCulture);
            }
        }
        
        internal static string L0511 {
            get {
                return ResourceManager.GetString("L0511", resourceCulture);
            }
        }
        
        internal static string L0512 {
            get {
                return ResourceManager.GetString("L0512", resourceCulture);
            }
        }
        
        internal static string L0513 {
            get {
                return ResourceManager.GetString("L0513", resourceCulture);
            }
        }
        
        internal static string L0514 {
            get {
                return ResourceManager.GetString("L0514", resourceCulture);
            }
        }
        
        internal static string L0515 {
            get {
                return ResourceManager.GetString("L0515", resourceCulture);
            }
        }
        
        internal static string L0516 {
            get {
                return ResourceManager.GetString("L0516", resourceCulture);
            }
        }
        
        internal static string L0517 {
            get {
                return ResourceManager.GetString("L0517", resourceCulture);
            }
        }
        
        internal static string L0518 {
            get {
                return ResourceManager.GetString("L0518", resourceCulture);
            }
        }
        
        internal static string L0519 {
            get {
                return ResourceManager.GetString("L0519", resourceCulture);
            }
        }
        
        internal static string L0520 {
            get {
                return ResourceManager.GetString("L0520", resourceCulture);
            }
        }
        
        internal static string L0521 {
            get {
                return ResourceManager.GetString("L0521", resourceCulture);
            }
        }
        
        internal static string L0522 {
            get {
                return ResourceManager.GetString("L0522", resourceCulture);
            }
        }
        
        internal static string L0523 {
            get {
                return ResourceManager.GetString("L0523", resourceCulture);
            }
        }
        
        internal static string L0524 {
            get {
                return ResourceManager.GetString("L0524", resourceCulture);
            }
        }
        
        internal static string L0525 {
            get {
                return ResourceManager.GetString("L0525", resourceCulture);
            }
        }
        
        internal static string L0526 {
            get {
                return ResourceManager.GetString("L0526", resourceCulture);
            }
        }
        
        internal static string L0527 {
            get {
                return ResourceManager.GetString("L0527", resourceCulture);
            }
        }
        
        internal static string L0528 {
            get {
                return ResourceManager.GetString("L0528", resourceCulture);
            }
        }
        
        internal static string L0529 {
            get {
                return ResourceManager.GetString("L0529", resourceCulture);
            }
        }
        
        internal static string L0530 {
            get {
                return ResourceManager.GetString("L0530", resourceCulture);
            }
        }
        
        internal static string L0531 {
            get {
                return ResourceManager.GetString("L0531", resourceCulture);
            }
        }
        
        internal static string L0532 {
            get {
                return ResourceManager.GetString("L0532", resourceCulture);
            }
        }
        
        internal static string L0533 {
            get {
                return ResourceManager.GetString("L0533", resourceCulture);
            }
        }
        
        internal static string L0534 {
            get {
                return ResourceManager.GetString("L0534", resourceCulture);
            }
        }
        
        internal static string L0535 {
            get {
                return ResourceManager.GetString("L0535", resourceCulture);
            }
        }
        
        internal static string L0536 {
            get {
                return ResourceManager.GetString("L0536", resourceCulture);
            }
        }
        
        internal static string L0537 {
            get {
                return ResourceManager.GetString("L0537", resourceCulture);
            }
        }
        
        internal static string L0538 {
            get {
                return ResourceManager.GetString("L0538", resourceCulture);
            }
        }
        
        internal static string L0539 {
            get {
                return ResourceManager.GetString("L0539", resourceCulture);
            }
        }
        
        internal static string L0540 {
            get {
                return ResourceManager.GetString("L0540", resourceCulture);
            }
        }
        
        internal static string L0541 {
            get {
                return ResourceManager.GetString("L0541", resourceCulture);
            }
        }
        
        internal static string L0542 {
            get {
                return ResourceManager.GetString("L0542", resourceCulture);
            }
        }
        
        internal static string L0543 {
            get {
                return ResourceManager.GetString("L0543", resourceCulture);
            }
        }
        
        internal static string L0544 {
            get {
                return ResourceManager.GetString("L0544", resourceCulture);
            }
        }
        
        internal static string L0545 {
            get {
                return ResourceManager.GetString("L0545", resourceCulture);
            }
        }
        
        internal static string L0546 {
            get {
                return ResourceManager.GetString("L0546", resourceCulture);
            }
        }
        
        internal static string L0547 {
            get {
                return ResourceManager.GetString("L0547", resourceCulture);
            }
        }
        
        internal static string L0548 {
            get {
                return ResourceManager.GetString("L0548", resourceCulture);
            }
        }
        
        internal static string L0549 {
            get {
                return ResourceManager.GetString("L0549", resourceCulture);
            }
        }
        
        internal static string L0550 {
            get {
                return ResourceManager.GetString("L0550", resourceCulture);
            }
        }
        
        internal static string L0551 {
            get {
                return ResourceManager.GetString("L0551", resourceCulture);
            }
        }
        
        internal static string L0552 {
            get {
                return ResourceManager.GetString("L0552", resourceCulture);
            }
        }
        
        internal static string L0553 {
            get {
                return ResourceManager.GetString("L0553", resourceCulture);
            }
        }
        
        internal static string L0554 {
            get {
                return ResourceManager.GetString("L0554", resourceCulture);
            }
        }
        
        internal static string L0555 {
            get {
                return ResourceManager.GetString("L0555", resourceCulture);
            }
        }
        
        internal static string L0556 {
            get {
                return ResourceManager.GetString("L0556", resourceCulture);
            }
        }
        
        internal static string L0557 {
            get {
                return ResourceManager.GetString("L0557", resourceCulture);
            }
        }
        
        internal static string L0558 {
            get {
                return ResourceManager.GetString("L0558", resourceCulture);
            }
        }
        
        internal static string L0559 {
            get {
                return ResourceManager.GetString("L0559", resourceCulture);
            }
        }
        
        internal static string L0560 {
            get {
                return ResourceManager.GetString("L0560", resourceCulture);
            }
        }
        
        internal static string L0561 {
            get {
                return ResourceManager.GetString("L0561", resourceCulture);
            }
        }
        
        internal static string L0562 {
            get {
                return ResourceManager.GetString("L0562", resourceCulture);
            }
        }
        
        internal static string L0563 {
            get {
                return ResourceManager.GetString("L0563", resourceCulture);
            }
        }
        
        internal static string L0564 {
            get {
                return ResourceManager.GetString("L0564", resourceCulture);
            }
        }
        
        internal static string L0565 {
            get {
                return ResourceManager.GetString("L0565", resourceCulture);
            }
        }
        
        internal static string L0566 {
            get {
                return ResourceManager.GetString("L0566", resourceCulture);
            }
        }
        
        internal static string L0567 {
            get {
                return ResourceManager.GetString("L0567", resourceCulture);
            }
        }
        
        internal static string L0568 {
            get {
                return ResourceManager.GetString("L0568", resourceCulture);
            }
        }
        
        internal static string L0569 {
            get {
                return ResourceManager.GetString("L0569", resourceCulture);
            }
        }
        
        internal static string L0570 {
            get {
                return ResourceManager.GetString("L0570", resourceCulture);
            }
        }
        
        internal static string L0571 {
            get {
                return ResourceManager.GetString("L0571", resourceCulture);
            }
        }
        
        internal static string L0572 {
            get {
                return ResourceManager.GetString("L0572", resourceCulture);
            }
        }
        
        internal static string L0573 {
            get {
                return ResourceManager.GetString("L0573", resourceCulture);
            }
        }
        
        internal static string L0574 {
            get {
                return ResourceManager.GetString("L0574", resourceCulture);
            }
        }
        
        internal static string L0575 {
            get {
                return ResourceManager.GetString("L0575", resourceCulture);
            }
        }
        
        internal static string L0576 {
            get {
                return ResourceManager.GetString("L0576", resourceCulture);
            }
        }
        
        internal static string L0577 {
            get {
                return ResourceManager.GetString("L0577", resourceCulture);
            }
        }
        
        internal static string L0578 {
            get {
                return ResourceManager.GetString("L0578", resourceCulture);
            }
        }
        
        internal static string L0579 {
            get {
                return ResourceManager.GetString("L0579", resourceCulture);
            }
        }
        
        internal static string L0600 {
            get {
                return ResourceManager.GetString("L0600", resourceCulture);
            }
        }
        
        internal static string L0601 {
            get {
                return ResourceManager.GetString("L0601", resourceCulture);
            }
        }
        
        internal static string L0602 {
            get {
                return ResourceManager.GetString("L0602", resourceCulture);
            }
        }
        
        internal static string L0603 {
            get {
                return ResourceManager.GetString("L0603", resourceCulture);
            }
        }
        
        internal static string L0604 {
            get {
                return ResourceManager.GetString("L0604", resourceCulture);
            }
        }
        
        internal static string L0605 {
            get {
                return ResourceManager.GetString("L0605", resourceCulture);
            }
        }
        
        internal static string L0606 {
            get {
                return ResourceManager.GetString("L0606", resourceCulture);
            }
        }
        
        internal static string L0607 {
            get {
                return ResourceManager.GetString("L0607", resourceCulture);
            }
        }
        
        internal static string L0608 {
            get {
                return ResourceManager.GetString("L0608", resourceCulture);
            }
        }
        
        internal static string L0609 {
            get {
                return ResourceManager.GetString("L0609", resourceCulture);
            }
        }
        
        internal static string L0610 {
            get {
                return ResourceManager.GetString("L0610", resourceCulture);
            }
        }
        
        internal static string L0611 {
            get {
                return ResourceManager.GetString("L0611", resourceCulture);
            }
        }
        
        internal static string L0650 {
            get {
                return ResourceManager.GetString("L0650", resourceCulture);
            }
        }
        
        internal static string L0651 {
            get {
                return ResourceManager.GetString("L0651", resourceCulture);
            }
        }
        
        internal static string L1000 {
            get {
                return ResourceManager.GetString("L1000", resourceCulture);
            }
        }
        
        internal static string L1001 {
            get {
                return ResourceManager.GetString("L1001", resourceCulture);
            }
        }
        
        internal static string MSG000 {
            get {
                return ResourceManager.GetString("MSG000", resourceCulture);
            }
        }
        
        internal static string MSG001 {
            get {
                return ResourceManager.GetString("MSG001", resourceCulture);
            }
        }
        
        internal static string MSG002 {
            get {
                return ResourceManager.GetString("MSG002", resourceCulture);
            }
        }
        
        internal static string MSG003 {
            get {
                return ResourceManager.GetString("MSG003", resourceCulture);
            }
        }
        
        internal static string MSG004 {
            get {
                return ResourceManager.GetString("MSG004", resourceCulture);
            }
        }
        
        internal static string MSG005 {
            get {
                return ResourceManager.GetString("MSG005", resourceCulture);
            }
        }
        
        internal static string MSG006 {
            get {
                return ResourceManager.GetString("MSG006", resourceCulture);
            }
        }
        
        internal static string MSG007 {
            get {
                return ResourceManager.GetString("MSG007", resourceCulture);
            }
        }
        
        internal static string MSG008 {
            get {
                return ResourceManager.GetString("MSG008", resourceCulture);
            }
        }
        
        internal static string MSG009 {
            get {
                return ResourceManager.GetString("MSG009", resourceCulture);
            }
        }
        
        internal static string MSG010 {
            get {
                return ResourceManager.GetString("MSG010", resourceCulture);
            }
        }
        
        internal static string MSG011 {
            get {
                return ResourceManager.GetString("MSG011", resourceCulture);
            }
        }
    }
}
