/*
 * Reads the database settings from appSettings and hands them, as an IDBInfo, to DBHelperFactory.
 * The helper it builds is kept in the static DBConn, which the data access classes query.
 */
using System;
using System.Configuration;
using ClsLib.DBHelper;

namespace MeldeBex
{
    /// <summary>
    /// 数据库设置取自程序的.config（appSettings：DBType, DBConnString, SQLLogging）
    /// </summary>
    public class DataProvider : IDBInfo
    {
        public static DBHelperBase DBConn = DBHelperFactory.GetDBHelper(new DataProvider());

        public DBHelperEnums.DBType getDBType()
        {
            // Enum.Parse needs the exact member name, such as DB_MYSQL. A missing or unknown
            // DBType throws.
            return (DBHelperEnums.DBType)Enum.Parse(typeof(DBHelperEnums.DBType), ConfigurationManager.AppSettings["DBType"]);
        }

        public string getDBConnectionString(DBHelperEnums.DBType _t)
        {
            return ConfigurationManager.AppSettings["DBConnString"];
        }

        public bool getDBLogging()
        {
            // Only the exact string 1 turns logging on. A missing key gives null, and so false.
            return ConfigurationManager.AppSettings["SQLLogging"] == "1";
        }

        public string getLoggerFileName()
        {
            return Form1.sMainPath + "db.log";
        }
    }
}
