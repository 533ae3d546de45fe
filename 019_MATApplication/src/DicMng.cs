using System.Collections.Generic;

namespace MAT.Application
{
    /// <summary>
    /// A table of text values by key (trunk number). A key added again keeps its first value.
    /// </summary>
    public class DicMng
    {
        public Dictionary<string, string> dic = new Dictionary<string, string>();

        public void AddList(string key, string value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value);
            }
        }

        public void Clear()
        {
            dic.Clear();
        }
    }
}
