using System.Windows.Forms;
namespace MAT.Application
{
    /// <summary>
    /// 文字数列設定クラス
    /// </summary>
    public class CellStyle
    {

    }
}
