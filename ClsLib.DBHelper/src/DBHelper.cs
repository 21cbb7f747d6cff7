/*
 * Defines the contracts and shared types for database access. IDBInfo supplies the target database
 * type, a connection string for that type, a logging switch and a log file name. IDBHelper lists
 * what a helper offers: connection strings, timeout and SQL-logging settings, dialect-specific
 * column type names and date syntax, and plain or parameterised queries that return counts,
 * scalars, readers, data sets or tables. It also covers stored procedure calls and paged queries
 * that report a total row count. DBDataField describes one column for table scripts, and
 * DBHelperEnums holds the enums used across these signatures.
 */
using System.Data;
using System.Data.Common;
using ClsLib.Utility;

namespace ClsLib.DBHelper
{
    /// <summary>
    /// The factory calls getDBType first and passes that value back into getDBConnectionString, so
    /// an implementation can return a different string for each database type.
    /// </summary>
    public interface IDBInfo
    {
        DBHelperEnums.DBType getDBType();
        string getDBConnectionString(DBHelperEnums.DBType _t);
        /// <summary>
        /// The factory copies this value into the helper's SQLLogging property.
        /// </summary>
        bool getDBLogging();
        /// <summary>
        /// The factory passes this one name both to ExceptionUtility.CreateLogger and to the
        /// helper's DbSqlLogger.
        /// </summary>
        string getLoggerFileName();
    }


    public interface IDBHelper
    {
        string getDBConnString();
        string FormatConnString(string FilePathOrDBHost, string DBName, string DBUser, string DBPass);
        DBHelperEnums.DBType getDBType();
        int getTimeout();
        void setTimeout(int timeout);
        bool getSQLLogging();
        void setSQLLogging(bool logging);
        string getFieldDefineName(DBHelperEnums.DBDataType type);
        string getDateFunction();
        string getDatePart(DBHelperEnums.DBDatePart part);
        bool testSQL(string sql);
        int cmdExecuteCountQuery(string sql);
        int cmdExecuteCountQuery(string sql, string[] paramName, object[] paramValue);
        object cmdExecuteScalar(string sql);
        object cmdExecuteScalar(string sql, string[] paramName, object[] paramValue);
        IDataReader cmdExecuteReader(string sql);
        IDataReader cmdExecuteReader(string sql, string[] paramName, object[] paramValue);
        DataSet cmdExecuteDataSet(string sql);
        DataSet cmdExecuteDataSet(string sql, string[] paramName, object[] paramValue);
        DataTable cmdExecuteDataTable(string sql);
        DataTable cmdExecuteDataTable(string sql, string[] paramName, object[] paramValue);
        IDataAdapter cmdExecuteAdapter(string sql);
        int cmdExecuteNonQuery(string sql);
        int cmdExecuteNonQuery(string sql, string[] paramName, object[] paramValue);
        IDataReader cmdExecuteStoredProc(string spName, IDataParameter[] parameters);
        DataSet cmdExecuteStoredProcDataSet(string spName, IDataParameter[] parameters);
        int cmdExecuteStoredProcCount(string spName, IDataParameter[] parameters);
        /// <summary>
        /// In the OleDb implementation iCount receives the unpaged total from a separate COUNT
        /// query, pIndex is 1-based, and query is a filter body written without the WHERE keyword.
        /// </summary>
        IDataReader cmdExecutePagerReader(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount);
        DataSet cmdExecutePagerDataSet(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount);
        DbCommandBuilder getCommandBuilder(IDataAdapter da);
    }
    //数据字段
    public class DBDataField
    {/// <param name="_type">字段类型</param>
        /// <param name="_title">字段名称</param>
        /// <param name="_size">字段长度</param>
        /// <param name="_iskey">是否为主键</param>
        public DBDataField(DBHelperEnums.DBDataType _type, string _title, int _size, bool _iskey)
        {
            // The three shorter constructors chain here, with size defaulting to 0 and key to
            // false; in the OleDb table scripts the size is read only for dtString columns, which
            // become text(size).
            this.FieldType = _type;
            this.FieldTitle = _title;
            this.FieldSize = _size;
            this.isPrimeKey = _iskey;
        }
        /// <summary>
        /// 初始化一个DBDataField对象
        /// </summary>
        /// <param name="_type">字段类型</param>
        /// <param name="_title">字段名称</param>
        public DBDataField(DBHelperEnums.DBDataType _type, string _title)
            : this(_type, _title, 0, false)
        {
        }
        /// <summary>
        /// 初始化一个DBDataField对象
        /// </summary>
        /// <param name="_type">字段类型</param>
        /// <param name="_title">字段名称</param>
        /// <param name="_iskey">是否为键</param>
        public DBDataField(DBHelperEnums.DBDataType _type, string _title, bool _iskey)
            : this(_type, _title, 0, _iskey)
        {
        }

        /// <summary>
        /// 初始化一个DBDataField对象
        /// </summary>
        /// <param name="_type">字段类型</param>
        /// <param name="_title">字段名称</param>
        /// <param name="_size">字段长度</param>
        public DBDataField(DBHelperEnums.DBDataType _type, string _title, int _size)
            : this(_type, _title, _size, false)
        {
        }

        public DBHelperEnums.DBDataType FieldType;
        public string FieldTitle;
        public int FieldSize;
        /// <summary>
        /// OleDb cmdCreateTable keeps a single key column, so if several fields set this flag the
        /// last one in the array becomes the primary key.
        /// </summary>
        public bool isPrimeKey;


    }
    public class DBHelperEnums
    { 
        /// <summary>
        /// 数据库类型类型
        /// </summary>
        public enum DBType
        {
            DB_SQL2000=0,
            /// <summary>
            /// The factory maps both DB_ACCESS and DB_OLEDB to OleDbHelper, and that helper's
            /// getDBType reports DB_OLEDB, so an Access configuration reads back as DB_OLEDB.
            /// </summary>
            DB_ACCESS=1,
            DB_OLEDB=2,
            DB_MYSQL=3,
            DB_ORACLE=4,
        }
       
        /// <summary>
        /// 数据字段类型
        /// </summary>
        public enum DBDataType
        {
            /// <summary>
            /// In the OleDb scripts dtID becomes an autoincrement(1,1) not null column, and the
            /// column add and alter scripts produce nothing for it.
            /// </summary>
            dtID=0,
            dtInt=1,
            dtDouble=2,
            dtDateTime=3,
            dtString=4,
            dtMemo=5
        }

        /// <summary>
        /// 日期类型==---时间间隔
        /// </summary>
        public enum DBDatePart
        {
            dpYear=0,
            dpMonth=1,
            /// <summary>
            /// dpDay through dpSecond take the implicit values 2 to 5, following dpMonth = 1.
            /// </summary>
            dpDay,
            dpHour,
            dpMinute,
            dpSecond
        }
        /// <summary>
        /// 排序排列方式 升序和降序
        /// </summary>
        public enum DBOrderDirection
        {
            odASC=0,
            odDESC=1
        }
    }
}
