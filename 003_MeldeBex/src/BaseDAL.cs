using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;

namespace MeldeBex
{
    public class BaseDAL
    {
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

}
