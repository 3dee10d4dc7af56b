// Stand-in for SqlSugar's ISugarQueryable: SELECT built from lambdas, rows read into objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    /// <summary>
    /// SqlSugar's queryable offers many more calls, such as Select on one table, GroupBy, Take and
    /// Skip, which are absent here. Each call shown builds one MySQL SELECT from the shared builder
    /// state and runs it at once.
    /// </summary>
    public class SugarQueryable<T> : SugarBuilder
    {
        readonly string columns;

        internal SugarQueryable(SqlSugarClient db, string from, string columns)
        {
            Db = db;
            From = from;
            this.columns = columns;
        }

        internal SugarQueryable(SugarBuilder src, string columns)
        {
            Db = src.Db; From = src.From; Alias = src.Alias; Wheres = src.Wheres; Orders = src.Orders; Pars = src.Pars;
            this.columns = columns;
        }

        public SugarQueryable<T> Where(Expression<Func<T, bool>> expression) { AddWhere(expression); return this; }

        public SugarQueryable<T> WhereIF(bool isWhere, Expression<Func<T, bool>> expression) { if (isWhere) AddWhere(expression); return this; }

        public SugarQueryable<T> In(Expression<Func<T, object>> column, string[] values) { AddIn(column, values); return this; }

        public SugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc) { AddOrder(expression, type); return this; }

        string Text(string cols, string tail)
        {
            return "SELECT " + cols + " FROM " + From + WhereSql() + (Orders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", Orders)) + tail;
        }

        List<T> Query(string tail) { return Db.Run(Text(columns, tail), Pars, c => { using (var r = c.ExecuteReader()) return Mapper.Read<T>(r); }); }

        public List<T> ToList() { return Query(""); }

        public T First() { return Query(" LIMIT 1").FirstOrDefault(); }

        public T First(Expression<Func<T, bool>> expression) { return Where(expression).First(); }

        public bool Any() { return Db.Run(Text("1", " LIMIT 1"), Pars, c => { using (var r = c.ExecuteReader()) return r.Read(); }); }

        public int Count() { return Convert.ToInt32(Db.Run(Text("COUNT(*)", ""), Pars, c => c.ExecuteScalar())); }

        // By the entity's key attribute, or else the table's primary key in the database.
        public T InSingle(object pkValue)
        {
            var keys = Db.Keys(EntityInfo.Get(typeof(T)));
            if (keys.Count != 1) throw new Exception("Queryable.In(params object[] pkValues): Only one primary key");
            Wheres.Add(EntityInfo.Q(keys[0].Name) + " = " + Param(pkValue));
            return First();
        }

        // pageIndex starts at 1.
        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = Count();
            return Query(" LIMIT " + (Math.Max(pageIndex, 1) - 1) * pageSize + ", " + pageSize);
        }
    }

    // Two tables joined as `a` and `b`.
    public class SugarQueryable<T, T2> : SugarBuilder
    {
        internal SugarQueryable(SqlSugarClient db, Expression<Func<T, T2, bool>> join)
        {
            Db = db;
            Alias = new[] { "a", "b" };
            From = EntityInfo.Q(EntityInfo.Get(typeof(T)).Table) + " a JOIN " + EntityInfo.Q(EntityInfo.Get(typeof(T2)).Table) + " b ON " + Sql(join);
        }

        public SugarQueryable<T, T2> Where(Expression<Func<T, T2, bool>> expression) { AddWhere(expression); return this; }

        public SugarQueryable<T, T2> In(Expression<Func<T, object>> column, string[] values) { AddIn(column, values); return this; }

        public SugarQueryable<T, T2> OrderBy(Expression<Func<T, T2, object>> expression, OrderByType type = OrderByType.Asc) { AddOrder(expression, type); return this; }

        // new R { P = a.X, Q = b.Y, ... }: each value selected AS the member's name.
        public SugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, TResult>> expression)
        {
            // Only an object initializer of a named type is accepted. An anonymous type such as
            // new { a.Id } is a NewExpression and fails this cast, though SqlSugar accepts it.
            var cols = ((MemberInitExpression)expression.Body).Bindings.Cast<MemberAssignment>()
                .Select(m => Sql(expression, m.Expression) + " AS " + EntityInfo.Q(m.Member.Name));
            return new SugarQueryable<TResult>(this, string.Join(", ", cols));
        }
    }
}
