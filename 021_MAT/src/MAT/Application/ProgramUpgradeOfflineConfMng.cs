/*
 * Saves and loads a single setting, the folder path folderlm, serialized under the XML root
 * ProgramUpgradeOfflineConf to ProgramUpgradeOffline.conf in the user DB folder, through
 * UserRemember's SaveCrypt and LoadCrypt. When nothing can be loaded, ReadConf writes a default
 * instead.
 */
namespace MAT.Application
{
	[System.Xml.Serialization.XmlRoot( "ProgramUpgradeOfflineConf" )]
	public class ProgramUpgradeOfflineConf
	{
		[System.Xml.Serialization.XmlElement( "folderlm" )]
		public string folderlm = "";

		public ProgramUpgradeOfflineConf()
		{
		}
	}

	public class ProgramUpgradeOfflineConfMng
	{
		private string FileName;
		
		public ProgramUpgradeOfflineConfMng()
		{
			FileName = NORREVO.OPProperties.UserDBFullPath + @"\ProgramUpgradeOffline.conf";
		}

		public void SaveConf( ProgramUpgradeOfflineConf _configdata )
		{
			NORREVO.Common.UserRemember<ProgramUpgradeOfflineConf> bufconf = new NORREVO.Common.UserRemember<ProgramUpgradeOfflineConf>( FileName );
			bufconf.SaveCrypt( _configdata );
		}

		public bool ReadConf( ref ProgramUpgradeOfflineConf _configdata )
		{
			bool bret = false;
			NORREVO.Common.UserRemember<ProgramUpgradeOfflineConf> bufconf = new NORREVO.Common.UserRemember<ProgramUpgradeOfflineConf>( FileName );
			if( bufconf.LoadCrypt( ref _configdata ) == true )
			{
				bret = true;
			}
			else
			{
				// When loading fails, the default folder ftproot under the application path is
				// written back, so later reads find it, and true is still returned.
				_configdata.folderlm = NORREVO.OPProperties.AppFullPath + @"\ftproot";
				bufconf.SaveCrypt( _configdata );
				bret = true;
			}
			return bret;
		}
	}


}
