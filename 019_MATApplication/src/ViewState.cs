/*
 * Keeps one settings object of type T as XML in a file of the program folder: the constructor
 * fixes the path, reading turns any failure into a new T, and writing logs failures instead of
 * throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MAT.Application
{
    /// <summary>
    /// Window settings kept as XML in a file of the program folder. A missing or unreadable file
    /// gives the defaults of T.
    /// </summary>
    public class ViewState<T> where T : new()
    {
        private string fileName;

        public ViewState(string file)
        {
            // The name is joined with a backslash, so it is taken as relative to the program
            // folder.
            fileName = NORREVO.OPProperties.AppFullPath + @"\" + file;
        }

        public T ReadViewStateXml()
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                // A missing file, bad XML or another exception all give the defaults.
                return new T();
            }
        }

        public void WriteViewStateXml(T value)
        {
            try
            {
                // FileMode.Create replaces any earlier contents of the file.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(T)).Serialize(fs, value);
                }
            }
            catch (Exception e)
            {
                NORREVO.LogDiagnosing.Log("PIM.exe", "WriteViewStateXml():{0}", e.Message);
            }
        }
    }
}
