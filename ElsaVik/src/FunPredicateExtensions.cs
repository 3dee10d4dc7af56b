/*
 * Builds LINQ filter expressions at run time by joining two Expression<Func<T,bool>> predicates
 * into one. True and False are neutral starting points: start from True and chain And or AndAlso,
 * or start from False and chain Or or OrElse, and the seed never changes the result. Each
 * combinator keeps expr1's parameter and wraps expr2 in an invocation over that parameter. The
 * result is therefore one single-parameter lambda, ready for Where or for Compile.
 */
using System;
using System.Linq.Expressions;
using System.Linq;

namespace ElsaVik
{
    /// <summary>
    /// 动态条件拼接
    /// </summary>
    public static class FunPredicateExtensions
    {
        /// <summary>
        /// 创建一个表达式，该表达式用于查询所有内容
        /// </summary>
        public static Expression<Func<T, bool>> True<T>() { return f => true; }

        /// <summary>
        /// 创建一个表达式，该表达式用于查询无内容
        /// </summary>
        public static Expression<Func<T, bool>> False<T>() { return f => false; }
        /// <summary>
        ///  或运算（左侧查询内容不适用，继续查询右侧）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr1">最先筛选条件</param>
        /// <param name="expr2">并继续运行筛选条件</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> ExpressionOr<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            // Expression.Invoke calls expr2 with expr1's parameter, so both halves test the same
            // item even though expr2 was built with its own parameter object.
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            // Expression.Or on two bools evaluates both sides every time. ExpressionOrElse is the
            // short-circuit form.
            return Expression.Lambda<Func<T, bool>>(Expression.Or(expr1.Body, invokedExpr), expr1.Parameters);
        }
        /// <summary>
        ///  或运算（左侧查询内容不适用，继续查询右侧）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr1">最先筛选条件</param>
        /// <param name="expr2">并继续运行筛选条件</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> ExpressionOrElse<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            // OrElse skips expr2 when expr1 is already true. For example, joining x => x.A == 1
            // with x => x.B == 2 never evaluates the B test for an item whose A is 1.
            return Expression.Lambda<Func<T, bool>>(Expression.OrElse(expr1.Body, invokedExpr), expr1.Parameters);
        }
        /// <summary>
        ///  并运算（左侧查询完之后，继续右侧查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr1">最先筛选条件</param>
        /// <param name="expr2">并继续运行筛选条件</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> ExpressionAnd<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            // Expression.And evaluates expr2 even when expr1 is false.
            return Expression.Lambda<Func<T, bool>>(Expression.And(expr1.Body, invokedExpr), expr1.Parameters);
        }
        /// <summary>
        ///  并运算（左侧查询完之后，继续右侧查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr1">最先筛选条件</param>
        /// <param name="expr2">并继续运行筛选条件</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> ExpressionAndAlso<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            // AndAlso stops after expr1 when it is false. The returned lambda reuses
            // expr1.Parameters, so expr2's own parameter never appears in the result.
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(expr1.Body, invokedExpr), expr1.Parameters);
        }
    }
}
