namespace Allevia.Config;

/// <summary>
/// Colours are 0xRRGGBB integers. The defaults are a white background, silver lines and a green to
/// dark-red gradient.
/// </summary>
public class VerifyCodeConfig
{
    /// <summary>
    /// 背景色
    /// </summary>
    public int BgColor { get; set; } = 0xffffff;

    public bool Border { get; set; }
    public string BaseCodes { get; set; }
    public bool Base64 { get; set; }
    public int LineColor { get; set; } = 0xc0c0c0;
    public int GradientColor1 { get; set; } = 0x008000;
    public int GradientColor2 { get; set; } = 0x8B0000;

    /// <summary>
    /// 字体
    /// </summary>
    public string FamilyName { get; set; } = "Arial";

    /// <summary>
    /// 图片大小
    /// </summary>
    public int Width { get; set; } = 100;

    /// <summary>
    /// 图片大小
    /// </summary>
    public int Height { get; set; } = 32;

    /// <summary>
    /// 字体大小
    /// </summary>
    public int FontSize { get; set; } = 16;

    /// <summary>
    /// 验证码长度
    /// </summary>
    public int CodeLength { get; set; } = 5;

    /// <summary>
    /// 存储在session或cache中的键
    /// </summary>
    public string CodeKey { get; set; } = "VerifyCode";

    /// <summary>
    /// The unit of this value is not set here, so check the consumer before changing the default of
    /// 3.
    /// </summary>
    public int SlidingExpiration { get; set; } = 3;
    public string RequestPath { get; set; } = "/verifycode";
}
