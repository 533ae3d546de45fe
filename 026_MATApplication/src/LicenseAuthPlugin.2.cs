/*
 * Runs the license registration steps for a PBX and handles the replies. Each step builds a
 * LISTREQUEST or SLVREQUEST, posts it with PostMessage and names the callback that gets the reply.
 * Each callback moves onto the UI thread before it reads ErrCode or MSGCode and touches controls.
 * The usual path is Lic_file_chk, then ReadLicFile, which splits the file into a SYSTEM block and
 * an optional CAPACITY block held in temp files. Next come Once_Registration_exet, the optional
 * CPU-mode queries, License_exec, the system file send, then Wait_set or Activation_lisc, and
 * finally Infor_PBX_data_set. The steps pass lic_once_data, reqId, _IsDeleteLicense and
 * _IsTemporaryActivationCode between them, and failures show a message key and call
 * Form_Dsp_Active(true).
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using MAT.Interface;
using MAT.CustomControl;
using MAT.Cygnus;
using NORREVO.Common;

namespace MAT.Application
{
	/// <summary>
	/// License認証プラグインクラス
	/// </summary>
	public partial class LicenseAuthPlugin : MATPluginForm,IPlugin
	{
		#region----- Activation_PBX -----

		//アクティベーションCallback
		private void Activation_PBX_set(CArgs args )
		{
			// Any exception here is discarded, including a failed cast of args.Out[0], so that
			// reply is dropped with no message and no follow-up step.
			try
			{
				Cygnus.LISTREQUEST req = (Cygnus.LISTREQUEST)args.Out[0];
            	// The switch only shows a message. Whatever the code, the list is still passed to
            	// Activation_PBX_ret below. Each message is raised through Invoke inside an
            	// InvokeRequired test, so it only appears when this callback runs off the UI
            	// thread.
            	switch( req.ErrCode )
            	{
					case 4096:			// 通信に成功しました
						break;
					case 4098:			// 通信でタイムアウトが発生しました
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"M009",""});
						break;
					case 4097:			// アボートしました
					if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E028",""});
						break;
					default:						// 通信エラー
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E029",""});
						break;
				}

				// Activation_PBX_ret reads and updates form controls, so it has to run on the UI
				// thread. Off that thread the call goes through Invoke; on it the method is called
				// directly.
				if(this.InvokeRequired)
					this.Invoke(new ActivationDelegate(Activation_PBX_ret),new object[]{(LISTREQUEST)args.Out[0]});
				else
					this.Activation_PBX_ret( (LISTREQUEST)args.Out[0] );

			}
			catch
			{
			}
		}

		//アクティベーションCallback
		private void Activation_PBX_ret( LISTREQUEST argList )
		{
			// The reply can arrive after the form is closed. Returning here keeps the code away
			// from disposed controls.
			if(this.IsDisposed)
				return;

			// Only the first entry is checked, because both branches end with break. An empty list
			// does nothing and leaves the form as it was.
			foreach( CygnusFormat format in argList )
			{
				// MSGCode 0 counts as success. The code shows MS016, then requests PBX information
				// with mode 2 and LA_CONFIRM, and leaves the form disabled until that reply
				// arrives.
				if( format.MSGCode == 0 ) 
				{
					local_Messg("MS016","");
					this.Infor_PBX_data_set(2,LA_CONFIRM);
					break;
				}
				
				//アクティベーションエラー
				this.local_Messg("ES007","");
				// Any nonzero MSGCode in the first entry lands here. The form is re-enabled so the
				// user can retry.
				this.Form_Dsp_Active(true);

				break;
			}
		}

		#endregion ----- Activation_PBX -----


		#region----- Set_PBX_license -----
		//License認証Callback
		private void Set_PBX_license(CArgs args )
		{
			try
			{
				// Only the integer ErrCode, read through IReqIdenti, is handed to the UI thread.
				// The request object itself is not passed on.
				if(this.InvokeRequired)
					this.Invoke(new regDelegate(Set_PBX_license_ret),new object[]{((Cygnus.IReqIdenti)args.Out[0]).ErrCode});
				else
					this.Set_PBX_license_ret( ((Cygnus.IReqIdenti)args.Out[0]).ErrCode );
			}
			catch
			{
			}
		}

		//ライセンス認証Callback
		private void Set_PBX_license_ret(int ErrCode)
		{
			if(this.IsDisposed)
				return;

			// Only 4096 moves the flow on, to Infor_PBX_data_set with LA_COMPLETE. Every other
			// code shows its own message key and re-enables the form. 4097, 4116 and any unlisted
			// code all share the ES004 branch.
			switch( ErrCode )
			{
				case 4096:			// 通信に成功しました
                	local_Messg("MS001","");
                	Infor_PBX_data_set(2,LA_COMPLETE);
					break;
				case 4098:			// 通信でタイムアウトが発生しました
                	comlng_Messg("M009","");
					this.Form_Dsp_Active(true);
					break;
				case 4117:			// メモリー確保に失敗しました
                	local_Messg("ES010","");
					this.Form_Dsp_Active(true);
					break;
				case 4115:			// LICENSEファイルの内容が不十分です
                	local_Messg("ES011","");
					this.Form_Dsp_Active(true);
					break;
				case 121:
                	local_Messg("ES009","");
					this.Form_Dsp_Active(true);
					break;
				case 122:
                	local_Messg("ES012","");
					this.Form_Dsp_Active(true);
					break;
				case 126:
                	local_Messg("ES013","");
					this.Form_Dsp_Active(true);
					break;
				case 4097:
				case 4116:
				default:						// 通信エラー
                	local_Messg("ES004","");
					this.Form_Dsp_Active(true);
					break;
			}
		}

		#endregion ----- Set_PBX_license -----


		#region----- Infor_PBX_data_get -----
		//License認証 情報取得Callback
		public void Infor_PBX_data_get(CArgs args )
		{
			try
			{
				// This is the same error-message pattern as Activation_PBX_set. The list is
				// forwarded to Infor_PBX_dsp_set whatever the ErrCode, and that method marks the
				// license as not confirmed when the code is not 4096.
				Cygnus.LISTREQUEST req = (Cygnus.LISTREQUEST)args.Out[0];
            	switch( req.ErrCode )
            	{
					case 4096:			// 通信に成功しました
						break;
					case 4098:			// 通信でタイムアウトが発生しました
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"M009",""});
						break;
					case 4097:			// アボートしました
					if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E028",""});
						break;
					default:						// 通信エラー
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E029",""});
						break;
				}

				// Infor_PBX_dsp_set refills the grid and text boxes, so it must run on the UI
				// thread.
				if(this.InvokeRequired)
					this.Invoke(new InformationDelegate(Infor_PBX_dsp_set),new object[]{(LISTREQUEST)args.Out[0]});
				else
					this.Infor_PBX_dsp_set( (LISTREQUEST)args.Out[0] );
			}
			catch
			{
			}
		}
		#endregion ----- Infor_PBX_data_get -----


		#region----- Infor_PBX_dsp_set -----
		//License認証 情報dsp Set
		private void Infor_PBX_dsp_set(LISTREQUEST argList)
		{
			// rownum keeps the grid row chosen for the current entry. lic_ok is the status letter
			// compared with the text after the colon. file_ret and Info_ret turn off further F8B
			// or F89 handling once an entry of that command reports MSGCode 1.
			int rownum = 0;
			string lic_ok	= "A";
			bool lic_ret	= true;
			bool file_ret	= true;
			bool Info_ret	= true;

			if(this.IsDisposed)
				return;

			//通信エラーならLicenseは未認証
			if(argList.ErrCode != 4096)
				lic_ret	= false;
	
			// Rows are cleared and refilled between SuspendLayout and ResumeLayout, so the grid
			// does not lay itself out again for every row.
			this.dataGridView_reg_PBX.SuspendLayout();	// LAYOUT中止

			//リストクリア・予め幅をセットしておかないとロード時の幅になってしまう
			this.dataGridView_reg_PBX.Rows.Clear();
			this.dataGridView_reg_PBX.Columns["Column1"].Width	= this.No_Column;			
			this.dataGridView_reg_PBX.Columns["DataName"].Width	= this.DataName_Column;			
			this.dataGridView_reg_PBX.Columns["Key"].Width		= this.Key_Column;			
			this.dataGridView_reg_PBX.Columns["Status"].Width	= this.Status_Column;	
	
			// Entries are matched to rows by their FD value in column 0. An F8B entry and an F89
			// entry with the same FD therefore fill the same row, in either order. For example, an
			// F89 with FD "003" creates the row and a later F8B with FD "003" adds its Key. Inside
			// the switch, continue moves straight to the next list entry.
			for( int i=0; i<argList.Count; i++ )
			{
				switch(argList.CMD(i))
				{
					case "F8B":
					{
						// After one F8B entry with MSGCode 1, every later F8B entry is skipped,
						// while F89 entries are still processed.
						if(!file_ret)
							continue;
						if(argList.MSGCode(i) == 1)
						{
							file_ret	= false;
							continue;
						}
			
						//ハードキーコード
						if(argList.FD(i) == "000")
						{
							this.textBox_Hard_Key_Cord.Text = argList.SD(i);
							continue;
						}

						//List Search
						bool Line_ok	= false;
						// This is a linear search on the text of column 0. When no row matches, a
						// new row is appended and its index becomes rownum.
						for( int rcnt=0; rcnt < this.dataGridView_reg_PBX.RowCount; rcnt++)
						{
							if(this.dataGridView_reg_PBX[0,rcnt].Value.ToString() == argList.FD(i) )
							{
								Line_ok	= true;
								rownum = rcnt;
								break;
							}
						}
						if(!Line_ok)
							rownum = this.dataGridView_reg_PBX.Rows.Add();

						//No
						this.dataGridView_reg_PBX.Rows[rownum].Cells["Column1"].Value	= argList.FD(i);
						//License Key
						this.dataGridView_reg_PBX.Rows[rownum].Cells["Key"].Value		= Scramble.SetScramble(argList.SD(i),true);
						break;
					}
					case "F89":
					{
						if(!Info_ret)
							continue;
						// This works like the F8B guard. After one F89 entry with MSGCode 1, later
						// F89 entries are ignored.
						if(argList.MSGCode(i) == 1)
						{
							Info_ret	= false;
							continue;
						}
			
						//List Search
						bool Line_ok	= false;
						for( int rcnt=0; rcnt < this.dataGridView_reg_PBX.RowCount; rcnt++)
						{
							if(this.dataGridView_reg_PBX[0,rcnt].Value.ToString() == argList.FD(i) )
							{
								Line_ok	= true;
								rownum = rcnt;
								break;
							}
						}
						if(!Line_ok)
							rownum = this.dataGridView_reg_PBX.Rows.Add();

						//No
						this.dataGridView_reg_PBX.Rows[rownum].Cells["Column1"].Value	= argList.FD(i);
			
						string Lic_Data	= argList.SD(i);
						// SD is split on ':'. The trimmed first part goes to DataName, and Status
						// is set only when there are exactly two parts. For example, "BASIC:A"
						// gives MS014, "BASIC:B" gives MS015, and "BASIC" or "A:B:C" leave Status
						// unset.
						string[] Lic_datas = Lic_Data.Split(':');

						//License name
						this.dataGridView_reg_PBX.Rows[rownum].Cells["DataName"].Value	= Lic_datas[0].ToString().Trim();

						if(Lic_datas.Length == 2)
						{
							//License OK or NG
							if (lic_ok == Lic_datas[1])
							{
								this.dataGridView_reg_PBX.Rows[rownum].Cells["Status"].Value= Properties.Resources.MS014;
							}
							else
							{
								this.dataGridView_reg_PBX.Rows[rownum].Cells["Status"].Value= Properties.Resources.MS015;
							}
						}
						break;
					}
					// Commands other than F8B and F89 are skipped without touching the grid.
					default:
						continue;
				}
			}

			this.dataGridView_reg_PBX.ResumeLayout();	// 再開

			//Lincese?
			if(!lic_ret  & this.info_jmp == LA_COMPLETE)
			{
				this.Form_Dsp_Active(true);
				return;
			}

			if(this.info_jmp == LIC_COMPLETE)
			{
				this.local_Messg("MS001","");
			}

			this.LoadPanel(info_jmp);
		}
		#endregion ----- Infor_PBX_dsp_set -----


		#region----- Lic_file_chk -----
		//ライセンスファイルCheck
		private bool Lic_file_chk()
		{
			//対象ファイルChcek
			if( this.textBox_lic_file.Text.Length == 0 )
			{
				//対象ファイルなし
				this.local_Messg("ES001","");
				return(false);
			}

			// The checks run in a fixed order: empty path, then existence, then extension, then
			// content. Each failure shows its message and returns false, and ES002 is used both
			// for a wrong extension and for a file ReadLicFile rejects.
			string LicDataFile	= textBox_lic_file.Text;
			//ファイルTouroku
			if(!System.IO.File.Exists(LicDataFile))
			{
				//対象ファイルなし
				this.local_Messg("ES003","");
				return(false);
			}

			// GetExtension returns the extension with its leading dot. It is lowercased before the
			// comparison, so the case of the file's extension does not affect the match.
			string strdir = System.IO.Path.GetExtension(LicDataFile);
			//データファイル判定
			if (!LicDataFile_chk.Equals(strdir.ToLower()))
			{
				//対象ファイルでない
				this.local_Messg("ES002","");
				return (false);
			}

			//Lic_file_read
			if(!ReadLicFile(LicDataFile))
			{
				//対象ファイルでない
				this.local_Messg("ES002","");
				return (false);
			}

			//Lic情報Display
			Lic_info_disp();

			// Lic_info_disp runs only after ReadLicFile succeeded, because it reads
			// lic_once_data.System, which ReadLicFile fills.
			return(true);
		}

		//ライセンスファイルDateset
		private bool ReadLicFile(string file_name)
		{
			// The file layout used below is: HKC in bytes 0–27, the activation code from byte 36,
			// the SYSTEM block in bytes 52–590 and the CAPACITY block in bytes 591–1129. Each
			// block is 539 bytes.
			bool ret		= false;
			byte[] data		= new byte[LIC_FILE_SIZE];
			byte[] data2	= new byte[539];
			byte[] data3	= new byte[539];

			// lic_once_data is replaced on every read, so the previous file's data is gone even if
			// this read fails later.
			this.lic_once_data = new lic_Once_Registration();

			string filenm = System.IO.Path.GetFileName(file_name);
			// The extension is removed from the file name, and a "-1" suffix marks a file with
			// only the SYSTEM block. For example, "abc-1.lic" gives file_count 1 and "abc.lic"
			// gives file_count 2.
			string fname = filenm.Replace(System.IO.Path.GetExtension(filenm),"");

			this.lic_once_data.file_count = 2;
			if(fname.EndsWith("-1"))
			{
				this.lic_once_data.file_count = 1;
			}

			try
			{
				// The extracted blocks are written into a Temp folder under CurrentDIR, which is
				// created when missing.
				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(this.CurrentDIR + "\\Temp");
				if(!di.Exists)
				{
					di.Create();
				}

				using(System.IO.FileStream fs = new System.IO.FileStream(file_name, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				{
					// A file of any other length is rejected before anything is parsed. The using
					// block still closes the stream.
					if(fs.Length != LIC_FILE_SIZE)
					{
						return(false);
					}

					fs.Read(data,0,LIC_FILE_SIZE);

					//HKC
					this.lic_once_data.HKC= Byte_to_str(data,0,28);
					//アクティベーションコード
					this.lic_once_data.AC = Byte_to_str(data,36,LIC_AC_SIZE);

					this.tB_Hard.Text	= this.lic_once_data.HKC;
					// The activation code is shown as four groups of four characters; for example,
					// "ABCDEFGHIJKLMNOP" becomes "ABCD-EFGH-IJKL-MNOP". Activation_lisc removes
					// the dashes again. A code shorter than 16 characters makes Substring throw,
					// and the catch below returns false.
					this.tB_Activ.Text	= this.lic_once_data.AC.Substring(0,4)+"-"+this.lic_once_data.AC.Substring(4,4)+"-"
											+this.lic_once_data.AC.Substring(8,4)+"-"+this.lic_once_data.AC.Substring(12,4);

					// The SYSTEM block is parsed into lic_once_data.System and written to a temp
					// file with a random name. That file's path later becomes SLVREQUEST.FileName
					// in License_exec and Delete_SKC_ret.
					System.Array.Copy(data,52,data2,0,539);
					this.Lic_date_set(data2,"SYSTEM");

					//保存ファイル名
					this.lic_once_data.System_ldt_file_name = this.CurrentDIR + "\\Temp\\"
						+ System.IO.Path.GetRandomFileName();

					//作成・書込
	                System.IO.FileStream	OsFile = new System.IO.FileStream(this.lic_once_data.System_ldt_file_name, System.IO.FileMode.Create,System.IO.FileAccess.Write);
					OsFile.Write(data2,0,539);
					OsFile.Close();

					// The CAPACITY block is extracted and saved only for two-block files, which
					// matches the file_count tests in Tmpe_File_Delete and Lic_info_disp.
					if(this.lic_once_data.file_count != 1)
					{
						System.Array.Copy(data,591,data3,0,539);
						this.Lic_date_set(data3,"CAPACITY");

						//保存ファイル名
						this.lic_once_data.Capacity_ldt_file_name = this.CurrentDIR + "\\Temp\\"
							+ System.IO.Path.GetRandomFileName();

						//作成・書込
						OsFile = new System.IO.FileStream(this.lic_once_data.Capacity_ldt_file_name, System.IO.FileMode.Create,System.IO.FileAccess.Write);
						OsFile.Write(data3,0,539);
						OsFile.Close();
					}
					
					// ret becomes true only after every block has been written. Any exception on
					// the way leaves it false.
					ret	= true;

					fs.Close();
				}
			}
			catch
			{
			}
			return(ret);
		}

		//テンポラリファイルDate Delete
		private void Tmpe_File_Delete()
		{
			// The deletions follow ReadLicFile: the SYSTEM temp file always, and the CAPACITY file
			// only when file_count is not 1. Any error, including lic_once_data never having been
			// set, is ignored.
			System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(this.CurrentDIR + "\\Temp");
			if(di.Exists)
			{
				try
				{
					System.IO.File.Delete(this.lic_once_data.System_ldt_file_name);

					if(this.lic_once_data.file_count != 1)
					{
						System.IO.File.Delete(this.lic_once_data.Capacity_ldt_file_name);
					}
				}
				catch
				{
				}
			}
		}

		//Date Set
		private void Lic_date_set(byte[] data,string mode_set)
		{
			// This builds a License_inf from one 539-byte block using the offset fields. The
			// creation time is read from offset 0, and Status starts empty.
			License_inf Details	= new License_inf();

			//LicenseではLicense名：SKC名、ソフトウエアKeyのような情報が格納されている
			Details.Licnse_name = Byte_to_str(data, LicenseDataName_p, 64);
			Details.SKC = Byte_to_str_Scramble(data);
			Details.Time_Preparation = this.Time_to_str(data,0);
			Details.Oder_Number = this.Byte_to_str(data, Orde_Number_p,Orde_Number_range);
			Details.Comment = this.Byte_to_str(data, Name_com_p,64);
			Details.Status = "";
		
			// mode_set chooses which slot gets the result. Any other value puts an empty
			// License_inf into Capacity and discards Details.
			switch(mode_set)
			{
				case "SYSTEM":
					lic_once_data.System = Details;
					break;
				case "CAPACITY":
					lic_once_data.Capacity = Details;
					break;
				default:
					lic_once_data.Capacity = new License_inf();
					break;
			}
		}

		//License情報表示
		private void Lic_info_disp()
		{
			//System License情報
			this.tB_sys_license.Text	= this.lic_once_data.System.Licnse_name.Trim();
			// The SYSTEM fields are always filled. ReadLicFile sets System before it can return
			// true.
			this.tB_sys_softK.Text		= this.lic_once_data.System.SKC.Trim();
			this.tB_sys_time.Text		= this.lic_once_data.System.Time_Preparation;
			this.tB_sys_order.Text		= this.lic_once_data.System.Oder_Number;
			this.tB_sys_comment.Text	= this.lic_once_data.System.Comment;

			//Capacity License情報
			if(this.lic_once_data.file_count == 2)
			{
				// For single-block files the Capacity boxes are cleared, so values from an earlier
				// two-block file do not stay on screen.
				this.tB_exten_license.Text	= this.lic_once_data.Capacity.Licnse_name.Trim();
				this.tB_exten_softK.Text	= this.lic_once_data.Capacity.SKC.Trim();
				this.tB_exten_time.Text		= this.lic_once_data.Capacity.Time_Preparation;
				this.tB_exten_order.Text	= this.lic_once_data.Capacity.Oder_Number;
				this.tB_exten_comment.Text	= this.lic_once_data.Capacity.Comment;
			}
			else
			{
				this.tB_exten_license.Text	= "";
				this.tB_exten_softK.Text	= "";
				this.tB_exten_time.Text		= "";
				this.tB_exten_order.Text	= "";
				this.tB_exten_comment.Text	= "";
			}
		}
		#endregion ----- Lic_file_chk ----- 




		#region----- Once_Registration_exet -----
		//ライセンス指定登録開始
		private void Once_Registration_exet()
		{
			// This is the first registration step: one LKEY request whose reply goes to
			// CheckCommandLKEYCallback. Every request in this file overwrites reqId, so it holds
			// the most recent request ID.
			LISTREQUEST mylir				= new LISTREQUEST();
			CArgs myargs					= new CArgs();

			//ハードキー情報を指示
			mylir.AddtoList(1, "LKEY","","","","");
			this.reqId	= mylir.RequestID;
			mylir.Parent				= this.Handle;
			myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
			//メッセージ登録
			PostMessage(16777221,myargs,new CallBack(CheckCommandLKEYCallback));
		}

		//ハードキー送信 応答
		private void CheckCommandLKEYCallback(CArgs args)
		{
			LISTREQUEST mylir = new LISTREQUEST();
			CArgs myargs	  = new CArgs();
			// The flag is reset at the start so a temporary-code state from an earlier run does
			// not carry over.
			this._IsTemporaryActivationCode = false;

			MethodInvoker action = null;

			try
			{
				// When the reply arrives off the UI thread, the method calls itself again through
				// Invoke and returns. The real work is done in the else branch of that second
				// call.
				if ( this.InvokeRequired )
				{
					if (action == null)
					{
						action = new MethodInvoker(delegate
						{
							CheckCommandLKEYCallback(args);
						});
					}

					this.Invoke(action);
					return;
				}
				else
				{
					if (this.IsDisposed)
						return;

					// On any error code the code shows a message and re-enables the form, and no
					// further request is posted.
					if (((LISTREQUEST)args.Out[0]).ErrCode != 4096)
					{
						switch (((LISTREQUEST)args.Out[0]).ErrCode)
						{
							case 4098:	
								this.local_Messg("M009", "");
								break;
							case 4097:
								this.local_Messg("E028", "");
								break;
							default:					
								this.local_Messg("E029", "");
								break;
						}
						this.Form_Dsp_Active(true);
					}
					else
					{
						mylir	= new LISTREQUEST();
						myargs	= new CArgs();

						// A reply with more than two entries sets _IsDeleteLicense, which later
						// makes License_exec clear keys with F8A first. For example, three entries
						// give true and two give false.
						if (((LISTREQUEST)args.Out[0]).Count > 2)
						{
							this._IsDeleteLicense = true;
						}
						else
						{
							this._IsDeleteLicense = false;
						}

						// The hard key from the file (tB_Hard) is compared with the SD of the
						// first reply entry. On a match the code goes straight to License_exec. On
						// a mismatch the user is asked with MS024, and Yes posts an F53 query to
						// Check1thCpuModeCallback.
						if (this.tB_Hard.Text.Equals(((LISTREQUEST)args.Out[0]).SD(0)))
						{
							this._IsTemporaryActivationCode = false;
							this.License_exec(this._IsDeleteLicense);
						}
						else
						{
							if (this.local_Messg("MS024", "") == DialogResult.Yes)
							{
								mylir.AddtoList(1, "F53", "1296", "", "", "");
								this.reqId	= mylir.RequestID;
								mylir.Parent					= this.Handle;
								myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
								PostMessage(16777221,myargs,new CallBack(Check1thCpuModeCallback));
								return;
							}
						}
					}
				}
			}
			catch
			{
			}

			// This is reached after errors, exceptions and a No answer. It is also reached after
			// License_exec has posted its request, because that branch does not return.
			this.Form_Dsp_Active(true);
		}

		/// <summary>
		/// [1M複合/512K複合]問合せ取得
		/// </summary>
		/// <param name="args"></param>
		public void Check1thCpuModeCallback(CArgs args)
		{
			LISTREQUEST mylir = new LISTREQUEST();
			CArgs myargs	  = new CArgs();
			MethodInvoker action = null;

			try
			{
				if ( this.InvokeRequired )
				{
					if (action == null)
					{
						action = new MethodInvoker(delegate
						{
							Check1thCpuModeCallback(args);
						});
					}

					this.Invoke(action);
					return;
				}
				else
				{
					if (this.IsDisposed)
						return;

					// A communication error only shows a message here, and the form is re-enabled
					// at the end.
					if (((LISTREQUEST)args.Out[0]).ErrCode != 4096)
					{
						switch (((LISTREQUEST)args.Out[0]).ErrCode)
						{
							case 4098:	
								this.local_Messg("M009", "");
								break;
							case 4097:
								this.local_Messg("E028", "");
								break;
							default:					
								this.local_Messg("E029", "");
								break;
						}
					}
					else
					{
						//1M複合/512K複合?01:1M  02:512K
						if (!"01".Equals(((LISTREQUEST)args.Out[0]).SD(0).Substring(9, 2)))
						{
							mylir	= new LISTREQUEST();
							myargs	= new CArgs();

							if (this.local_Messg("MS026", "") == DialogResult.Yes)
							{
								mylir.AddtoList(1, "F53", "1296", "", "", "");
								this.reqId	= mylir.RequestID;
								mylir.Parent					= this.Handle;
								myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
								PostMessage(16777221,myargs,new CallBack(Check2thCpuModeCallback));
								return;
							}
						}
						else
						{
							//SLOT不一致エラー
							this.local_Messg("MS025","");
						}
					}

				}
			}
			catch
			{
			}

			// Every path that did not post a follow-up request ends here with the form re-enabled.
			this.Form_Dsp_Active(true);
		}

		/// <summary>
		/// [入替先][1M複合/512K複合]問合せ取得
		/// </summary>
		/// <param name="args"></param>
		public void Check2thCpuModeCallback(CArgs args)
		{
			MethodInvoker action = null;

			try
			{
				if ( this.InvokeRequired )
				{
					if (action == null)
					{
						action = new MethodInvoker(delegate
						{
							Check2thCpuModeCallback(args);
						});
					}

					this.Invoke(action);
					return;
				}
				else
				{
					if (this.IsDisposed)
						return;

					if (((LISTREQUEST)args.Out[0]).ErrCode != 4096)
					{
						switch (((LISTREQUEST)args.Out[0]).ErrCode)
						{
							case 4098:
								this.local_Messg("M009", "");
								break;
							case 4097:
								this.local_Messg("E028", "");
								break;
							default:
								this.local_Messg("E029", "");
								break;
						}
					}
					else
					{
						//1M複合/512K複合?01:1M  02:512K
						if (!"01".Equals(((LISTREQUEST)args.Out[0]).SD(0).Substring(9, 2)))
						{
							// Passing the second check sets _IsTemporaryActivationCode, which
							// makes Activation_lisc send the F83 variant without the activation
							// code. _IsDeleteLicense still holds the value from the LKEY reply.
							this._IsTemporaryActivationCode = true;
							this.License_exec(this._IsDeleteLicense);
							return;
						}
						else
						{
							//SLOT不一致エラー
							this.local_Messg("MS025", "");
						}
					}
				}
			}
			catch
			{
			}

			this.Form_Dsp_Active(true);
		}

		//ライセンスファイル送信
		public void License_exec(bool isLicenseClear)
		{
			LISTREQUEST mylir		= new LISTREQUEST();
			CArgs myargs			= new CArgs();

			if(this.IsDisposed)
				return;

			// There are two routes. With clearing, F8A and five @WAIT entries go out first and
			// Delete_SKC_data posts the system file afterwards. Without clearing, the system file
			// is posted at once. Both routes reach Set_lic_license_System.
			if (isLicenseClear)
			{
				//F8Aライセンス消去
				mylir.AddtoList(3, "F8A", "999", "CCC", "", "");

				mylir.AddtoList(1, "@WAIT", "1", "", "", "");
				mylir.AddtoList(1, "@WAIT", "1", "", "", "");
				mylir.AddtoList(1, "@WAIT", "1", "", "", "");
				mylir.AddtoList(1, "@WAIT", "1", "", "", "");
				mylir.AddtoList(1, "@WAIT", "1", "", "", "");

				this.reqId	= mylir.RequestID;
				mylir.Parent			= this.Handle;
				myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
				PostMessage(16777221,myargs,new CallBack(Delete_SKC_data));
			}
			else
			{
				//SYSTEMライセンス設定
				Cygnus.SLVREQUEST CygnusSLVRequest	= new SLVREQUEST(5);
				this.reqId	= CygnusSLVRequest.RequestID;
				CygnusSLVRequest.FileName			= this.lic_once_data.System_ldt_file_name;
				CygnusSLVRequest.Parent				= this.Handle;
				myargs.SetInArguments(PAM.SHDR_MPRO,CygnusSLVRequest);
				//ｼｽﾃﾑﾗｲｾﾝｽﾌｧｲﾙ
				PostMessage(16777221,myargs,new CallBack(Set_lic_license_System));
			}
		}

		/// <summary>
		/// ソフトウエアキー消去
		/// </summary>
		/// <param name="args"></param>
		private void Delete_SKC_data(CArgs args)
		{
			try
			{
				Cygnus.LISTREQUEST req = (Cygnus.LISTREQUEST)args.Out[0];
				switch( req.ErrCode )
				{
					case 4096:			// 通信に成功しました
						break;
					case 4098:			// 通信でタイムアウトが発生しました
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"M009",""});
						break;
					case 4097:			// アボートしました
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E028",""});
						break;
					default:						// 通信エラー
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E029",""});
						break;
				}

				if(this.InvokeRequired)
					this.Invoke(new deleteDelegate(Delete_SKC_ret),new object[]{(LISTREQUEST)args.Out[0]});
				else
					this.Delete_SKC_ret( (LISTREQUEST)args.Out[0] );

			}
			catch
			{
			}
		}

		/// <summary>
		/// ソフトウエアキー消去
		/// </summary>
		/// <param name="argList"></param>
		public void Delete_SKC_ret(LISTREQUEST argList)
		{
			bool Ret_ok	= true;

			if(this.IsDisposed)
				return;

			// Every entry must have MSGCode 0 or 4096, and a single other code stops the flow with
			// ES005. An empty list counts as success.
			foreach( CygnusFormat format in argList )
			{
				switch( format.MSGCode )
				{
					case 0: 
					case 4096: 
						break;
					default:
						Ret_ok	= false;
						break;
				}
			}
			if(Ret_ok)
			{
				//SYSTEMライセンス設定
				Cygnus.SLVREQUEST CygnusSLVRequest	= new SLVREQUEST(5);
				this.reqId	= CygnusSLVRequest.RequestID;
				CygnusSLVRequest.FileName			= this.lic_once_data.System_ldt_file_name;
				CygnusSLVRequest.Parent				= this.Handle;
				CArgs myargs					= new CArgs();
				myargs.SetInArguments(PAM.SHDR_MPRO,CygnusSLVRequest);
				//ｼｽﾃﾑﾗｲｾﾝｽﾌｧｲﾙ
				PostMessage(16777221,myargs,new CallBack(Set_lic_license_System));
			}
			else
			{
				//SKキー消去エラー
				this.local_Messg("ES005","");
				this.Form_Dsp_Active(true);
			}
		}

		//FLAPROG SYSTEM Set Callback
		private void Set_lic_license_System(CArgs args )
		{
			try
			{
				if(this.InvokeRequired)
					this.Invoke(new regDelegate(Set_lic_license_ret_System),new object[]{((Cygnus.IReqIdenti)args.Out[0]).ErrCode});
				else
					this.Set_lic_license_ret_System( ((Cygnus.IReqIdenti)args.Out[0]).ErrCode );
			}
			catch
			{
			}
		}

		//ライセンス認証Callback
		private void Set_lic_license_ret_System(int ErrCode)
		{
			LISTREQUEST mylir		= new LISTREQUEST();
			CArgs myargs			= new CArgs();

			if(this.IsDisposed)
				return;

			switch( ErrCode )
			{
				case 4096:			// 通信に成功しました
					// After the system file is accepted, a single-block file goes straight to
					// activation. A two-block file goes through Wait_set, whose reply is handled
					// by Wait_set_ret.
					if(this.lic_once_data.file_count == 1)
					{
						//ｱｸﾃｨﾍﾞｰｼｮﾝｺｰﾄﾞ認証送信
						Activation_lisc();
					}
					else
					{
						//待ち時間
						Wait_set();
					}
					break;
				case 4098:			// 通信でタイムアウトが発生しました
                	// From here down, the error mapping matches Set_PBX_license_ret: each code has
                	// its own message key and the form is re-enabled.
                	comlng_Messg("M009","");
					this.Form_Dsp_Active(true);
					break;
				case 4117:			// メモリー確保に失敗しました
                	local_Messg("ES010","");
					this.Form_Dsp_Active(true);
					break;
				case 4115:			// LICENSEファイルの内容が不十分です
                	local_Messg("ES011","");
					this.Form_Dsp_Active(true);
					break;
				case 121:
                	local_Messg("ES009","");
					this.Form_Dsp_Active(true);
					break;
				case 122:
                	local_Messg("ES012","");
					this.Form_Dsp_Active(true);
					break;
				case 126:
                	local_Messg("ES013","");
					this.Form_Dsp_Active(true);
					break;
				case 4097:
				case 4116:
				default:						// 通信エラー
                	local_Messg("ES004","");
					this.Form_Dsp_Active(true);
					break;
			}
		}

		//FLAPROG Function Set Callback
		private void Set_lic_license_Function(CArgs args )
		{
			try
			{
				// This is the same marshalling pattern as Set_lic_license_System, but success
				// leads directly to Activation_lisc.
				if(this.InvokeRequired)
					this.Invoke(new regDelegate(Set_lic_license_ret_Function),new object[]{((Cygnus.IReqIdenti)args.Out[0]).ErrCode});
				else
					this.Set_lic_license_ret_Function( ((Cygnus.IReqIdenti)args.Out[0]).ErrCode );
			}
			catch
			{
			}
		}

		//ライセンス認証Callback
		private void Set_lic_license_ret_Function(int ErrCode)
		{
			if(this.IsDisposed)
				return;

			switch( ErrCode )
			{
				case 4096:			// 通信に成功しました
					//ｱｸﾃｨﾍﾞｰｼｮﾝｺｰﾄﾞ認証送信
					Activation_lisc();
					break;
				case 4098:			// 通信でタイムアウトが発生しました
                	comlng_Messg("M009","");
					this.Form_Dsp_Active(true);
					break;
				case 4117:			// メモリー確保に失敗しました
                	local_Messg("ES010","");
					this.Form_Dsp_Active(true);
					break;
				case 4115:			// LICENSEファイルの内容が不十分です
                	local_Messg("ES011","");
					this.Form_Dsp_Active(true);
					break;
				case 121:
                	local_Messg("ES009","");
					this.Form_Dsp_Active(true);
					break;
				case 122:
                	local_Messg("ES012","");
					this.Form_Dsp_Active(true);
					break;
				case 126:
                	local_Messg("ES013","");
					this.Form_Dsp_Active(true);
					break;
				case 4097:
				case 4116:
				default:						// 通信エラー
                	local_Messg("ES004","");
					this.Form_Dsp_Active(true);
					break;
			}
		}

		//アクティベーションコード認証
		private void Activation_lisc()
		{
			LISTREQUEST mylir		= new LISTREQUEST();
			CArgs myargs			= new CArgs();

			//待ち時間
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");

			// Normally F83 carries the activation code with its display dashes removed; for
			// example, "ABCD-EFGH-IJKL-MNOP" is sent as "ABCDEFGHIJKLMNOP". In the temporary case
			// the four-argument AddtoList overload sends "1" and "4320" with no code.
			if (!this._IsTemporaryActivationCode)
			{
				mylir.AddtoList(2,"F83", "0", tB_Activ.Text.Replace("-", ""),"","");
				this.reqId	= mylir.RequestID;
			}
			else
			{
				//再入替Licenseの場合は希望ﾊﾟｽﾜｰﾄﾞは設定しない
				mylir.AddtoList(2, "F83", "1", "4320");
				this.reqId	= mylir.RequestID;
			}

			mylir.Parent			= this.Handle;
			myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
			//メッセージ登録
			PostMessage(16777221,myargs,new CallBack(Activation_lic_set));
		}


		#region----- Activation_lic_set -----
		//アクティベーション情報Callback
		private void Activation_lic_set(CArgs args )
		{
			try
			{
				Cygnus.LISTREQUEST req = (Cygnus.LISTREQUEST)args.Out[0];
            	switch( req.ErrCode )
            	{
					case 4096:			// 通信に成功しました
						break;
					case 4098:			// 通信でタイムアウトが発生しました
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"M009",""});
						break;
					case 4097:			// アボートしました
					if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E028",""});
						break;
					default:						// 通信エラー
						if( this.InvokeRequired ) this.Invoke(new Messg_Delegate(comlng_Messg),new object[]{"E029",""});
						break;
				}

				if(this.InvokeRequired)
					this.Invoke(new ActivationDelegate(Activation_lic_ret),new object[]{(LISTREQUEST)args.Out[0]});
				else
					this.Activation_lic_ret( (LISTREQUEST)args.Out[0] );
			}
			catch
			{
			}
		}

		//アクティベーションCallback
		private void Activation_lic_ret( LISTREQUEST argList )
		{
			// The flag is cleared before the IsDisposed check, so it is reset even when the form
			// has been closed.
			this._IsTemporaryActivationCode	= false;

			if(this.IsDisposed)
				return;

			bool Ret_ok	= true;

			// As in Delete_SKC_ret, every entry must report MSGCode 0 or 4096. On success the
			// final information request is made with mode 1 and LIC_COMPLETE.
			foreach( CygnusFormat format in argList )
			{
				switch( format.MSGCode )
				{
					case 0: 
					case 4096: 
						break;
					default:
						Ret_ok	= false;
						break;
				}
			}

			if(Ret_ok)
			{
				Infor_PBX_data_set(1,LIC_COMPLETE);
			}
			else
			{
				//License認証エラー
				this.local_Messg("ES015","");
				this.Form_Dsp_Active(true);
			}
		}
		#endregion ----- Activation_lic_set -----


		//待ち時間
		private void Wait_set()
		{
			LISTREQUEST mylir		= new LISTREQUEST();
			CArgs myargs			= new CArgs();

			// Five @WAIT entries are posted on their own as a delay step between the SYSTEM file
			// and the next step, and Wait_set_ret receives the reply.
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			mylir.AddtoList(1,"@WAIT","1","","","");
			this.reqId	= mylir.RequestID;
			mylir.Parent			= this.Handle;
			myargs.SetInArguments(PAM.SHDR_MPRO,mylir);
			//メッセージ登録
			PostMessage(16777221,myargs,new CallBack(Wait_set_ret));
		}
		#endregion ----- Once_Registration_set -----

	}
}
