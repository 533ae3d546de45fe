/*
 * Lets the user edit the toolbar's button set in a modal dialog. The left list holds a separator
 * entry and the buttons not on the bar; the right list holds the bar's buttons in order. Add,
 * remove, move and reset all act on the right list at its selected row. After OK, the caller reads
 * that list back through GetToolStripsAndItems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// Customise dialog of the toolbar: moves buttons between the available list and the bar's
    /// list and orders them. Form1 takes the result from GetToolStripsAndItems.
    /// </summary>
    public class ToolCustum : Form
    {
        private const string SEPARATOR = "----------";
        private readonly Form1 toolbar;
        private readonly ListBox lstAvailable = new ListBox();
        private readonly ListBox lstCurrent = new ListBox();

        public ToolCustum(Form1 form)
        {
            this.toolbar = form;
            InitializeComponent();
            FillLists(form._menunowtitem);
        }

        /// <summary>
        /// The bar's list gets the given items; the available list a separator, then every button
        /// not among them.
        /// </summary>
        private void FillLists(List<ToolStripItem> current)
        {
            lstCurrent.Items.Clear();
            // Contains compares references, so no button shows in both lists.
            lstCurrent.Items.AddRange(current.ToArray());
            lstAvailable.Items.Clear();
            // The separator entry stays at the top of the list. AddItem copies it instead of
            // moving it, so any number of separators can be added.
            lstAvailable.Items.Add(new ToolStripSeparator());
            foreach (ToolStripItem item in toolbar._menuallitem)
            {
                if (!current.Contains(item))
                {
                    lstAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>The bar's new items, in order.</summary>
        public ToolStripItem[] GetToolStripsAndItems()
        {
            ToolStripItem[] items = new ToolStripItem[lstCurrent.Items.Count];
            lstCurrent.Items.CopyTo(items, 0);
            return items;
        }

        private void InitializeComponent()
        {
            Label lblAvailable = new Label();
            Label lblCurrent = new Label();
            lblAvailable.Text = "Available buttons:";
            lblAvailable.SetBounds(8, 8, 200, 16);
            lblCurrent.Text = "Toolbar buttons:";
            lblCurrent.SetBounds(316, 8, 200, 16);
            lstAvailable.SetBounds(8, 26, 200, 280);
            lstCurrent.SetBounds(316, 26, 200, 280);
            lstAvailable.FormattingEnabled = true;
            lstCurrent.FormattingEnabled = true;
            lstAvailable.Format += FormatItem;
            lstCurrent.Format += FormatItem;
            lstAvailable.DoubleClick += delegate { AddItem(); };
            lstCurrent.DoubleClick += delegate { RemoveItem(); };

            this.Controls.AddRange(new Control[] {
                lblAvailable, lblCurrent, lstAvailable, lstCurrent,
                NewButton("Add ->", 216, 60, delegate { AddItem(); }),
                NewButton("<- Remove", 216, 92, delegate { RemoveItem(); }),
                NewButton("Move Up", 216, 140, delegate { MoveItem(-1); }),
                NewButton("Move Down", 216, 172, delegate { MoveItem(1); }),
                NewButton("Reset", 216, 220, delegate { FillLists(toolbar._menudefaultitem); }),
            });
            Button btnOk = NewButton("OK", 332, 316, null);
            Button btnCancel = NewButton("Cancel", 424, 316, null);
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;

            this.Text = "Customize Toolbar";
            this.ClientSize = new Size(524, 350);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private static Button NewButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(x, y, 92, 26);
            if (click != null) b.Click += click;
            return b;
        }

        private void FormatItem(object sender, ListControlConvertEventArgs e)
        {
            ToolStripItem item = (ToolStripItem)e.ListItem;
            // Every list entry is a ToolStripItem. Buttons show their tooltip text and separators
            // show a dashed line.
            e.Value = item is ToolStripSeparator ? SEPARATOR : item.ToolTipText;
        }

        /// <summary>
        /// The chosen available button goes to the bar's list before its selection (at the end if
        /// none); a separator is offered again, as a new one.
        /// </summary>
        private void AddItem()
        {
            ToolStripItem item = lstAvailable.SelectedItem as ToolStripItem;
            if (item == null) return;
            if (item is ToolStripSeparator)
            {
                item = new ToolStripSeparator();
            }
            else
            {
                lstAvailable.Items.Remove(item);
            }
            // Inserting at the selected index puts the new button above the selected row. With
            // nothing selected it goes to the end, for example at index 4 in a four-item list.
            int at = lstCurrent.SelectedIndex < 0 ? lstCurrent.Items.Count : lstCurrent.SelectedIndex;
            lstCurrent.Items.Insert(at, item);
            lstCurrent.SelectedIndex = at;
        }

        private void RemoveItem()
        {
            int at = lstCurrent.SelectedIndex;
            if (at < 0) return;
            ToolStripItem item = (ToolStripItem)lstCurrent.Items[at];
            lstCurrent.Items.RemoveAt(at);
            // Separators are dropped rather than returned, since the available list keeps its own
            // separator entry. Other buttons go to the end of the available list.
            if (!(item is ToolStripSeparator))
            {
                lstAvailable.Items.Add(item);
            }
            // Keeps the selection at the same position or on the new last row: removing index 3 of
            // four items selects index 2. An emptied list gets -1, which clears the selection.
            lstCurrent.SelectedIndex = Math.Min(at, lstCurrent.Items.Count - 1);
        }

        private void MoveItem(int step)
        {
            int at = lstCurrent.SelectedIndex;
            int to = at + step;
            // Step is -1 or 1. Moving the first row up (to = -1) or the last row down (to = Count)
            // does nothing.
            if (at < 0 || to < 0 || to >= lstCurrent.Items.Count) return;
            object item = lstCurrent.Items[at];
            lstCurrent.Items.RemoveAt(at);
            lstCurrent.Items.Insert(to, item);
            lstCurrent.SelectedIndex = to;
        }

    }
}
