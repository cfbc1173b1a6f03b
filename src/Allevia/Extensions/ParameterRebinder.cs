/*
 * Rewrites an expression tree so that chosen parameter nodes are swapped for other parameter nodes
 * and the rest of the tree stays intact; ReplaceParameters builds one visitor over the given map
 * and walks the tree once.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Allevia.Extensions
{
    /// <summary>
    /// 替换表达式中参数的访问器。
    /// </summary>
    public class ParameterRebinder : ExpressionVisitor
    {
        private readonly Dictionary<ParameterExpression, ParameterExpression> _map;

        public ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
        {
            _map = map;
        }

        /// <summary>
        /// 将表达式中的参数替换为映射中对应的参数。
        /// </summary>
        public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
        {
            return new ParameterRebinder(map).Visit(exp);
        }

        protected override Expression VisitParameter(ParameterExpression node)
        {
            // Keys are matched by node identity, so a different node with the same name is left
            // alone and visited normally.
            return _map.TryGetValue(node, out var replacement) ? replacement : base.VisitParameter(node);
        }
    }
}
