using System;
using System.Data;
using System.Text;
using System.Data.Common;
using ClsLib.Utility;

namespace ClsLib.DBHelper
{
    /// <summary>
    /// Summary description for DBHelperBase.
    /// </summary>
    public class DBHelperBase
    {
        private string _dbConnString;
        public string DBConnString { 
            get { return _dbConnString; }
            set { _dbConnString = value; }
        }

        private int _cmd_timeout = 30;
        private bool _logging = false;
        public int CMD_TIMEOUT
        {
            get { return _cmd_timeout; }
            set { _cmd_timeout = value; }
        }
        public bool SQLLogging
        {
            get { return _logging; }
            set { _logging = value; }
        }

        /// <summary>
        /// If there is a compact type database then override this method and return true
        /// </summary>
        /// <returns></returns>
        public virtual bool IsCompactDatabase() { return false; }
        /// <summary>
        /// The implimentation class should override this method to specify the type of database currently using
        /// </summary>
        /// <returns>database type</returns>
        public virtual DBHelperEnums.DBType getDBType() { return DBHelperEnums.DBType.DB_ACCESS; } //<-- default type
        /// <summary>
        /// Get an implemention type of DbConnection
        /// </summary>
        /// <returns></returns>
        public virtual DbConnection getDBConnection() { return null; }
        /// <summary>
        /// Get an implemention type of DbCommand
        /// </summary>
        /// <returns></returns>
        public virtual DbCommand getDBCommand() { return null; }
        /// <summary>
        /// Get an implemention type of DbParameter
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public virtual DbParameter getDBParameter(string pName, object pValue) { return null; }
        /// <summary>
        /// Get an implemention type of DbDataAdapter
        /// </summary>
        /// <returns></returns>
        public virtual DbDataAdapter getDBDataAdapter(){ return null; }
        /// <summary>
        /// Get an implemention type of DbCommandBuilder
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public virtual DbCommandBuilder getCommandBuilder(DbDataAdapter da){ return null; }
        /// <summary>
        /// getFieldDefineName
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual string getFieldDefineName(DBHelperEnums.DBDataType type) { return string.Empty; }
        /// <summary>
        /// getDateFunction, return datetime function in specified database
        /// </summary>
        /// <returns></returns>
        public virtual string getDateFunction() { return string.Empty; }
        /// <summary>
        /// getDatePart, return date part function in specified database
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public virtual string getDatePart(DBHelperEnums.DBDatePart part) { return string.Empty; }
        /// <summary>
        /// Overridable HandleException, default is to log exception if logger is given
        /// </summary>
        /// <param name="e"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        protected virtual bool HandleException(SystemException e, string func) 
        { 
            // Returns true only when a logger took the exception; with no logger the error is
            // swallowed silently.
            if (DBLogger != null) 
            { 
                DBLogger.LogException(func, e.Message);
                return true;
            }
            else
                return false; 
        }
        /// <summary>
        /// Logger
        /// </summary>
        public DbSqlLogger DBLogger = null;

        /// <summary>
        /// Escape a bracketed identifier (table or field name)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected static string EscapeName(string name)
        {
            // Doubling "]" keeps a name inside its [ ] brackets, e.g. "a]b" becomes "a]]b" and is
            // quoted as [a]]b].
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// PrepareParams only check if the variables to be passed is correct
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        private bool PrepareParams(string[] paramName, object[] paramValue)
        {
            if (paramName == null || paramValue == null) return true;

            return (paramName.Length == paramValue.Length);
        }
        /// <summary>
        /// add params to db command
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        private void PrepareParams(DbCommand cmd, string[] paramName, object[] paramValue)
        {
            // Both arrays must be non-null for any parameter to be added; the public callers have
            // already checked that the lengths match.
            if (paramName == null || paramValue == null) return;
            for (int i = 0; i < paramName.Length; i++)
            {
                cmd.Parameters.Add(getDBParameter(paramName[i], paramValue[i]));
            }
        }
        /// <summary>
        /// Prepare dbCommand with paramter
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="parameter"></param>
        private void PrepareParams(DbCommand cmd, DbParameter[] parameters)
        {
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                    cmd.Parameters.Add(parameters[i]);
            }
        }
        private DbCommand getDBCommand(string sql, DbConnection dbConn)
        {
            return this.getDBCommand(sql, dbConn, CommandType.Text);
        }
        private DbCommand getDBCommand(string sql, DbConnection dbConn, CommandType ct)
        {
            // DBLogger is dereferenced without a null check, so turning on SQLLogging requires a
            // logger to be set.
            if (SQLLogging)
                DBLogger.LogSQLs("SQL", sql);
            DbCommand cmd = getDBCommand();
            // Returns null when the subclass supplies no command type; callers then fail on cmd
            // use and land in their catch.
            if (cmd == null)
                return null;

            cmd.Connection = dbConn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = CMD_TIMEOUT;
            cmd.CommandType = ct;
            return cmd;
        }
        /// <summary>
        /// Parameters are attached before Open, so no connection is opened when building the
        /// command throws.
        /// </summary>
        private void PrepareDbConnection(ref DbConnection dbConn, 
            ref DbCommand cmd, string sql, string[] paramName, object[] paramValue)
        {
            dbConn = getDBConnection();
            cmd = getDBCommand(sql, dbConn);
            PrepareParams(cmd, paramName, paramValue);
            dbConn.Open();
        }
        private void PrepareDbConnection_SP(ref DbConnection dbConn, ref DbCommand cmd, 
            string spName, DbParameter[] parameters)
        {
            dbConn = getDBConnection();
            cmd = getDBCommand(spName, dbConn, CommandType.StoredProcedure);
            PrepareParams(cmd, parameters);
            dbConn.Open();
        }
        private void CloseCommand(DbCommand cmd)
        {
            if (cmd != null) { 
                cmd.Dispose();
            }
        }
        private void CloseConnection(DbConnection dbConn)
        {
            if (dbConn != null)
            {
                // Closes only when the connection is open, then always disposes it, so this is
                // safe after a failed Open.
                if (dbConn.State != ConnectionState.Closed)
                    dbConn.Close();
                dbConn.Dispose();
            }
        }
        private void CloseConnectionAndCommand(DbConnection dbConn, DbCommand cmd)
        {
            CloseCommand(cmd);
            CloseConnection(dbConn);
        }
        /// <summary>
        /// test an insert/update/delete SQL for execuation
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool testSQL(string sql)
        {
            bool retv = false;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection(ref dbConn, ref cmd, sql, null, null);
                cmd.ExecuteScalar();
                retv = true;
            }
            catch
            {
                retv = false;
            }
            finally
            {
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// check if specified table exists
        /// </summary>
        /// <param name="tblName"></param>
        /// <returns></returns>
        public bool isExistsTable(string tblName)
        {
            // Existence is inferred from the query running; any other failure, such as a bad
            // connection, also reads as "table missing".
            return testSQL(string.Format("SELECT COUNT(*) FROM [{0}]", EscapeName(tblName)));
        }
        public bool isExistsField(string tblName, string fieldName)
        {
            // COUNT on the named column fails when the column is absent, so success means both the
            // table and the column exist.
            return testSQL(string.Format("SELECT COUNT([{1}]) FROM [{0}]", EscapeName(tblName), EscapeName(fieldName)));
        }
        /// <summary>
        /// Create a data table for this object by given table name
        /// </summary>
        public virtual int cmdCreateTable(string tblName, DBDataField[] fields) { return 0; }
        /// <summary>
        /// An empty script, meaning the type is not supported by the subclass, returns 0 without
        /// running anything.
        /// </summary>
        public int cmdAppendField(string tblName, DBDataField field)
        {
            string script = AppendFieldScript(tblName, field);
            return string.Empty != script ? cmdExecuteNonQuery(script) : 0;
        }
        protected virtual string AppendFieldScript(string tblName, DBDataField field) { return string.Empty; }
        public int cmdAlterField(string tblName, DBDataField field)
        {
            string script = AlterFieldScript(tblName, field);
            return string.Empty != script ? cmdExecuteNonQuery(script) : 0;
        }
        protected virtual string AlterFieldScript(string tblName, DBDataField field) { return string.Empty; }

        /// <summary>
        /// Execute a sql and return first rec field data as an integer
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int cmdExecuteCountQuery(string sql)
        {
            return cmdExecuteCountQuery(sql, null, null);
        }
        public int cmdExecuteCountQuery(string sql, string[] paramName, object[] paramValue)
        {
            // -1 marks every failure: mismatched parameters, an exception or a null scalar.
            int retv = -1;

            if (!PrepareParams(paramName, paramValue))
                return retv;//<-- Parameter Error, Length not the same

            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
                object v = cmd.ExecuteScalar();
                // Converted, so that a bigint or decimal count reads as its value; a DBNull result
                // throws InvalidCastException and is caught, giving -1.
                retv = (v == null ? -1 : Convert.ToInt32(v));
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteCountQuery(" + sql + ")");
                retv = -1;
            }
            finally {
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// Execute a sql and return first rec field data as an object type data
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object cmdExecuteScalar(string sql)
        {
            return this.cmdExecuteScalar(sql, null, null);
        }
        public object cmdExecuteScalar(string sql, string[] paramName, object[] paramValue)
        {
            // Null is returned both on failure and when the query yields no rows, so callers
            // cannot tell these apart.
            object retv = null;

            if (!PrepareParams(paramName, paramValue))
                return retv;//<-- Parameter Error, Length not the same

            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
                retv = cmd.ExecuteScalar();
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteScalar(" + sql + ")");
                retv = null;
            }
            finally
            {
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// Execute a sql query command, return a data reader
        /// Notice: the reader keeps the connection open until it is closed,
        /// please remember to close the reader
        /// for example:
        ///  DbDataReader reader = dbHelper.cmdExecuteReader(sSql);
        ///  while (reader.Read())
        ///  {
        ///    for (int i = 0; i &lt; reader.FieldCount; i++)
        ///      Console.WriteLine(reader[i].ToString());//<-- Notice here, if you want to transfer
        ///        the reader into an array or any other type of variable, please check if this obj
        ///        is null or not using DBDataRetriever.isFieldNull
        ///  }   
        ///  reader.Close();
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public DbDataReader cmdExecuteReader(string sql)
        {
            return cmdExecuteReader(sql, null, null);
        }
        public DbDataReader cmdExecuteReader(string sql, string[] paramName, object[] paramValue)
        {
            DbDataReader retv = null;
            if (!PrepareParams(paramName, paramValue))
                return retv;//<-- Parameter Error, Length not the same
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
                // CloseConnection makes closing the reader also close the connection, which is why
                // the connection is not closed here on success.
                retv = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Only the command is disposed; the reader stays usable because it owns the open
                // connection.
                this.CloseCommand(cmd);
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteReader(" + sql + ")");
                // On failure no reader owns the connection, so it must be closed here.
                this.CloseConnectionAndCommand(dbConn, cmd);
                retv = null;
            }
            return retv;
        }
        /// <summary>
        /// Execute a sql query command, return a DataSet object
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet cmdExecuteDataSet(string sql)
        {
            return cmdExecuteDataSet(sql, null, null);
        }
        public DataSet cmdExecuteDataSet(string sql, string[] paramName, object[] paramValue)
        {
            DataSet retv = null;
            if (!PrepareParams(paramName, paramValue))
                return retv;//<-- Parameter Error, Length not the same

            DbConnection dbConn=null;
            DbCommand cmd=null;
            DbDataAdapter da=null;
            try
            {
                // The connection is not opened explicitly; DbDataAdapter.Fill opens and closes it
                // when it finds it closed.
                dbConn = getDBConnection();
                cmd = getDBCommand(sql, dbConn);
                PrepareParams(cmd, paramName, paramValue);
                da = getDBDataAdapter();
                da.SelectCommand = cmd;
                retv = new DataSet();
                da.Fill(retv);
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteDataSet(" + sql + ")");
                retv = null;
            }
            finally
            {
                if (da != null) da.Dispose();
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// Returns the first table of the dataset
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable cmdExecuteDataTable(string sql)
        {
            return cmdExecuteDataTable(sql, null, null);
        }
        /// <summary>
        /// Execute a sql query with parameter
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        /// <returns></returns>
        public DataTable cmdExecuteDataTable(string sql, string[] paramName, object[] paramValue)
        {
            DataSet ds = cmdExecuteDataSet(sql, paramName, paramValue);

            if (ds == null)
                return null;

            // Throws IndexOutOfRangeException when the query returns no result set, since the data
            // set then has no tables.
            return ds.Tables[0];
        }
        /// <summary>
        /// Prepare a sql query command, return a DbDataAdapter object
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DbDataAdapter cmdExecuteAdapter(string sql)
        {
            return cmdExecuteAdapter(sql, null, null);
        }
        /// <summary>
        /// The connection and command stay alive and are owned by the returned adapter, so the
        /// caller must dispose them through it.
        /// </summary>
        public DbDataAdapter cmdExecuteAdapter(string sql, string[] paramName, object[] paramValue)
        {
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataAdapter da = null;
            try
            {
                dbConn = getDBConnection();
                cmd = getDBCommand(sql, dbConn);
                PrepareParams(cmd, paramName, paramValue);
                da = getDBDataAdapter();
                da.SelectCommand = cmd;
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteAdapter(" + sql + ")");
                // No adapter owns them then, so they are released here
                this.CloseConnectionAndCommand(dbConn, cmd);
                da = null;
            }
            return da;
        }
        public int cmdExecuteNonQuery(string sql)
        {
            return this.cmdExecuteNonQuery(sql, null, null);
        }
        public int cmdExecuteNonQuery(string sql, string[] paramName, object[] paramValue)
        {
            int retv = -1;
            if (!PrepareParams(paramName, paramValue))
                return retv;//<-- Parameter Error, Length not the same

            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
                retv = cmd.ExecuteNonQuery();
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteNonQuery(" + sql + ")");
                // Logs a second entry with each name/value pair, e.g. "{name:@id, value:5};", to
                // help trace which input failed.
                if (paramName != null && paramValue != null)
                {
                    StringBuilder buf = new StringBuilder();
                    for (int i = 0; i < paramName.Length; i++)
                    {
                        buf.AppendFormat("{{name:{0}, value:{1}}};", paramName[i], paramValue[i]);
                    }
                    HandleException(e, buf.ToString());
                }
                retv = -1;
            }
            finally
            {
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }

        /// <summary>
        /// Execute a ORACLE or SQL SERVER  Store Procedure, and returns a Reader as execute result
        /// </summary>
        /// <param name="spName">Stored Procedure Name</param>
        /// <param name="parameter">Parameter</param>
        /// <returns>Execute result with a DataReader</returns>
        public DbDataReader cmdExecuteStoredProc(string spName, string[] pNames, object[] pValues)
        {
            if (pNames == null || pValues == null)
                return cmdExecuteStoredProc(spName, null);

            // Only a shorter value array is rejected; extra values beyond the names are ignored.
            if (pNames.Length > pValues.Length)
                return null;//<-- Parameter Error, Length not matched

            DbParameter[] parameters = new DbParameter[pNames.Length];
            for (int i = 0; i < pNames.Length; i++)
            {
                parameters[i] = getDBParameter(pNames[i], pValues[i]);
            }
            return cmdExecuteStoredProc(spName, parameters);
        }
        public DbDataReader cmdExecuteStoredProc(string spName, DbParameter[] parameters)
        {
            DbDataReader retv = null;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
                // As with cmdExecuteReader, the caller must close the returned reader to release
                // the connection.
                retv = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                this.CloseCommand(cmd);
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteStoredProc(" + spName + ")");
                this.CloseConnectionAndCommand(dbConn, cmd);
                retv = null;
            }
            return retv;
        }
        /// <summary>
        /// Execute a ORACLE or SQL SERVER  Store Procedure, and returns a Dataset as execute result
        /// </summary>
        /// <param name="spName">Stored Procedure Name</param>
        /// <param name="parameter">Parameter</param>
        /// <returns>Execute result with a DataSet</returns>
        public DataSet cmdExecuteStoredProcDataSet(string spName, string[] pNames, object[] pValues)
        {
            if (pNames == null || pValues == null)
                return cmdExecuteStoredProcDataSet(spName, null);

            if (pNames.Length > pValues.Length)
                return null;//<-- Parameter Error, Length not matched

            DbParameter[] parameters = new DbParameter[pNames.Length];
            for (int i = 0; i < pNames.Length; i++)
            {
                parameters[i] = getDBParameter(pNames[i], pValues[i]);
            }
            return cmdExecuteStoredProcDataSet(spName, parameters);
        }
        public DataSet cmdExecuteStoredProcDataSet(string spName, DbParameter[] parameters)
        {
            DataSet retv = null;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataAdapter da = null;
            try
            {
                this.PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
                da = getDBDataAdapter();
                da.SelectCommand = cmd;
                retv = new DataSet();
                da.Fill(retv);
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteStoredProcDataSet(" + spName + ")");
                retv = null;
            }
            finally
            {
                if (da != null) da.Dispose();
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// Execute a ORACLE or SQL SERVER Store Procedure, and returns a integer as execute result
        /// </summary>
        /// <param name="spName">Stored Procedure Name</param>
        /// <param name="parameter">Parameter</param>
        /// <returns>Execute result with a integer</returns>
        public int cmdExecuteStoredProcCount(string spName, string[] pNames, object[] pValues)
        {
            // "Count" here is the affected-row count from ExecuteNonQuery, not a scalar returned
            // by the procedure.
            return this.cmdExecuteStoredProcNonQuery(spName, pNames, pValues);
        }
        public int cmdExecuteStoredProcCount(string spName, DbParameter[] parameters)
        {
            return this.cmdExecuteStoredProcNonQuery(spName, parameters);
        }
        public int cmdExecuteStoredProcNonQuery(string spName, string[] pNames, object[] pValues)
        {
            if (pNames == null || pValues == null)
                return cmdExecuteStoredProcNonQuery(spName, null);

            if (pNames.Length > pValues.Length)
                return -1;//<-- Parameter Error, Length not matched

            DbParameter[] parameters = new DbParameter[pNames.Length];
            for (int i = 0; i < pNames.Length; i++)
            {
                parameters[i] = getDBParameter(pNames[i], pValues[i]);
            }

            return cmdExecuteStoredProcNonQuery(spName, parameters);
        }
        public int cmdExecuteStoredProcNonQuery(string spName, DbParameter[] parameters)
        {
            int retv = -1;

            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                this.PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
                retv = cmd.ExecuteNonQuery();
            }
            catch (SystemException e)
            {
                this.HandleException(e, "cmdExecuteStoredProcNonQuery(" + spName + ")");
                if (parameters != null)
                {
                    StringBuilder buf = new StringBuilder();
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        // Each parameter is assumed non-null; a null entry throws inside the catch
                        // block and escapes the method.
                        buf.AppendFormat("{{name:{0}, value:{1}}};", parameters[i].ParameterName, parameters[i].Value);
                    }
                    HandleException(e, buf.ToString());
                }
                retv = -1;
            }
            finally
            {
                this.CloseConnectionAndCommand(dbConn, cmd);
            }
            return retv;
        }
        /// <summary>
        /// Not all database will supply the pagination, may have to overwrite this method if database behavior is different
        /// </summary>
        /// <param name="tName"></param>
        /// <param name="getFields"></param>
        /// <param name="keyField"></param>
        /// <param name="orderField"></param>
        /// <param name="pSize"></param>
        /// <param name="pIndex"></param>
        /// <param name="orderType"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public virtual DbDataReader cmdExecutePagerReader(
            string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, 
            DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
        {
            iCount = 0;
            return null;
        }
        /// <summary>
        /// Not all database will supply the pagination, may have to overwrite this method if database behavior is different
        /// </summary>
        /// <param name="tName"></param>
        /// <param name="getFields"></param>
        /// <param name="keyField"></param>
        /// <param name="orderField"></param>
        /// <param name="pSize"></param>
        /// <param name="pIndex"></param>
        /// <param name="orderType"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public virtual DataSet cmdExecutePagerDataSet(
            string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, 
            DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
        {
            iCount = 0;
            return null;
        }
    }
}
