/*
 * Tests the Hn validation attributes both through Validator and directly, along with the string
 * checks behind them, their length and pattern bounds, and a conditional requirement that depends
 * on another property's value.
 */
using System.ComponentModel.DataAnnotations;
using Allevia.DataAnnotations;
using Allevia.Extensions;

namespace Allevia.Tests;

public class ValidationTests
{
    class Member
    {
        [Display(Name = "邮箱"), HnEmail] public string Email { get; set; } = "abc@163.com";
        [Display(Name = "手机"), HnMobile] public string Mobile { get; set; } = "13812345678";
        [Display(Name = "电话"), HnTel] public string Tel { get; set; } = "010-12345678";
        [Display(Name = "联系方式"), HnTelOrMobile] public string Contact { get; set; } = "0571-8888888";
        [Display(Name = "身份证"), HnIdCard] public string IdCard { get; set; } = "11010519491231002X";
        [Display(Name = "执照"), HnLicense] public string License { get; set; } = "91350100M000100Y43";
        [Display(Name = "姓名"), HnRequired, HnChinese] public string Name { get; set; } = "张三";
        [Display(Name = "用户名"), HnUsername] public string UserName { get; set; } = "admin_01";
        [Display(Name = "密码"), HnPassword] public string Password { get; set; } = "abc123";
        [Display(Name = "昵称"), HnStringLength(2, 4)] public string Nick { get; set; } = "小明";
        [Display(Name = "年龄"), HnRange(1, 120)] public int Age { get; set; } = 30;
    }

    /// <summary>
    /// Passing true makes every attribute run, not only the required ones.
    /// </summary>
    static List<ValidationResult> Validate(object model)
    {
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(model, new ValidationContext(model), results, true);
        return results;
    }

    [Fact]
    public void Validator_passes_a_valid_model_and_gives_each_attribute_its_message()
    {
        // The default Member values are all valid, so any result here means a format check
        // changed.
        Assert.Empty(Validate(new Member()));

        // Each property gets one bad value: mobile second digit 2, an ID check character of 1
        // where X is due, an altered license check character, a user name led by a digit, a
        // password with no digit, a one-character nickname and an age below 1.
        var messages = Validate(new Member
        {
            Email = "abc", Mobile = "12812345678", Tel = "12-34", Contact = "abc", IdCard = "110105194912310021",
            License = "91374156M954589V18", Name = "", UserName = "1admin", Password = "abcdefg", Nick = "小", Age = 0,
        }).Select(r => r.ErrorMessage).ToList();

        // One message per broken property, eleven in all.
        Assert.Equal(11, messages.Count);
        Assert.Contains("邮箱格式不正确,格式:abc@163.com", messages);
        Assert.Contains("手机格式不正确,必须是合法的手机或坐机号码格式", messages);
        Assert.Contains("身份证格式不正确,必须是合法的中国身份证号", messages);
        Assert.Contains("执照格式不正确", messages);
        Assert.Contains("姓名不能为空", messages);
        Assert.Contains("昵称长度只能在2与4之间", messages);
        Assert.Contains("年龄只能在1到120之间", messages);
        // Every message begins with its property's Display name.
        Assert.All(messages, m => Assert.Matches("^(邮箱|手机|电话|联系方式|身份证|执照|姓名|用户名|密码|昵称|年龄)", m));
    }

    [Fact]
    public void String_checks_follow_their_formats()
    {
        Assert.True("abc@163.com".IsValidEmail());
        // A local part, an @ and a dotted domain are required, and whitespace is not allowed.
        Assert.All(new[] { "", "abc@", "abc.com", "a b@c.com" }, s => Assert.False(s.IsValidEmail()));

        Assert.True("13812345678".IsValidMobile());
        // The second digit must be 3 to 9, and there must be exactly 11 digits.
        Assert.All(new[] { "12812345678", "1381234567", "138123456789" }, s => Assert.False(s.IsValidMobile()));

        Assert.All(new[] { "010-12345678", "0571-8888888", "88888888" }, s => Assert.True(s.IsVaildPhone()));
        // An area code must start with 0, and the number after it has at most 8 digits.
        Assert.All(new[] { "123456", "110-12345678", "010-123456789" }, s => Assert.False(s.IsVaildPhone()));

        Assert.True("11010519491231002X".IsValidIdcard());
        Assert.True("11010519491231002x".IsValidIdcard());
        // With this 17-digit prefix only X is a valid check character, so every digit fails.
        Assert.All("0123456789".Select(c => "11010519491231002" + c), s => Assert.False(s.IsValidIdcard()));
        // Month 13 fails the date check, and 17 characters fail the pattern.
        Assert.False("11010519491331002X".IsValidIdcard());
        Assert.False("1101051949123100X".IsValidIdcard());
    }

    [Fact]
    public void String_attributes_pass_null_and_fail_empty_unless_allowed()
    {
        var attributes = new ValidationAttribute[] { new HnEmailAttribute(), new HnMobileAttribute(), new HnTelAttribute(), new HnTelOrMobileAttribute(), new HnIdCardAttribute() };
        // By default null passes, an empty string fails, and a non-string value fails even when
        // its text would match.
        Assert.All(attributes, a => Assert.True(a.IsValid(null)));
        Assert.All(attributes, a => Assert.False(a.IsValid("")));
        Assert.All(attributes, a => Assert.False(a.IsValid(13812345678L)));

        var allowing = new ValidationAttribute[] { new HnEmailAttribute { AllowNullOrEmpty = true }, new HnMobileAttribute { AllowNullOrEmpty = true }, new HnTelAttribute { AllowNullOrEmpty = true }, new HnTelOrMobileAttribute { AllowNullOrEmpty = true }, new HnIdCardAttribute { AllowNullOrEmpty = true } };
        // AllowNullOrEmpty makes an empty string pass.
        Assert.All(allowing, a => Assert.True(a.IsValid("")));

        // TelOrMobile accepts either a mobile or a landline number.
        Assert.True(new HnTelOrMobileAttribute().IsValid("13812345678"));
        Assert.True(new HnTelOrMobileAttribute().IsValid("88888888"));
    }

    [Fact]
    public void Pattern_attributes_hold_their_check_character_and_length_bounds()
    {
        var license = new HnLicenseAttribute();
        Assert.True(license.IsValid("91350100M000100Y43"));
        Assert.False(license.IsValid("91350100M000100Y42"));
        // Unlike the other format attributes, the license check passes empty and null with no flag
        // set.
        Assert.True(license.IsValid(""));
        Assert.True(license.IsValid(null));

        var username = new HnUsernameAttribute();
        // User names take 6 to 16 characters.
        Assert.True(username.IsValid("abcde1"));
        Assert.True(username.IsValid("a" + new string('b', 15)));
        Assert.False(username.IsValid("abcd1"));
        Assert.False(username.IsValid("a" + new string('b', 16)));

        var password = new HnPasswordAttribute();
        Assert.True(password.IsValid("abc123"));
        // Passwords take 6 to 16 characters, and letters alone fail.
        Assert.True(password.IsValid("abcdefgh12345678"));
        Assert.False(password.IsValid("abc12"));
        Assert.False(password.IsValid("abcdefgh123456789"));
        Assert.False(password.IsValid("abcdefgh"));

        // The length message is built from the Display name and the bounds 2 and 4.
        Assert.Equal("昵称长度只能在2与4之间", new HnStringLengthAttribute(2, 4).FormatErrorMessage("昵称"));
    }

    class Order
    {
        public int Status { get; set; }
        /// <summary>
        /// Each property is required only when Status, compared with the constant by the given
        /// CompareType, meets the condition; Eq uses the default, equality.
        /// </summary>
        [HnRequiredIf(nameof(Status), 1)] public string Eq { get; set; }
        [HnRequiredIf(nameof(Status), 1, CompareType.Ne)] public string Ne { get; set; }
        [HnRequiredIf(nameof(Status), 5, CompareType.Lt)] public string Lt { get; set; }
        [HnRequiredIf(nameof(Status), 5, CompareType.Ge)] public string Ge { get; set; }
    }

    enum Kind { Person, Company }

    class Applicant
    {
        public int? Status { get; set; }
        public Kind Kind { get; set; }
        [HnRequiredIf(nameof(Status), 1)] public string ByStatus { get; set; }
        /// <summary>
        /// An enum is compared by its underlying value, and Company is 1.
        /// </summary>
        [HnRequiredIf(nameof(Kind), 1)] public string ByKind { get; set; }
    }

    class Broken
    {
        [HnRequiredIf("Missing", 1)] public string Value { get; set; }
    }

    [Fact]
    public void RequiredIf_requires_the_value_only_when_its_condition_holds()
    {
        // Status 1 meets ==1 and <5, and Status 5 meets !=1 and >=5; each error names one member,
        // in declaration order.
        Assert.Equal(["Eq", "Lt"], Validate(new Order { Status = 1 }).Select(r => r.MemberNames.Single()));
        Assert.Equal(["Ne", "Ge"], Validate(new Order { Status = 5 }).Select(r => r.MemberNames.Single()));
        Assert.Empty(Validate(new Order { Status = 1, Eq = "a", Lt = "b" }));
        Assert.Equal(["ByStatus", "ByKind"], Validate(new Applicant { Status = 1, Kind = Kind.Company }).Select(r => r.MemberNames.Single()));
        // A null Status and the Person kind meet neither condition.
        Assert.Empty(Validate(new Applicant()));
        // A condition naming a missing property throws KeyNotFoundException during validation
        // instead of giving a result.
        Assert.Throws<KeyNotFoundException>(() => Validate(new Broken()));
    }

    [Fact]
    public void Keys_reject_an_empty_name()
    {
        // An empty key name is rejected with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => new KeysAttribute(""));
    }
}
