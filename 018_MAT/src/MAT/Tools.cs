/*
 * Turns group and message names into integer message codes, and keeps typed settings in one XML
 * file. Each setting is an element produced by XmlSerializer, stored under a config element whose
 * id attribute is the caller's key, inside a settings root. SaveSetting creates the file when it
 * is absent, reads and decrypts it if needed, replaces or adds the keyed element, and rewrites the
 * whole file. LoadSetting reads the file the same way and deserializes the element named by the
 * value's XmlRoot. DES is used only when the key and the IV are each exactly eight characters;
 * otherwise the bytes are plain UTF-8.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Security.Cryptography;

namespace MAT
{
	public static class Tools
	{
#region "共通メッセージマップ"
		/// <summary>
		/// The outer switch picks the group and the inner switch picks a member name, e.g. ("Navi",
		/// "DISP") gives Navi.DISP = 0x10000006. Only the listed pairs are known; any other group
		/// or name ends at the return of 0, which differs from every code listed here.
		/// </summary>
		public static int MessageMap( string address, string message )
		{
			switch( address ) {
				//BaseMessage
				case "Base":
					switch( message )
					{
						case "BASE":
							return (int)MAT.Events.Base.BASE;
						case "OPEN_CHILD":
							return (int)MAT.Events.Base.OPEN_CHILD;
						case "LOG_OFF":
							return (int)MAT.Events.Base.LOG_OFF;
						case "QUIT":
							return (int)MAT.Events.Base.QUIT;
						case "DISP_TOOLTIP":
							return (int)MAT.Events.Base.DISP_TOOLTIP;
					}
					break;
				//MenuMessage
				case "Menu":
					switch( message )
					{
						case "BASE":
							return (int)MAT.Events.Menu.BASE;
						case "CREATE":
							return (int)MAT.Events.Menu.CREATE;
					}
					break;
				//NaviMessage
				case "Navi":
					switch( message )
					{
						case "BASE":
							return (int)MAT.Events.Navi.BASE;
						case "OPEN_STANDARD":
							return (int)MAT.Events.Navi.OPEN_STANDARD;
						case "OPEN_SYSTEM_DATA":
							return (int)MAT.Events.Navi.OPEN_SYSTEM_DATA;
						case "OPEN_COMMAND":
							return (int)MAT.Events.Navi.OPEN_COMMAND;
						case "DISP":
							return (int)MAT.Events.Navi.DISP;
					}
					break;
				//PluginMessage
				case "Plugin":
					switch( message )
					{
						case "BASE":
							return (int)MAT.Events.Plugin.BASE;
						case "CREATE":
							return (int)MAT.Events.Plugin.CREATE;
					}
					break;
				//StatusMessage
				case "Status":
					switch( message )
					{
						case "BASE":
							return (int)MAT.Events.Status.BASE;
						case "SET_TEXT1":
							return (int)MAT.Events.Status.SET_TEXT1;
						case "SET_TEXT2":
							return (int)MAT.Events.Status.SET_TEXT2;
						case "DISP":
							return (int)MAT.Events.Status.DISP;
					}
					break;
				//ToolBarMessage
				case "ToolBar":
					switch( message ) {
						case "BASE":
							return (int)MAT.Events.ToolBar.BASE;
						case "DISP":
							return (int)MAT.Events.ToolBar.DISP;
					}
					break;
				//DBMessage
				case "DB":
					switch( message ) {
						case "BASE":
							return ( int )MAT.Events.DB.BASE;
					}
					break;
				case "PBX":
					switch( message ) {
						case "BASE":
							return ( int )MAT.Events.PBX.BASE;
						case "CONNECT":
							return ( int )MAT.Events.PBX.CONNECT;
						case "DISCONNECT":
							return ( int )MAT.Events.PBX.DISCONNECT;
					}
					break;
				case "User":
					switch( message ) {
						case "BASE":
							return ( int )MAT.Events.User.BASE;
					}
					break;
			}
			return 0;
		}
#endregion
		
		/// <summary>
		/// Holds the four strings the SettingInfo overloads pass on: file path, config id, DES key
		/// and IV. A new instance has all four empty, so it selects unencrypted storage.
		/// </summary>
		public class SettingInfo
		{
			public SettingInfo()
			{
				Initialize();
			}

			public SettingInfo( string fileName, string idKey, string desKey, string desIv ) : this()
			{
				Set( fileName, idKey, desKey, desIv );
			}

			public void Set( string fileName, string idKey, string desKey, string desIv )
			{
				_fileName = fileName;
				_idKey = idKey;
				_desKey = desKey;
				_desIv = desIv;
			}

			public void Initialize()
			{
				_fileName = string.Empty;
				_idKey = string.Empty;
				_desKey = string.Empty;
				_desIv = string.Empty;
			}

			private string _fileName;
			private string _desKey;
			private string _desIv;
			private string _idKey;
			public string FileName
			{
				get { return _fileName; }
				set { _fileName = value; }
			}

			public string IdKey
			{
				get { return _idKey; }
				set { _idKey = value; }
			}

			public string DesKey
			{
				get { return _desKey; }
				set { _desKey = value; }
			}

			public string DesIV
			{
				get { return _desIv; }
				set { _desIv = value; }
			}
		}

		#region "設定"

		public static bool SaveSetting< T >( string fileName, string key, T dt )
		{
			return SaveSetting( fileName, key, dt, string.Empty, string.Empty );
		}

		public static bool SaveSetting< T >( SettingInfo settingInfo, T dt )
		{
			return SaveSetting( settingInfo.FileName, settingInfo.IdKey, dt, settingInfo.DesKey, settingInfo.DesIV );
		}

		/// <summary>
		/// Rewrites the whole file: it loads the current content, updates one config element and
		/// writes the full document back. Any exception, from file access, decryption, parsing or
		/// serialization, is caught and returned as false.
		/// </summary>
		public static bool SaveSetting<T>( string fileName, string key, T dt, string deskey, string desiv )
		{
			try {
				//ファイルがなかったら作成する
				if( !File.Exists( fileName ) ) CreateNewSettingFile( fileName, deskey, desiv );

				//Serializerを作成
				XmlSerializer serializer = new XmlSerializer( typeof( T ) );
				//ファイル読み込みXMLデータ
				XmlDocument doc = new XmlDocument();
				// Stops external resources from being resolved while the file's XML is loaded.
				doc.XmlResolver = null;
				//ファイル読み込みXMLバイト配列
				byte[] buff;

				//XMLバイト配列
				using( FileStream fs = new FileStream( fileName, FileMode.Open, FileAccess.Read,FileShare.Read ) ) {
					byte[] wrBuff = new byte[fs.Length];
					fs.Read( wrBuff, 0, wrBuff.Length );
					// Encryption is chosen by length alone, so save and load must be given the
					// same key and IV. A key of any other length, including empty, makes the bytes
					// be read as plain text.
					if( ( deskey.Length == 8 ) && ( desiv.Length == 8 ) ) {
						buff = Decrypt( wrBuff, deskey, desiv ); //暗号を解く
					}
					else {
						buff = wrBuff;
					}
					fs.Close();
				}
				doc.LoadXml( System.Text.Encoding.UTF8.GetString( buff ) );//XMLデータに変換

				//自分はファイル読み込みをしない
				XmlDocument doc_my = new XmlDocument();
				// Serializes the new value into a separate document. Index 1 below takes T's root
				// element, which comes after the declaration the serializer writes.
				using( MemoryStream ms = new MemoryStream() ) {
					serializer.Serialize( ms, dt );
					doc_my.LoadXml( System.Text.Encoding.UTF8.GetString( ms.ToArray() ) );
				}

				// Index 1 expects the declaration first and the settings root second, as
				// CreateNewSettingFile builds the file.
				XmlElement setting = doc.ChildNodes[1] as XmlElement;
				XmlElement configNode = null;
				//既にキーが存在するか検索
				XmlNodeList configNodes = doc.GetElementsByTagName( "config" );
				// Only the first config element with a matching id is used; any later duplicates
				// stay as they are.
				foreach( XmlNode node in configNodes ) {
					XmlElement element = node as XmlElement;
					if( element != null && element.GetAttribute( "id" ) == key ) {
						configNode = element;
						break;
					}
				}
				if( configNode == null ) {
					//キーが存在しなかったら作成する
					configNode = doc.CreateElement( "config" );
					setting.AppendChild( configNode );
					configNode.SetAttribute( "id", key );
				}
				else {
					//キーが存在していたら子ノード以下を削除する
					XmlNodeList terget = configNode.GetElementsByTagName( doc_my.ChildNodes[ 1 ].Name );
					// Removes each element named like the new value's root, fetching the list
					// again after every removal; other children of the config stay.
					while( terget.Count > 0 ) {
						configNode.RemoveChild( terget[ 0 ] );
						terget = configNode.GetElementsByTagName( doc_my.ChildNodes[ 1 ].Name );
					}
				}
				// ImportNode with deep true copies the element and its subtree into this document,
				// because a node cannot be appended across documents.
				configNode.AppendChild( doc.ImportNode( doc_my.ChildNodes[ 1 ], true ) );

				byte[] wfBuff;
				//設定ファイルをビルド化する
				if( ( deskey.Length == 8 ) && ( desiv.Length == 8 ) ) {
					wfBuff = Encrypt( System.Text.Encoding.UTF8.GetBytes( doc.OuterXml ), deskey, desiv );//暗号化する
				}
				else
					wfBuff = System.Text.Encoding.UTF8.GetBytes( doc.OuterXml );

				FileInfo fi = new FileInfo( fileName );
				if( fi.Exists ) fi.Attributes = FileAttributes.Normal;	// 2010.01.22 ファイル属性かえとく

				using( FileStream fs = new FileStream( fileName, FileMode.Create ) ) {
					fs.Write( wfBuff, 0, wfBuff.Length );
					fs.Flush();
					fs.Close();
				}
			}
			catch( Exception ) {
				return false;
			}
			return true;
		}

		public static bool LoadSetting< T >( string fileName, string key, ref T dt )
		{
			return LoadSetting( fileName, key, ref dt,string.Empty,string.Empty );
		}

		public static bool LoadSetting<T>( SettingInfo settingInfo, ref T dt )
		{
			return LoadSetting( settingInfo.FileName, settingInfo.IdKey, ref dt,settingInfo.DesKey, settingInfo.DesIV );
		}

		/// <summary>
		/// Returns false and leaves dt unchanged when the file is missing, the key is absent, no
		/// matching element is found, or any step throws. On success dt is replaced by the
		/// deserialized value.
		/// </summary>
		public static bool LoadSetting<T>( string fileName, string key, ref T dt, string deskey, string desiv )
		{
			try {
				//ファイルがなかったら求める値を返す
				if(!File.Exists(fileName))
					return false;
				
				byte[] buff;
				
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read ,FileShare.Read)) {
					byte[] tmpBuf = new byte[fs.Length];
					fs.Read(tmpBuf, 0, tmpBuf.Length);
					if((deskey.Length == 8) && (desiv.Length == 8))
						buff = Decrypt(tmpBuf,deskey,desiv);	// 暗号を解く
					else
						buff = tmpBuf;
					fs.Close();
				}
				
				XmlSerializer serializer = new XmlSerializer(typeof(T));

				//XMLデータを読み込む
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(System.Text.Encoding.UTF8.GetString(buff));

				//指定したキーの要素を取得
				XmlElement resultData = null;
				XmlNodeList configNodes = doc.GetElementsByTagName("config");
				foreach(XmlNode node in configNodes) {
					XmlElement element = node as XmlElement;
					if(element != null && element.GetAttribute("id") == key) {
						// The XmlRoot name comes from dt's runtime type, not from T, so dt must be
						// non-null; a null dt throws here, and the caller gets false.
						object[] o = dt.GetType().GetCustomAttributes(typeof(XmlRootAttribute), false);
						if(o.Length != 1) {
							return false;
						}
						XmlRootAttribute r = o[0] as XmlRootAttribute;;
						if(r == null)
							break;
						// Searches all descendants, so the first element with that name anywhere
						// under the config is used.
						XmlNodeList descendantNodes = element.GetElementsByTagName(r.ElementName);
						if(descendantNodes.Count == 0) {
							return false;
						}
						resultData = (XmlElement)descendantNodes[0];
						break;
					}
				}
				if(resultData == null) {
					return false;
				} else {
					StringReader sr = new StringReader(resultData.OuterXml);
					dt = ( T )serializer.Deserialize( sr );	// 設定ファイルから値を変換
				}
			}
			catch(Exception){
				return false;
			}
			return true;
		}

		#region "暗復号トループログラム
		/// <summary>
		/// Uses the provider's default CBC mode with PKCS7 padding over the ASCII bytes of the key
		/// and IV. FlushFinalBlock writes the padded last block, so the output grows to the next
		/// multiple of 8: 20 bytes become 24, and 16 also become 24.
		/// </summary>
		internal static byte[] Encrypt( byte[] src, string key, string iv )
		{
			DESCryptoServiceProvider _remcypO = new DESCryptoServiceProvider();
			byte[] mbarrKey = System.Text.Encoding.ASCII.GetBytes( key );
			byte[] mbarrIV = System.Text.Encoding.ASCII.GetBytes( iv );

			ICryptoTransform encryptor = _remcypO.CreateEncryptor( mbarrKey, mbarrIV );

			using( MemoryStream ms = new MemoryStream() ) {
				using( CryptoStream encStream = new CryptoStream( ms, encryptor, CryptoStreamMode.Write ) ) {
					encStream.Write( src, 0, src.Length );
					encStream.FlushFinalBlock();

					return ms.ToArray();
				}
			}
		}
		/// <summary>
		/// The plaintext is never longer than the ciphertext, so a buffer of enc.Length is enough.
		/// Reads repeat until the stream returns 0, then the array is trimmed to the bytes
		/// produced, e.g. 24 in gives 20 back. A wrong key or damaged data usually throws at
		/// padding removal, which the callers turn into false.
		/// </summary>
		internal static byte[] Decrypt( byte[] enc, string key, string iv )
		{
			DESCryptoServiceProvider _remcypO = new DESCryptoServiceProvider();
			byte[] mbarrKey = System.Text.Encoding.ASCII.GetBytes( key );
			byte[] mbarrIV = System.Text.Encoding.ASCII.GetBytes( iv );

			ICryptoTransform decryptor = _remcypO.CreateDecryptor( mbarrKey, mbarrIV );

			using( MemoryStream ms = new MemoryStream( enc ) ) {
				using( CryptoStream decStream = new CryptoStream( ms, decryptor, CryptoStreamMode.Read ) ) {
					byte[] cryptData = new byte[enc.Length];
					int total = 0, n;
					while( ( n = decStream.Read( cryptData, total, cryptData.Length - total ) ) > 0 ) total += n;
					Array.Resize( ref cryptData, total );

					return cryptData;
				}
			}
		}
		#endregion

		public static bool CreateNewSettingFile( string fileName )
		{
			return CreateNewSettingFile( fileName, string.Empty, string.Empty );
		}

		/// <summary>
		/// Writes the declaration before the settings root, the order SaveSetting depends on, and
		/// overwrites any existing file. There is no try block here, so exceptions propagate to the
		/// caller.
		/// </summary>
		public static bool CreateNewSettingFile( string fileName, string deskey, string desiv )
		{
			//XMLデータを作成
			XmlDocument doc = new XmlDocument();
			//ルートノードの作成
			XmlElement rootElement = doc.CreateElement( "settings" );
			//XML宣言の作成
			XmlProcessingInstruction pi = doc.CreateProcessingInstruction( "xml", "version='1.0'" );
			doc.AppendChild( pi );
			//ドキュメントの子ノードにルートノードを追加する
			doc.AppendChild( rootElement );

			byte[] wfBuff;
			//設定ファイルをビルド化する
			if( ( deskey.Length == 8 ) && ( desiv.Length == 8 ) ) {
				wfBuff = Encrypt( System.Text.Encoding.UTF8.GetBytes( doc.OuterXml ), deskey, desiv );//暗号化する
			}
			else
				wfBuff = System.Text.Encoding.UTF8.GetBytes( doc.OuterXml );

			FileInfo fi = new FileInfo( fileName );
			if( fi.Exists ) fi.Attributes = FileAttributes.Normal;	// 2010.01.22 ファイル属性かえとく

			using( FileStream fs = new FileStream( fileName, FileMode.Create ) ) {
				fs.Write( wfBuff, 0, wfBuff.Length );
				fs.Flush();
				fs.Close();
			}
			return true;
		}

		#endregion	//config

		/// <summary>True when the text reads as a number.</summary>
		public static bool IsNumeric( string value )
		{
			double d;
			// NumberStyles.Any with the invariant culture also accepts signs, thousands
			// separators, exponents, spaces and parentheses, so "1,234.5" and "(3)" count as
			// numbers. Null or empty text gives false.
			return double.TryParse( value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d );
		}

		/// <summary>
		/// Places a form as the Win32 call of this name does: insertAfter -1 keeps it above other
		/// windows, -2 ends that; flag 2 keeps its place and flag 1 its size.
		/// </summary>
		public static bool SetWindowPos( IntPtr hWnd, int insertAfter, int x, int y, int cx, int cy, uint flags )
		{
			// Handles only forms of this process; any other handle returns false and changes
			// nothing.
			System.Windows.Forms.Form form = System.Windows.Forms.Control.FromHandle( hWnd ) as System.Windows.Forms.Form;
			if( form == null ) return false;
			if( insertAfter == -1 || insertAfter == -2 ) form.TopMost = ( insertAfter == -1 );
			// Each set flag bit skips its step: flags 3 leave both place and size unchanged. cx
			// and cy set the client area, not the outer window size.
			if( ( flags & 2 ) == 0 ) form.Location = new System.Drawing.Point( x, y );
			if( ( flags & 1 ) == 0 ) form.ClientSize = new System.Drawing.Size( cx, cy );
			return true;
		}
	}

}
