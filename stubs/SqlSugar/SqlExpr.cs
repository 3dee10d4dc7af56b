// Stand-in for SqlSugar's lambda-to-SQL translation: columns from lambda parameters, every other value as a parameter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MySqlConnector;

namespace SqlSugar
{
    // What every builder shares: the client, the FROM text, WHERE parts, ORDER BY parts and the parameters.
    public abstract class SugarBuilder
    {
        /// <summary>
        /// Lambdas become SQL only for members of the lambda parameters, AND/OR, comparisons,
        /// arithmetic, SqlFunc.Between, Trim and Contains. On a column, a negation such as !x.Flag,
        /// StartsWith, SqlFunc.IsNullOrEmpty and other calls that SqlSugar translates throw
        /// NotSupportedException here.
        /// </summary>
        internal SqlSugarClient Db;
        internal string From;
        internal string[] Alias;
        internal List<string> Wheres = new List<string>();
        internal List<string> Orders = new List<string>();
        internal List<MySqlParameter> Pars = new List<MySqlParameter>();

        internal string Param(object v)
        {
            var n = "@p" + Pars.Count;
            Pars.Add(new MySqlParameter(n, v ?? DBNull.Value));
            return n;
        }

        internal string Sql(LambdaExpression e, Expression body = null) { return new SqlExpr(this, e).Visit(body ?? e.Body); }

        internal void AddWhere(LambdaExpression e) { Wheres.Add(Sql(e)); }

        internal void AddIn(LambdaExpression col, string[] values)
        {
            Wheres.Add(values.Length == 0 ? "1=0" : Sql(col) + " IN (" + string.Join(",", values.Select(Param)) + ")");
        }

        internal void AddOrder(LambdaExpression e, OrderByType type) { Orders.Add(Sql(e) + (type == OrderByType.Desc ? " DESC" : " ASC")); }

        internal string WhereSql() { return Wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", Wheres); }

        // Member names of `a => a.X` or `a => new { a.X, a.Y }`.
        internal static List<string> Names(LambdaExpression e)
        {
            var args = e.Body is NewExpression n ? n.Arguments : (IEnumerable<Expression>)new[] { e.Body };
            return args.Select(a => ((MemberExpression)SqlExpr.Unwrap(a)).Member.Name).ToList();
        }
    }

    internal class SqlExpr
    {
        readonly SugarBuilder b;
        readonly Dictionary<ParameterExpression, string> alias = new Dictionary<ParameterExpression, string>();

        public SqlExpr(SugarBuilder builder, LambdaExpression e)
        {
            b = builder;
            for (int i = 0; i < e.Parameters.Count; i++) alias[e.Parameters[i]] = builder.Alias?[i];
        }

        public static Expression Unwrap(Expression e)
        {
            while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked) e = ((UnaryExpression)e).Operand;
            return e;
        }

        public string Visit(Expression e)
        {
            e = Unwrap(e);
            if (!HasParam(e)) return b.Param(Eval(e));
            if (e is MemberExpression m && m.Expression is ParameterExpression p)
                return (alias[p] == null ? "" : alias[p] + ".") + EntityInfo.Q(m.Member.Name);
            if (e is BinaryExpression x)
            {
                if (x.NodeType == ExpressionType.AndAlso || x.NodeType == ExpressionType.OrElse)
                    return "(" + Visit(x.Left) + (x.NodeType == ExpressionType.AndAlso ? " AND " : " OR ") + Visit(x.Right) + ")";
                if ((x.NodeType == ExpressionType.Equal || x.NodeType == ExpressionType.NotEqual) && !HasParam(x.Right) && Eval(x.Right) == null)
                    return Visit(x.Left) + (x.NodeType == ExpressionType.Equal ? " IS NULL" : " IS NOT NULL");
                return "(" + Visit(x.Left) + " " + Op(x.NodeType) + " " + Visit(x.Right) + ")";
            }
            if (e is MethodCallExpression c)
            {
                if (c.Method.DeclaringType == typeof(SqlFunc) && c.Method.Name == "Between")
                    return "(" + Visit(c.Arguments[0]) + " BETWEEN " + Visit(c.Arguments[1]) + " AND " + Visit(c.Arguments[2]) + ")";
                if (c.Method.Name == "Trim" && c.Arguments.Count == 0)
                    return "TRIM(" + Visit(c.Object) + ")";
                if (c.Method.Name == "Contains" && c.Object?.Type == typeof(string))
                    return Visit(c.Object) + " LIKE CONCAT('%'," + Visit(c.Arguments[0]) + ",'%')";
                if (c.Method.Name == "Contains")
                {
                    var list = c.Object ?? c.Arguments[0];
                    var vals = ((IEnumerable)Eval(list)).Cast<object>().ToList();
                    return vals.Count == 0 ? "1=0" : Visit(c.Arguments[c.Arguments.Count - 1]) + " IN (" + string.Join(",", vals.Select(b.Param)) + ")";
                }
            }
            throw new NotSupportedException("SqlSugar stand-in: " + e);
        }

        static string Op(ExpressionType t)
        {
            switch (t)
            {
                case ExpressionType.Equal: return "=";
                case ExpressionType.NotEqual: return "<>";
                case ExpressionType.LessThan: return "<";
                case ExpressionType.LessThanOrEqual: return "<=";
                case ExpressionType.GreaterThan: return ">";
                case ExpressionType.GreaterThanOrEqual: return ">=";
                case ExpressionType.Add: return "+";
                case ExpressionType.Subtract: return "-";
                case ExpressionType.Multiply: return "*";
                case ExpressionType.Divide: return "/";
            }
            throw new NotSupportedException("SqlSugar stand-in: " + t);
        }

        static object Eval(Expression e)
        {
            if (e is ConstantExpression k) return k.Value;
            if (e is MemberExpression m)
            {
                var o = m.Expression == null ? null : Eval(m.Expression);
                return m.Member is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m.Member).GetValue(o);
            }
            return Expression.Lambda(e).Compile().DynamicInvoke();
        }

        class Finder : ExpressionVisitor
        {
            public bool Found;
            protected override Expression VisitParameter(ParameterExpression node) { Found = true; return node; }
        }

        static bool HasParam(Expression e)
        {
            var f = new Finder();
            f.Visit(e);
            return f.Found;
        }
    }
}
