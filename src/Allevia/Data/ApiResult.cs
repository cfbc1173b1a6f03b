/*
 * A uniform response envelope serialized as errcode/errmsg, with a generic subclass that adds a
 * data field. Code 0 means success, 1 is the default failure, and 255 marks an exception whose
 * Message becomes errmsg; any other code comes only from the overloads that take one. Each factory
 * method builds a new instance. The Async variants wrap the same kind of object in an already
 * completed Task and do no asynchronous work.
 */
using System.Text.Json.Serialization;

namespace Allevia.Data;

public class ApiResult
{
    /// <summary>
    /// Succeed, Failed and Timeout each return one shared object on every read, so any change to
    /// its properties is seen by every later use of that field.
    /// </summary>
    public static ApiResult Succeed = new()
    {
        ErrCode = 0,
        ErrMsg = "操作成功",
    };

    public static ApiResult Failed = new()
    {
        ErrCode = 1,
        ErrMsg = "操作失败",
    };

    public static ApiResult Timeout = new()
    {
        ErrCode = 2,
        ErrMsg = "操作超时",
    };

    /// <summary>
    /// JsonPropertyName fixes the wire names errcode and errmsg regardless of the serializer's
    /// naming policy.
    /// </summary>
    [JsonPropertyName("errcode")]
    public int ErrCode { get; set; }

    [JsonPropertyName("errmsg")]
    public string? ErrMsg { get; set; }

    /// <summary>
    /// Only code 0 counts as success; Timeout's code 2 and any custom code are failures.
    /// </summary>
    public bool IsOk() => ErrCode == 0;

    public static ApiResult Success(string msg = "操作成功")
    {
        return new ApiResult()
        {
            ErrCode = 0,
            ErrMsg = msg
        };
    }

    public static ApiResult Fail(string errmsg)
    {
        return new ApiResult()
        {
            ErrCode = 1,
            ErrMsg = errmsg
        };
    }

    public static ApiResult Fail(int errcode, string errmsg)
    {
        return new ApiResult()
        {
            ErrCode = errcode,
            ErrMsg = errmsg
        };
    }

    /// <summary>
    /// Only the exception's Message is kept; its type, stack and inner exceptions do not reach the
    /// result.
    /// </summary>
    public static ApiResult Exception(Exception ex)
    {
        return new ApiResult()
        {
            ErrCode = 255,
            ErrMsg = ex.Message
        };
    }
    /// <summary>
    /// Task.FromResult returns a completed task, so awaiting it continues synchronously.
    /// </summary>
    public static Task<ApiResult> SuccessAsync(string msg = "操作成功")
    {
        return Task.FromResult(new ApiResult()
        {
            ErrCode = 0,
            ErrMsg = msg
        });
    }

    public static Task<ApiResult>  FailAsync(string errmsg)
    {
        return Task.FromResult(new ApiResult()
        {
            ErrCode = 1,
            ErrMsg = errmsg
        });
    }


    public static Task<ApiResult> FailAsync(int errcode, string errmsg)
    {
        return Task.FromResult(new ApiResult()
        {
            ErrCode = errcode,
            ErrMsg = errmsg
        });
    }

    /// <summary>
    /// 异步出现异常返回结果
    /// </summary>
    /// <param name="ex"></param>
    /// <returns></returns>
    public static Task<ApiResult> ExceptionAsync(Exception ex)
    {
        return Task.FromResult(new ApiResult()
        {
            ErrCode = 255,
            ErrMsg = ex.Message
        });
    }

    /// <summary>
    /// The generic factories return ApiResult&lt;T&gt;. Failure overloads that take no data leave
    /// Data at default(T).
    /// </summary>
    public static ApiResult<T> Success<T>(T data, string msg = "操作成功")
    {
        return new ApiResult<T>()
        {
            ErrCode = 0,
            ErrMsg = msg,
            Data = data
        };
    }

    public static ApiResult<T> Fail<T>(int errcode, string errmsg)
    {
        return new ApiResult<T>()
        {
            ErrCode = errcode,
            ErrMsg = errmsg
        };
    }

    /// <summary>
    /// 失败返回结果
    /// </summary>
    /// <param name="errmsg"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static ApiResult<T> Fail<T>(string errmsg)
    {
        return new ApiResult<T>()
        {
            ErrCode = 1,
            ErrMsg = errmsg
        };
    }

    /// <summary>
    /// Keeps a payload alongside a caller-chosen failure code.
    /// </summary>
    public static ApiResult<T> Fail<T>(T data, int errcode, string errmsg)
    {
        return new ApiResult<T>()
        {
            Data = data,
            ErrCode = errcode,
            ErrMsg = errmsg
        };
    }

    public static ApiResult<T> Fail<T>(T data, string errmsg)
    {
        return new ApiResult<T>()
        {
            Data = data,
            ErrCode = 1,
            ErrMsg = errmsg
        };
    }

    public static ApiResult<T> Exception<T>(Exception ex)
    {
        return new ApiResult<T>()
        {
            ErrCode = 255,
            ErrMsg = ex.Message
        };
    }

    public static Task<ApiResult<T>> SuccessAsync<T>(T data, string msg = "操作成功") 
    {
        return Task.FromResult(new ApiResult<T>()
        {
            ErrCode = 0,
            ErrMsg = msg,
            Data = data
        });
    }

    
    public static Task<ApiResult<T>>  FailAsync<T>(string errmsg)
    {
        return Task.FromResult(new ApiResult<T>()
        {
            ErrCode = 1,
            ErrMsg = errmsg
        });
    }


    public static Task<ApiResult<T>> FailAsync<T>(int errcode, string errmsg)
    {
        return Task.FromResult(new ApiResult<T>()
        {
            ErrCode = errcode,
            ErrMsg = errmsg
        });
    }


    public static Task<ApiResult<T>> FailAsync<T>(T data, string errmsg)
    {
        return Task.FromResult(new ApiResult<T>()
        {
            Data = data,
            ErrCode = 1,
            ErrMsg = errmsg
        } );
    }

    public static Task<ApiResult<T>> FailAsync<T>(T data, int errcode, string errmsg)
    {
        return Task.FromResult(new ApiResult<T>()
        {
            Data = data,
            ErrCode = errcode,
            ErrMsg = errmsg
        });
    }

    /// <summary>
    /// 异步出现异常返回结果
    /// </summary>
    /// <param name="ex"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static Task<ApiResult<T>> ExceptionAsync<T>(Exception ex)
    {
        return Task.FromResult(new ApiResult<T>()
        {
            ErrCode = 255,
            ErrMsg = ex.Message
        });
    }
   
}


/// <summary>
/// Adds the payload under "data". As a subclass, it can be returned wherever ApiResult is expected.
/// </summary>
public class ApiResult<T> : ApiResult
{
    [JsonPropertyName("data")]
    public T Data { get; set; }
}
