using System.Windows.Forms;
using System.ComponentModel;

namespace MAT.CustomControl
{
    /// <summary>
    /// Tree view that raises NodeMouseClickAfter on the first GotFocus after a node click (or at
    /// once if it already has focus), so handlers run once selection and focus have settled.
    /// </summary>
    public class CustomTreeView : System.Windows.Forms.TreeView
    {
        private System.ComponentModel.IContainer components;

        public delegate void OnNodeMouseClickDelegate(object sender);

        private bool flgOnNodeMouseClickAfter;

        [Category("動作(カスタム)")]
        [Description("OnNodeMouseClick発生後、ノードにフォーカスが移った後にイベントが発生します")]
        public event OnNodeMouseClickDelegate NodeMouseClickAfter
        {
            add
            {
                OnNodeMouseClickAfter += value;
            }
            remove
            {
                OnNodeMouseClickAfter -= value; 
            }
        }

        private event OnNodeMouseClickDelegate OnNodeMouseClickAfter;

        public CustomTreeView()
        {
            this.InitializeComponent();

            flgOnNodeMouseClickAfter = false;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            // The flag is set only while a handler is attached; with none, later focus changes
            // raise nothing.
            if (OnNodeMouseClickAfter != null)
            {
                if (this.Focused)
                {
                    flgOnNodeMouseClickAfter = false;
                    OnNodeMouseClickAfter(this);
                }
                else
                {
                    flgOnNodeMouseClickAfter = true;
                }
            }
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            // If the control already has focus, no GotFocus follows the click, so the event is
            // raised directly from OnNodeMouseClick instead of here.
            if (flgOnNodeMouseClickAfter == true)
            {
                // Cleared before invoking so one click yields at most one event, even if a handler
                // moves focus back here.
                flgOnNodeMouseClickAfter = false;

                if (OnNodeMouseClickAfter != null)
                {
                    OnNodeMouseClickAfter(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the shown code, so this branch only runs if a
            // designer sets it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
