/*
 * Password regex: the lookaheads reject values made only of letters, only of digits or only of the
 * listed symbols. The length bounds are spliced into the quantifier.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{ 
    public class HnPasswordAttribute : RegularExpressionAttribute
    {
        public HnPasswordAttribute(int minLen = 6, int maxLen = 16):
            base(@"^(?![a-zA-Z]+$)(?!\d+$)(?![!@#$%^&*+-]+$)[a-zA-Z\d!@#$%^&*+-]{" + minLen + "," + maxLen + "}$")
        {
            this.ErrorMessage = "{0}必须由数字、字母、特殊字符三种中的两种组成且" + minLen + "-" + maxLen + "个字符";
        }
    }
}
