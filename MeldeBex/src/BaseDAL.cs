/*
 * Builds SQL for one entity type from its table name, its key name and the writable, non-ignored
 * properties of T, then runs it through DataProvider.DBConn. Reads turn each returned DataRow into
 * a new T via LoadFromRow. Inserts and updates bind each property value to a parameter named "@"
 * plus the property name. A separate non-generic helper joins the distinct first-column strings of
 * a reader. Every method is static, and all of them share one cached T instance that is read only
 * for the schema names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Reflection;

namespace MeldeBex
{
    public class BaseDAL
    {
        /// <summary>
        /// Reads every row and keeps the first column as text, with NULL becoming the empty string.
        /// Repeats are dropped in first-seen order and the reader is closed, so values a, b, a give
        /// "a,b". A null reader yields the empty string.
        /// </summary>
        public static string SelectStringsFromRecords(DbDataReader dr)
        {
            List<string> list = new List<string>();
            if (dr != null)
            {
                while (dr.Read())
                {
                    string p = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                    if (list.IndexOf(p) < 0) list.Add(p);
                }
                dr.Close();
            }
            return string.Join(",", list.ToArray());
        }
    }

    /// <summary>
    /// 实体的增删改查，字段与T的属性同名
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BaseDAL<T> where T : BaseEntity, new()
    {
        /// <summary>
        /// Created once per closed generic type and read only for its table and key names.
        /// </summary>
        private static T Schema = new T();

        public static List<T> getAllList()
        {
            return getAllList(string.Empty, string.Empty);
        }

        /// <summary>
        /// where and order are appended verbatim after WHERE and ORDER BY, and string.Empty leaves
        /// a clause out. For mod_category_item, ("c_deleted=0", "c_date") gives SELECT * FROM
        /// [category] WHERE c_deleted=0 ORDER BY c_date.
        /// </summary>
        public static List<T> getAllList(string where, string order)
        {
            string sql = string.Format("SELECT * FROM [{0}]", Schema.Schema_TableName);
            if (where != string.Empty)
                sql += " WHERE " + where;
            if (order != string.Empty)
                sql += " ORDER BY " + order;

            List<T> list = new List<T>();
            DataTable dt = DataProvider.DBConn.cmdExecuteDataTable(sql);
            // A null table is treated as no rows, so the caller gets an empty list.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    T one = new T();
                    one.LoadFromRow(dr);
                    list.Add(one);
                }
            }
            return list;
        }

        /// <summary>
        /// 增加一条记录，返回新的主键
        /// </summary>
        /// <param name="one"></param>
        /// <returns></returns>
        public static int addOne(T one)
        {
            // The key property is skipped so the database supplies it. Columns, parameter names
            // and values are added in the same order, so they line up by position.
            List<string> fields = new List<string>(), names = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo pi in BaseEntity.ColumnProperties(typeof(T)))
            {
                if (pi.Name == Schema.Schema_KeyField)
                    continue;
                fields.Add("[" + pi.Name + "]");
                names.Add("@" + pi.Name);
                values.Add(pi.GetValue(one, null));
            }
            string sql = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", Schema.Schema_TableName,
                string.Join(",", fields.ToArray()), string.Join(",", names.ToArray()));
            if (DataProvider.DBConn.cmdExecuteNonQuery(sql, names.ToArray(), values.ToArray()) <= 0)
                return 0;
            // A failed insert (no rows affected) has already returned 0. Otherwise the new key is
            // taken as the largest key in the table, with 0 if the scalar cannot be converted.
            return ClsLib.Utility.SystemUtility.ObjToInt(DataProvider.DBConn.cmdExecuteScalar(
                string.Format("SELECT MAX([{0}]) FROM [{1}]", Schema.Schema_KeyField, Schema.Schema_TableName)), 0);
        }

        public static int modOne(T one)
        {
            List<string> sets = new List<string>(), names = new List<string>();
            List<object> values = new List<object>();
            // Every column, the key included, is bound as a parameter, but only non-key columns go
            // into SET; the key parameter feeds the WHERE clause.
            foreach (PropertyInfo pi in BaseEntity.ColumnProperties(typeof(T)))
            {
                if (pi.Name != Schema.Schema_KeyField)
                    sets.Add(string.Format("[{0}]=@{0}", pi.Name));
                names.Add("@" + pi.Name);
                values.Add(pi.GetValue(one, null));
            }
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}]=@{2}", Schema.Schema_TableName,
                string.Join(",", sets.ToArray()), Schema.Schema_KeyField);
            // Returns the affected row count, which is 0 when no row has the entity's key.
            return DataProvider.DBConn.cmdExecuteNonQuery(sql, names.ToArray(), values.ToArray());
        }

        public static int delOne(int id)
        {
            // Deletes by key and returns the affected row count.
            return DataProvider.DBConn.cmdExecuteNonQuery(
                string.Format("DELETE FROM [{0}] WHERE [{1}]=@id", Schema.Schema_TableName, Schema.Schema_KeyField),
                new string[] { "@id" }, new object[] { id });
        }
    }
}
