/*
 * Maps one row of the album table onto BaseEntity. Its Schema_TableName and Schema_KeyField
 * overrides name the table and its a_id key for the generic BaseDAL queries. The tests fill a_path
 * with Utils.CorrectPath of the title and a_type with the AblumType member name.
 */
using System;

namespace MeldeBex
{
    public class mod_album_item : BaseEntity
    {
        private int _a_id;
        private string _a_title;
        private string _a_url;
        private string _a_type;
        private string _a_path;
        public int a_id
        {
            get { return _a_id; }
            set { _a_id = value; }
        }
        public string a_title
        {
            get { return _a_title; }
            set { _a_title = value; }
        }
        public string a_url
        {
            get { return _a_url; }
            set { _a_url = value; }
        }
        public string a_type
        {
            get { return _a_type; }
            set { _a_type = value; }
        }
        public string a_path
        {
            get { return _a_path; }
            set { _a_path = value; }
        }
        public override string Schema_TableName
        {
            get
            {
                return "album";
            }
        }
        public override string Schema_KeyField
        {
            get
            {
                return "a_id";
            }
        }

        public mod_album_item() { }
        public mod_album_item(object nop) : base(nop) { }
        /// <summary>
        /// Passes the key to BaseEntity. The tests show that this loads the stored row, by reading
        /// back a_title after addOne.
        /// </summary>
        public mod_album_item(int id) : base(id) { }
    }
}
