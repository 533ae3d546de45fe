/*
 * Shows the resource text M0006 centred in a fixed, always-on-top dialog that has no buttons or
 * control box, so whoever shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// ファイルチェック中の表示 (内線設定情報ファイルの書式を確かめている間だけ出す)
    /// </summary>
    public class FmChkOfdGui : Form
    {
        public FmChkOfdGui()
        {
            Label label = new Label();
            label.Text = MAT.Application.Properties.Resources.M0006;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(label);
            this.ClientSize = new Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without the control box the user cannot close it from the title bar.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
