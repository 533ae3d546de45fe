/*
 * Encrypts and decrypts byte arrays with DES, using a key and IV taken as ASCII bytes from
 * NORREVO.Properties.Crypto, and can keep the result in a file. EncrypttoFile runs Encrypt and
 * writes the whole ciphertext to a file. DecryptfromFile reads the whole file back into memory and
 * hands it to Decrypt. Each call builds its own provider and transform, so the class holds no
 * state, and the two sides only match while KEY and IV stay the same.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NORREVO.Properties;

namespace NORREVO.Common{
    public class Crypto{
        /// <summary>
        /// byte配列を暗号化し、ファイルに書き込み(セキュリティ設定用)
        /// </summary>
        /// <param name="src">暗号化するbyte配列</param>
        /// <param name="filename">書き込みするファイルパス</param>
        public void EncrypttoFile(byte[] src, string filename)
        {
            byte[] encrpt = this.Encrypt(src);

            FileInfo fi = new FileInfo(filename);
            // An existing file's attributes are reset to Normal first, so a read-only attribute
            // does not make the FileMode.Create open fail; Create then truncates the old contents.
            if (fi.Exists)
            {
                fi.Attributes = FileAttributes.Normal;
            }
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                fs.Write(encrpt, 0, encrpt.Length);
            }
        }

        /// <summary>
        /// ファイルから暗号化されたデータを読み込んで復号化を行う(セキュリティ設定用)
        /// </summary>
        /// <param name="filename">読み込みを行うファイル名</param>
        /// <returns>復号されたデータを格納したbyte配列</returns>
        public byte[] DecryptfromFile(string filename)
        {
            byte[] dest;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The file is copied into memory in 10-byte reads until Read returns 0, so Decrypt
                // receives the complete ciphertext in one array.
                byte[] redBuf = new byte[10];
                int readLength;
                using (MemoryStream ms = new MemoryStream())
                {
                    while ((readLength = fs.Read(redBuf, 0, redBuf.Length)) != 0)
                    {
                        ms.Write(redBuf, 0, readLength);
                    }
                    dest = this.Decrypt(ms.ToArray());
                }
            }
            return dest;
        }

        /// <summary>
        /// byte配列を暗号化(リモート変数用)
        /// </summary>
        /// <param name="src">暗号化するbyte配列</param>
        /// <returns>暗号化したbyte配列</returns>
        public byte[] Encrypt(byte[] src)
        {
            byte[] bRet = null;

            DESCryptoServiceProvider EncGeneral    = new DESCryptoServiceProvider();
            // DES takes only an 8-byte key and an 8-byte IV, so KEY and IV must each encode to 8
            // ASCII bytes or CreateEncryptor throws.
            byte[]                   bKeyGeneral   = Encoding.ASCII.GetBytes(NORREVO.Properties.Crypto.KEY);
            byte[]                   bKeyIV        = Encoding.ASCII.GetBytes(NORREVO.Properties.Crypto.IV);
            ICryptoTransform         ictEncryptor  = EncGeneral.CreateEncryptor(bKeyGeneral, bKeyIV);

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, ictEncryptor, CryptoStreamMode.Write))
                {
                    cs.Write(src, 0, src.Length);
                    // FlushFinalBlock pads and writes the last block before the buffer is read.
                    // With the default PKCS7 padding, an empty src still gives one 8-byte block,
                    // and a 16-byte src gives 24 bytes.
                    cs.FlushFinalBlock();
                    bRet = ms.ToArray();
                }
            }

            return bRet;
        }

        /// <summary>
        /// byte配列を復号化する(リモート変数用)
        /// </summary>
        /// <param name="enc">復号するbyte配列</param>
        /// <returns>復号されたbyte配列</returns>
        public byte[] Decrypt(byte[] enc)
        {
            byte[] bRet;

            DESCryptoServiceProvider EncGeneral = new DESCryptoServiceProvider();
            byte[] bKeyGeneral = Encoding.ASCII.GetBytes(NORREVO.Properties.Crypto.KEY);
            byte[] bKeyIV = Encoding.ASCII.GetBytes(NORREVO.Properties.Crypto.IV);
            ICryptoTransform dec = EncGeneral.CreateDecryptor(bKeyGeneral, bKeyIV);

            using (MemoryStream ms = new MemoryStream(enc))
            {
                using (CryptoStream cs = new CryptoStream(ms, dec, CryptoStreamMode.Read))
                {
                    // The plaintext is never longer than the ciphertext, so a buffer of enc.Length
                    // is enough. Ciphertext whose padding does not check out under this key makes
                    // Read throw a CryptographicException.
                    byte[] buf = new byte[enc.Length];
                    int len;
                    using (MemoryStream outMs = new MemoryStream())
                    {
                        while ((len = cs.Read(buf, 0, buf.Length)) != 0)
                        {
                            outMs.Write(buf, 0, len);
                        }
                        bRet = outMs.ToArray();
                    }
                }
            }

            return bRet;
        }
    }
}
