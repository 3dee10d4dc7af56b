// Stand-in for SqlSugar's small public types: connection settings, SqlFunc, parameters and transaction results.
using System;
using System.Data;

namespace SqlSugar
{
    // Ignored: every client talks to MariaDB through MySqlConnector.
    public enum DbType { SqlServer, Oracle }

    public enum OrderByType { Asc, Desc }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
    }

    public static class SqlFunc
    {
        // Only meaningful inside a lambda given to Where; translated to BETWEEN.
        public static bool Between(object value, object start, object end) { throw new NotSupportedException("SqlFunc.Between"); }
    }

    public class SugarParameter
    {
        public SugarParameter(string name, object value) { ParameterName = name; Value = value; }
        internal string ParameterName { get; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsRefCursor { get; set; }
    }

    public class DbResult<T>
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
