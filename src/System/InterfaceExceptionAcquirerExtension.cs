/*
 * Extension methods that run a delegate, hand any exception it throws to the given acquirer, and
 * then return the handler's result or default instead of rethrowing. Two overloads do the work:
 * the async one taking Func<Task<T>> and the synchronous one taking Func<T>. Every other overload
 * only adapts its arguments (void actions, task-returning or void handlers, synchronous finally
 * callbacks) into the shape of one of these and forwards to it. Both cores record the exception,
 * then run the optional handler and the optional finally callback, each again through Try with the
 * same acquirer, so failures inside them are recorded rather than propagated.
 */
using System;
using System.Threading.Tasks;

namespace System
{
    /// <summary>
    /// 接口 异常扩展类
    /// </summary>
    public static class InterfaceExceptionAcquirerExtension
    {

        #region Task
        // 返回Task的代码重复量大，所以，没写注释

        #region Task 泛型<T>

        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, Task<T>> exceptionAction = default,
            Func<Task> finallyAction = default)
        {
            // 如果有特定的实现接口，那么直接调用
            if (exceptionAcquirer is IExceptionAcquirerCoverageAsync interfaceExceptionAcquirerCoverage)
                return await interfaceExceptionAcquirerCoverage.TryReturn(action, exceptionAction, finallyAction);

            // An acquirer implementing the async coverage interface takes over the whole call,
            // even when action is null; only after that test is a null acquirer rejected, since a
            // null never matches the type test.
            if (exceptionAcquirer == null)
                throw new ArgumentNullException(nameof(exceptionAcquirer));

            // Every path below assigns result before the return: the try body on success, or the
            // handler or default in the catch.
            T result;
            // A null action returns default at once, before the try, so neither the handler nor
            // finallyAction runs.
            if (action == default)
                return default;
            try
            {
                // Awaiting inside the try catches both exceptions thrown before the task is
                // returned and faults of the task itself; synchronous actions wrapped with
                // Task.FromResult also run here, so their throws are caught too.
                result = await action();
            }
            catch (Exception exception)
            {
                // 记录异常
                bool recorded = false;
                // An acquirer that also implements the async acquirer interface is tried first;
                // recorded tracks whether that attempt counts, which decides whether the
                // synchronous TryException below still runs.
                if (exceptionAcquirer is IExceptionAcquirerAsync exceptionAcquirerAsync)
                {
                    // 存在差异化实现
                    try
                    {
                        await exceptionAcquirerAsync.TryException(exception);
                        recorded = true;
                    }
                    catch (NotImplementedException)
                    {
                        // 未实现异步记录，回退到标准化记录
                        recorded = false;
                    }
                    catch (NotSupportedException)
                    {
                        // As with NotImplementedException, an async recorder that declines this
                        // way leaves recorded false, so the exception falls back to the
                        // synchronous TryException.
                        recorded = false;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure of the async recorder is written to the console and
                        // treated as recorded, so the synchronous recorder is skipped for this
                        // exception.
                        Console.WriteLine(ex);
                        recorded = true;
                    }
                }
                // Reached when the acquirer has no async recorder, or its async recorder declined
                // with one of the two exceptions above.
                if (!recorded)
                {
                    // 执行标准化
                    try
                    {
                        exceptionAcquirer.TryException(exception);
                    }
                    catch (Exception ex)
                    {
                        // A throwing recorder is only written to the console; the handler and
                        // finally steps still run.
                        Console.WriteLine(ex);
                    }
                }

                // The handler runs through Try with the same acquirer, so if it throws, that
                // exception is recorded too and result becomes default instead of escaping;
                // without a handler the caught exception yields default(T).
                if (exceptionAction != default)
                    result = await Try(exceptionAcquirer, () => exceptionAction(exception));
                else
                    result = default;
            }
            finally
            {
                // The finally callback goes through the Func<Task> Try overload, so its own
                // failures are recorded and swallowed and cannot replace the returned result.
                if (finallyAction != default)
                    await Try(exceptionAcquirer, finallyAction);
            }
            // Either the action's value or the value chosen in the catch; this path never rethrows
            // the action's exception.
            return result;
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, Task<T>> exceptionAction,
            Action finallyAction)
        {
            // Adapts a synchronous finally callback into a Func<Task> that runs it and returns a
            // completed task, then forwards to the core overload; a null callback stays null, so
            // no finally step runs.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, Task> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // The explicit type argument is needed because the adapting lambda's return default
            // gives no type to infer T from; the handler is awaited and, when it completes, the
            // result becomes default(T).
            return await Try<T>(exceptionAcquirer, action, exceptionAction == null ? null : async exception =>
            {
                await exceptionAction(exception);
                return default;
            }, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, Task> exceptionAction,
            Action finallyAction)
        {
            // Same finally adaptation as above, forwarding to the overload whose handler returns a
            // plain Task.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, T> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // Wraps the handler's value in Task.FromResult; the handler still runs synchronously
            // when invoked inside the core's recursive Try, so its exceptions are caught there.
            return await Try(exceptionAcquirer, action, exceptionAction == null ? null
                : exception => Task.FromResult(exceptionAction(exception)), finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Func<Exception, T> exceptionAction,
            Action finallyAction)
        {
            // Only the finally callback is adapted here; the T-returning handler passes through
            // unchanged to the overload just above.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Action<Exception> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // A void handler is run for its side effect and then default(T) becomes the result, as
            // when no handler is given.
            return await Try(exceptionAcquirer, action, exceptionAction == null ? null
                : exception =>
                {
                    exceptionAction(exception);
                    return default(T);
                }, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<Task<T>> action,
            Action<Exception> exceptionAction,
            Action finallyAction)
        {
            // Forwards to the void-handler overload above after wrapping the synchronous finally
            // callback in a completed-task delegate.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        #endregion

        #region Task



        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Func<Task> action,
            Func<Exception, Task> exceptionAction = default,
            Func<Task> finallyAction = default)
        {
            // Wraps the task-returning action into a Func<Task<object>> whose value is null,
            // reusing the generic path with T = object; the object result is discarded, so callers
            // only observe completion.
            await Try<object>(exceptionAcquirer, action == null ? null : async () =>
            {
                await action();
                return default(object);
            }, exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Func<Task> action,
            Func<Exception, Task> exceptionAction,
            Action finallyAction)
        {
            // Adapts the synchronous finally callback and forwards to the Func<Task> overload just
            // above.
            await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Func<Task> action,
            Action<Exception> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // Turns the void handler into one returning a completed task, so the Func<Exception,
            // Task> overload can await it.
            await Try(exceptionAcquirer, action, exceptionAction == null ? null : exception =>
            {
                exceptionAction(exception);
                return Task.CompletedTask;
            }, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Func<Task> action,
            Action<Exception> exceptionAction,
            Action finallyAction)
        {
            // Both the void handler and the synchronous finally are adapted, in two hops through
            // the overloads above.
            await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }

        #endregion

        #endregion

        #region 非Task

        #region T
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static T Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, T> exceptionAction = default,
            Action finallyAction = default)
        {
            // 如果有特定的实现接口，那么直接调用
            if (exceptionAcquirer is IExceptionAcquirerCoverage interfaceExceptionAcquirerCoverage)
                return interfaceExceptionAcquirerCoverage.TryReturn(action, exceptionAction, finallyAction);

            // Same ordering as the async core: the synchronous coverage interface takes the call
            // first, then a null acquirer is rejected.
            if (exceptionAcquirer == null)
                throw new ArgumentNullException(nameof(exceptionAcquirer));

            T result;
            // A null action returns default before the try, skipping both the handler and finally.
            if (action == default)
                return default;
            try
            {
                result = action();
            }
            catch (Exception exception)
            {
                // 记录异常
                try
                {
                    // Only the synchronous TryException is used here, even when the acquirer also
                    // offers async recording; a failing recorder is written to the console and
                    // otherwise ignored.
                    exceptionAcquirer.TryException(exception);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }

                // The handler is rerouted through this same synchronous Try, so an exception it
                // throws is recorded and result becomes default.
                if (exceptionAction != default)
                    result = Try(exceptionAcquirer, () => exceptionAction(exception));
                else
                    result = default;
            }
            finally
            {
                // The finally callback goes through the void Action overload, which wraps it for
                // this core, so its failures are recorded and never escape.
                if (finallyAction != default)
                    Try(exceptionAcquirer, finallyAction);
            }
            return result;
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static T Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Action<Exception> exceptionAction,
            Action finallyAction = default)
        {
            // Adapts a void handler to one returning default(T), so a caught exception yields
            // default after the handler runs.
            return Try(exceptionAcquirer, action, exceptionAction == null ? null : exception =>
            {
                exceptionAction(exception);
                return default(T);
            }, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, Task<T>> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // Wraps the synchronous action as Task.FromResult(action()); the lambda is only
            // invoked inside the async core's try block, so an exception from action is still
            // caught and recorded there rather than thrown to the caller.
            return await Try(exceptionAcquirer, action == null ? null
                : () => Task.FromResult(action()), exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, Task<T>> exceptionAction,
            Action finallyAction)
        {
            // Adapts the synchronous finally callback and forwards to the overload above.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, Task> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // Explicit T is required here because the handler returns a plain Task; the wrapped
            // action is handed to the Func<Task<T>> overload that adapts such handlers.
            return await Try<T>(exceptionAcquirer, action == null ? null
                : () => Task.FromResult(action()), exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, Task> exceptionAction,
            Action finallyAction)
        {
            // Forwards with the finally callback wrapped, reaching the plain-Task handler overload
            // just above.
            return await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Func<Exception, T> exceptionAction,
            Func<Task> finallyAction)
        {
            // Unlike its siblings, finallyAction has no default value here, so a call with only
            // action and a T-returning handler binds to the synchronous core instead and returns
            // T, not a task.
            return await Try(exceptionAcquirer, action == null ? null
                : () => Task.FromResult(action()), exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task<T> Try<T>(this IExceptionAcquirer exceptionAcquirer,
            Func<T> action,
            Action<Exception> exceptionAction,
            Func<Task> finallyAction)
        {
            // Also without a finally default; forwards the wrapped action and the void handler to
            // the Func<Task<T>>, Action<Exception> overload, where the handler's outcome becomes
            // default(T).
            return await Try<T>(exceptionAcquirer, action == null ? null
                : () => Task.FromResult(action()), exceptionAction, finallyAction);
        }
        #endregion

        #region

        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        public static void Try(this IExceptionAcquirer exceptionAcquirer,
            Action action,
            Action<Exception> exceptionAction = default,
            Action finallyAction = default)
        {
            // Wraps the void action as a Func<object> returning null and uses the synchronous core
            // with T = object; the result is thrown away, and the void handler is adapted by the
            // Action<Exception> overload.
            Try<object>(exceptionAcquirer, action == null ? null : () =>
            {
                action();
                return default(object);
            }, exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Action action,
            Func<Exception, Task> exceptionAction,
            Func<Task> finallyAction = default)
        {
            // Runs the void action inside a completed-task delegate so it executes in the async
            // core's try block, then forwards to the Func<Task> overload.
            await Try(exceptionAcquirer, action == null ? null : () =>
            {
                action();
                return Task.CompletedTask;
            }, exceptionAction, finallyAction);
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Action action,
            Func<Exception, Task> exceptionAction,
            Action finallyAction)
        {
            // Adapts only the synchronous finally callback and forwards to the overload above.
            await Try(exceptionAcquirer, action, exceptionAction, finallyAction == null ? null : () =>
            {
                finallyAction();
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="exceptionAcquirer"></param>
        /// <param name="action"></param>
        /// <param name="exceptionAction"></param>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public static async Task Try(this IExceptionAcquirer exceptionAcquirer,
            Action action,
            Action<Exception> exceptionAction,
            Func<Task> finallyAction)
        {
            // Same action wrapping as above, but paired with a void handler and a required
            // task-returning finally callback.
            await Try(exceptionAcquirer, action == null ? null : () =>
            {
                action();
                return Task.CompletedTask;
            }, exceptionAction, finallyAction);
        }

        #endregion
        #endregion
    }
}
