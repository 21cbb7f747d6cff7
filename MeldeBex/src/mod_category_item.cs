/*
 * Entity for the category table keyed by c_id, with one property per column so BaseDAL and
 * LoadFromRow can map rows by property name. The parameterless and object constructors do nothing.
 * The int constructor loads the row with that c_id.
 */
using System;

namespace MeldeBex
{
    public class mod_category_item : BaseEntity
    {
        private int _c_id;
        private int _a_id;
        private string _c_title;
        private string _c_url;
        private int _c_count;
        private DateTime _c_date;
        private string _c_cover;
        private string _c_path;
        private int _c_deleted;
        /// <summary>
        /// c_id is the key: addOne leaves it out and modOne uses it in the WHERE clause.
        /// </summary>
        public int c_id
        {
            get { return _c_id; }
            set { _c_id = value; }
        }
        public int a_id
        {
            get { return _a_id; }
            set { _a_id = value; }
        }
        public string c_title
        {
            get { return _c_title; }
            set { _c_title = value; }
        }
        public string c_url
        {
            get { return _c_url; }
            set { _c_url = value; }
        }
        public int c_count
        {
            get { return _c_count; }
            set { _c_count = value; }
        }
        /// <summary>
        /// Stays DateTime.MinValue when the loaded row has NULL here, because LoadFromRow skips
        /// NULLs.
        /// </summary>
        public DateTime c_date
        {
            get { return _c_date; }
            set { _c_date = value; }
        }
        public string c_cover
        {
            get { return _c_cover; }
            set { _c_cover = value; }
        }
        public string c_path
        {
            get { return _c_path; }
            set { _c_path = value; }
        }
        public int c_deleted
        {
            get { return _c_deleted; }
            set { _c_deleted = value; }
        }
        /// <summary>
        /// Read-only, so ColumnProperties does not treat it as a column.
        /// </summary>
        public override string Schema_TableName
        {
            get
            {
                return "category";
            }
        }
        public override string Schema_KeyField
        {
            get
            {
                return "c_id";
            }
        }

        public mod_category_item() { }
        public mod_category_item(object nop) : base(nop) { }
        /// <summary>
        /// Queries the database during construction; if no row has this id, the object keeps
        /// default values, including c_id 0.
        /// </summary>
        public mod_category_item(int id) : base(id) { }
    }
}
