/*
 * A dialog for picking the date and time of one cell in the parent ProgUpOnline grid. The
 * constructor stores the parent, the cell, the unit name and the current date string. On load, the
 * form fills its controls and picks a title from the cell's column name. OK writes "run now", a
 * chosen date or an empty value back through the parent's SetDateTime; Cancel writes nothing.
 * Closing always tells the parent through DeleteCurrnentFrm, and F1 opens the help PDF.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NORREVO;

namespace MAT.Application
{
    /// <summary>
    /// 計画日選択
    /// </summary>
    public partial class DateConfig : Form
    {
        /// <summary>
        /// コントロールコンテナ
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private Label lblDateSite;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private Label lblDateTitle;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private Button btnDateOK;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private Button btnDateCancel;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private DateTimePicker dtimePicDate;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private Label lblUnitNo;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private RadioButton rbnNowExecuting;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private RadioButton rbnDateTime;
        /// <summary>
        /// 【UI部品のnameプロパティ、textプロパティ】
        /// </summary>
        private RadioButton rbnClear;

        /// <summary>
        /// フォーム取得
        /// </summary>
        private ProgUpOnline parentFrm;

        /// <summary>
        /// フィールド
        /// </summary>
        private DataGridViewCell dgvcell;
        /// <summary>
        /// フィールド
        /// </summary>
        private string unitName = String.Empty;
        /// <summary>
        /// フィールド
        /// </summary>
        private string date;
        /// <summary>
        /// フィールド
        /// </summary>
        private readonly string helpFile = NORREVO.OPProperties.AppFullPath + "\\help\\USERGUID.PDF";

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during managed disposal, and only if one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面部品の初期化
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DateConfig));
            this.lblDateSite = new Label();
            this.lblDateTitle = new Label();
            this.btnDateOK = new Button();
            this.btnDateCancel = new Button();
            this.dtimePicDate = new DateTimePicker();
            this.lblUnitNo = new Label();
            this.rbnNowExecuting = new RadioButton();
            this.rbnDateTime = new RadioButton();
            this.rbnClear = new RadioButton();
            this.SuspendLayout();
            // 
            // lblDateSite
            // 
            resources.ApplyResources(this.lblDateSite, "lblDateSite");
            this.lblDateSite.Name = "lblDateSite";
            // 
            // lblDateTitle
            // 
            resources.ApplyResources(this.lblDateTitle, "lblDateTitle");
            this.lblDateTitle.Name = "lblDateTitle";
            // 
            // btnDateOK
            // 
            resources.ApplyResources(this.btnDateOK, "btnDateOK");
            this.btnDateOK.Name = "btnDateOK";
            this.btnDateOK.UseVisualStyleBackColor = true;
            this.btnDateOK.Click += new EventHandler(this.btnDate_Click);
            // 
            // btnDateCancel
            // 
            resources.ApplyResources(this.btnDateCancel, "btnDateCancel");
            this.btnDateCancel.Name = "btnDateCancel";
            this.btnDateCancel.UseVisualStyleBackColor = true;
            this.btnDateCancel.Click += new EventHandler(this.btnDate_Click);
            // 
            // dtimePicDate
            // 
            resources.ApplyResources(this.dtimePicDate, "dtimePicDate");
            this.dtimePicDate.Format = DateTimePickerFormat.Custom;
            this.dtimePicDate.MaxDate = new DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.dtimePicDate.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtimePicDate.Name = "dtimePicDate";
            this.dtimePicDate.ShowUpDown = true;
            // 
            // lblUnitNo
            // 
            resources.ApplyResources(this.lblUnitNo, "lblUnitNo");
            this.lblUnitNo.Name = "lblUnitNo";
            // 
            // rbnNowExecuting
            // 
            resources.ApplyResources(this.rbnNowExecuting, "rbnNowExecuting");
            this.rbnNowExecuting.Name = "rbnNowExecuting";
            this.rbnNowExecuting.UseVisualStyleBackColor = true;
            // 
            // rbnDateTime
            // 
            resources.ApplyResources(this.rbnDateTime, "rbnDateTime");
            this.rbnDateTime.Checked = true;
            this.rbnDateTime.Name = "rbnDateTime";
            this.rbnDateTime.TabStop = true;
            this.rbnDateTime.UseVisualStyleBackColor = true;
            // 
            // rbnClear
            // 
            resources.ApplyResources(this.rbnClear, "rbnClear");
            this.rbnClear.Name = "rbnClear";
            this.rbnClear.UseVisualStyleBackColor = true;
            // 
            // DateConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.rbnClear);
            this.Controls.Add(this.rbnDateTime);
            this.Controls.Add(this.rbnNowExecuting);
            this.Controls.Add(this.lblUnitNo);
            this.Controls.Add(this.dtimePicDate);
            this.Controls.Add(this.btnDateCancel);
            this.Controls.Add(this.btnDateOK);
            this.Controls.Add(this.lblDateTitle);
            this.Controls.Add(this.lblDateSite);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateConfig";
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.Date_FormClosed);
            this.Load += new EventHandler(this.Date_Load);
            this.KeyDown += new KeyEventHandler(this.Date_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DateConfig(ProgUpOnline parent,DataGridViewCell dgvc, string unit, string d)
        {
            // Controls must exist before the fields are used; Load, which reads them, fires later
            // when the form is shown.
            InitializeComponent();
            this.parentFrm = parent;
            this.dgvcell = dgvc;
            this.unitName = unit;
            this.date = d;
        }

        /// <summary>
        /// ウィンドウ終了時
        /// </summary>
        private void Date_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The parent is notified before its reference is cleared, because the next line makes
            // it unreachable.
            this.parentFrm.DeleteCurrnentFrm();

            // Clearing the reference stops the closed dialog from keeping the parent form alive.
            this.parentFrm = null;
        }
        /// <summary>
        /// ウィンドウ表示時
        /// </summary>
        private void Date_Load(object sender, EventArgs e)
        {
            // パラメータ取得
            GetDataFromParent();
            // Focus goes to the picker so keyboard entry edits the date right away.
            this.dtimePicDate.Focus();
        }

        /// <summary>
        /// パラメータ取得
        /// </summary>
        private void GetDataFromParent()
        {
            // 機器名取得
            this.lblUnitNo.Text = this.unitName;
            // Each load starts with the explicit date option selected, whatever was chosen before.
            this.rbnDateTime.Checked = true;
            // The picker is seeded from the passed string; its allowed range is 2000-01-01 to
            // 2099-12-31 23:59.
            this.dtimePicDate.Text = this.date;
            // 実行日
            if (this.dgvcell.OwningColumn.Name.Equals(this.parentFrm.DG_UPDATE))
            {
                // If the column name matches neither DG_UPDATE nor DG_CHGDATE, the title keeps its
                // resource text and all three options stay visible.
                this.lblDateTitle.Text = lng.GetResxSTR((int)STR.UpdateExecDateSetting);
            }   // 変更日
            else if (this.dgvcell.OwningColumn.Name.Equals(this.parentFrm.DG_CHGDATE))
            {
                // Change-date cells hide the "run now" option, leaving only "specified date" or
                // "clear".
                this.lblDateTitle.Text = lng.GetResxSTR((int)STR.ChangeDateSetting);
                // 「今すぐ実行」を不可
                this.rbnNowExecuting.Visible = false;
            }
        }

        /// <summary>
        /// OK・キャンセルボタン押下時
        /// </summary>
        private void btnDate_Click(object sender, EventArgs e)
        {
            // OK and Cancel share this handler and are told apart by control name. Cancel skips
            // straight to Close, so the cell is left unchanged.
            if (((Button)sender).Name.Equals(this.btnDateOK.Name))
            {
                // The radio buttons are checked in order, and only the first one found checked
                // writes a value.
                if (this.rbnNowExecuting.Checked)
                {
                    // 「今すぐ実行」
                    this.parentFrm.SetDateTime(this.dgvcell, "000000000000");
                } // 日時を指定する場合
                else if (this.rbnDateTime.Checked)
                {
                    // The picker's displayed text is passed, in its custom resource format, not
                    // its DateTime Value.
                    this.parentFrm.SetDateTime(this.dgvcell, dtimePicDate.Text);
                }
                // 日時をクリアする場合
                else if (this.rbnClear.Checked)
                {
                    // An empty string tells the parent to clear the cell's date.
                    this.parentFrm.SetDateTime(this.dgvcell, String.Empty);
                }
            }

            // Close raises FormClosed, which notifies the parent on both the OK and Cancel paths.
            this.Close();
        }

        /// <summary>
        /// 「日時を指定する」チェックボックス押下時
        /// </summary>
        private void cbxDateClr_CheckedChanged(object sender, EventArgs e)
        {
            // While the sender check box is checked, the date picker is disabled.
            if (((CheckBox)sender).Checked)
            {
                // With the picker disabled, the user cannot edit the date.
                dtimePicDate.Enabled = false;
            }
            else
            {
                // Unchecking the box turns date editing back on.
                dtimePicDate.Enabled = true;
            }
        }

        /// <summary>
        /// F1押下時
        /// </summary>
        private void Date_KeyDown(object sender, KeyEventArgs e)
        {
            // ヘルプ表示
            if (e.KeyCode == Keys.F1)
            {
                // ヘルプファイルの表示
                NORREVO.Common.Help.DisplayHelp(this.helpFile, lng.GetResxSTR((int)STR.HelpIndexUserSet));
            }
        }
    }
}
