/*
 * Manages a grid of connection accounts. Registered loads the collection through ConnAccount and
 * fills the grid. The four buttons share one click handler, which opens a Details dialog to add or
 * edit an account, or asks the parent form for a PBX response before deleting one. SaveData and
 * LoadGrid(int, ComData) are public entry points that add or replace an account by
 * ConnectionAccount, store it, and patch a single grid row. ComList and mParent are set only in
 * Registered, so it must run before the buttons, SaveData or the delete callback are used. Methods
 * that touch the grid move themselves onto the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.Interface;


namespace MAT.Application {
    /// <summary>
    /// comform
    /// </summary>
    public class frmConfig : System.Windows.Forms.Form 
    {

        private System.ComponentModel.IContainer components;

        private DataGridView grdAliasList;
        private GroupBox grpBack;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnPropaty;
        private Button btnClose;
        private DataGridViewTextBoxColumn Alias;
        private DataGridViewTextBoxColumn Connect;
        private DataGridViewTextBoxColumn Info;

        /// <summary>
        /// Working copy of the accounts. Each reload from ConnAccount refreshes it, and LoadGrid
        /// re-sorts its Coms array in place.
        /// </summary>
        private MAT.Cygnus.ComDataCollection ComList;
        /// <summary>
        /// Owner form, cast from the Registered argument. It opens Details, queries the PBX before
        /// a delete, and is released when this form closes.
        /// </summary>
        private frmPBXCom mParent;

        /// <summary>
        /// Indexed by the *_BTN constants, so btn_Click can map a sender back to its action by
        /// position.
        /// </summary>
        private Button[] mButtons;

        /// <summary>
        /// Slots in mButtons that btn_Click switches on. Each value must be unique and lie in 0..3
        /// to fit the four-element array.
        /// </summary>
        private const int ADD_BTN =3;
        private const int REMOVE_BTN =2;
        private const int PROPATY_BTN =1;
        private const int CLOSE_BTN =0;

        /// <summary>
        /// Grid column indexes, in the order the Alias, Connect and Info columns are added. The
        /// values arrays in both LoadGrid overloads are indexed the same way.
        /// </summary>
        private const int INFO_COL =2;
        private const int TYPE_COL =1;
        private const int ALIAS_COL =0;

        /// <summary>
        /// Add is refused once ComList holds this many accounts.
        /// </summary>
        private const int CONN_ACNT_MAX = 1000;

        /// <summary>
        /// Disposing
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializing
        /// </summary>
        private void InitializeComponent() {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.grdAliasList = new System.Windows.Forms.DataGridView();
            this.Alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Connect = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpBack = new System.Windows.Forms.GroupBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnPropaty = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdAliasList)).BeginInit();
            this.grpBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdAliasList
            // 
            this.grdAliasList.AllowUserToAddRows = false;
            this.grdAliasList.AllowUserToDeleteRows = false;
            this.grdAliasList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdAliasList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdAliasList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Alias,
            this.Connect,
            this.Info});
            resources.ApplyResources(this.grdAliasList, "grdAliasList");
            this.grdAliasList.MultiSelect = false;
            this.grdAliasList.Name = "grdAliasList";
            this.grdAliasList.ReadOnly = true;
            this.grdAliasList.RowHeadersVisible = false;
            this.grdAliasList.RowTemplate.Height = 21;
            this.grdAliasList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdAliasList.StandardTab = true;
            this.grdAliasList.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.grdAliasList_CellStateChanged);
            this.grdAliasList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdAliasList_CellMouseDoubleClick);
            this.grdAliasList.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.grdAliasList_RowStateChanged);
            // 
            // Alias
            // 
            this.Alias.FillWeight = 26.39866F;
            resources.ApplyResources(this.Alias, "Alias");
            this.Alias.Name = "Alias";
            this.Alias.ReadOnly = true;
            // 
            // Connect
            // 
            this.Connect.FillWeight = 5.435234F;
            resources.ApplyResources(this.Connect, "Connect");
            this.Connect.Name = "Connect";
            this.Connect.ReadOnly = true;
            // 
            // Info
            // 
            this.Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Info.FillWeight = 12.78031F;
            resources.ApplyResources(this.Info, "Info");
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            // 
            // grpBack
            // 
            this.grpBack.Controls.Add(this.btnAdd);
            this.grpBack.Controls.Add(this.btnRemove);
            this.grpBack.Controls.Add(this.btnPropaty);
            this.grpBack.Controls.Add(this.grdAliasList);
            resources.ApplyResources(this.grpBack, "grpBack");
            this.grpBack.Name = "grpBack";
            this.grpBack.TabStop = false;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // btnPropaty
            // 
            resources.ApplyResources(this.btnPropaty, "btnPropaty");
            this.btnPropaty.Name = "btnPropaty";
            this.btnPropaty.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpBack);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConfig_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConfig_KeyDown);
            this.Load += new System.EventHandler(this.frmConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdAliasList)).EndInit();
            this.grpBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// 削除対象の Alias 保持用 
        /// </summary>
        private string DelTargetAcnt = string.Empty;

        /// <summary>
        /// Help PDF opened on F1, with its path built from the application directory.
        /// </summary>
        private readonly string helpFile = NORREVO.OPProperties.AppFullPath + "\\help\\USERGUID.PDF";




		/// <summary>
        /// base constractor
        /// </summary>
        public frmConfig() {
            InitializeComponent();

			// Length 4 covers every button constant from 0 to 3.
			mButtons = new Button[4];

            mButtons[CLOSE_BTN] = btnClose;
            mButtons[PROPATY_BTN] = btnPropaty;
            mButtons[REMOVE_BTN] = btnRemove;
            mButtons[ADD_BTN] = btnAdd;
          
			for (int cnt = 0; cnt < mButtons.Length; cnt++) {

                // All four buttons share one handler, which tells them apart by their position in
                // mButtons.
                mButtons[cnt].Click += new EventHandler(btn_Click);
            
            }
        }

		/// <summary>
		/// Create ComList and call LoadGrid
		/// </summary>
		/// <param name="Client"></param>
        public void Registered(object Client) {
				// A new collection replaces any earlier one. The grid is filled only if the load
				// reports success; otherwise it keeps whatever rows it already had.
				ComList = new MAT.Cygnus.ComDataCollection();
                // The cast throws InvalidCastException if Client is not a frmPBXCom.
                mParent = (frmPBXCom)Client;
                if (ConnAccount.LoadConnAcnt(ref ComList)){
                    LoadGrid();
                }

        }

        /// <summary>
        /// データを保存
        /// </summary>
        /// <param name="argData">保存するデータ</param>
        /// <returns>終了ステータス</returns>
        public int SaveData(MAT.Cygnus.ComData argData) {
            // Reloads from storage first, so the change is applied to the stored list rather than
            // to an older in-memory copy.
            ComListUpdate();

            try {
                if (ComList.Count > -1) {
                    // An account whose ConnectionAccount already exists is overwritten at its
                    // index, and -1 means none matches, so the data is appended. For example,
                    // saving a name found at index 2 replaces entry 2 and leaves the count
                    // unchanged.
                    int iSameIndex = ComList.GetIndexOfComData(argData.ConnectionAccount);
                    if (iSameIndex != -1) {
                        ComList.OverWriteComData(iSameIndex,argData);
                    }
                    else {
                        ComList.Add(argData);
                    }
                }
                else {
                    ComList = new MAT.Cygnus.ComDataCollection();
                    ComList.Add(argData);
                }
                // A failed save or any exception returns -99; 0 means the collection was stored.
                if (!(ConnAccount.SaveConnAcnt(ComList))) {
                    return -99;
                }
            }
            catch {
                return -99;
            }

            return 0;

        }

        /// <summary>
        /// データ最新化
        /// </summary>
        public void ComListUpdate() {
            // The return value of the load is not checked here.
            ConnAccount.LoadConnAcnt( ref ComList );
        }

        /// <summary>
        /// リストからデータを削除
        /// </summary>
        /// <param name="argAlias"></param>
        /// <returns></returns>
        private bool RemoveItem(string argAlias) {
            bool mbool = true;

            try {
                // Removes the alias in memory, then saves. The result is false if the save reports
                // failure or anything throws; the in-memory removal is not undone.
                ComList.RemoveItem(argAlias);

				if (!ConnAccount.SaveConnAcnt( ComList ) ) {
                    mbool = false;
                }
            }
            catch {
                mbool = false;
            }
            return mbool;
        }

        /// <summary>
        /// グリッドにデータを読み込む
        /// </summary>
        public void LoadGrid() {
            String[] values = new string[3];

            // When called off the UI thread, the method runs itself again on the UI thread through
            // Invoke, which waits for completion, and then returns.
            if ( this.grdAliasList.InvokeRequired ) {
                MethodInvoker mi = delegate() { LoadGrid(); };
                this.Invoke( mi ) ;
                return;
            }

            // An empty list just clears the grid.
            if ( ComList.Count <= 0 ) {
                this.grdAliasList.SuspendLayout();
                this.grdAliasList.Rows.Clear();
                this.grdAliasList.ResumeLayout();
                this.grdAliasList.Refresh();
                return;
            }
            
            values = new string[3];
            this.grdAliasList.SuspendLayout();
            this.grdAliasList.Rows.Clear();
            // Rows are created up front for the full count and then filled by index. Sorting Coms
            // orders the accounts by ComData's own comparison before they are shown.
            this.grdAliasList.Rows.Add( ComList.Count );
            Array.Sort<ComData>(ComList.Coms);



            for (int row = 0; row < ComList.Count; row++) {

                // The loop stops at the first null entry, and any rows created after it stay
                // blank.
                if ( ComList[ row ] == null ) { break; }

                values[ALIAS_COL] = ComList[row].ConnectionAccount;
                values[TYPE_COL] = TranslateConnType(ComList[row].ConnectionType);
                values[INFO_COL] = Makeinfo(ComList[row]);
                
                // Each cell takes the values entry at its own column index, so values needs one
                // entry per grid column.
                foreach (DataGridViewCell dgvC in this.grdAliasList.Rows[row].Cells) {
                    dgvC.Value = values[dgvC.ColumnIndex];
                }
            }
            this.grdAliasList.ResumeLayout();
            this.grdAliasList.Refresh();
        }

        /// <summary>
        /// グリッドにデータを読み込む（シングル）
        /// </summary>
        public void LoadGrid(int st ,ComData cd) {

            int row;
            string[] values = new string[3];

            // Same UI-thread handoff as LoadGrid(), with both arguments captured.
            if ( this.grdAliasList.InvokeRequired ) {
                MethodInvoker mi = delegate() { LoadGrid( st, cd ); };
                this.Invoke( mi ) ;
                return;
            }
            
            values [INFO_COL] = Makeinfo( cd );

            // st picks the action. 0 appends a row at the end without sorting, 1 rewrites the type
            // and info cells of the row whose alias matches, and any other value removes that row.
            // If the alias is not in the grid, update and delete do nothing.
            if (0 == st) { // Add

                grdAliasList.Rows.Add( cd.ConnectionAccount, TranslateConnType( cd.ConnectionType ), values[INFO_COL] );


            }
            else if ( 1 == st ) { //　Update
                row = FindRow(cd.ConnectionAccount);
                if (-1 != row) {
                    grdAliasList.Rows[row].Cells[TYPE_COL].Value = TranslateConnType(cd.ConnectionType);
                    grdAliasList.Rows[row].Cells[INFO_COL].Value = values[INFO_COL];
                }
            }
            else { // Delete
                row = FindRow(cd.ConnectionAccount);
                if (-1 != row) {
                    grdAliasList.Rows.RemoveAt(row);
                }
            }
        }

        private int FindRow(string argAlias) {
            int row;

            if ( this.grdAliasList.InvokeRequired ) {
                // Off the UI thread, the result of the marshalled call is discarded and -1 is
                // returned. LoadGrid(int, ComData) marshals first, so FindRow runs on the UI
                // thread when called from there.
                MethodInvoker mi = delegate() { FindRow( argAlias ); };
                this.Invoke( mi ) ;
                return -1;
            }

            for ( row = 0; row < this.grdAliasList.Rows.Count; row++ ) {
                // Exact, case-sensitive string comparison against the Alias cell, returning the
                // first matching row.
                if (this.grdAliasList[ALIAS_COL, row].Value.ToString() == argAlias ) {
                    return row;
                }
            }
            return -1;
        }

        private void frmConfig_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is set, so F1 reaches the form even while a child control has focus.
            if ( e.KeyCode == Keys.F1 ) {
                NORREVO.Common.Help.DisplayHelp(this.helpFile, LanguageStrings.MSG(12));
            }
        }

        /// <summary>
        /// self Info取得
        /// </summary>
        /// <returns></returns>
        private string Makeinfo(MAT.Cygnus.ComData cd) {
            // Builds the Info column text from the connection type. For example, DIRECT on COM1 at
            // 9600 gives "COM1 (9600 bps)". An unrecognised type gives an empty string.
            string mret = "";
            switch (cd.ConnectionType) {
                case "TCP/IP":
                    mret = cd.IPAddress;
                    break;
                case "DIRECT":
                    mret = cd.CommPort + " (" + cd.BaudRate + " bps)";
                    break;
                case "DIALUP":
                    mret = cd.CommPort;
                    break;
                case "TA":
                    mret = cd.CommPort;
                    break;
            }
            return mret;
        }

        /// <summary>
        /// Translate Resource
        /// </summary>
        /// <param name="cType"></param>
        /// <returns></returns>
        private string TranslateConnType(string cType) {
            string mreturn = "";

            switch (cType) {
                case "TCP/IP":
                    mreturn = LanguageStrings.MSG( 6 );
                    break;
                case "DIRECT":
                    mreturn = LanguageStrings.MSG( 7 );
                    break;
                case "DIALUP":
                    mreturn = LanguageStrings.MSG( 8 );
                    break;
                case "TA":
                    mreturn = LanguageStrings.MSG( 9 );
                    break;
            }

            // Unrecognised types fall back to the raw type string, and so does a known type whose
            // localized text is empty.
            if (string.IsNullOrEmpty(mreturn)) {
                mreturn = cType;
            }

            return mreturn;

        }
        

        /// <summary>
        /// setbtn
        /// </summary>
        private void SetButton() {
            if ( this.grdAliasList.InvokeRequired ) {
                MethodInvoker mi = delegate() { SetButton(); };
                this.Invoke( mi ) ;
                return;
            }

            // Property and Remove are enabled only while something is selected, because both read
            // SelectedCells[0].
            if (this.grdAliasList.SelectedCells.Count > 0 || this.grdAliasList.SelectedRows.Count > 0) {
                    mButtons[PROPATY_BTN].Enabled = true;
                    mButtons[REMOVE_BTN].Enabled = true;
                }
                else {
                    mButtons[PROPATY_BTN].Enabled = false;
                    mButtons[REMOVE_BTN].Enabled = false;
                }
        }

        private void frmConfig_Load(object sender, EventArgs e) {
            // Sets the initial button states once the grid exists.
            SetButton();
        }

        /// <summary>
        /// BtnClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(Object sender, EventArgs e) {
            
            MAT.Cygnus.ComData comd = null;
            Details details = null;
            string sAlias = "";
            int iMessegeBoxResult;
            int iCategory = -1;
            int iSelectRecord = 0;

            // Finds which mButtons slot raised the click. iCategory stays -1 for any other sender,
            // and -1 matches no case.
            for (int i = 0; i < mButtons.Length; i++) {

                if (mButtons[i].Equals(sender)) {

                    iCategory = i;
                    break;

                }
            }
       
            switch (iCategory) {

                case ADD_BTN:
                    // Refuses to add a new account once CONN_ACNT_MAX is reached.
                    if(ComList.Count >= CONN_ACNT_MAX){
                        LanguageStrings.DispMessage(this, 1, 8, "");
                        return;
                    }
                    comd = new MAT.Cygnus.ComData();
                    details = new Details();
                    // The blank ComData goes to Details together with this form and the parent,
                    // and the local reference is dropped as soon as Registered returns.
                    details.Registered(this, mParent, comd);
                    details = null;
                    break;

                case REMOVE_BTN:

                    // Only the row of the first selected cell is used, and SetButton keeps this
                    // button disabled while nothing is selected.
                    iSelectRecord = grdAliasList.SelectedCells[0].RowIndex;
                    sAlias = grdAliasList.Rows[ iSelectRecord ].Cells[ ALIAS_COL ].Value.ToString();

                    // The default account cannot be deleted, so a message is shown instead.
                    if ( ConnAccount.IsDefaultConnectAccount(sAlias) ) {
                        LanguageStrings.DispMessage(this, 1, 7, sAlias);
                        return;
                    }

                    iMessegeBoxResult = LanguageStrings.DispMessage(this, 1, 2, sAlias);

                    if ( iMessegeBoxResult == (int)DialogResult.Yes ) {

                        // The alias is kept in DelTargetAcnt because the deletion completes in
                        // DelPBXAccountCallBack. That callback is handed to
                        // mParent.GetResponseFromPBX with the connect, disconnect and wait flags
                        // combined.
                        DelTargetAcnt = sAlias;
                        mParent.GetResponseFromPBX(new MAT.Interface.CallBack(DelPBXAccountCallBack), PAM.CONNECT | PAM.DISCONNECT | PAM.WAIT);

                    }
                    break;
					
                case PROPATY_BTN:

                    details = new Details();

                    iSelectRecord = grdAliasList.SelectedCells[0].RowIndex;

                    // Looked up by alias in ComList; if no entry is found, no dialog is shown.
                    comd = ComList.GetComData(grdAliasList.Rows[iSelectRecord].Cells[ALIAS_COL].Value.ToString());

                    if (comd != null) {
                        details.Registered(this, mParent, comd);
                    }
                    details = null;
                    break;
                
                case CLOSE_BTN:
                    // Closing raises FormClosed, which releases the parent.
                    Close();
                    break;
            
            }
        }

        private void grdAliasList_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e) {
            SetButton();
        }

        private void grdAliasList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e) {
            SetButton();
        }

        /// <summary>
        /// For Change Information
        /// </summary>
        private void grdAliasList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // A double-click on the header row (RowIndex -1) is ignored, and one on a data row
            // acts like the Property button.
            if (-1 != e.RowIndex) {
                mButtons[PROPATY_BTN].PerformClick();
            }
        }

        /// <summary>
        /// To release object
        /// </summary>
        private void frmConfig_FormClosed(object sender, FormClosedEventArgs e) {
            // Notifies the parent, then clears mParent so this form stops referring to its owner.
            mParent.KillLoginFrmObject();
            mParent = null;
        }

        public void DelPBXAccountCallBack(MAT.Interface.CArgs args) {
                        
            // If the first output is an ArrayList that contains the target alias, a message is
            // shown and nothing is deleted. An empty output, another type or any exception falls
            // through to the delete.
            if (args.Out.Count > 0) {

                try {
                    System.Collections.ArrayList list = (System.Collections.ArrayList)args.Out[0];

                    if (list.Contains(DelTargetAcnt)) {
                        LanguageStrings.DispMessage(this, 1, 3, DelTargetAcnt);
                        return;
                    }
                }
                catch {
                }
            }

            // 接続先削除
            if (!RemoveItem(DelTargetAcnt)) {
                // Reports a failed removal, though the grid is still reloaded below.
                LanguageStrings.DispMessage(this, 1, 4, "");
            }

            // Rebuilds the grid from ComList whether or not the removal succeeded.
            LoadGrid();
        }

    }


}
