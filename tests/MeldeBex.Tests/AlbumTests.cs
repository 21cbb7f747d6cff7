using System.Collections.Generic;
using MeldeBex;
using Xunit;

namespace MeldeBex.Tests
{
    public class AlbumTests
    {
        [Fact]
        public void AlbumInfoIsReadFromTheSite()
        {
            mod_siteinfo_item info = new Helper_Yupoo("http://alice.v.yupoo.com/").getAlbumInfo("http://alice.v.yupoo.com/");
            Assert.Equal("爱丽丝女装", info.Title);
            Assert.Equal("http://v.yupoo.com/photos/alice/albums/", info.MainUrl);
        }

        [Fact]
        public void AlbumIsAddedListedAndDeleted()
        {
            mod_album_item one = new mod_album_item();
            one.a_title = "测试相册";
            one.a_url = "http://v.yupoo.com/photos/test/albums/";
            one.a_path = "测试相册";
            one.a_id = BaseDAL<mod_album_item>.addOne(one);
            Assert.True(one.a_id > 0);
            Assert.True(dal_album.hasAlbum(one.a_url));
            Assert.Contains(BaseDAL<mod_album_item>.getAllList(), a => a.a_id == one.a_id && a.a_title == "测试相册");
            BaseDAL<mod_album_item>.delOne(one.a_id);
            Assert.False(dal_album.hasAlbum(one.a_url));
        }
    }
}
