/*
 * Turns the first 20 characters of a string into a 20-character code in three steps. First, each
 * character's position in sCode is subtracted from a per-position value. Next, the results are
 * mapped back to characters. Finally, the characters are moved to new positions.
 */
using System;
namespace NORREVO.Common{
    /// <summary>
    /// ザマスワード生成クラス
    /// </summary>
    public class Scramble{
        /// <summary>
        /// ザマスワード生成用キャラクタコード
        /// </summary>
        private const string sCode = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        public static string SetScramble(string argData,Boolean flag){
            string[] sData = new string[20];
            int[] nData = new int[20];

            for(int i=0; i<20; i++) {
                // argData needs at least 20 characters or Substring throws; anything after the
                // twentieth is ignored.
                sData[i] = argData.Substring(i, 1);
            }

            ChangeStrToNo(sData,nData);
            Subtraction(nData);
            ChangeNoToStr(sData,nData);
            Replacement(sData);

            string strData = "";

            for(int i=0; i<sData.Length; i++) {
                strData = strData + sData[i];
                // With flag true, i%4==3 adds a hyphen after indices 3, 7, 11 and 15 but not after
                // 19, so the result is 24 characters in five groups of four.
                if( (flag == true) && ( i%4==3 &&  i!=(sData.Length-1))) {
                    strData = strData + "-";
                }
            }

            return strData;
        }

        /// <summary>
        /// 文字列の配列を数値の配列に変換する
        /// </summary>
        /// <param name="argData">変更前の配列</param>
        /// <param name="argNo">変更後の配列</param>
        private static void ChangeStrToNo(string[] argData,int[] argNo){
            for(int i=0; i<argData.Length; i++) {
                argNo[i] = sCode.IndexOf(argData[i]);
            }
        }

        /// <summary>
        /// 数値の配列をswapの配列で引く
        /// </summary>
        private static void Subtraction(int[] argNo){

            int[] swap = new int[]{35,34,33,32,31,30,29,28,27,26,25,24,23,22,21,20,19,18,17,16};

            for(int i=0; i<argNo.Length; i++){
                // Example: 'A' (index 10) in position 0 gives 35-10=25, which is 'P'. 'z' (index
                // 61) would go below zero, so it keeps 61 and stays 'z'.
                int num = swap[i]-argNo[i];
                if(num < 0){
                    num = argNo[i];
                }
                argNo[i] = num;
            }
        }

        /// <summary>
        /// 数値の配列を文字列の配列に変換する
        /// </summary>
        /// <param name="argData">変換後の配列</param>
        /// <param name="argNo">変換前の配列</param>
        private static void ChangeNoToStr(string[] argData,int[] argNo){
            for(int i=0; i<argNo.Length; i++) {
                argData[i] = sCode.Substring(argNo[i], 1);
            }
        }

        /// <summary>
        /// 文字列の配列をswapの配列で置き換える
        /// </summary>
        private static void Replacement(string[] argData){

            int[] swap = new int[]{12,6,19,9,16,13,0,4,10,17,1,8,14,7,18,2,11,15,5,3};

            string[] temp = new string[argData.Length];

            for(int i=0; i<argData.Length; i++){
                // The character in position i lands in position swap[i], so position 0 goes to 12
                // and position 1 goes to 6. Each of 0 to 19 appears once in swap, so every slot of
                // temp is filled.
                temp[swap[i]] = argData[i];
            }

            for(int i=0; i<argData.Length; i++){
                argData[i] = temp[i];
            }
        }
    }
}
