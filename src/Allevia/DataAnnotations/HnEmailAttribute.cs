/*
 * Email validation attribute that passes the format check to the string extension IsValidEmail.
 */
using System.ComponentModel.DataAnnotations;
using Allevia.Extensions;

namespace Allevia.DataAnnotations
{
    /// <summary>
    /// 邮箱验证，在ValidationAttribute基础上进行了扩展，允许空字符串通过验证
    /// </summary>
    public class HnEmailAttribute : ValidationAttribute
    {
        /// <summary>
        /// 允许空值
        /// </summary>
        public bool AllowNullOrEmpty { get; set; }

        public HnEmailAttribute()
        {
            base.ErrorMessage = "{0}格式不正确,格式:abc@163.com";
        }

        public override bool IsValid(object value)
        {
            // Null always passes, whatever AllowNullOrEmpty says. The flag only decides whether an
            // empty string passes; otherwise an empty string goes on to IsValidEmail.
            if (value == null) return true;
            if (this.AllowNullOrEmpty && string.IsNullOrEmpty(value.ToString())) return true;
            // Non-string values fail, even when their ToString looks like an email address.
            return value is string str && str.IsValidEmail();
        }
    }
}
