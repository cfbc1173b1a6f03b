/*
 * Builds predicate expression trees and combines them with And/Or, so the result stays a single
 * lambda with one parameter list. Compose maps the second lambda's parameters onto the first's, so
 * the merged body refers only to parameters that the new lambda declares. It then joins the bodies
 * with AndAlso or OrElse. True and False are seeds for chains: True for And, False for Or.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Allevia.Extensions
{
    public static class PredicateExtensions
    {
        /// <summary>
        /// 返回始终为 true 的新谓词。
        /// </summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            // The parameter is unused. True<T>().And(p) gives p's condition behind "true &&".
            return f => true;
        }
        /// <summary>
        /// 返回始终为 false 的新谓词。
        /// </summary>
        public static Expression<Func<T, bool>> False<T>()
        {
            // False<T>().Or(p) gives p's condition behind "false ||", so an empty Or chain matches
            // nothing.
            return f => false;
        }
        /// <summary>
        /// 合并两个相等类型的参数，通过指定的合并回调函数构成一个新结果的lambda表达式。
        /// </summary>
        /// <typeparam name="T">参数类型。</typeparam>
        /// <param name="first">合并到前面的参数。</param>
        /// <param name="second">合并到后面的参数。</param>
        /// <param name="merge">合并的回调动作。</param>
        /// <returns>合并后的 <see cref="Expression{T}"/> 类型实例。</returns>
        private static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
        {
            // zip parameters (map from parameters of second to parameters of first)
            var map = first.Parameters
                .Select((f, i) => new
                {
                    f,
                    s = second.Parameters[i]
                }).ToDictionary(p => p.s, p => p.f);

            // replace parameters in the second lambda expression with the parameters in the first
            var secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);

            // create a merged lambda expression with parameters from the first expression
            return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
        }
        /// <summary>
        /// 返回一个新的谓词，其中包含两个谓词之间的条件和关系。
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            // AndAlso short-circuits, so in a compiled delegate the second predicate runs only
            // when the first is true. E.g. True<T>().And(x => x.A > 0).And(x => x.B) gives x =>
            // true && x.A > 0 && x.B.
            return first.Compose(second, Expression.AndAlso);
        }
        /// <summary>
        /// 返回一个新的谓词，其中包含两个谓词之间的条件或关系。
        /// </summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            // OrElse short-circuits, so in a compiled delegate the second predicate runs only when
            // the first is false.
            return first.Compose(second, Expression.OrElse);
        }
    }
}
