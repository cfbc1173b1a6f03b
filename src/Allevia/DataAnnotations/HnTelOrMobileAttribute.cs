/*
 * Validation attribute that accepts either a landline or a mobile number, using the string
 * extensions IsVaildPhone and IsValidMobile.
 */
using System.ComponentModel.DataAnnotations;
using Allevia.Extensions;

namespace Allevia.DataAnnotations
{
    /// <summary>
    /// 电话号码或者手机号码兼容
    /// </summary>
    public class HnTelOrMobileAttribute : ValidationAttribute
    {
        /// <summary>
        /// 允许空值
        /// </summary>
        public bool AllowNullOrEmpty { get; set; }

        public HnTelOrMobileAttribute()
        {
            base.ErrorMessage = "{0}格式不正确,必须是合法的手机或坐机号码格式";
        }

        public override bool IsValid(object value)
        {
            if (value == null) return true;
            if (this.AllowNullOrEmpty && string.IsNullOrEmpty(value.ToString())) return true;
            // Either check is enough. IsVaildPhone is tried first, and IsValidMobile runs only
            // when it fails.
            return value is string str && ((str.IsVaildPhone() || str.IsValidMobile()));
        }
    }
}
