/*
 * Calls the shared utility and database libraries directly: encoding file names, fetching one page
 * both plain and compressed, and running counts through the provider from the factory. The page
 * test needs network access, and the count test needs a reachable database.
 */
using System;
using System.Text;
using ClsLib.DBHelper;
using ClsLib.Utility;
using Xunit;

namespace MeldeBex.Tests
{
    /// The two libraries as the program uses them.
    public class LibraryTests
    {
        [Fact]
        public void FileNamesWithWideCharactersAreEncoded()
        {
            // A name with non-ASCII characters is expected as the Base64 of its UTF-8 bytes with
            // each '/' swapped for '-'; a plain ASCII name comes back unchanged.
            string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes("相册?.jpg")).Replace("/", "-");
            Assert.Equal(encoded, WebSiteUtility.EncodeFileName("相册?.jpg"));
            Assert.Equal("photo.jpg", WebSiteUtility.EncodeFileName("photo.jpg"));
        }

        [Fact]
        public void APageFetchedZippedReadsAsThePlainOne()
        {
            string page, zipped;
            Assert.True(WebSiteUtility.URL_get("http://www.yupoo.com/photos/bob/", out page));
            Assert.True(WebSiteUtility.URL_get("http://www.yupoo.com/photos/bob/", true, out zipped));
            Assert.Contains("鲍勃鞋业", zipped);
            Assert.Equal(page, zipped);
        }

        [Fact]
        public void FactoryGivesTheMySqlProviderWhoseCountsReadTheirValue()
        {
            Assert.IsType<MySqlHelper>(DataProvider.DBConn);
            Assert.Equal(0, DataProvider.DBConn.cmdExecuteCountQuery("SELECT COUNT(*) FROM [album] WHERE a_id=-1"));
            // A failing query is expected to give -1 instead of throwing, so an empty result (0)
            // can be told apart from an error.
            Assert.Equal(-1, DataProvider.DBConn.cmdExecuteCountQuery("SELECT COUNT(*) FROM [no_such_table]"));
        }
    }
}
