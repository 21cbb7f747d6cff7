/*
 * Builds a configured helper from an IDBInfo: the database type selects a helper class by name,
 * reflection creates an instance of it, and the instance then receives its logger, connection
 * string and logging switch.
 */
using System;
using ClsLib.Utility;

namespace ClsLib.DBHelper
{
    public class DBHelperFactory
    {
      
        public static DBHelperBase GetDBHelper(IDBInfo info)
        {
            DBHelperEnums.DBType dbType = info.getDBType();
            string className = string.Empty;
            switch (dbType)
            {
                case DBHelperEnums.DBType.DB_SQL2000:
                    className = "SQLDbHelper";
                    break;
                case DBHelperEnums.DBType.DB_ACCESS:
                case DBHelperEnums.DBType.DB_OLEDB:
                    className = "OleDbHelper";
                    break;
                case DBHelperEnums.DBType.DB_MYSQL:
                    className = "MySqlHelper";
                    break;
                case DBHelperEnums.DBType.DB_ORACLE:
                    className = "OracleHelper";
                    break;
                // A value outside the defined enum members falls back to the OleDb helper.
                default:
                    className = "OleDbHelper";
                    break;
            }
            // Type.GetType with a namespace-qualified name but no assembly name searches only the
            // calling assembly and the core library, so the helper class must be in this assembly;
            // an unresolved name gives null, and CreateInstance then throws.
            Type type = Type.GetType(string.Format("ClsLib.DBHelper.{0}", className));
            DBHelperBase helper = (DBHelperBase)Activator.CreateInstance(type);

            string logDbFileName = info.getLoggerFileName();
            ExceptionUtility.CreateLogger(logDbFileName);
            helper.DBLogger = new DbSqlLogger(logDbFileName);
            // The same dbType that chose the class is passed back, so the connection string
            // matches the helper created.
            helper.DBConnString = info.getDBConnectionString(dbType);
            helper.SQLLogging = info.getDBLogging();
            return helper;
        }
    }
}
