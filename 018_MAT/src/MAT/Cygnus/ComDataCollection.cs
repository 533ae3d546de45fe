/*
 * Keeps ComData entries in a public array that grows or shrinks by one slot on each add or remove,
 * so the array length is the entry count. Entries are found by position or by the first exact
 * match on ConnectionAccount. The array starts empty rather than null, so Add and Count work on a
 * fresh instance.
 */
using System;
using System.Xml.Serialization;

namespace MAT.Cygnus
{
    /// <summary>
    /// ＣＯＭデータクラスコレクションクラス
    /// </summary>
    [Serializable]
    public class ComDataCollection
    {
        public ComDataCollection()
        {
        }

        /// <summary>
        /// With XmlSerializer, each entry is written as a repeated sibling element with no wrapping
        /// array element.
        /// </summary>
        [XmlElement]
        public ComData[] Coms = new ComData[0];

        /// <summary>
        /// ＣＯＭデータクラスクラスの要素を追加する
        /// </summary>
        public void Add(ComData person1)
        {
            // Array.Resize copies the whole array, so each add costs time in proportion to the
            // current count.
            Array.Resize(ref Coms, Coms.Length + 1);
            Coms[Coms.Length - 1] = person1;
        }

        /// <summary>
        /// ＣＯＭデータクラスの要素を削除する
        /// </summary>
        /// <param name="i"></param>
        public void RemoveItem(int i)
        {
            //特定要素の削除
            for (int n = i; n < this.Count - 1; n++)
            {
                // Shifts every later entry down one place so the tail slot can be dropped. For [A,
                // B, C] and i = 1 this gives [A, C, C], and the resize then yields [A, C]. i must
                // be a valid index.
                Coms[n] = Coms[n + 1];
            }
            Array.Resize(ref Coms, Coms.Length - 1);
        }


        /// <summary>
        /// ＣＯＭデータクラスの要素を削除する
        /// </summary>
        /// <param name="argStr"></param>
        public void RemoveItem(string argStr)
        {
            int n = -1;

            for (int i = 0; i < this.Count; i++)
            {
                // The == operator compares ordinally and case-sensitively. Only the first matching
                // entry is removed, and no match leaves the array unchanged.
                if (this[i].ConnectionAccount == argStr)
                {
                    n = i;
                    break;
                }
            }

            if (n != -1)
            {
                this.RemoveItem(n);
            }
        }



        /// <summary>
        /// ＣＯＭデータクラスの要素を取り出す
        /// </summary>
        /// <returns></returns>
        public ComData[] GetComData()
        {
            // Returns the collection's own array, not a copy, so writes into its slots change the
            // collection.
            return Coms;
        }

        /// <summary>
        /// ＣＯＭデータクラスを１件取り出す 
        /// </summary>
        /// <returns></returns>
        public ComData GetComData(int index)
        {
            if (0 <= index && index < Coms.Length)
            {
                return Coms[index];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// ＣＯＭデータクラスを１件取り出す
        /// </summary>
        /// <returns></returns>
        public ComData GetComData(string argStr)
        {
            foreach (ComData com in Coms)
            {
                if (com.ConnectionAccount == argStr)
                {
                    return com;
                }
            }

            return null;

        }

        /// <summary>
        /// 配列に指定された名前とマッチし得る最初のデータが格納されている配列の
        /// インデックスを調べる
        /// </summary>
        /// <param name="argStr"></param>
        /// <returns></returns>
        public int GetIndexOfComData(string argStr)
        {

            // Coms is a public field and can be set to null from outside. The method then returns
            // -2, which is distinct from -1 for no match.
            if (Coms == null) return -2;

            for (int m = 0; m < Coms.Length; m++)
            {
                if (Coms[m].ConnectionAccount == argStr)
                {
                    return m;
                }
            }

            return -1;

        }


        /// <summary>
        /// ＣＯＭデータクラスを１件上書き 
        /// </summary>
        /// <returns></returns>
        public void OverWriteComData(int index, ComData argData)
        {
            // There is no range check here: an index outside 0..Count-1 throws
            // IndexOutOfRangeException, whereas GetComData(int) returns null.
            Coms[index] = argData;
        }


        /// <summary>
        /// 要素数を取り出す
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get
            {
                if (Coms != null)
                {
                    return Coms.Length;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// インデックサ
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public ComData this[int idx]
        {
            get
            {
                return Coms[idx];
            }
            set
            {
                Coms[idx] = value;
            }
        }
    }
}
