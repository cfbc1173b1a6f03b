/*
 * Validation attribute for ID card numbers; the format check is done by the IsValidIdcard string
 * extension.
 */
using System.ComponentModel.DataAnnotations;
using Allevia.Extensions;

namespace Allevia.DataAnnotations
{ 
    public class HnIdCardAttribute : ValidationAttribute
    {
        /// <summary>
        /// 允许空值
        /// </summary>
        public bool AllowNullOrEmpty { get; set; }

        public HnIdCardAttribute()
        {
            base.ErrorMessage = "{0}格式不正确,必须是合法的中国身份证号";
        }

        public override bool IsValid(object value)
        {
            // Null always passes, and an empty string passes only when AllowNullOrEmpty is set.
            // Non-string values fail.
            if (value == null) return true;
            if (this.AllowNullOrEmpty && string.IsNullOrEmpty(value.ToString())) return true;
            return value is string str && str.IsValidIdcard();
        }
    }
}
