/*
 * Conditional required attribute: a property may stay empty unless the property named by
 * ProperyName meets Compare against ConditionValue. A string-length attribute with a Chinese
 * message is also declared here.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Allevia.Common;

namespace Allevia.DataAnnotations
{ 
    /// <summary>
    /// 条件非空，若ConditionPropery的值满足Compare条件则不允许它为null或empty
    /// </summary>
    public class HnRequiredIfAttribute : RequiredAttribute
    {
        public string ProperyName { get; set; }
        public object ConditionValue { get; set; }

        public CompareType Compare { get; set; }

        /// <param name="properyName">另一个属性</param>
        /// <param name="conditionValue">属性的值满足此条件则要求target为非空</param>
        /// <param name="compare">比较相关</param>
        public HnRequiredIfAttribute(string properyName, object conditionValue, CompareType compare = CompareType.Eq)
        {
            if (string.IsNullOrEmpty(properyName))
                throw new ArgumentNullException(nameof(properyName));

            ProperyName = properyName;
            ConditionValue = conditionValue;
            Compare = compare;
            this.ErrorMessage = "{0}不能为空";
        }

        /// <summary>
        /// Without a ValidationContext this is plain RequiredAttribute behaviour, so direct calls
        /// always treat the field as required.
        /// </summary>
        public override bool IsValid(object value)
        {
            return base.IsValid(value);
        }
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The condition is evaluated only when the value is empty; a filled value always
            // passes.
            if (!IsValid(value))
            {
                // Only public instance properties are found. A missing name throws instead of
                // producing a validation error.
                PropertyInfo info = validationContext.ObjectType.GetProperty(ProperyName, BindingFlags.Instance | BindingFlags.Public);
                if (info == null)
                    throw new KeyNotFoundException($"未找到属性{ProperyName}");
                object propertyValue = info.GetValue(validationContext.ObjectInstance);

                // ConditionValue is converted to the property's type, with Nullable unwrapped, so
                // that Equals and CompareTo see like types. An int 1 checked against an enum
                // property becomes that enum's member. The converted value is stored back on the
                // attribute, so later validations skip this step.
                if (ConditionValue != null)
                {
                    Type conditionValueType = ConditionValue.GetType();
                    Type propertyType = info.PropertyType.GetIgnoreNullableType();
                    if (conditionValueType != propertyType)
                        ConditionValue = propertyType.IsEnum ? Enum.ToObject(propertyType, ConditionValue) : Convert.ChangeType(ConditionValue, propertyType);
                }

                bool triggered = false;

                switch (Compare)
                {
                    case CompareType.Ne:
                        triggered = !Equals(ConditionValue, propertyValue);
                        break;

                    // Each comparison reads as "property relative to condition". With Gt,
                    // ConditionValue 18 and property 20, 18.CompareTo(20) is negative, so the rule
                    // fires. For built-in types, a null property value makes CompareTo positive,
                    // so Lt and Le fire.
                    case CompareType.Lt:
                        if (ConditionValue is IComparable c1)
                            triggered = c1.CompareTo(propertyValue) > 0;
                        break;

                    case CompareType.Le:
                        if (ConditionValue is IComparable c2)
                            triggered = c2.CompareTo(propertyValue) >= 0;
                        break;

                    case CompareType.Eq:
                        triggered = Equals(ConditionValue, propertyValue);
                        break;

                    case CompareType.Ge:
                        if (ConditionValue is IComparable c3)
                            triggered = c3.CompareTo(propertyValue) <= 0;
                        break;

                    case CompareType.Gt:
                        if (ConditionValue is IComparable c4)
                            triggered = c4.CompareTo(propertyValue) < 0;
                        break;

                    // Any other CompareType value falls back to equality.
                    default:
                        triggered = Equals(ConditionValue, propertyValue);
                        break;
                }

                if (triggered)
                {
                    // Passing the member name attaches the error to the validated field.
                    var memberNames = validationContext.MemberName == null ? null : new[] { validationContext.MemberName };

                    return new ValidationResult(
                        this.FormatErrorMessage(validationContext.DisplayName), memberNames);
                }
            }
            return ValidationResult.Success;
        }
    }

    /// <summary>
    /// StringLengthAttribute fills {1} with the maximum and {2} with the minimum, so the message
    /// reads "between min and max". The one-argument constructor sets the minimum to 0.
    /// </summary>
    public class HnStringLengthAttribute : StringLengthAttribute
    {
        public HnStringLengthAttribute(int maximumLength) : this(0, maximumLength)
        {
        }

        public HnStringLengthAttribute(int minimumLength, int maximumLength) : base(maximumLength)
        {
            MinimumLength = minimumLength;
            this.ErrorMessage = "{0}长度只能在{2}与{1}之间";
        }
    }
}
