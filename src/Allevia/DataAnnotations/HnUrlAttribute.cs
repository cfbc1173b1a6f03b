/*
 * URL regex anchored only at the start: an optional listed scheme, then :// and at least one
 * non-space character.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    /// <summary>
    /// URL格式正则检查
    /// </summary>
    public class HnUrlAttribute : RegularExpressionAttribute
    {
        public HnUrlAttribute() :
            base(@"^((https|http|ftp|rtsp|rtmp|mms)?:\/\/)[^\s]+")
        {
            base.ErrorMessage = "{0}格式不正确， 如：http://www.baidu.com";
        }
    }
}
