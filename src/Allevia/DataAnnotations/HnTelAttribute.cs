/*
 * Validation attribute for landline numbers; the format check is done by the IsVaildPhone string
 * extension.
 */
using System.ComponentModel.DataAnnotations;
using Allevia.Extensions;

namespace Allevia.DataAnnotations
{ 
    public class HnTelAttribute : ValidationAttribute
    {
        /// <summary>
        /// 允许空值
        /// </summary>
        public bool AllowNullOrEmpty { get; set; }

        public HnTelAttribute()
        {
            base.ErrorMessage = "{0}格式不正确,必须是合法的手机或坐机号码格式";
        }

        public override bool IsValid(object value)
        {
            // Null always passes, and an empty string passes only when AllowNullOrEmpty is set.
            // Non-string values fail.
            if (value == null) return true;
            if (this.AllowNullOrEmpty && string.IsNullOrEmpty(value.ToString())) return true;
            return value is string str && str.IsVaildPhone();
        }
    }
}
