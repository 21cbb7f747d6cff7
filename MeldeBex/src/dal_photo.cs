/*
 * Adds photo-table work beyond the generic BaseDAL calls. It removes a category's or an album's
 * photos together with their downloaded files, counts downloaded photos per category, and checks
 * whether a picture address is already stored. Each query goes through DataProvider.DBConn with
 * the id or address passed as a parameter.
 */
using System.Collections;
using System.Data;
using ClsLib.Utility;

namespace MeldeBex
{
    public class dal_photo : BaseDAL<mod_photo_item>
    {
        public static void clearPhotoByAlbum(int aid)
        {
            clearPhoto("a_id", aid);
        }

        public static void clearPhotoByCategory(int cid)
        {
            clearPhoto("c_id", cid);
        }

        /// <summary>
        /// 删除已下载的图片文件和记录
        /// </summary>
        private static void clearPhoto(string field, int id)
        {
            // Only the column name is formatted into the SQL, and the two callers above pass it as
            // the fixed a_id or c_id. The SELECT and the DELETE share this tail, so they cover the
            // same rows.
            string where = string.Format(" FROM [photo] WHERE {0}=@id", field);
            string[] pNames = new string[] { "@id" };
            object[] pValues = new object[] { id };
            DataTable dt = DataProvider.DBConn.cmdExecuteDataTable("SELECT p_filename" + where, pNames, pValues);
            // A null table is treated as no rows, and the DELETE still runs.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    SystemUtility.SafeDeleteFile(SystemUtility.ObjToStr(dr[0]));
            }
            DataProvider.DBConn.cmdExecuteNonQuery("DELETE" + where, pNames, pValues);
        }

        /// <summary>
        /// 相册各分类已下载的图片数：c_id -> 数量
        /// </summary>
        public static Hashtable getCountByCategory(int aid)
        {
            Hashtable hs = new Hashtable();
            DataTable dt = DataProvider.DBConn.cmdExecuteDataTable("SELECT c_id, COUNT(*) FROM [photo] WHERE a_id=@aid GROUP BY c_id",
                new string[] { "@aid" }, new object[] { aid });
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    hs[SystemUtility.ObjToInt(dr[0])] = SystemUtility.ObjToInt(dr[1]);
            }
            return hs;
        }

        public static bool hasPhoto(mod_photo_item photo)
        {
            // Matches on the picture address alone, across all albums and categories. A picture
            // already stored under another album therefore still counts as present.
            return DataProvider.DBConn.cmdExecuteCountQuery("SELECT COUNT(*) FROM [photo] WHERE p_photo=@photo",
                new string[] { "@photo" }, new object[] { photo.p_photo }) > 0;
        }
    }
}
