/*
 * Writes a list of requests to a CSV file and checks or creates folders. Save_File overwrites the
 * file in UTF-16 (Encoding.Unicode), one line per CygnusFormat entry, with its CMD, FD, SD and ED
 * values each in quotes. IsFolder reports whether a directory exists and can create it first.
 */
using System;
using System.Text;
using MAT.Cygnus;
using System.IO;
using System.Windows.Forms;


namespace MAT.Application
{
    public class FileIO
    {

        private static string MSG_SET_CSV = "\"{0}\",\"{1}\",\"{2}\",\"{3}\"";
        
        
        public static void Save_File(string Path,LISTREQUEST PBX)
        {
            using (StreamWriter MyOutput = new StreamWriter(Path, false, System.Text.Encoding.Unicode))
            {
                
                string[] Col = new string[4];
                string CSVs;

                foreach (CygnusFormat L in PBX)
                {
                    Col[0] = L.CMD;
                    Col[1] = L.FD;
                    Col[2] = L.SD;
                    Col[3] = L.ED;
                    // Inner quotes are doubled, so a CMD of A"B is written as "A""B"; a null field
                    // makes Replace throw and ends the save.
                    CSVs = string.Format(MSG_SET_CSV, Col[0].Replace("\"", "\"\""), Col[1].Replace("\"", "\"\""), Col[2].Replace("\"", "\"\""), Col[3].Replace("\"", "\"\""));
                    MyOutput.WriteLine(CSVs);
                    // DoEvents after each line lets the window repaint during a long save.
                    System.Windows.Forms.Application.DoEvents();

                }

            }
        }


        public static bool IsFolder(string Path, bool argCreate)
        {
            bool IsFormat = false;

            IsFormat = System.IO.Directory.Exists(Path);
            if (IsFormat == false)
                {
                try
                {
                    if (argCreate == true)
                    {
                        System.IO.Directory.CreateDirectory(Path);
                        // Existence is checked again after creating; any exception leaves the
                        // result false.
                        IsFormat = System.IO.Directory.Exists(Path);
                    }
                }
                catch
                {

                }
            }
            return IsFormat;
        }

    }
}
