/*
 * Checks the restriction controls by feeding them window messages directly. Send calls the
 * protected WndProc through reflection, so each character is handled at once, with no message
 * queue involved. OnForm hosts the control on a form run by an STA thread. Each test reads the
 * results inside the body, before the form closes, and asserts on them afterwards on the test
 * thread.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NORREVO.Controls;
using NORREVO.Controls.GridRestriction;
using Xunit;

namespace MAT.Tests
{
    /// <summary>016's input-restriction controls: typed (WM_CHAR) and pasted (WM_PASTE) text.</summary>
    public class InputRestrictionTests
    {
        /// <summary>
        /// Control.WndProc is protected, so it is looked up once and invoked by reflection on any
        /// control, including a grid's editing control.
        /// </summary>
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        internal static void Send(Control c, int msg, char ch)
        {
            // Reading c.Handle creates the window handle if it does not exist yet, so this should
            // run on the thread that owns the form in OnForm.
            WndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)ch, IntPtr.Zero) });
        }

        internal static void Type(Control c, string text)
        {
            foreach (char ch in text)
            {
                // One WM_CHAR per character, in order, as keystrokes arrive.
                Send(c, 0x102, ch);
            }
        }

        /// <summary>Runs body on an STA thread with the control shown on a form.</summary>
        internal static void OnForm(Control control, Action body)
        {
            // The body runs on another thread, so its exception is carried out in this variable
            // and thrown again after Join, with the original as the inner exception.
            Exception error = null;
            Thread t = new Thread(() =>
            {
                Form f = new Form();
                f.Controls.Add(control);
                // The body waits for Shown so that the control has a handle and sits on a visible
                // form; closing the form ends Application.Run and lets the thread finish.
                f.Shown += (s, e) =>
                {
                    try { body(); } catch (Exception ex) { error = ex; }
                    f.Close();
                };
                System.Windows.Forms.Application.Run(f);
            });
            // Clipboard calls, as in the paste test, need an STA thread.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.Message, error);
        }

        [Theory]
        [InlineData(InputRestrictionPattern.NONE, "a1.-*", "a1.-*")]
        [InlineData(InputRestrictionPattern.IPAddress, "192.168.a1-", "192.168.1")]
        [InlineData(InputRestrictionPattern.Integer, "-1.5", "-15")]
        [InlineData(InputRestrictionPattern.NonNegativeInteger, "-1.5x", "15")]
        [InlineData(InputRestrictionPattern.NonNegativeDecimal, "-1.5x", "1.5")]
        [InlineData(InputRestrictionPattern.DigitPlus, "1*#a+", "1*#")]
        [InlineData(InputRestrictionPattern.NonNegativeInteger, "\uFF11\uFF12", "12")]
        public void TypedCharactersOutsideThePatternAreDropped(InputRestrictionPattern pattern, string typed, string expected)
        {
            // Text is captured inside the body because the form disposes its controls when it
            // closes. For example, IPAddress turns "192.168.a1-" into "192.168.1" and DigitPlus
            // keeps "*" and "#". The full-width digits in the last case must come out as "12".
            TextBoxEx box = new TextBoxEx { RestrictionPattern = pattern };
            string text = null;
            OnForm(box, () => { Type(box, typed); text = box.Text; });
            Assert.Equal(expected, text);
        }

        [Fact]
        public void PasteReplacesTheSelectionWithinMaxLengthOrIsRefused()
        {
            TextBoxEx box = new TextBoxEx { RestrictionPattern = InputRestrictionPattern.NonNegativeInteger, MaxLength = 6 };
            string joined = null, refused = null;
            OnForm(box, () =>
            {
                box.Text = "1234";
                // This selects the "3" of "1234". Pasting full-width 9 followed by "876" replaces
                // it, which gives "12" + "9876" + "4" = "129874", exactly MaxLength 6.
                box.SelectionStart = 2;
                box.SelectionLength = 1;
                Clipboard.SetText("\uFF19876");
                Send(box, 0x302, '\0');
                joined = box.Text;
                Clipboard.SetText("12x");
                // The second paste must leave "129874" unchanged. The text is already at MaxLength
                // and "12x" holds a letter.
                Send(box, 0x302, '\0');
                refused = box.Text;
            });
            Assert.Equal("129874", joined);
            Assert.Equal("129874", refused);
        }

        [Fact]
        public void StationPatternOfTextBoxRstTakesDigitsStarAndHash()
        {
            TextBoxRst station = new TextBoxRst { RestrictionPattern = TextBoxRst.RestrictionPatterns.SPStationNO };
            TextBoxRst free = new TextBoxRst();
            string s = null, f = null;
            OnForm(station, () =>
            {
                Type(station, "12a*#9");
                s = station.Text;
                // The second box is added to the same form inside the body, so its handle is made
                // on the form's thread. It has no pattern set, so it keeps the letter.
                station.Parent.Controls.Add(free);
                Type(free, "12a*#9");
                f = free.Text;
            });
            Assert.Equal("12*#9", s);
            Assert.Equal("12a*#9", f);
        }

        [Fact]
        public void GridCellsTakeTheInputTypesCharactersUpToTheColumnLength()
        {
            GridRst grid = new GridRst { InputType = NORREVO.Controls.DataGridView.InputType.Number };
            grid.Columns.Add(new TextboxRstColumn { Length = 8 });
            grid.RowCount = 2;
            object number = null, symbol = null;
            OnForm(grid, () =>
            {
                grid.CurrentCell = grid[0, 0];
                grid.BeginEdit(true);
                // Number drops "a" and "x", leaving "12*#345678" (10 characters). Column Length 8
                // then cuts it to "12*#3456".
                Type(grid.EditingControl, "12a*#x345678");
                grid.EndEdit();
                number = grid[0, 0].Value;
                // The new input type applies to the next edit, so the second row takes "x-1"
                // unchanged.
                grid.InputType = NORREVO.Controls.DataGridView.InputType.Symbol;
                grid.CurrentCell = grid[0, 1];
                grid.BeginEdit(true);
                Type(grid.EditingControl, "x-1");
                grid.EndEdit();
                symbol = grid[0, 1].Value;
            });
            Assert.Equal("12*#3456", number);
            Assert.Equal("x-1", symbol);
        }
    }
}
