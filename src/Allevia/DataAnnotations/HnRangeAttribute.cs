/*
 * Range and required attributes that only swap in Chinese messages; {1} and {2} are the minimum
 * and maximum.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    public class HnRangeAttribute : RangeAttribute
    {
        public HnRangeAttribute(double minimum, double maximum) : base(minimum, maximum)
        {
            this.ErrorMessage = "{0}只能在{1}到{2}之间";
        }

        public HnRangeAttribute(int minimum, int maximum) : base(minimum, maximum)
        {
            this.ErrorMessage = "{0}只能在{1}到{2}之间";
        }

        /// <summary>
        /// This overload converts the string bounds to the given type when validating, for example
        /// for decimal ranges.
        /// </summary>
        public HnRangeAttribute(Type type, string minimum, string maximum) : base(type, minimum, maximum)
        {
            this.ErrorMessage = "{0}只能在{1}到{2}之间";
        }
    }

    public class HnRequiredAttribute : RequiredAttribute
    {
        public HnRequiredAttribute()
        {
            this.ErrorMessage = "{0}不能为空";
        }
    }
}
