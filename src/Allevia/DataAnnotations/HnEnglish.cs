/*
 * Regex attributes for ASCII letters only, and for ASCII letters plus digits; null and empty
 * values pass through the base class.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    public class HnEnglishAttribute : RegularExpressionAttribute
    {
        public HnEnglishAttribute() : base(@"^[A-Za-z]+$")
        {
            this.ErrorMessage = "{0}只能是英文字母";
        }
    }

    public class HnEngNumAttribute : RegularExpressionAttribute
    {
        public HnEngNumAttribute() : base(@"^[A-Za-z0-9]+$")
        {
            this.ErrorMessage = "{0}只能是数字和26个英文字母";
        }
    }
}
