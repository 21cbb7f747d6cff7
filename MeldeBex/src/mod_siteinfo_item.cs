/*
 * Carries an album site's title and main address as returned by Helper_Yupoo.getAlbumInfo. Both
 * start as empty strings, not null.
 */
using System;

namespace MeldeBex
{
    /// <summary>
    /// 相册站点信息：标题和主地址
    /// </summary>
    public class mod_siteinfo_item
    {
        private string _Title = string.Empty;
        private string _MainUrl = string.Empty;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string MainUrl
        {
            get { return _MainUrl; }
            set { _MainUrl = value; }
        }
    }
}
