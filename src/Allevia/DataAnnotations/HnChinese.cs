/*
 * Regex validation attributes for Chinese text. The {0} in each message is filled with the field's
 * display name. RegularExpressionAttribute lets null and empty strings pass, so a mandatory field
 * also needs a required attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    public class HnChineseAttribute : RegularExpressionAttribute
    {
        public HnChineseAttribute() : base(@"^[\u4E00-\uFA29]+$")
        {
            this.ErrorMessage = "{0}只能是纯汉字";
        }
    }

    public class HnChsEngNumAttribute : RegularExpressionAttribute
    {
        public HnChsEngNumAttribute() : base(@"^([\u4E00-\uFA29]|[\uE7C7-\uE7F3]|[a-zA-Z0-9])*$")
        {
            this.ErrorMessage = "{0}只允许汉字、英文字母或数字";
        }
    }

    public class HnCodeAttribute : RegularExpressionAttribute
    {
        public HnCodeAttribute() : base(@"^[\u0391-\uFFE5\w]+$")
        {
            this.ErrorMessage = "{0}只允许汉字、英文字母、数字及下划线";
        }
    }
}
