/*
 * Converts raw database field values into typed results, falling back to a default supplied by the
 * caller. Each getFieldValue overload first calls isFieldNull and returns the default on null or
 * DBNull. The int, double and DateTime overloads also return the default when conversion throws.
 */
using System;
namespace ClsLib.DBHelper
{
    public class DBDataRetriever
    {
        public static bool isFieldNull(object v)
        {
            // Readers and DataTables report a SQL NULL as DBNull, not as a C# null, so both must
            // be checked.
            return (v == null || v is DBNull);
        }
        public static int getFieldValue(object v, int def)
        {
            if (isFieldNull(v))
                return def;
            else
            {
                try
                {
                    // For example, "42" gives 42 and "abc" throws, which yields def.
                    return Convert.ToInt32(v);
                }
                catch
                {
                    return def;
                }
            }
        }
        public static double getFieldValue(object v, double def)
        {
            if (isFieldNull(v))
                return def;
            else
            {
                try
                {
                    return Convert.ToDouble(v);
                }
                catch
                {
                    return def;
                }
            }
        }
        public static string getFieldValue(object v, string def)
        {
            // Unlike the other overloads, there is no try block here.
            if (isFieldNull(v))
                return def;
            else
                return Convert.ToString(v);
        }
        public static DateTime getFieldValue(object v, DateTime def)
        {
            if (isFieldNull(v))
                return def;
            else
            {
                try
                {
                    return Convert.ToDateTime(v);
                }
                catch
                {
                    return def;
                }
            }
        }
    }
}
