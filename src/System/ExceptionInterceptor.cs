/*
 * Collects exceptions passed to it through the acquirer interface on a stack and rethrows them
 * later, a single one as itself and several inside one AggregateException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// 异常拦截器
    /// </summary>
    public class ExceptionInterceptor : IExceptionInterceptor
    {
        /// <summary>
        /// 异常
        /// </summary>
        public Stack<Exception> Exceptions { get; } = [];

        void IExceptionAcquirer.TryException(Exception exception)
        {
            Exceptions.Push(exception);
        }

        /// <summary>
        /// 抛出已捕获的异常
        /// </summary>
        public void Throw()
        {
            // An empty stack throws nothing; Throw does not clear the stack, and the aggregate
            // lists the newest exception first.
            if (Exceptions?.Any() != true)
                return;
            // 如果是一个异常，则直接抛出
            if (Exceptions.Count == 1)
                throw Exceptions.First();
            else
                throw new AggregateException(Exceptions);
        }
    }
}
