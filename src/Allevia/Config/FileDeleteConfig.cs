/*
 * Settings for file deletion: a request path, an OSS switch, and pairs that map save roots to URL
 * prefixes.
 */
namespace Allevia.Config;

public class FileDeleteConfig
{
    public PathMap[] PathMaps { get; set; }
    public string RequestPath { get; set; }
    public bool OssEnabled { get; set; }
}

public class PathMap
{
    public string SaveRoot { get; set; }
    public string FileUrlPrefix { get; set; }
}
