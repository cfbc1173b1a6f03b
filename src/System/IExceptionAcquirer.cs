using System.Threading.Tasks;

namespace System
{
    /// <summary>
    /// 异常捕获器
    /// </summary>
    public interface IExceptionAcquirer
    {
        /// <summary>
        /// 记录捕获的异常
        /// </summary>
        /// <param name="exception">异常</param>
        void TryException(Exception exception);
    }

    /// <summary>
    /// 异常拦截器
    /// </summary>
    public interface IExceptionInterceptor : IExceptionAcquirer
    {
        /// <summary>
        /// 抛出已捕获的异常
        /// </summary>
        void Throw();
    }

    /// <summary>
    /// 异步记录异常的异常捕获器
    /// </summary>
    public interface IExceptionAcquirerAsync : IExceptionAcquirer
    {
        /// <summary>
        /// 异步记录捕获的异常
        /// </summary>
        /// <param name="exception">异常</param>
        new Task TryException(Exception exception);
    }

    /// <summary>
    /// 接管整个调用的异常捕获器
    /// </summary>
    public interface IExceptionAcquirerCoverage : IExceptionAcquirer
    {
        /// <summary>
        /// 执行并返回结果
        /// </summary>
        T TryReturn<T>(Func<T> action, Func<Exception, T> exceptionAction, Action finallyAction);
    }

    /// <summary>
    /// 接管整个异步调用的异常捕获器
    /// </summary>
    public interface IExceptionAcquirerCoverageAsync : IExceptionAcquirer
    {
        /// <summary>
        /// 异步执行并返回结果
        /// </summary>
        Task<T> TryReturn<T>(Func<Task<T>> action, Func<Exception, Task<T>> exceptionAction, Func<Task> finallyAction);
    }
}
