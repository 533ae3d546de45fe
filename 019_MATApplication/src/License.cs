/*
 * Sends a license file to the PBX as two blocks, each prefixed with a two-byte header, and reports
 * progress through the parent form. TaskList checks the request's file name and shows a busy
 * message. LicenseReg opens the file read-only and closes it in a finally block.
 * WriteLicenseDataBlock reads each block, and WriteDataRecord sends it as a code-48 record over
 * the parent's PBXComm. 4096 means success, and 4117, 4115 and 4153 signal the failure paths.
 */
using MAT.Cygnus;
using System;
using System.IO;

namespace MAT.Application
{
	public class License : MAT.Application.Interface.IMATtoCMD
	{
		private const int FDATA = 208;

		private const int SDATA = 128;

		private FileStream _Bytes;

		private MAT.Cygnus.SLVREQUEST mRequest;

		private frmMain _Parent;

		public License(frmMain oMain)
		{
			this._Parent = oMain;
		}

		public int TaskList(object argRequest)
		{
			int num = 0;
			this.mRequest = (MAT.Cygnus.SLVREQUEST)argRequest;
			if (this.mRequest.FileName.Length == 0)
			{
				return 4117;
			}
			this._Parent.BusyMessage(lng.MSG(31));
			this._Parent.BusyPer("0%");
			num = this.LicenseReg(this.mRequest.FileName);
			this._Parent.BusyPer("");
			return num;
		}

		private int LicenseReg(string argFileName)
		{
			int result = 4153;
			try
			{
				this._Bytes = new FileStream(argFileName, FileMode.Open, FileAccess.Read);
			}
			catch
			{
				return 4117;
			}
			try
			{
				// Any exception thrown here is swallowed, so result stays 4153.
				result = this.WriteLicenseDataBlock();
			}
			catch
			{
			}
			finally
			{
				this._Bytes.Close();
			}
			return result;
		}

		private int WriteLicenseDataBlock()
		{
			byte[] retB = null;
			int num = 4096;
			// Reading starts after the first 128 bytes, the SDATA value.
			this._Bytes.Position = 128L;
			for (int i = 1; i <= 2; i++)
			{
				num = this.ReadFile_OneBlockData(i, ref retB);
				if (num != 4096 || retB.Length == 0)
				{
					return 4115;
				}
				num = this.WriteDataRecord(retB);
				// A reply error code of 0 lets the loop continue to the next block.
				if (num != 0)
				{
					return num;
				}
			}
			return 4096;
		}

		private int ReadFile_OneBlockData(int BL, ref byte[] retB)
		{
			int num = 0;
			byte[] array = new byte[0];
			try
			{
				// Block 1 is FDATA, 208 bytes. Block 2 is the file length less 337: for a
				// 1000-byte file it reads 663 bytes from offset 336 (128 + 208).
				num = ((BL != 1) ? ((int)this._Bytes.Length - 337) : FDATA);
				Array.Resize<byte>(ref array, num);
				this._Bytes.Read(array, 0, num);
				Array.Resize<byte>(ref retB, num + 2);
				retB[0] = (byte)BL;
				// Header layout: byte 0 is the block number, byte 1 is the length cast to a byte,
				// and the data starts at index 2.
				retB[1] = (byte)num;
				Buffer.BlockCopy(array, 0, retB, 2, num);
			}
			catch
			{
				return 4115;
			}
			return 4096;
		}

		private int WriteDataRecord(byte[] argbyte)
		{
			int num2;
			CygnusDataMethod cygnusDataMethod = new CygnusDataMethod();
			cygnusDataMethod.Add(48, argbyte);
			num2 = this.toPBX(cygnusDataMethod);
			if (num2 != 4096)
			{
				return num2;
			}
			// ErrCD is passed back only when the reply keeps content code 48 and ErrCD is not -1;
			// otherwise 4153 is returned.
			num2 = ((cygnusDataMethod.Contents != 48 || cygnusDataMethod.ErrCD == -1) ? 4153 : cygnusDataMethod.ErrCD);
			return num2;
		}

		private void Busy(int argBL, int argEndBL)
		{
			try
			{
				// Example: block 1 gives 50 and block 2 gives 100. Higher values are capped at
				// 100.
				int num = argBL * 100 / 2;
				if (num > 100)
				{
					num = 100;
				}
				this._Parent.BusyProgressBarValue(num);
				this._Parent.BusyPer(num.ToString());
			}
			catch
			{
			}
		}

		private int toPBX(CygnusDataMethod argData)
		{
			return this._Parent.PBXComm.MATtoSend(argData);
		}
	}
}
