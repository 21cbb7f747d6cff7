/*
 * Answers whether an album with this address is already stored, by counting the album rows whose
 * a_url equals it.
 */
namespace MeldeBex
{
    public class dal_album : BaseDAL<mod_album_item>
    {
        public static bool hasAlbum(string url)
        {
            return DataProvider.DBConn.cmdExecuteCountQuery("SELECT COUNT(*) FROM [album] WHERE a_url=@url",
                new string[] { "@url" }, new object[] { url }) > 0;
        }
    }
}
