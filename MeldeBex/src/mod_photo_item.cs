/*
 * Maps one row of the photo table onto BaseEntity, keyed by p_id, for BaseDAL and the download
 * task. p_photo is the picture address that hasPhoto matches on, and p_filename the local file
 * path. For a category task, mod_task_item prefixes p_filename with the image folder before
 * downloading to it. c_title is filled only in memory, from the category, for progress text.
 */
using System;

namespace MeldeBex
{
    public class mod_photo_item : BaseEntity
    {
        private int _p_id;
        private int _a_id;
        private int _c_id;
        private string _c_title;
        private string _p_title;
        private string _p_url;
        private string _p_photo;
        private string _p_desc;
        private DateTime _p_date;
        private string _p_filename;
        public int p_id
        {
            get { return _p_id; }
            set { _p_id = value; }
        }
        public int a_id
        {
            get { return _a_id; }
            set { _a_id = value; }
        }
        public int c_id
        {
            get { return _c_id; }
            set { _c_id = value; }
        }
        /// <summary>
        /// This is the only property here carrying BaseEntityIgnore. mod_task_item sets it from the
        /// category and shows it in the progress message.
        /// </summary>
        [BaseEntityIgnore]
        public string c_title
        {
            get { return _c_title; }
            set { _c_title = value; }
        }
        public string p_title
        {
            get { return _p_title; }
            set { _p_title = value; }
        }
        public string p_url
        {
            get { return _p_url; }
            set { _p_url = value; }
        }
        public string p_photo
        {
            get { return _p_photo; }
            set { _p_photo = value; }
        }
        public string p_desc
        {
            get { return _p_desc; }
            set { _p_desc = value; }
        }
        public DateTime p_date
        {
            get { return _p_date; }
            set { _p_date = value; }
        }
        public string p_filename
        {
            get { return _p_filename; }
            set { _p_filename = value; }
        }
        public override string Schema_TableName
        {
            get
            {
                return "photo";
            }
        }
        public override string Schema_KeyField
        {
            get
            {
                return "p_id";
            }
        }

        public mod_photo_item() { }
        public mod_photo_item(object nop) : base(nop) { }
        /// <summary>
        /// Passes the key to BaseEntity, the same way mod_album_item does for a_id.
        /// </summary>
        public mod_photo_item(int id) : base(id) { }
    }
}
