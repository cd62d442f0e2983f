/*
 * Enumerates four database kinds, each with an explicit integer value from 0 to 3.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using MySql.Data.MySqlClient;


namespace Rallelix.Framework.Library
{
    public enum DBKind
    {
        MSSQL = 0,
        OleDB = 1,
        Oracle = 2,
        MySQL = 3
    }
}
