/*
 * A dialog for choosing which groups of settings to read: a system group, a card group, a LEN
 * group and a separate IP group. On load it copies the four flags from the parent SystemConfigGui
 * through GetReadFlag. The CheckedChanged handlers keep LEN inside card inside system: checking an
 * inner box checks its outer ones, and clearing an outer box clears the inner ones. They also
 * enable OK while System or IP is checked. OK returns all four states through SetReadFlag before
 * closing, and Cancel closes without returning anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MAT.Application;


namespace RENVINIX.Application
{
    /// <summary>
    /// システム設定画面の「読み込み指定」ボタン押下時に表示される、パラメータ設定選択ダイアログ
    /// </summary>
    public class SelectReadItemGui : Form
    {
        /// <summary>
        /// システム設定画面のフォーム
        /// </summary>
        private SystemConfigGui ParentObj;

        private IContainer components;
        private Label lblExplanation;
        private Label lblLine;
        private CheckBox chkSystem;
        private CheckBox chkCard;
        private CheckBox chkLen;
        private Button btnOK;
        private Button btnCancel;
        private Label lblExplanationSystem;
        private Label lblExplanationLen;
        private Label lblExplanationLenDetail;
        private CheckBox chkIP;
        private Label label1;

        /// <summary>
        /// システム設定画面のフォームからSelectReadItemGuiを起動する
        /// </summary>
        /// <param name="Parent">システム設定画面のフォーム</param>
        public SelectReadItemGui(SystemConfigGui Parent)
        {
            InitializeComponent();
            ParentObj = Parent;
        }

        /// <summary>
        /// フォーム表示時の動作
        /// </summary>
        private void SelectReadItemGui_Load(object sender, EventArgs e)
        {
            // 親画面のチェック状態を取得し、表示する
            bool flagBase = false;
            bool flagCard = false;
            bool flagLen = false;
            bool flagIP = false;

            // The false initializers are overwritten by this out call.
            ParentObj.GetReadFlag(out flagBase, out flagCard, out flagLen, out flagIP);

            // Each assignment runs the matching CheckedChanged handler only when the value
            // actually changes. So a stored Card or Len flag turns System on even if the base flag
            // was false.
            chkSystem.Checked = flagBase;
            chkCard.Checked = flagCard;
            chkLen.Checked = flagLen;
            chkIP.Checked = flagIP;

        }

		/// <summary>
		/// システム設定のcheckBoxのチェック状態が変更されたとき
		/// （システム設定のcheckBoxを操作されたとき）
		/// </summary>
		private void chkSystem_CheckedChanged(object sender, EventArgs e)
		{
			// チェックが入ったら「OK」ボタンを有効 , チェックが入っていない時は 他の設定も入っていない場合は「OK」ボタンを無効
			if(chkSystem.Checked == true)
			{
				btnOK.Enabled = true;
			}
			else
			{
				// Clearing Card runs chkCard_CheckedChanged, which also clears Len.
				chkCard.Checked = false;        // システム設定が解除されたタイミングでカード設定もチェックを解除
				chkLen.Checked = false;         // システム設定が解除されたタイミングでLEN設定もチェックを解除
				// OK stays enabled while IP is still checked, because IP can be read without the
				// system group.
				if(chkIP.Checked == false)
				{
				btnOK.Enabled = false;
		}
			}
		}

		/// <summary>
		/// カード設定のcheckBoxのチェック状態が変更されたとき
		/// （カード設定のcheckBoxを操作されたとき）
		/// </summary>
		private void chkCard_CheckedChanged(object sender, EventArgs e)
		{
			// チェックが入ったらシステム設定にもチェックを入れる（システム設定をパラメータ設定ダイアログで操作する必要があるため）
			if(chkCard.Checked == true)
			{
				chkSystem.Checked = true;     // システム設定にチェックを入れる
				btnOK.Enabled = true;            // チェックが入るので、「OK」ボタンを有効には変わらないが移動を念のため入れておく
			}
			else
			{
				// LEN cannot be kept without card, so it is cleared here. Clearing System reaches
				// this line as well, through the cascade from chkSystem_CheckedChanged.
				chkLen.Checked = false;        // カードの設定が解除されたらLENの設定のチェックも解除
			}
		}

		/// <summary>
		/// LEN設定のcheckBoxのチェック状態が変更されたとき
		/// （LEN設定のcheckBoxを操作されたとき）
		/// </summary>
		private void chkLen_CheckedChanged(object sender, EventArgs e)
		{
			// チェックが入ったらシステム設定、カード設定にもチェックを入れる （包含関係であるため）
			if(chkLen.Checked == true)
			{
				// Checking Card runs chkCard_CheckedChanged, which sets System again. System is
				// already true by then, so no further event fires.
				chkSystem.Checked = true;
				chkCard.Checked = true;
				btnOK.Enabled = true;
			}
		}

        /// <summary>
        /// IP is not linked to the other three boxes. Together with System, it only decides whether
        /// OK is enabled.
        /// </summary>
        private void chkIP_CheckedChanged(object sender, EventArgs e)
        {
            // チェックが入ったら「OK」ボタンを有効
            if (chkIP.Checked == true)
            {
                btnOK.Enabled = true;
            }
            else
            {
                //チェックが入っても無い場合は、システム設定のチェック状態を確認してボタンのEnable変更を行う
                if (chkSystem.Checked == false)
                {
                    btnOK.Enabled = false;
                }
            }
        }

		/// <summary>
		/// OKボタンが押下されたときの処理。設定画面に結果を渡し、ダイアログを閉じる。
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// 選択状態を親メソッドに連動
			ParentObj.SetReadFlag(chkSystem.Checked, chkCard.Checked, chkLen.Checked, chkIP.Checked);

			// ダイアログを閉じる
			this.Close();
		}

		/// <summary>
		/// キャンセルボタンが押下されたときの処理。操作せずにダイアログを閉じるだけ。
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// ウィンドウを閉じる
			this.Close();
		}

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components when called with disposing true, and base.Dispose
            // then handles the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their text, size and position from the form's resource
        /// file. It then wires the four CheckedChanged handlers, the two button clicks and the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectReadItemGui));
            this.lblExplanation = new Label();
            this.lblLine = new Label();
            this.chkSystem = new CheckBox();
            this.chkCard = new CheckBox();
            this.chkLen = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblExplanationSystem = new Label();
            this.lblExplanationLen = new Label();
            this.lblExplanationLenDetail = new Label();
            this.chkIP = new CheckBox();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            // 
            // chkSystem
            // 
            resources.ApplyResources(this.chkSystem, "chkSystem");
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.UseVisualStyleBackColor = true;
            this.chkSystem.CheckedChanged += new EventHandler(this.chkSystem_CheckedChanged);
            // 
            // chkCard
            // 
            resources.ApplyResources(this.chkCard, "chkCard");
            this.chkCard.Name = "chkCard";
            this.chkCard.UseVisualStyleBackColor = true;
            this.chkCard.CheckedChanged += new EventHandler(this.chkCard_CheckedChanged);
            // 
            // chkLen
            // 
            resources.ApplyResources(this.chkLen, "chkLen");
            this.chkLen.Name = "chkLen";
            this.chkLen.UseVisualStyleBackColor = true;
            this.chkLen.CheckedChanged += new EventHandler(this.chkLen_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblExplanationSystem
            // 
            resources.ApplyResources(this.lblExplanationSystem, "lblExplanationSystem");
            this.lblExplanationSystem.Name = "lblExplanationSystem";
            // 
            // lblExplanationLen
            // 
            resources.ApplyResources(this.lblExplanationLen, "lblExplanationLen");
            this.lblExplanationLen.Name = "lblExplanationLen";
            // 
            // lblExplanationLenDetail
            // 
            resources.ApplyResources(this.lblExplanationLenDetail, "lblExplanationLenDetail");
            this.lblExplanationLenDetail.Name = "lblExplanationLenDetail";
            // 
            // chkIP
            // 
            resources.ApplyResources(this.chkIP, "chkIP");
            this.chkIP.Name = "chkIP";
            this.chkIP.UseVisualStyleBackColor = true;
            this.chkIP.CheckedChanged += new EventHandler(this.chkIP_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SelectReadItemGui
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkIP);
            this.Controls.Add(this.lblExplanationLenDetail);
            this.Controls.Add(this.lblExplanationLen);
            this.Controls.Add(this.lblExplanationSystem);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkLen);
            this.Controls.Add(this.chkCard);
            this.Controls.Add(this.chkSystem);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblExplanation);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectReadItemGui";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.SelectReadItemGui_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
