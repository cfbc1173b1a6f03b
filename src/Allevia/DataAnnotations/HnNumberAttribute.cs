/*
 * Digits-only regex attribute; both the star and the base class let an empty string through.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    public class HnNumberAttribute : RegularExpressionAttribute
    {
        public HnNumberAttribute() : base(@"^[0-9]*$")
        {
            this.ErrorMessage = "{0}必须是数字";
        }
    }
}
