/*
 * Reads and changes the PC's IPv4 settings through WMI's Win32_NetworkAdapterConfiguration, and
 * checks whether the machine sits on the address held in ProgUpOffline.IPADDRESS.
 * ChangeIPAddressAsync runs ChangeIPAddress on a thread-pool thread through delegate BeginInvoke.
 * AfterRetrnIP then gathers the result, or the exception, into the single shared cea object and
 * raises ChangeIPAddressCompleted on that worker thread. The check methods run synchronously.
 * CheckIPaddress first asks SpecifyIPAddress and returns early when there is no network, when IPv6
 * is supported, or when the machine is already offline, and only then queries WMI.
 */
using System;
using System.Text;
using System.Management;
using System.Resources;
using System.Net;
using System.Net.NetworkInformation;


namespace MAT.Application
{
	/// <summary>
	/// 値：IPアドレス変更の結果
	/// </summary>
	public enum ResultChangeIPAddress { COMPLETED, COMPLETED_RESTART, FAILD };
	/// <summary>
	/// 値：オフラインに接続されているかのチェック結果
	/// </summary>
	public enum ResultCheckIPAddress { OK, IPADDRESS_OFFLINE, IPADDRESS_NOT_OFFLINE, NOT_NETWORKAVAILABLE, MORE_THAN_ONE, IPV6 };

	/// <summary>
	/// 非同期メソッドのIP返信結果
	/// </summary>
	internal class CompletedEventArgs
	{
		/// <summary>
		/// IPアドレス情報
		/// </summary>
		public IPProperties IPP = new IPProperties();
		/// <summary>
		/// 処理結果
		/// </summary>
		public ResultChangeIPAddress Result;
		/// <summary>
		/// エラー
		/// </summary>
		public Exception Error;
		/// <summary>
		/// ユーザ情報
		/// </summary>
		public string UserState = String.Empty;
	}

	/// <summary>
	/// IPアドレス情報
	/// </summary>
	public class IPProperties
	{
		/// <summary>
		/// DHCPであるか
		/// </summary>
		public bool IsDHCP;
		/// <summary>
		/// IPアドレス
		/// </summary>
		public string IPAddress = String.Empty;
		/// <summary>
		/// サブネットマスク
		/// </summary>
		public string Subnet = String.Empty;

		/// <summary>
		/// 内容のクリア
		/// </summary>
		public void Clear()
		{
			IsDHCP = false;
			IPAddress = String.Empty;
			Subnet = String.Empty;
		}
	}

	/// <summary>
	/// PCのIPアドレス情報の取得・変更
	/// </summary>
	internal class PCIPAddress
	{
		/// <summary>
		/// IPアドレス返信デリゲート
		/// </summary>
		/// <param name="e">引数</param>
		public delegate void ChangeIPAddressCompletedEventHandler(CompletedEventArgs e);
		/// <summary>
		/// IPアドレス返信イベントの構成
		/// </summary>
		public event ChangeIPAddressCompletedEventHandler ChangeIPAddressCompleted;

		/// <summary>
		/// イベントの引数
		/// </summary>
		private CompletedEventArgs cea = new CompletedEventArgs();
		private delegate ResultChangeIPAddress ThredChangeIP( IPProperties _to );	//スレッドのデリゲート

		#region コンストラクタ

		/// <summary>
		/// 処理
		/// </summary>
		public PCIPAddress()
		{
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// Kept in a field so the callback can call EndInvoke on the same delegate; a second call
		/// before the first finishes replaces it.
		/// </summary>
		private ThredChangeIP thredChangeIP;
		/// <summary>
		/// 現在IPアドレスをＯＬ標準に変更
		/// </summary>
		/// <param name="_to">指定したＩＰアドレスで変更時は設定</param>
		public void ChangeIPAddressAsync( IPProperties _to )
		{
			thredChangeIP = new ThredChangeIP( ChangeIPAddress );
			// No state object is passed; AfterRetrnIP receives the outcome through ar.
			thredChangeIP.BeginInvoke( _to, new AsyncCallback( AfterRetrnIP ), null );
		}
		#endregion


		#region プライベートメソッド
		/// <summary>
		/// 現在IPアドレスをＯＬ標準に変更
		/// </summary>
		/// <param name="_to">指定したＩＰアドレスで変更時は設定</param>
		/// <returns>処理結果</returns>
		private ResultChangeIPAddress ChangeIPAddress( IPProperties _to )
		{
			ResultChangeIPAddress Ret = ResultChangeIPAddress.COMPLETED;
			// With no IP-enabled adapters the loop never runs and COMPLETED is returned.
			ManagementObjectSearcher mo = new ManagementObjectSearcher( "SELECT * FROM Win32_NetworkAdapterConfiguration where IPEnabled=TRUE" );
			ManagementObjectCollection moc = mo.Get();
			// Every IP-enabled adapter is changed, but Ret keeps only the last adapter's result,
			// and cea.IPP holds only the last adapter's previous settings.
			foreach( ManagementObject ManageObject in moc )
			{
				if( (bool)ManageObject[ "DHCPEnabled" ] == true )
				{
					// For a DHCP adapter, IPAddress and Subnet keep whatever values cea.IPP
					// already held.
					cea.IPP.IsDHCP = true;
				}
				else
				{
					string[] sips = (string[])ManageObject[ "IPAddress" ];
					string[] apmark = (string[])ManageObject[ "IPSubnet" ];
					cea.IPP.IsDHCP = false;
					cea.IPP.IPAddress = sips[ 0 ];
					cea.IPP.Subnet = apmark[ 0 ];
				}
				Ret = ChangeIP( ManageObject, _to );
			}
			return Ret;
		}

		


		/// <summary>
		/// IPアドレスをOLか調べる（メソッド）
		/// 補足１：ネットワークに接続されているか判定できる
		/// </summary>
		/// <param name="_to">指定したＩＰアドレスで変更時は設定</param>
		/// <returns>判定結果</returns>
		public ResultCheckIPAddress CheckIPaddress( IPProperties _to )
		{
			// Returned unchanged if the WMI query yields no adapters.
			ResultCheckIPAddress Ret = ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE;
			ResultCheckIPAddress tmp = SpecifyIPAddress();
			if( tmp == ResultCheckIPAddress.NOT_NETWORKAVAILABLE ) { return tmp; }
			if (tmp == ResultCheckIPAddress.IPV6) { return tmp; }
            if (tmp == ResultCheckIPAddress.IPADDRESS_OFFLINE) { return tmp; }
			
			ManagementObjectSearcher mo = new ManagementObjectSearcher( "SELECT * FROM Win32_NetworkAdapterConfiguration where IPEnabled=TRUE" );
			ManagementObjectCollection moc = mo.Get();
			// Two or more IP-enabled adapters end the check before any of them is inspected, so
			// the loop sees at most one.
			if( moc.Count > 1 ) { return ResultCheckIPAddress.MORE_THAN_ONE; }
			foreach( ManagementObject ManageObject in moc )
			{
				// A DHCP adapter counts as not offline, whatever address it currently has.
				if( (bool)ManageObject[ "DHCPEnabled" ] == true )
				{
					Ret = ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE;
					break;
				}
				string[] sips = (string[])ManageObject[ "IPAddress" ];
				// An adapter carrying several addresses, for example IPv4 plus IPv6, reports
				// MORE_THAN_ONE.
				if( sips.Length != 1 ) { Ret = ResultCheckIPAddress.MORE_THAN_ONE; break; }
				
				// A match yields IPADDRESS_OFFLINE; a mismatch yields IPADDRESS_NOT_OFFLINE.
				if( sips[ 0 ] == _to.IPAddress ) { Ret = ResultCheckIPAddress.IPADDRESS_OFFLINE; break; }
				Ret = ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE;
				break;
			}
			return Ret;
		}


		/// <summary>
		/// ネットワークに接続されているか調べる（メソッド）
		/// </summary>
		/// <returns>判定結果</returns>
		public ResultCheckIPAddress CheckReturnIPAddress()
		{
			// Only checks that some network is available; no address is compared.
			if(NetworkInterface.GetIsNetworkAvailable() == false) { return ResultCheckIPAddress.NOT_NETWORKAVAILABLE; }
			return ResultCheckIPAddress.OK;
		}



		private string GetLocalMsg( string Key )
		{
			// ResourceManager.GetString returns null when the key is not present.
			return Properties.Resources.ResourceManager.GetString( Key );
		}

		/// <summary>
		/// IPアドレスをOLか調べる（メソッド）
		/// </summary>
		/// <returns>判定結果</returns>
		public ResultCheckIPAddress SpecifyIPAddress()
		{
			if(NetworkInterface.GetIsNetworkAvailable() == false) { return ResultCheckIPAddress.NOT_NETWORKAVAILABLE; }

			// Adapters are examined in the order returned, and the first decisive one ends the
			// search.
			NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
			foreach ( NetworkInterface ni in nis )
			{
				// Adapters that are not Ethernet, such as wireless or loopback, are skipped
				// entirely.
				if(ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
				{
					// Any Ethernet adapter that supports IPv6 returns IPV6 at once, even if a
					// later adapter holds the offline address.
					if(ni.Supports(NetworkInterfaceComponent.IPv6))
					{
						return ResultCheckIPAddress.IPV6;
					}
					IPInterfaceProperties ip = ni.GetIPProperties();
					if(ip != null)
					{
						foreach(UnicastIPAddressInformation ipi in ip.UnicastAddresses)
						{
							// Exact string match against the offline address.
							if(ipi.Address.ToString() == ProgUpOffline.IPADDRESS)
							{
								return ResultCheckIPAddress.IPADDRESS_OFFLINE;
							}
						}
					}
				}
			}
			return ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE;
		}

		/// <summary>
		/// ハンドラ
		/// </summary>
		/// <param name="ManageObject">WMIで取得したオブジェクト</param>
		/// <param name="_to">指定したＩＰアドレスで変更時は設定</param>
		/// <returns>処理結果</returns>
		private ResultChangeIPAddress ChangeIP( ManagementObject ManageObject, IPProperties _to )
		{
			uint oid;
			// _to.IsDHCP selects the WMI method: EnableDHCP takes no arguments, while EnableStatic
			// receives one-element arrays holding the target address and mask.
			if( _to.IsDHCP == true )
			{
				ManagementBaseObject methodParams = ManageObject.GetMethodParameters( "EnableDHCP" );
				ManagementBaseObject outParams = ManageObject.InvokeMethod( "EnableDHCP", methodParams, null );
				oid = ( (uint)outParams[ "returnValue" ] );
			}
			else
			{
				ManagementBaseObject methodParams = ManageObject.GetMethodParameters( "EnableStatic" );
				methodParams[ "IPAddress" ] = new string[] { _to.IPAddress };
				methodParams[ "SubnetMask" ] = new string[] { _to.Subnet };
				ManagementBaseObject outParams = ManageObject.InvokeMethod( "EnableStatic", methodParams, null );
				oid = ((uint)outParams[ "returnValue" ]);
			}

			if( oid == 0 ) { return ResultChangeIPAddress.COMPLETED; }			//成功
			if( oid == 1 ) { return ResultChangeIPAddress.COMPLETED_RESTART; }	//成功(再起動アリ)
			// Every other return value maps to FAILD, for example a WMI error code such as 70 for
			// an invalid address.
			return ResultChangeIPAddress.FAILD;
		}


		/// <summary>
		/// 戻りＩＰの返信（Asyncメソッド）
		/// </summary>
		/// <param name="ar">結果オブジェクト</param>
		private void AfterRetrnIP( IAsyncResult ar )
		{
			// EndInvoke rethrows any exception raised inside ChangeIPAddress, and it is stored
			// here in place of a result.
			try
			{
				cea.Result = thredChangeIP.EndInvoke( ar );
				cea.Error = null;
			}
			catch( Exception ex )
			{
				cea.Error = ex;
				cea.Result = ResultChangeIPAddress.FAILD;
			}
			// Raised on the thread-pool thread, so UI handlers must marshal back to the form's
			// thread before touching controls.
			ChangeIPAddressCompleted( cea );
		}
		#endregion
	}
}
