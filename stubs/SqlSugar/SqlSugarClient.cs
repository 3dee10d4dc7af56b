// Stand-in for SqlSugar's SqlSugarClient and its Ado: one MySqlConnector connection, its transaction, raw SQL and stored procedures.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MySqlConnector;

namespace SqlSugar
{
    /// <summary>
    /// Only ConnectionString and IsAutoCloseConnection are read from the config. The database type
    /// is never consulted, so every client talks to MySQL through MySqlConnector, while SqlSugar
    /// picks its provider from ConnectionConfig.DbType. The client holds one connection, opened on
    /// first use, and at most one transaction at a time.
    /// </summary>
    public class SqlSugarClient
    {
        static readonly ConcurrentDictionary<string, List<string>> dbKeys = new ConcurrentDictionary<string, List<string>>();
        internal readonly ConnectionConfig config;
        MySqlConnection conn;
        internal MySqlTransaction Tran;

        public SqlSugarClient(ConnectionConfig config)
        {
            this.config = config;
            Ado = new SugarAdo(this);
        }

        public SugarAdo Ado { get; }

        public SugarQueryable<T> Queryable<T>() { var e = EntityInfo.Get(typeof(T)); return new SugarQueryable<T>(this, EntityInfo.Q(e.Table), e.ColumnList()); }

        public SugarQueryable<T, T2> Queryable<T, T2>(Expression<Func<T, T2, bool>> joinExpression) { return new SugarQueryable<T, T2>(this, joinExpression); }

        public SugarUpdateable<T> Updateable<T>() { return new SugarUpdateable<T>(this, null); }

        public SugarUpdateable<T> Updateable<T>(T entity) { return new SugarUpdateable<T>(this, new List<T> { entity }); }

        public SugarUpdateable<T> Updateable<T>(List<T> entities) { return new SugarUpdateable<T>(this, entities); }

        public SugarInsertable<T> Insertable<T>(T entity) { return new SugarInsertable<T>(this, new List<T> { entity }); }

        public SugarInsertable<T> Insertable<T>(List<T> entities) { return new SugarInsertable<T>(this, entities); }

        public SugarDeleteable<T> Deleteable<T>() { return new SugarDeleteable<T>(this); }

        public DbResult<bool> UseTran(Action action) { return Ado.UseTran(action); }

        // Runs one command on the client's connection (inside its transaction, if any); closes it afterwards when auto-closing.
        internal R Run<R>(string sql, List<MySqlParameter> pars, Func<MySqlCommand, R> exec, CommandType type = CommandType.Text)
        {
            if (conn == null) conn = new MySqlConnection(config.ConnectionString);
            if (conn.State != ConnectionState.Open) conn.Open();
            using (var cmd = new MySqlCommand(sql, conn, Tran) { CommandType = type })
            {
                try
                {
                    if (pars != null) cmd.Parameters.AddRange(pars.ToArray());
                    return exec(cmd);
                }
                finally
                {
                    cmd.Parameters.Clear();
                    if (Tran == null && config.IsAutoCloseConnection) conn.Close();
                }
            }
        }

        internal List<string> ReadStrings(string sql, string name)
        {
            return Run(sql, new List<MySqlParameter> { new MySqlParameter("@n", name) }, c =>
            {
                var list = new List<string>();
                using (var r = c.ExecuteReader()) while (r.Read()) list.Add(r.GetString(0));
                return list;
            });
        }

        // Key attributes, or else the table's primary key in the database.
        internal List<PropertyInfo> Keys(EntityInfo e)
        {
            if (e.Keys.Count > 0) return e.Keys;
            var names = dbKeys.GetOrAdd(config.ConnectionString + "|" + e.Table, k => ReadStrings(
                "SELECT COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @n AND CONSTRAINT_NAME = 'PRIMARY' ORDER BY ORDINAL_POSITION", e.Table));
            return names.Select(n => e.Columns.FirstOrDefault(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase))).Where(c => c != null).ToList();
        }

        internal void BeginTran()
        {
            if (conn == null) conn = new MySqlConnection(config.ConnectionString);
            if (conn.State != ConnectionState.Open) conn.Open();
            Tran = conn.BeginTransaction();
        }

        internal void EndTran(bool commit)
        {
            try
            {
                if (commit) Tran.Commit(); else Tran?.Rollback();
            }
            finally
            {
                Tran?.Dispose();
                Tran = null;
                if (config.IsAutoCloseConnection) conn?.Close();
            }
        }
    }

    public class SugarAdo
    {
        static readonly ConcurrentDictionary<string, List<string>> procs = new ConcurrentDictionary<string, List<string>>();
        readonly SqlSugarClient db;
        bool proc;

        internal SugarAdo(SqlSugarClient db) { this.db = db; }

        // The next call only runs its text as a stored procedure name.
        public SugarAdo UseStoredProcedure() { proc = true; return this; }

        public DataTable GetDataTable(string sql, object parameters) { return GetDataTable(sql, ToPars(parameters)); }

        // First result set.
        public DataTable GetDataTable(string sql, params SugarParameter[] parameters) { return Exec(sql, parameters, c => { using (var r = c.ExecuteReader()) return Mapper.ReadTable(r); }); }

        public int ExecuteCommand(string sql, object parameters) { return ExecuteCommand(sql, ToPars(parameters)); }

        public int ExecuteCommand(string sql, params SugarParameter[] parameters) { return Exec(sql, parameters, c => c.ExecuteNonQuery()); }

        public List<T> SqlQuery<T>(string sql, object parameters) { return SqlQuery<T>(sql, ToPars(parameters)); }

        public List<T> SqlQuery<T>(string sql, params SugarParameter[] parameters) { return Exec(sql, parameters, c => { using (var r = c.ExecuteReader()) return Mapper.Read<T>(r); }); }

        // Commits, or on any exception rolls back and reports it in the result instead of throwing.
        public DbResult<bool> UseTran(Action action)
        {
            var result = new DbResult<bool>();
            try
            {
                db.BeginTran();
                action();
                db.EndTran(true);
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
                try { if (db.Tran != null) db.EndTran(false); } catch (Exception) { }
            }
            return result;
        }

        static SugarParameter[] ToPars(object o)
        {
            return o?.GetType().GetProperties().Select(p => new SugarParameter(p.Name, p.GetValue(o))).ToArray();
        }

        static string Name(SugarParameter p) { return p.ParameterName.TrimStart('@', ':'); }

        // A procedure gets each declared parameter by name: a missing one as NULL, an undeclared one dropped.
        R Exec<R>(string sql, SugarParameter[] ps, Func<MySqlCommand, R> exec)
        {
            var isProc = proc;
            proc = false;
            if (!isProc) return db.Run(sql, ps?.Select(p => new MySqlParameter("@" + Name(p), p.Value ?? DBNull.Value)).ToList(), exec);
            // Each parameter's direction comes from the procedure's declared mode (IN, OUT or
            // INOUT); the direction set on a SugarParameter is never read. SqlSugar instead sends
            // the given parameters as they are, with their own directions, and does not look up
            // the declaration in information_schema.
            var declared = procs.GetOrAdd(db.config.ConnectionString + "|" + sql, k => db.ReadStrings(
                "SELECT CONCAT(PARAMETER_MODE, ' ', PARAMETER_NAME) FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", sql));
            var pars = new List<MySqlParameter>();
            foreach (var d in declared.Select(x => x.Split(' ')))
            {
                var given = ps?.FirstOrDefault(p => string.Equals(Name(p), d[1], StringComparison.OrdinalIgnoreCase));
                pars.Add(new MySqlParameter("@" + d[1], given?.Value ?? DBNull.Value)
                {
                    Direction = d[0] == "OUT" ? ParameterDirection.Output : d[0] == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input
                });
            }
            var result = db.Run(sql, pars, exec, CommandType.StoredProcedure);
            foreach (var p in ps ?? new SugarParameter[0])
            {
                var m = pars.FirstOrDefault(x => x.Direction != ParameterDirection.Input && string.Equals(x.ParameterName, "@" + Name(p), StringComparison.OrdinalIgnoreCase));
                if (m != null) p.Value = m.Value;
            }
            return result;
        }
    }
}
