/*
 * Base class of every data-access class here. Each instance builds its own SqlSugarClient from the
 * static ModelDataParameter settings, choosing SQL Server or Oracle, and closes the connection
 * after each operation.
 */
using System.Data;
using System.Web;
using ZalleTorModel;
using SqlSugar;

namespace TelriNix
{
    public class SqlSugarHelper
    {
        public SqlSugarClient Db;

        public SqlSugarHelper()
        {
            // Any DataBaseType other than these two leaves Db null, so subclass queries throw and
            // their catch blocks return failures.
            if (ModelDataParameter.DataBaseType == "SqlData")
            {
                Db = new SqlSugarClient(new ConnectionConfig
                    {
                        ConnectionString = ModelDataParameter.SqlConnectString,
                        DbType = SqlSugar.DbType.SqlServer,
                        IsAutoCloseConnection = true
                    }
                );
            }
            else if (ModelDataParameter.DataBaseType == "OracleData")
            {
                Db = new SqlSugarClient(new ConnectionConfig
                    {
                        ConnectionString = ModelDataParameter.SqlConnectString,
                        DbType = SqlSugar.DbType.Oracle,
                        IsAutoCloseConnection = true
                    }
                );
            }
        }
    }
}
