// Stand-in for SqlSugar's IUpdateable, IInsertable and IDeleteable: UPDATE, INSERT and DELETE built from entities and lambdas.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MySqlConnector;

namespace SqlSugar
{
    public class SugarUpdateable<T> : SugarBuilder
    {
        readonly List<T> items;
        readonly List<string> sets = new List<string>();
        List<string> updateColumns, whereColumns;

        internal SugarUpdateable(SqlSugarClient db, List<T> items)
        {
            Db = db;
            From = EntityInfo.Q(EntityInfo.Get(typeof(T)).Table);
            this.items = items;
        }

        // a => new T { X = value, Y = a.Y + n }
        public SugarUpdateable<T> SetColumns(Expression<Func<T, T>> columns)
        {
            foreach (MemberAssignment m in ((MemberInitExpression)columns.Body).Bindings)
                sets.Add(EntityInfo.Q(m.Member.Name) + " = " + Sql(columns, m.Expression));
            return this;
        }

        // a => a.X == value: here == assigns.
        public SugarUpdateable<T> SetColumns(Expression<Func<T, bool>> columns)
        {
            var x = (BinaryExpression)columns.Body;
            sets.Add(EntityInfo.Q(((MemberExpression)SqlExpr.Unwrap(x.Left)).Member.Name) + " = " + Sql(columns, x.Right));
            return this;
        }

        public SugarUpdateable<T> Where(Expression<Func<T, bool>> expression) { AddWhere(expression); return this; }

        public SugarUpdateable<T> UpdateColumns(Expression<Func<T, object>> columns) { updateColumns = Names(columns); return this; }

        public SugarUpdateable<T> WhereColumns(Expression<Func<T, object>> columns) { whereColumns = Names(columns); return this; }

        // Rows matched. Entities: one UPDATE each, all (or the UpdateColumns) columns, WHERE key (or WhereColumns).
        public int ExecuteCommand()
        {
            if (items == null) return Db.Run("UPDATE " + From + " SET " + string.Join(", ", sets) + WhereSql(), Pars, c => c.ExecuteNonQuery());
            var e = EntityInfo.Get(typeof(T));
            var keys = whereColumns != null ? e.Columns.Where(c => whereColumns.Contains(c.Name)).ToList() : Db.Keys(e);
            if (keys.Count == 0) throw new Exception("You cannot have no primary key and no conditions");
            var cols = e.Columns.Where(c => updateColumns != null ? updateColumns.Contains(c.Name) : !keys.Contains(c)).ToList();
            int n = 0;
            foreach (var it in items)
            {
                Pars = new List<MySqlParameter>();
                var sql = "UPDATE " + From + " SET " + string.Join(", ", cols.Select(c => EntityInfo.Q(c.Name) + " = " + Param(c.GetValue(it))))
                    + " WHERE " + string.Join(" AND ", keys.Select(c => EntityInfo.Q(c.Name) + " = " + Param(c.GetValue(it))));
                n += Db.Run(sql, Pars, c => c.ExecuteNonQuery());
            }
            return n;
        }

        public bool ExecuteCommandHasChange() { return ExecuteCommand() > 0; }
    }

    public class SugarInsertable<T> : SugarBuilder
    {
        readonly List<T> items;

        internal SugarInsertable(SqlSugarClient db, List<T> items) { Db = db; this.items = items; }

        // Rows inserted, 500 to a statement; an empty list inserts nothing and gives 0.
        public int ExecuteCommand()
        {
            var e = EntityInfo.Get(typeof(T));
            var rows = items.Where(x => x != null).ToList();
            int n = 0;
            for (int i = 0; i < rows.Count; i += 500)
            {
                Pars = new List<MySqlParameter>();
                var values = rows.Skip(i).Take(500).Select(it => "(" + string.Join(",", e.Columns.Select(c => Param(c.GetValue(it)))) + ")").ToList();
                n += Db.Run("INSERT INTO " + EntityInfo.Q(e.Table) + " (" + e.ColumnList() + ") VALUES " + string.Join(",", values), Pars, c => c.ExecuteNonQuery());
            }
            return n;
        }
    }

    public class SugarDeleteable<T> : SugarBuilder
    {
        internal SugarDeleteable(SqlSugarClient db) { Db = db; From = EntityInfo.Q(EntityInfo.Get(typeof(T)).Table); }

        public SugarDeleteable<T> Where(Expression<Func<T, bool>> expression) { AddWhere(expression); return this; }

        public int ExecuteCommand() { return Db.Run("DELETE FROM " + From + WhereSql(), Pars, c => c.ExecuteNonQuery()); }
    }
}
