using System;
using System.IO;
namespace DatabaseConvert
{
    class Common
    {
        /// <summary>
        /// Any failure while logging is swallowed, so a broken log never hides the original
        /// exception the caller rethrows.
        /// </summary>
        public static void WriteLog(string sql, Exception e)
        {
            StreamWriter sw = null;
            try
            {
                string path = GetLogFile();
                if (File.Exists(path))
                    sw = File.AppendText(path);
                else
                    sw = File.CreateText(path);

                // The statement is written before the message, so each failure takes two lines in
                // the hourly file.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 错误SQL：" + sql);
                sw.WriteLine("错误信息：" + e.Message);
                sw.Close();
            }
            catch { }
            // Closes the writer also when a write failed; a second failure is dropped as well.
            finally { if (sw != null) try { sw.Dispose(); } catch { } }
        }


        /// <summary>
        /// 记录执行信息
        /// </summary>
        /// <param name="info"></param>
        public static void WriteInfo(string info)
        {
            StreamWriter sw;
            string path = GetLogFile();
            if (File.Exists(path))
                sw = File.AppendText(path);
            else
                sw = File.CreateText(path);
            try { sw.WriteLine(info); }
            finally { sw.Close(); }
        }

        private static string GetLogFile()
        {
            // Logs go under log\yyyy-MM beside the executable; a month folder is created on first
            // use.
            // The time is read once, so the folder and the file name agree across midnight.
            DateTime now = DateTime.Now;
            string folderPath = AppDomain.CurrentDomain.BaseDirectory + "log\\" + now.ToString("yyyy-MM");
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
            // One file per hour, for example 2024031509.txt holds everything logged from 09:00 to
            // 09:59.
            return folderPath + "\\" + now.ToString("yyyyMMddHH") + ".txt";
        }
    }
}
