namespace ClsLib.DBHelper
{
    /// <summary>
    /// Holds connection string, command timeout and logging switch
    /// </summary>
    public class BaseHelper
    {
        private string DBConnString;
        private int CMD_TIMEOUT = 30;
        private bool SQLLogging = false;

        public BaseHelper(string _conn)
        {
            DBConnString = _conn;
        }

        public string getDBConnString() { return DBConnString; }

        public int getTimeout() { return CMD_TIMEOUT; }
        public void setTimeout(int timeout) { CMD_TIMEOUT = timeout; }

        public bool getSQLLogging() { return SQLLogging; }
        public void setSQLLogging(bool logging) { SQLLogging = logging; }

        /// <summary>
        /// PrepareParams only check if the variables to be passed is correct
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        protected bool PrepareParams(string[] paramName, object[] paramValue)
        {
            // A null array on either side means "no parameters" and is accepted.
            if (paramName == null || paramValue == null) return true;

            // Equal lengths are required so that each name pairs with one value by index.
            return (paramName.Length == paramValue.Length);
        }
    }
}
