/*
 * SQL Server back end for the base helper. It supplies the SqlClient connection, command,
 * parameter, adapter and command-builder objects that every base execute method builds on, maps
 * the library's data-type and date-part enums to T-SQL text, and generates CREATE TABLE and ALTER
 * TABLE scripts. Paging goes to two stored procedures, sp_PaginationCount and sp_Pagination, which
 * must exist in the target database, and each pager call makes two round trips: first the total
 * count, then the page. DBConnString must be set before any call, because each connection is
 * created from it on demand.
 */
using System.Data;
using System.Text;
using System.Data.Common;
using System.Data.SqlClient;

namespace ClsLib.DBHelper
{
    /// <summary>
    /// Summary description for SQLDbHelper.
    /// </summary>
    public class SQLDbHelper:DBHelperBase
    {
        /// <summary>
        /// SQL Server implementation of the provider factory methods and DDL generation.
        /// </summary>
        public SQLDbHelper() { }

        public override bool IsCompactDatabase() { return false; }
        /// <summary>
        /// Always reports DB_SQL2000, whatever server the connection string points at.
        /// </summary>
        public override DBHelperEnums.DBType getDBType() { return DBHelperEnums.DBType.DB_SQL2000; }

        public override DbConnection getDBConnection() { 
            // Each call makes a new, unopened connection; the base methods open it and dispose it
            // after each operation or hand it to a returned reader.
            return new SqlConnection(DBConnString);
        }
        public override DbCommand getDBCommand() { 
            // Returns a bare command; the base class fills in connection, text, timeout and
            // command type.
            return new SqlCommand();
        }
        public override DbParameter getDBParameter(string pName, object pValue) {
            // The SqlDbType is inferred from the runtime type of pValue, since no type is given
            // here.
            return new SqlParameter(pName, pValue);
        }
        public override DbDataAdapter getDBDataAdapter() { 
            return new SqlDataAdapter();
        }
        public override DbCommandBuilder getCommandBuilder(DbDataAdapter da) {
            // The cast only works for a SqlDataAdapter, such as one from getDBDataAdapter; any
            // other adapter throws InvalidCastException.
            return new SqlCommandBuilder((SqlDataAdapter)da);
        }
        public override string getFieldDefineName(DBHelperEnums.DBDataType type)
        {
            // Unlisted types fall through to the base, which returns an empty string. dtString
            // yields "[nvarchar]" with no length, so callers must add one.
            switch (type)
            {
                case DBHelperEnums.DBDataType.dtID:
                    return "[int] IDENTITY";
                case DBHelperEnums.DBDataType.dtInt:
                    return "[int]";
                case DBHelperEnums.DBDataType.dtDouble:
                    return "[float]";
                case DBHelperEnums.DBDataType.dtDateTime:
                    return "[datetime]";
                case DBHelperEnums.DBDataType.dtString:
                    return "[nvarchar]";
                case DBHelperEnums.DBDataType.dtMemo:
                    return "[ntext]";
            }
            return base.getFieldDefineName(type);
        }
        /// <summary>
        /// The text is meant to be embedded in SQL, so the time comes from the database server
        /// rather than the client.
        /// </summary>
        public override string getDateFunction() { return "GETDATE()"; }
        public override string getDatePart(DBHelperEnums.DBDatePart part) {
            // These are T-SQL datepart keywords, as used in DATEPART or DATEADD; unlisted parts
            // get the base's empty string.
            switch (part)
            {
                case DBHelperEnums.DBDatePart.dpYear:
                    return "year";
                case DBHelperEnums.DBDatePart.dpMonth:
                    return "month";
                case DBHelperEnums.DBDatePart.dpDay:
                    return "day";
                case DBHelperEnums.DBDatePart.dpHour:
                    return "hour";
                case DBHelperEnums.DBDatePart.dpMinute:
                    return "minute";
                case DBHelperEnums.DBDatePart.dpSecond:
                    return "second";
            }
            return base.getDatePart(part); 
        }
        private int getPagerCount(string tName, string query)
        {
            int iCount = 0;
            SqlParameter[] parameters =
             {
              new SqlParameter("@tName", SqlDbType.VarChar, 255), 
              new SqlParameter("@iCount", SqlDbType.Int, 4),
              new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)
              };

            parameters[0].Value = tName;
            // Marking @iCount as Output is what makes SqlClient copy the procedure's value back
            // into parameters[1] after execution.
            parameters[1].Direction = ParameterDirection.Output;
            parameters[2].Value = query;
            // The count arrives through the output parameter, which SqlClient fills after
            // ExecuteNonQuery, so the return value is ignored.
            cmdExecuteStoredProcCount("sp_PaginationCount", parameters);
            try{
                // When the call failed, Value stays null or DBNull, the cast throws and the count
                // stays 0.
                iCount= (int)parameters[1].Value;
            }catch {
            }
            return iCount;
        }

        /// <summary>
        /// Returns one page of rows as an open reader, with iCount set to the total matching rows.
        /// A failed page call returns null while iCount may still hold a valid count.
        /// </summary>
        public override DbDataReader cmdExecutePagerReader(
             string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, 
            DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
         {
             // The total is fetched in a separate call, so it may differ from the page rows if
             // data changes in between.
             iCount = getPagerCount(tName, query);
             // SqlClient binds stored-procedure parameters by name, so these names must match the
             // procedure's declaration; the array order only matters for the index assignments
             // below.
             SqlParameter[] parameters =
              {
              new SqlParameter("@tName", SqlDbType.VarChar, 255), 
              new SqlParameter("@getFields", SqlDbType.VarChar, 1000),
              new SqlParameter("@keyField", SqlDbType.VarChar, 255),
              new SqlParameter("@orderField", SqlDbType.VarChar, 255),
              new SqlParameter("@PageSize", SqlDbType.Int, 4),
              new SqlParameter("@PageIndex", SqlDbType.Int, 4),
              new SqlParameter("@OrderType", SqlDbType.Int, 4),
              new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)
              };

             parameters[0].Value = tName;
             parameters[1].Value = getFields;
             parameters[2].Value = keyField;
             parameters[3].Value = orderField;
             // Size and index are passed unchanged; how the procedure numbers pages is decided on
             // the server.
             parameters[4].Value = pSize;
             parameters[5].Value = pIndex;
             // The enum's numeric value is passed, so reordering DBOrderDirection changes what the
             // procedure receives.
             parameters[6].Value = (int)orderType;
             parameters[7].Value = query;
             // The caller must close the returned reader to release its connection.
             return cmdExecuteStoredProc("sp_Pagination", parameters);
         }

        /// <summary>
        /// Same two calls as the reader variant, but the page is filled into a DataSet and the
        /// connection is closed before return, so the caller has nothing to release.
        /// </summary>
        public override DataSet cmdExecutePagerDataSet(
             string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, 
            DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
         {
             iCount = getPagerCount(tName, query);
             // A new array is built instead of sharing one with getPagerCount, because a
             // SqlParameter can belong to only one command's parameter collection at a time.
             SqlParameter[] parameters =
              {
              new SqlParameter("@tName", SqlDbType.VarChar, 255), 
              new SqlParameter("@getFields", SqlDbType.VarChar, 1000),
              new SqlParameter("@keyField", SqlDbType.VarChar, 255),
              new SqlParameter("@orderField", SqlDbType.VarChar, 255),
              new SqlParameter("@PageSize", SqlDbType.Int, 4),
              new SqlParameter("@PageIndex", SqlDbType.Int, 4),
              new SqlParameter("@OrderType", SqlDbType.Int, 4),
              new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)
              };

             parameters[0].Value = tName;
             parameters[1].Value = getFields;
             parameters[2].Value = keyField;
             parameters[3].Value = orderField;
             parameters[4].Value = pSize;
             parameters[5].Value = pIndex;
             parameters[6].Value = (int)orderType;
             parameters[7].Value = query;
             return cmdExecuteStoredProcDataSet("sp_Pagination", parameters);
         }

        /// <summary>
        /// Builds a single CREATE TABLE statement from fields and, when a key field is flagged, a
        /// second statement adding the primary key. The result is the base's ExecuteNonQuery value,
        /// and SQL Server reports -1 rows for DDL, the same value returned on failure.
        /// </summary>
        public override int cmdCreateTable(string tblName, DBDataField[] fields)
        {
            int iCount = 0;
            StringBuilder SQL = new StringBuilder();
            string sKeyField = string.Empty;
            SQL.AppendFormat("CREATE TABLE [{0}] (", EscapeName(tblName));
            bool hasMemo = false;

            // A null fields array throws here, outside any try. Example: Id (dtID, key) and Name
            // (dtString, 50) on table T give "CREATE TABLE [T] ([Id] [int] IDENTITY (1, 1) NOT
            // NULL ,[Name] [nvarchar] (50) COLLATE Chinese_PRC_CI_AS NULL ) ON [PRIMARY]", then
            // constraint PK_T on ([Id]).
            for (int i = 0; i < fields.Length; i++)
            {
                // With several key fields, only the last one flagged becomes the primary key.
                if (fields[i].isPrimeKey) sKeyField = fields[i].FieldTitle;
                switch (fields[i].FieldType)
                {
                    case DBHelperEnums.DBDataType.dtInt:
                        SQL.AppendFormat("[{0}] [int] default 0 ", EscapeName(fields[i].FieldTitle));
                        break;
                    case DBHelperEnums.DBDataType.dtID:
                        // The identity column starts at 1, steps by 1 and is NOT NULL, so it can
                        // hold the clustered primary key added later.
                        SQL.AppendFormat("[{0}] [int] IDENTITY (1, 1) NOT NULL ", EscapeName(fields[i].FieldTitle));
                        break;
                    case DBHelperEnums.DBDataType.dtDouble:
                        SQL.AppendFormat("[{0}] [float] default 0 ", EscapeName(fields[i].FieldTitle));
                        break;
                    case DBHelperEnums.DBDataType.dtDateTime:
                        // The default fills in the server time when an insert omits this column.
                        SQL.AppendFormat("[{0}] [datetime] default GETDATE() ", EscapeName(fields[i].FieldTitle));
                        break;
                    case DBHelperEnums.DBDataType.dtString:
                        // FieldSize goes straight into the type length, e.g. 50 gives [nvarchar]
                        // (50).
                        SQL.AppendFormat("[{0}] [nvarchar] ({1}) COLLATE Chinese_PRC_CI_AS NULL ", EscapeName(fields[i].FieldTitle), fields[i].FieldSize);
                        break;
                    case DBHelperEnums.DBDataType.dtMemo:
                        SQL.AppendFormat("[{0}] [ntext] COLLATE Chinese_PRC_CI_AS NULL ", EscapeName(fields[i].FieldTitle));
                        hasMemo = true;
                        break;
                }
                // The comma goes between entries only; a field type not listed appends nothing but
                // still gets a comma, which leaves invalid SQL.
                if (i < fields.Length - 1)
                    SQL.Append(",");
            }
            // TEXTIMAGE_ON is added only when an ntext column exists.
            if (hasMemo)
                SQL.Append(") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]");
            else
                SQL.Append(") ON [PRIMARY]");

            // The table must exist before the constraint statement can run, which is why the key
            // is added in a second call.
            iCount = cmdExecuteNonQuery(SQL.ToString());
            // The key is added after the table exists; the result of the table creation is
            // overwritten by the constraint result, so a failed CREATE can be masked.
            if (sKeyField != string.Empty)
                iCount = cmdExecuteNonQuery(string.Format("ALTER TABLE [{0}] WITH NOCHECK ADD CONSTRAINT [PK_{0}] PRIMARY KEY  CLUSTERED ([{1}])  ON [PRIMARY] ", EscapeName(tblName), EscapeName(sKeyField)));
            return iCount;
        }

        /// <summary>
        /// Mirrors the column definitions of cmdCreateTable but has no case for dtID, so an
        /// identity column cannot be appended and yields an empty script; no collation is set on
        /// appended text columns.
        /// </summary>
        protected override string AppendFieldScript(string tblName, DBDataField field)
        {
            switch (field.FieldType)
            {
                case DBHelperEnums.DBDataType.dtInt:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] [int] DEFAULT 0", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtDouble:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] [float] DEFAULT 0", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtDateTime:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] [datetime] DEFAULT GETDATE()", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtString:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] [nvarchar]({2})", EscapeName(tblName), EscapeName(field.FieldTitle), field.FieldSize);
                case DBHelperEnums.DBDataType.dtMemo:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] [ntext]", EscapeName(tblName), EscapeName(field.FieldTitle));
            }
            // An empty string means "unsupported", and cmdAppendField then skips execution.
            return string.Empty;
        }
        /// <summary>
        /// ALTER COLUMN changes only the type; defaults from creation are neither added nor
        /// removed, and dtID again yields an empty script.
        /// </summary>
        protected override string AlterFieldScript(string tblName, DBDataField field)
        {
            switch (field.FieldType)
            {
                case DBHelperEnums.DBDataType.dtInt:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [int]", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtDouble:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [float]", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtDateTime:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [datetime]", EscapeName(tblName), EscapeName(field.FieldTitle));
                case DBHelperEnums.DBDataType.dtString:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [nvarchar]({2})", EscapeName(tblName), EscapeName(field.FieldTitle), field.FieldSize);
                case DBHelperEnums.DBDataType.dtMemo:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [ntext]", EscapeName(tblName), EscapeName(field.FieldTitle));
            }
            // An empty script makes cmdAlterField return 0 without touching the database.
            return string.Empty;
        }
    }
}
