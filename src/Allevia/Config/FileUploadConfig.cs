namespace Allevia.Config;

/// <summary>
/// The default MaxSize of 52428800 bytes is 50 MiB. FileName defaults to the form field "file".
/// </summary>
public class FileUploadConfig
{
    public string EndPoint { get; set; }
    /// <summary>
    /// 文件上传表单字段名
    /// </summary>
    public string FileName { get; set; } = "file";

    /// <summary>
    /// 文件上传逻辑逻辑 本地Local，OSS对象Oss
    /// </summary>
    public string FileUploadType { get; set; }

    /// <summary>
    /// 文件最大尺寸
    /// </summary>
    public int MaxSize { get; set; } = 52428800;

    /// <summary>
    /// 文件保存根目录
    /// </summary>
    public string SaveRoot { get; set; }

    /// <summary>
    /// 请求路由地址
    /// </summary>
    public string RequestPath { get; set; }

    /// <summary>
    /// 文件保存路径格式
    /// </summary>
    public string PathFormat { get; set; } = "upload/{yyyy}{mm}{dd}/{time}{rand:6}";

    /// <summary>
    ///  允许的文件扩展名
    /// </summary>
    public string[] AllowSuffixs { get; set; }

    /// <summary>
    /// 前端识别前缀，即返回文件全路径时拼接在相对路径前面的地址
    /// </summary>
    public string FileUrlPrefix { get; set; }

    /// <summary>
    /// 生成缩略图
    /// </summary>
    public bool ThumbImg { get; set; }

    /// <summary>
    /// Thumbnail size, which applies when ThumbImg is set.
    /// </summary>
    public int ThumbWidth { get; set; }
    public int ThumbHeight { get; set; }

    /// <summary>
    /// Nested settings for serving the uploaded files.
    /// </summary>
    public FileDownloadConfig DownloadConfig { get; set; }
}
