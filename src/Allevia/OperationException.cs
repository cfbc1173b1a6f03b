/*
 * Exception that carries an integer error code with its message. Constructors without a code set
 * it to 1, and the constructor that wraps an inner exception sets it to 255.
 */
using System;

namespace Allevia
{
	/// <summary>
	/// 操作异常。
	/// </summary>
	/// <remarks>
	/// 请勿当做系统异常处理！此类型异常通常用于流程控制。
	/// </remarks>
	public class OperationException : Exception
	{
		/// <summary>
		/// 错误码。
		/// </summary>
		public int ErrCode { get; }

		/// <inheritdoc/>
		public OperationException()
		{
			this.ErrCode = 1;
		}

		/// <inheritdoc/>
		public OperationException(string errmsg) : base(errmsg)
		{
			this.ErrCode = 1;
		}

		/// <inheritdoc/>
		public OperationException(int errcode, string errmsg) : base(errmsg)
		{
			// Any code is accepted, including 1 and 255, so the code alone does not show which
			// constructor was used.
			this.ErrCode = errcode;
		}

		/// <inheritdoc/>
		public OperationException(string errmsg, System.Exception innerException) : base(errmsg, innerException)
		{
			this.ErrCode = 255;
		}
	}

}
