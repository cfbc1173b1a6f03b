using System;

namespace Allevia
{
    /// <summary>
    /// 服务定位器
    /// </summary>
    /// <remarks>
    /// 此类用于在不方便通过依赖注入方式获取对象的情况下定位类型实例，使用前必须初始化 <see cref="Instance"/>。
    /// </remarks>
    public static class ServiceLocator
    {
        /// <summary>
        /// 声明类型。
        /// </summary>
        public static IServiceProvider Instance { get; set; }
    }

}
