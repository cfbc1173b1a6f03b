using System.Threading.Tasks;

namespace System
{
    /// <summary>
    /// 对象
    /// </summary>
    public static class ObjectExtension
    {
        #region Chain 任务链

        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static TSource Chain<TSource, TResult>(
            this TSource source,
            Func<TSource, TResult> action,
            out TResult result)
        {
            // A null action leaves result as default(TResult). The source is returned unchanged
            // either way, so calls can keep chaining.
            result = action != default ? action(source) : default;
            return source;
        }

        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static TSource Chain<TSource>(
            this TSource source,
            Action<TSource> action)
        {
            // A null action is skipped; the same source instance is returned.
            action?.Invoke(source);
            return source;
        }

        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TSource> Chain<TSource>(
            this TSource source,
            Func<TSource, Task> action)
        {
            // The source is returned only after the action's task completes, and any fault from it
            // propagates.
            if (action != default)
                await action(source);
            return source;
        }

        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async ValueTask<TSource> ChainTask<TSource>(
            this ValueTask<TSource> source,
            Func<TSource, Task> action)
        {
            // The first await unwraps the source, and the second waits for the Task-returning
            // Chain overload.
            return await (await source).Chain(action);
        }
        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async ValueTask<TSource> ChainTask<TSource>(
            this ValueTask<TSource> source,
            Action<TSource> action)
        {
            // A ValueTask must be awaited only once; this method consumes it.
            return (await source).Chain(action);
        }

        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TSource> ChainTask<TSource>(
            this Task<TSource> source,
            Func<TSource, Task> action)
        {
            // A null Task is rejected explicitly, because awaiting null would throw
            // NullReferenceException instead.
            return await (await (source ?? throw new ArgumentNullException(nameof(source)))).Chain(action);
        }
        /// <summary>
        /// 任务链
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TSource> ChainTask<TSource>(
            this Task<TSource> source,
            Action<TSource> action)
        {
            // A null Task is rejected explicitly, because awaiting null would throw
            // NullReferenceException instead.
            return (await (source ?? throw new ArgumentNullException(nameof(source)))).Chain(action);
        }

        #endregion

        #region Target 目标

        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static TResult Target<TSource, TResult>(
            this TSource source,
            Func<TSource, TResult> action)
        {
            // The source is passed to the action. A null action gives default(TResult).
            return action != default ? action(source) : default;
        }
        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TResult> Target<TSource, TResult>(
            this TSource source,
            Func<TSource, Task<TResult>> action)
        {
            // The source is not awaited; a null action gives default(TResult) directly.
            return action != default ? await action(source) : default;
        }

        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async ValueTask<TResult> TargetTask<TSource, TResult>(
            this ValueTask<TSource> source,
            Func<TSource, ValueTask<TResult>> action)
        {
            // With a null action, the source ValueTask is never awaited, so its failure goes
            // unobserved.
            return action != default ? await action(await source) : default;
        }
        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async ValueTask<TResult> TargetTask<TSource, TResult>(
            this ValueTask<TSource> source,
            Func<TSource, TResult> action)
        {
            // With a null action, the source is not awaited.
            return action != default ? action(await source) : default;
        }

        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TResult> TargetTask<TSource, TResult>(
            this Task<TSource> source,
            Func<TSource, Task<TResult>> action)
        {
            // The null check on source runs only when an action is given. With a null action,
            // default is returned even for a null source.
            return action != default ? await action(await (source ?? throw new ArgumentNullException(nameof(source)))) : default;
        }
        /// <summary>
        /// 目标
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TResult> TargetTask<TSource, TResult>(
            this Task<TSource> source,
            Func<TSource, TResult> action)
        {
            // With a null action, the null source is not rejected and default is returned.
            return action != default ? action(await (source ?? throw new ArgumentNullException(nameof(source)))) : default;
        }
        #endregion
    }
}
