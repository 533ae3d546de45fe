/*
 * Builds one tab-separated log line from an event name, user name, IP address and port, appends it
 * to a text file in the working directory, and shows it at the top of a list view on the server
 * form. The constructor stores the form and the four values; MakeLog then adds the current time,
 * writes the line through WriteLogFile and splits the same line back into columns for the list
 * view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MatFtps
{
    public class FtpLog
    {
        const string fileName = "ftplog.txt";

        public FtpServerGUI fsguifm;
        string ftpevent;
        string username;
        string ipaddress;
        string port;

        public FtpLog(object dest, List<string> str)
        {
            try
            {
                // If the cast fails or str has fewer than four entries, the empty catch swallows
                // the exception and the fields not yet set stay null.
                this.fsguifm = (FtpServerGUI)dest;       //곧바로 변수 등록                


                ftpevent = str[0];
                username = str[1];
                ipaddress = str[2];
                port = str[3];
            }
            catch { }
        }



        public void ReadLogFile()
        {
        }

        public void WriteLogFile(string strlog)
        {
            if (!File.Exists(fileName))  //파일이 없을 때만 생성
            {
                DirectoryInfo pathinfo = new DirectoryInfo(Directory.GetCurrentDirectory());
                pathinfo.Create();
                FileStream tmp = new FileStream(fileName, FileMode.Create);
                tmp.Close();
            }

            try
            {                
                // Passing true appends, so each call adds one line after the existing entries.
                StreamWriter fileWriter = new StreamWriter(fileName, true, Encoding.Default);
                fileWriter.WriteLine(strlog);
                fileWriter.Close();
          
            }
            catch
            { }
        }


        public string MakeLog()
        {
            string strlog = "";

            strlog = String.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now) + "\t" + ftpevent + "\t" + username + "\t" + ipaddress + "\t" + port;
            WriteLogFile(strlog);

            string[] subitems = new string[0];
            // Split on tabs gives five columns (time, event, user, IP address, port), unless a
            // value itself holds a tab.
            subitems = strlog.Split('\t');

            // Inserting at index 0 keeps the newest entry at the top.
            fsguifm.ftpsLogListView.Items.Insert(0, new ListViewItem(subitems)); //인덱스 하나씩 밀기

            return strlog;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ReadLogFile();
        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {

        }


    }
}
