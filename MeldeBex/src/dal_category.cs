/*
 * Adds a delete of all category rows for one a_id to the generic category data access.
 */
using System.Data.Common;
namespace MeldeBex
{
    public class dal_category : BaseDAL<mod_category_item>
    {
        public static void clearCategory(int aid)
        {
            DataProvider.DBConn.cmdExecuteNonQuery("DELETE FROM [category] WHERE a_id=" + aid);
        }
    }
}
