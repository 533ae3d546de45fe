/*
 * Joins and splits strings on one separator character: Append(',', "a", "b", "c") gives "a,b,c",
 * and with no extra strings it returns Str1 alone.
 */
using System;
using System.Linq;
using System.Text;

namespace MAT.Application
{
    public struct StringFunc
    {
        public string Append(char K, String Str1, params string[] str2)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append(Str1);
            for (int i = 0; i < str2.Length; i++)
            {
                builder.Append(K);
                builder.Append(str2[i]);
            }

            return builder.ToString();
        }

        public string[] Split(char K, string Str1)
        {
            return Str1.Split(K);
        }

    }
}
