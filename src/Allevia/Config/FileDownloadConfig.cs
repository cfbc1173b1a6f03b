namespace Allevia.Config;

/// <summary>
/// Mappings keys are source extensions and values the extensions they are converted to. NotFoundImg
/// is served in place of a missing file.
/// </summary>
public class FileDownloadConfig
{
    /// <summary>
    /// 文件保存根目录
    /// </summary>
    public string SaveRoot { get; set; }

    /// <summary>
    /// 请求路由地址
    /// </summary>
    public string RequestPath { get; set; }

    /// <summary>
    /// 允许文件不存在
    /// </summary>
    public bool AllowNotFound { get; set; }

    /// <summary>
    /// 图片宽度
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// 图片高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// 默认原型图片
    /// </summary>
    public string NotFoundImg { get; set; }

    /// <summary>
    /// 文件转换替换规则。
    /// 比如把docx缺省无法下载的文件转换为pdf文件，则 docx=pdf
    /// </summary>
    public Dictionary<string, string> Mappings { get; set; }
}
