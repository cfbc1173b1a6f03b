/*
 * Tests the exception interceptor and the acquirer interfaces, which run a call, record or cover
 * its exception and return a fallback; it also tests the Chain and Target helpers, TimeSpan text,
 * comparison signs, and dictionary wrappers that forward to the dictionary they wrap.
 */
namespace Allevia.Tests;

public class SystemTests
{
    /// <summary>
    /// Shared failing delegates, whose sync and async messages show in the recorded lists which
    /// call failed.
    /// </summary>
    static readonly Func<int> Fail = () => throw new InvalidOperationException("sync");
    static readonly Func<Task<int>> FailAsync = () => Task.FromException<int>(new InvalidOperationException("async"));

    [Fact]
    public void Try_gives_the_value_or_the_fallback_and_records_the_exception()
    {
        var interceptor = new ExceptionInterceptor();
        var finals = 0;
        // The finally callback runs for each call that passes one, on success and on failure
        // alike, hence two runs.
        Assert.Equal(1, interceptor.Try(() => 1, e => 2, () => finals++));
        Assert.Equal(2, interceptor.Try(Fail, e => 2, () => finals++));
        // Without a fallback a failing call returns default(int), which is 0, and still records
        // the exception.
        Assert.Equal(0, interceptor.Try(Fail));
        interceptor.Try(() => throw new ArgumentException("void"));
        Assert.Equal(2, finals);
        // Exceptions come out newest first, and each one is recorded even when a fallback handled
        // it.
        Assert.Equal(["void", "sync", "sync"], interceptor.Exceptions.Select(e => e.Message));
    }

    [Fact]
    public async Task Async_Try_gives_the_value_or_the_fallback_and_records_the_exception()
    {
        var interceptor = new ExceptionInterceptor();
        var finals = 0;
        Assert.Equal(1, await interceptor.Try(() => Task.FromResult(1), e => Task.FromResult(2), () => { finals++; return Task.CompletedTask; }));
        Assert.Equal(2, await interceptor.Try(FailAsync, e => Task.FromResult(2), () => { finals++; return Task.CompletedTask; }));
        Assert.Equal(0, await interceptor.Try(FailAsync));
        await interceptor.Try(() => Task.FromException(new ArgumentException("void")));
        Assert.Equal(2, finals);
        Assert.Equal(["void", "async", "async"], interceptor.Exceptions.Select(e => e.Message));
    }

    [Fact]
    public void Throw_rethrows_one_exception_as_it_is_and_several_as_one_aggregate()
    {
        var interceptor = new ExceptionInterceptor();
        // With nothing recorded, Throw does nothing.
        interceptor.Throw();
        interceptor.Try(Fail);
        var single = Assert.Throws<InvalidOperationException>(interceptor.Throw);
        // A single exception is rethrown as the same instance, not wrapped.
        Assert.Same(interceptor.Exceptions.Peek(), single);
        interceptor.Try(Fail);
        // Two or more are wrapped in one AggregateException.
        Assert.Equal(2, Assert.Throws<AggregateException>(interceptor.Throw).InnerExceptions.Count);
    }

    /// <summary>
    /// Replaces TryReturn wholesale, so Try's result comes from this override and TryException,
    /// which would throw, is never reached.
    /// </summary>
    class Coverage : IExceptionAcquirerCoverage
    {
        public int Calls;
        public void TryException(Exception exception) => throw new NotSupportedException();
        public T TryReturn<T>(Func<T> action, Func<Exception, T> exceptionAction, Action finallyAction)
        {
            Calls++;
            return exceptionAction(new TimeoutException());
        }
    }

    /// <summary>
    /// Records which TryException ran: the async one, or the sync one through the base interface
    /// when the async one throws NotImplementedException.
    /// </summary>
    class AsyncAcquirer(bool implemented) : IExceptionAcquirerAsync
    {
        public List<string> Log { get; } = [];
        public Task TryException(Exception exception)
        {
            if (!implemented)
                throw new NotImplementedException();
            Log.Add("async " + exception.Message);
            return Task.CompletedTask;
        }
        void IExceptionAcquirer.TryException(Exception exception) => Log.Add("sync " + exception.Message);
    }

    [Fact]
    public async Task Acquirers_that_cover_or_record_asynchronously_are_used()
    {
        var coverage = new Coverage();
        // The override hands a TimeoutException to the fallback, so the result 7 shows the
        // fallback saw it and not Fail's exception.
        Assert.Equal(7, coverage.Try(Fail, e => e is TimeoutException ? 7 : 0));
        Assert.Equal(1, coverage.Calls);

        var recording = new AsyncAcquirer(true);
        await recording.Try(FailAsync);
        Assert.Equal(["async async"], recording.Log);

        var declining = new AsyncAcquirer(false);
        await declining.Try(FailAsync);
        // An async handler that throws NotImplementedException falls back to the synchronous
        // handler.
        Assert.Equal(["sync async"], declining.Log);
    }

    [Fact]
    public async Task Chain_and_Target_pass_the_source_on_and_skip_a_null_action()
    {
        var seen = new List<string>();
        // Chain returns its source after running the action, and it skips a null action.
        Assert.Equal("a", "a".Chain(seen.Add).Chain((Action<string>)null));
        // The out overload also hands back the function's result, while Chain still returns the
        // source.
        Assert.Equal(1, "a".Chain(s => s.Length, out var length).Target(s => s.Length));
        Assert.Equal(1, length);
        Assert.Equal("a", await Task.FromResult("a").ChainTask(s => { seen.Add(s); return Task.CompletedTask; }));
        Assert.Equal(["a", "a"], seen);

        Assert.Equal(0, "a".Target((Func<string, int>)null));
        // A null task together with a null function gives default(int) instead of throwing.
        Assert.Equal(0, await ((Task<string>)null).TargetTask((Func<string, int>)null));
        Assert.Equal(2, await Task.FromResult("ab").TargetTask(s => s.Length));
    }

    [Fact]
    public void TimeSpan_is_written_as_text()
    {
        var span = TimeSpan.FromHours(8.5);
        // For 8.5 hours the short units read 8时30分 and the default long units read 8小时30分钟.
        Assert.Equal("8时30分", span.ToDescription(false));
        Assert.Equal("8小时30分钟", span.ToDescription());
        Assert.Equal("0秒", TimeSpan.Zero.ToDescription());
        // A negative span keeps a leading minus, and zero-valued middle units are skipped, so one
        // day and five seconds gives 1天5秒.
        Assert.Equal("-1分钟30秒", TimeSpan.FromSeconds(-90).ToDescription());
        Assert.Equal("1天5秒", new TimeSpan(1, 0, 0, 5).ToDescription());
        Assert.Equal("8°30′", span.ToAngleString());
        // Milliseconds have no angle form, and an undefined unit value such as 9 is rejected.
        Assert.Throws<NotSupportedException>(() => TimeSpanUnit.Millisecond.ToAngle());
        Assert.Throws<ArgumentException>(() => ((TimeSpanUnit)9).ToUnit(false));
    }

    [Fact]
    public void CompareToType_gives_the_sign_and_orders_null_first()
    {
        Assert.Equal(CompareType.Less, ((IComparable<string>)"a").CompareToType("b"));
        Assert.Equal(CompareType.Greater, ((IComparable)2).CompareToType(1));
        // Null sorts before any value, and two nulls compare equal.
        Assert.Equal(CompareType.Less, ((IComparable<string>)null).CompareToType("b"));
        Assert.Equal(CompareType.Equal, ((IComparable)null).CompareToType(null));
    }

    [Fact]
    public void Dictionary_wrappers_follow_the_wrapped_dictionary()
    {
        var inner = new Dictionary<string, int>();
        IDictionary<string, int> wrapper = new DictionaryWrapper<Dictionary<string, int>, string, int>(inner);
        ICollection<KeyValuePair<string, int>> collection = wrapper;
        wrapper["a"] = 1;
        wrapper.Add("b", 2);
        collection.Add(new("c", 3));
        // Removing a pair through ICollection removes its key from the inner dictionary.
        Assert.True(collection.Remove(new("a", 1)));
        Assert.Equal(new Dictionary<string, int> { ["b"] = 2, ["c"] = 3 }, inner);
        Assert.Equal(2, collection.Count);
        // Writes made through the indexer, Add and the collection view all land in the wrapped
        // dictionary, which compares equal item by item.
        Assert.Equal(inner, wrapper);

        IReadOnlyDictionary<string, int> readOnly = new ReadOnlyDictionaryWrapper<Dictionary<string, int>, string, int>(inner);
        // The read-only wrapper is a live view, so an entry added to inner afterwards is visible
        // through it.
        inner["d"] = 4;
        Assert.Equal(3, readOnly.Count);
        Assert.Equal(4, readOnly["d"]);
        Assert.Equal(inner, readOnly);
    }
}
