/*
 * Attributes for an 18-character code with a check character, for dash-separated MAC addresses,
 * and for length limits. Each one supplies a Chinese message.
 */
using System.ComponentModel.DataAnnotations;

namespace Allevia.DataAnnotations
{
    public class HnLicenseAttribute : RegularExpressionAttribute
    {
        public HnLicenseAttribute() : base(@"^(?:(?![IOZSV])[\dA-Z]){2}\d{6}(?:(?![IOZSV])[\dA-Z]){10}$")
        {
            this.ErrorMessage = "{0}格式不正确";
        }

        private static readonly string _str = "0123456789ABCDEFGHJKLMNPQRTUWXY";
        private static readonly byte[] _ws = new byte[]{ 1, 3, 9, 27, 19, 26, 16, 17, 20, 29, 25, 13, 8, 24, 10, 30, 28 };
        /// <summary>
        /// The regex runs first and guarantees 18 characters from the admitted set, so the indexing
        /// below stays in range. Every character the pattern admits appears in _str, so IndexOf
        /// never returns -1.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value is null or "") return true;
            if (base.IsValid(value) && value is string str)
            {
                int sum = 0, mode;
                for (int i = 0; i < 17; i++)
                {
                    // Weighted sum over the first 17 characters: each character's position in _str
                    // times its weight.
                    sum += _str.IndexOf(str[i]) * _ws[i];
                }
                // The check position is 31 minus the sum mod 31, with 31 folded to 0. A sum of 62
                // gives 31, which becomes 0, so the last character must be _str[0]. A sum of 65
                // gives 28, so it must be _str[28].
                mode = 31 - sum % 31;
                if (mode == 31) mode = 0;
                if (_str[mode] != str[17]) return false;

                return true;
            }
            return false;
        }
    }

    public class HnMacAttribute : RegularExpressionAttribute
    {
        public HnMacAttribute() : base(@"^([0-9a-fA-F]{2})((-[0-9a-fA-F]{2}){5})$")
        {
            this.ErrorMessage = "{0}必须是正确的MAC地址格式(如：00-11-22-33-44-55)";
        }
    }

    public class HnMaxLengthAttribute : MaxLengthAttribute
    {
        /// <summary>
        /// The default int.MaxValue sets no practical limit; {1} in the message is the length.
        /// </summary>
        public HnMaxLengthAttribute() : this(int.MaxValue)
        {
        }

        public HnMaxLengthAttribute(int length) : base(length)
        {
            this.ErrorMessage = "{0}长度不能超过{1}";
        }
    }

    public class HnMinLengthAttribute : MinLengthAttribute
    {
        /// <summary>
        /// A minimum of 0 accepts any length.
        /// </summary>
        public HnMinLengthAttribute() : this(0)
        {
        }

        public HnMinLengthAttribute(int length) : base(length)
        {
            this.ErrorMessage = "{0}长度不能小于{1}";
        }
    }
}
