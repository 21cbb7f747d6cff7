/*
 * Holds one picture advertisement: the picture address, the link it leads to, and its width and
 * height. It is a plain holder with no checks, so sizes start at 0 and strings at null.
 */
using System;

namespace MeldeBex
{
    /// <summary>
    /// 图片广告：图片地址、链接和尺寸
    /// </summary>
    public class mod_adpic_item
    {
        private string _Image;
        private string _Link;
        private int _Width;
        private int _Height;
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }
        public string Link
        {
            get { return _Link; }
            set { _Link = value; }
        }
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
    }
}
