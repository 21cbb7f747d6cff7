/*
 * Holds one text advertisement: a title, a link and a colour code. Color is a bare int with no
 * range check, so codes outside 1 to 3 pass through.
 */
using System;

namespace MeldeBex
{
    /// <summary>
    /// 文字广告：颜色 1红 2蓝 3紫
    /// </summary>
    public class mod_adtext_item
    {
        private string _Title;
        private string _Link;
        private int _Color;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string Link
        {
            get { return _Link; }
            set { _Link = value; }
        }
        public int Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
    }
}
