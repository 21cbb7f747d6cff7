/*
 * Supplies the MySQL pieces that DBHelperBase works with. Each getter returns a new MySqlConnector
 * object: a connection built from DBConnString, a command, a named parameter or a data adapter.
 * Nothing here keeps or disposes these objects, so each caller owns what it receives.
 */
using System;
using System.Data.Common;
using MySqlConnector;

namespace ClsLib.DBHelper
{
    public class MySqlHelper : DBHelperBase
    {
        public MySqlHelper()
            : base()
        {
        }

        public override DBHelperEnums.DBType getDBType()
        {
            return DBHelperEnums.DBType.DB_MYSQL;
        }
        public override DbConnection getDBConnection()
        {
            return new MySqlConnection(DBConnString);
        }
        public override DbCommand getDBCommand()
        {
            return new MySqlCommand();
        }
        public override DbParameter getDBParameter(string pName, object pValue)
        {
            return new MySqlParameter(pName, pValue);
        }
        public override DbDataAdapter getDBDataAdapter()
        {
            return new MySqlDataAdapter();
        }
    }
}
