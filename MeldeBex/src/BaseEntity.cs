/*
 * Base for entity classes. Subclasses override the table and key names, and the int constructor
 * loads one row by key through DataProvider.DBConn. Columns map by name: ColumnProperties picks
 * the writable properties without BaseEntityIgnore, and both LoadFromRow and BaseDAL<T> use that
 * same list.
 */
using System;
using System.Data;
using System.Reflection;

namespace MeldeBex
{
    /// <summary>
    /// 实体基类：表名、主键名，按主键读取一条记录
    /// </summary>
    public class BaseEntity
    {
        public virtual string Schema_TableName
        {
            get { return string.Empty; }
        }
        public virtual string Schema_KeyField
        {
            get { return string.Empty; }
        }

        public BaseEntity() { }
        public BaseEntity(object nop) { }
        /// <summary>
        /// The virtual name overrides of the subclass already apply here, before the subclass
        /// constructor body runs. When no row matches, every property keeps its default.
        /// </summary>
        public BaseEntity(int id)
        {
            DataTable dt = DataProvider.DBConn.cmdExecuteDataTable(
                string.Format("SELECT * FROM [{0}] WHERE [{1}]=@id", Schema_TableName, Schema_KeyField),
                new string[] { "@id" }, new object[] { id });
            if (dt != null && dt.Rows.Count > 0)
                LoadFromRow(dt.Rows[0]);
        }

        /// <summary>
        /// 字段按名称赋给同名属性，忽略[BaseEntityIgnore]
        /// </summary>
        /// <param name="dr"></param>
        public void LoadFromRow(DataRow dr)
        {
            foreach (PropertyInfo pi in ColumnProperties(GetType()))
            {
                // Columns absent from the row and NULL values are skipped, so those properties
                // keep their current values.
                if (!dr.Table.Columns.Contains(pi.Name) || dr.IsNull(pi.Name))
                    continue;
                // Convert.ChangeType converts the column value to the property type, for example a
                // long 5 into an int property, and it throws if the value cannot be converted.
                pi.SetValue(this, Convert.ChangeType(dr[pi.Name], pi.PropertyType), null);
            }
        }

        /// <summary>
        /// 对应数据表字段的属性
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static PropertyInfo[] ColumnProperties(Type t)
        {
            return Array.FindAll(t.GetProperties(), delegate(PropertyInfo pi)
            {
                // CanWrite excludes read-only properties such as Schema_TableName and
                // Schema_KeyField.
                return pi.CanWrite && !Attribute.IsDefined(pi, typeof(BaseEntityIgnoreAttribute));
            });
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BaseEntityIgnoreAttribute : System.Attribute
    {
        public BaseEntityIgnoreAttribute() { }
    }

    /// <summary>
    /// ColumnProperties does not check this attribute; only BaseEntityIgnore affects column
    /// mapping.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BaseEntityXmlIgnoreAttribute : System.Attribute
    {
        public BaseEntityXmlIgnoreAttribute() { }
    }
}
