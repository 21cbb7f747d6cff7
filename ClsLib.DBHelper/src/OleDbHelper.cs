/*
 * Provides OleDb implementations of the helper hooks: the connection, command, parameter, adapter
 * and command-builder objects, Access-style column type names and date-part codes. It also builds
 * SQL text for paged reads, table creation and column add or alter scripts. A paged call first
 * runs a COUNT query to fill the total, then builds a TOP-based page query and runs it through the
 * base reader or data-set execution. Exceptions passed to HandleException raise the static
 * SystemResourceExceeded callback for any OleDbException before the base handling runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace ClsLib.DBHelper
{
    public class OleDbHelper : DBHelperBase
    {
        public delegate void ExepctionNotifyDelegate(OleDbException ex);
        /// <summary>
        /// The field is static, so every OleDbHelper instance shares one subscriber list;
        /// HandleException invokes it for every OleDbException, with no filtering by error code.
        /// </summary>
        public static ExepctionNotifyDelegate SystemResourceExceeded;

        public OleDbHelper()
            : base()
        { 
        }

        public override bool IsCompactDatabase()
        {
            return true;
        }
        /// <summary>
        /// Reports DB_OLEDB even when the factory chose this class for a DB_ACCESS configuration.
        /// </summary>
        public override DBHelperEnums.DBType getDBType()
        {
            return DBHelperEnums.DBType.DB_OLEDB;
        }
        public override DbConnection getDBConnection()
        {
            return new OleDbConnection(DBConnString);
        }
        public override DbCommand getDBCommand()
        {
            return new OleDbCommand();
        }
        public override DbParameter getDBParameter(string pName, object pValue)
        {
            return new OleDbParameter(pName, pValue);
        }
        public override DbDataAdapter getDBDataAdapter()
        {
            return new OleDbDataAdapter();
        }
        public override DbCommandBuilder getCommandBuilder(DbDataAdapter da)
        {
            // The cast requires an OleDbDataAdapter, such as the one getDBDataAdapter returns; any
            // other adapter type throws InvalidCastException.
            return new OleDbCommandBuilder((OleDbDataAdapter)da);
        }

        /// <summary>
        /// dtString maps to plain "text" here, whereas the create and alter scripts append the
        /// length as text(n).
        /// </summary>
        public override string getFieldDefineName(DBHelperEnums.DBDataType type)
        { 
            switch (type)
            {
                case DBHelperEnums.DBDataType.dtID:
                    return "autoincrement";
                case DBHelperEnums.DBDataType.dtInt:
                    return "int";
                case DBHelperEnums.DBDataType.dtDouble:
                    return "float";
                case DBHelperEnums.DBDataType.dtDateTime:
                    return "datetime";
                case DBHelperEnums.DBDataType.dtString:
                    return "text";
                case DBHelperEnums.DBDataType.dtMemo:
                    return "memo";
                default:
                    return base.getFieldDefineName(type);
            }
        }
        public override string getDateFunction()
        {
            return "NOW()";
        }
        /// <summary>
        /// Each code is returned already wrapped in single quotes so it can be spliced straight
        /// into SQL as a string literal; in these interval codes 'm' is month and 'n' is minute.
        /// </summary>
        public override string getDatePart(DBHelperEnums.DBDatePart part)
        {
            switch (part)
            {
                case DBHelperEnums.DBDatePart.dpYear:
                    return "'yyyy'";
                case DBHelperEnums.DBDatePart.dpMonth:
                    return "'m'";
                case DBHelperEnums.DBDatePart.dpDay:
                    return "'d'";
                case DBHelperEnums.DBDatePart.dpHour:
                    return "'h'";
                case DBHelperEnums.DBDatePart.dpMinute:
                    return "'n'";
                case DBHelperEnums.DBDatePart.dpSecond:
                    return "'s'";
                default:
                    return base.getDatePart(part);
            }
        }
        private int getPagerCount(string tName, string keyField, string query)
        {
            string sqlCount;
            // Callers should pass string.Empty for no filter, because a null query is not equal to
            // string.Empty and takes the WHERE branch.
            if (query != string.Empty)
                sqlCount = "SELECT COUNT(" + keyField + ") FROM " + tName + " WHERE " + query;
            else
                sqlCount = "SELECT COUNT(" + keyField + ") FROM " + tName;
            // COUNT(keyField) leaves out rows whose keyField is NULL, so the reported total counts
            // only rows with a non-null key.
            return cmdExecuteCountQuery(sqlCount);
        }
        /// <summary>
        /// Page 1 is a plain TOP pSize. A later page takes the first (pIndex-1)*pSize orderField
        /// values, finds their extreme value, and selects pSize rows beyond it. Example, ascending
        /// with pSize 10 and pIndex 3: the inner TOP 20 gives the 20th value v, and the outer query
        /// returns TOP 10 rows where orderField &gt; v. orderField values need to be unique,
        /// because rows equal to the boundary value are excluded.
        /// </summary>
        private string getPagerSQL(string tName,string getFields,string keyField,string orderField,  int pSize,int pIndex,DBHelperEnums.DBOrderDirection orderType, string query)
        {
            string sql;
            string sMin, sOrder;
            // A descending page must lie below the smallest value skipped so far, hence < MIN; an
            // ascending page must lie above the largest, hence > MAX.
            if (orderType == DBHelperEnums.DBOrderDirection.odDESC)
            {
                sMin = "<(SELECT MIN";
                sOrder = " ORDER BY " + orderField + " DESC";
            }
            else
            {
                sMin = ">(SELECT MAX";
                sOrder = " ORDER BY " + orderField + " ASC";
            } 
            if (pIndex == 1)
            {
                if (query != string.Empty)
                    sql = "SELECT TOP " + pSize + " " + getFields + " FROM " + tName + " WHERE " + query + " " + sOrder;
                else
                    sql = "SELECT TOP " + pSize + " " + getFields + " FROM " + tName + " " + sOrder;
            }
            else
            {
                // This unfiltered form is replaced when a query is present. The filtered form
                // applies the query both inside the subquery and to the outer rows, so the skip
                // boundary is computed over the filtered rows only.
                sql = "SELECT TOP " + pSize + " " + getFields + " FROM " + tName + " WHERE " + orderField + " " + sMin + "(" + orderField + ") FROM " +
                    "(SELECT TOP " + ((pIndex - 1) * pSize) + " " + orderField + " FROM " + tName + " " + sOrder + ") AS tblTmp)" + sOrder;
                if (query != string.Empty)
                    sql = "SELECT TOP " + pSize + " " + getFields + " FROM " + tName + " WHERE " + orderField + " " + sMin + "(" + orderField + ") FROM " +
                    "(SELECT TOP " + ((pIndex - 1) * pSize) + " " + orderField + " FROM " + tName + " WHERE (" + query + ") " + sOrder + ") AS tblTmp) AND (" + query + ") " + sOrder;
            }

            return sql;
        }

        public override DbDataReader cmdExecutePagerReader(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
        {
            // The count runs as a separate query before the page query.
            iCount = getPagerCount(tName, keyField, query);
            string sql = getPagerSQL(tName, getFields, keyField, orderField, pSize, pIndex, orderType, query);
            return cmdExecuteReader(sql);
        }
        public override DataSet cmdExecutePagerDataSet(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
        {
            iCount = getPagerCount(tName, keyField, query);
            string sql = getPagerSQL(tName, getFields, keyField, orderField, pSize, pIndex, orderType, query);
            return cmdExecuteDataSet(sql);
        }

        /// <summary>
        /// Each column clause ends with a comma. A key field appends a CONSTRAINT clause named
        /// after the key column, which takes the last slot; with no key field the trailing comma is
        /// trimmed. Example: a dtID key "Id" and a dtString "Name" of size 50 in table T give
        /// CREATE TABLE [T] ([Id] autoincrement(1,1) not null,[Name] text(50),CONSTRAINT [Id]
        /// PRIMARY KEY([Id])).
        /// </summary>
        public override int cmdCreateTable(string tblName, DBDataField[] fields)
        {
            StringBuilder sb = new StringBuilder();
            string KeyName = string.Empty;
            sb.AppendFormat("CREATE TABLE [{0}] (", tblName);
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].isPrimeKey)
                    KeyName = fields[i].FieldTitle;
                // A FieldType outside the six listed values matches no case and adds no column.
                switch (fields[i].FieldType)
                {
                    case DBHelperEnums.DBDataType.dtInt:
                        sb.AppendFormat("[{0}] int default 0,", fields[i].FieldTitle);
                        break;
                    case DBHelperEnums.DBDataType.dtID:
                        sb.AppendFormat("[{0}] autoincrement(1,1) not null,", fields[i].FieldTitle);
                        break;
                    case DBHelperEnums.DBDataType.dtDouble:
                        sb.AppendFormat("[{0}] float default 0,", fields[i].FieldTitle);
                        break;
                    case DBHelperEnums.DBDataType.dtDateTime:
                        sb.AppendFormat("[{0}] datetime default NOW(),", fields[i].FieldTitle);
                        break;
                    case DBHelperEnums.DBDataType.dtString:
                        sb.AppendFormat("[{0}] text({1}),", fields[i].FieldTitle, fields[i].FieldSize);
                        break;
                    case DBHelperEnums.DBDataType.dtMemo:
                        sb.AppendFormat("[{0}] memo,", fields[i].FieldTitle);
                        break;
                }
            }
            if (KeyName != string.Empty)
                sb.AppendFormat("CONSTRAINT [{0}] PRIMARY KEY([{0}])", KeyName);
            else if (sb[sb.Length - 1] == ',')
                sb.Length--;
            sb.Append(')');
            // The result is whatever cmdExecuteNonQuery returns for the DDL statement.
            return cmdExecuteNonQuery(sb.ToString());

        }

        /// <summary>
        /// dtID falls through to the default and yields string.Empty, so an auto-increment column
        /// cannot be added through this script.
        /// </summary>
        protected override string AppendFieldScript(string tblName, DBDataField field)
        {
            switch (field.FieldType)
            {
                case DBHelperEnums.DBDataType.dtInt:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] int default 0", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtDouble:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] float default 0", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtDateTime:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] datetime default NOW()", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtString:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] text({2})", tblName, field.FieldTitle, field.FieldSize);

                case DBHelperEnums.DBDataType.dtMemo:
                    return string.Format("ALTER TABLE [{0}] ADD [{1}] memo", tblName, field.FieldTitle);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// As with the add script, dtID yields string.Empty. The int, float and datetime cases
        /// repeat their defaults in the ALTER COLUMN text.
        /// </summary>
        protected override string AlterFieldScript(string tblName, DBDataField field)
        {
            switch (field.FieldType)
            {
                case DBHelperEnums.DBDataType.dtInt:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] int default 0", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtDouble:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] float default 0", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtDateTime:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] datetime default NOW()", tblName, field.FieldTitle);

                case DBHelperEnums.DBDataType.dtString:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] text({2})", tblName, field.FieldTitle, field.FieldSize);

                case DBHelperEnums.DBDataType.dtMemo:
                    return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] memo", tblName, field.FieldTitle);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The callback runs before base.HandleException, so an exception thrown by a subscriber
        /// leaves this method before the base handling runs; the return value comes from the base
        /// handler.
        /// </summary>
        protected override bool HandleException(SystemException e, string func)
        {
            if (e is OleDbException)
            {
                if (SystemResourceExceeded != null)
                    SystemResourceExceeded((OleDbException)e);
            }

            return base.HandleException(e, func);
        }
    }


}
