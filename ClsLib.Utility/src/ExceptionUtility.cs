/*
 * Keeps one shared BaseLogger that CreateLogger sets and LogError writes through. Messages passed
 * to LogError before CreateLogger has been called are dropped.
 */
namespace ClsLib.Utility
{
    /// <summary>
    /// 异常处理
    /// </summary>
    public class ExceptionUtility
    {
        static BaseLogger ErrorLogger = null;

        public static void CreateLogger(string path)
        {
            ErrorLogger = new BaseLogger(path);
        }

        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="log">异常信息</param>
        public static void LogError(string log)
        {
            if (ErrorLogger != null) ErrorLogger.LoggerText(log);
        }
    }
}
