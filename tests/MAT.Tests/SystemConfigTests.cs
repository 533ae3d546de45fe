using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using RENVINIX.Application;
using Xunit;

namespace MAT.Tests
{
    public class SystemConfigTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static bool[] Flags(SystemConfigGui gui)
        {
            bool s, c, l, ip;
            gui.GetReadFlag(out s, out c, out l, out ip);
            return new[] { s, c, l, ip };
        }

        [Fact]
        public void ItemChoice_CardNeedsSystem_LenNeedsCard()
        {
            using (SystemConfigGui gui = new SystemConfigGui())
            {
                gui.SetReadFlag(false, false, false, false);
                using (SelectReadItemGui dlg = new SelectReadItemGui(gui))
                {
                    dlg.Show();
                    CheckBox sys = Field<CheckBox>(dlg, "chkSystem"), card = Field<CheckBox>(dlg, "chkCard"),
                        len = Field<CheckBox>(dlg, "chkLen"), ip = Field<CheckBox>(dlg, "chkIP");
                    Button ok = Field<Button>(dlg, "btnOK");

                    len.Checked = true;
                    Assert.True(sys.Checked && card.Checked && ok.Enabled);
                    card.Checked = false;
                    Assert.False(len.Checked);
                    Assert.True(sys.Checked);
                    card.Checked = true;
                    len.Checked = true;
                    sys.Checked = false;
                    Assert.False(card.Checked || len.Checked || ok.Enabled);
                    ip.Checked = true;
                    Assert.True(ok.Enabled);
                    ok.PerformClick();
                }
                Assert.Equal(new[] { false, false, false, true }, Flags(gui));
                Assert.Equal("IP terminals", Field<TextBox>(gui, "txtReadData").Text);
            }
        }
    }
}
