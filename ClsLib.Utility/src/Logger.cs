using System;
using System.IO;

namespace ClsLib.Utility
{
    /// <summary>
    /// 日志处理
    /// </summary>
    public class BaseLogger
    {
        /// <summary>
        /// 文件名
        /// </summary>
        protected string LoggerFileName = string.Empty;
        /// <summary>
        /// 文件最大长度
        /// </summary>
        protected Int64 LoggerMaxSize = 5242880;

        public BaseLogger(string path)
        {
            LoggerFileName = path;
        }

        public BaseLogger(string path, long maxsize) : this(path) { LoggerMaxSize = maxsize; }


        private void WriteTextFile(string sLine)
        {
            // The size check runs before every write. An oversized file is deleted and restarted
            // with a marker line.
            ClearError();
            StreamWriter fw = null;
            try
            {
                fw = new StreamWriter(new FileStream(LoggerFileName, FileMode.Append, FileAccess.Write));
                fw.WriteLine(sLine);
                // The writer opens in append mode, creating the file if absent. Write failures are
                // swallowed silently.
                fw.Close();
            }
            catch { }
            finally
            {
                if (fw != null)
                {
                    fw.Close();
                    fw.Dispose();
                }
            }
        }

        /// <summary>
        /// 格式化日志
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        protected virtual string FormatLoggerText(string log)
        {
            return string.Format("{0}: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), log);
        }

        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="log">日志文本</param>
        public void LoggerText(string log)
        {
            // 记录
            WriteTextFile(FormatLoggerText(log));
        }

        /// <summary>
        /// 检测并清空日志文件
        /// </summary>
        public void ClearError()
        {
            if (File.Exists(LoggerFileName))
            {
                FileInfo fi = new FileInfo(LoggerFileName);
                // LoggerMaxSize defaults to 5 MB (5242880 bytes).
                if (fi.Length > LoggerMaxSize)
                {
                    SystemUtility.SafeDeleteFile(LoggerFileName);
                    // This re-enters WriteTextFile, only once the file is gone, so the nested
                    // ClearError returns at once. A file that could not be deleted is kept and
                    // written on.
                    if (!File.Exists(LoggerFileName))
                        LoggerText("清空历史日志……");
                }
            }
        }
    }

    /// <summary>
    /// SQL日志
    /// </summary>
    public class DbSqlLogger : BaseLogger
    {
        public DbSqlLogger(string path) : base(path) { }
        /// <summary>
        /// SQL日志
        /// </summary>
        /// <param name="func">函数</param>
        /// <param name="sql">日志</param>
        public void LogSQLs(string func, string sql)
        {
            LoggerText(func + ": " + sql);
        }
        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="func">函数</param>
        /// <param name="message">异常信息</param>
        public void LogException(string func, string message)
        {
            LoggerText(func + ": " + message);
        }
    }
}
