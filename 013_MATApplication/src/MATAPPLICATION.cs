namespace MAT.Application
{
	/// <summary>
	/// 接続部の表示文字列の番号 (リソース "MESSAGE" + 番号)
	/// </summary>
	public enum MATAPPLICATION : ushort
	{
		CONNECT_STS = 1,
		LBL_EXTENSIONNO = 2,
		SINGLECPU = 3,
		DUALCPU = 10,
	}
}
