/*
 * Demonstrates the library end to end: it validates a User whose values all break their attributes
 * and prints each message, round-trips a string through AES with a text key, and prints a
 * successful ApiResult that wraps a Paging as UTF-8 JSON.
 */
using System.ComponentModel.DataAnnotations;
using System.Text;
using Allevia.Data;
using Allevia.DataAnnotations;
using Allevia.Security;
using Allevia.Serializer;

// 校验带有 Hn 特性的模型
var user = new User { Name = "", Email = "abc", Mobile = "12345" };
var results = new List<ValidationResult>();
// The final true makes every attribute run; with false, only required-type attributes would be
// checked.
Validator.TryValidateObject(user, new ValidationContext(user), results, true);
foreach (var result in results)
    Console.WriteLine(result.ErrorMessage);

// Aes 加密解密
IHnSecurity security = new HnAesSecurity();
var cipher = security.Encrypt("你好，Allevia", "secret-key");
Console.WriteLine($"{cipher} => {security.Decrypt(cipher, "secret-key")}");

// 分页结果以 Json 输出
IDataSerializer serializer = new JsonDataSerializer();
// Items a and b, page size 2, page index 1, total count 5, so the reply reports 3 pages.
var page = new Paging<string>(["a", "b"], 2, 1, 5);
Console.WriteLine(Encoding.UTF8.GetString(serializer.Serialize(ApiResult.Success(page))));

class User
{
    [Display(Name = "姓名"), HnRequired]
    public string Name { get; set; }

    [Display(Name = "邮箱"), HnEmail]
    public string Email { get; set; }

    [Display(Name = "手机"), HnMobile]
    public string Mobile { get; set; }
}
