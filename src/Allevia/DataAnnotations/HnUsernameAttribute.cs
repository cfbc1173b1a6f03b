/*
 * Username regex: a first letter plus minLen-1 to maxLen-1 more characters, so the total length is
 * minLen to maxLen (6 to 16 by default).
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{ 
    public class HnUsernameAttribute : RegularExpressionAttribute
    {
        public HnUsernameAttribute(int minLen = 6, int maxLen = 16):
            base(@"^[a-zA-Z][a-zA-Z0-9_]{" + (minLen - 1) + "," + (maxLen - 1) + "}$")
        {
            this.ErrorMessage = "{0}只能以字母开头，且只能是字母、数字、下划线，长度为" + minLen + "-" + maxLen;
        }
    }
}
