/*
 * Records unique registration numbers in a static MemTrunk shared by all RegTrunkMng instances and
 * stores it as XML in RegTrunk.mem under OPProperties.RegFullPath through FileMem<MemTrunk>. Save
 * and Load go to the file on every call, and Remove deletes it.
 */
using System;
using System.IO;
using System.Collections.Generic;

using NORREVO;

namespace MAT.Application
{
    // RegLine登録パックのメモリ
    public class RegTrunkMng
    {
        public static MemTrunk reg = new MemTrunk();

        // ---------------------------------------------
        // public
        // ---------------------------------------------

        // 登録パックを追加
        public void AddList(string no)
        {
            // 重複をチェック。ようは重複を許可しないにゃ
            if ( !reg.RegList.Contains(no) )
            {
                reg.RegList.Add(no);
            }
        }
        // 所有の登録を消去する
        public void Clear()
        {
            reg.RegList.Clear();
        }
        // 所有の登録情報をメモリに書き出す
        public void Save()
        {
            string path = OPProperties.RegFullPath + @"\RegTrunk.mem";
            FileMem<MemTrunk> fmem = new FileMem<MemTrunk>(path);
            fmem.Save(reg);
        }
        // メモリから登録情報をロードする
        public bool Load()
        {
            string path = OPProperties.RegFullPath + @"\RegTrunk.mem";
            FileMem<MemTrunk> fmem = new FileMem<MemTrunk>(path);
            // Returns false with reg unchanged when the file is absent. Otherwise reg may be
            // replaced by a new object, so a reference held to the old MemTrunk no longer sees
            // later additions.
            return fmem.Load(ref reg);
        }
        // メモリを消去する
        public void Remove()
        {
            string path = OPProperties.RegFullPath + @"\RegTrunk.mem";
            try
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            catch { }
        }
    }

    // メモリ保存構造
    public class MemTrunk
    {
        public List<string> RegList = new List<string>();
        public MemTrunk() { }
    }
}
