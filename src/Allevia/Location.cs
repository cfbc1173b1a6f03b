namespace Allevia
{
    /// <summary>
    /// 位置信息
    /// </summary>
    public class Location
    {
        /// <summary>
        /// 初始化 <see cref="Location"/> 的新实例。
        /// </summary>
        /// <param name="lng">经度。</param>
        /// <param name="lat">纬度。</param>
        public Location(double lng, double lat)
        {
            Lng = lng;
            Lat = lat;
        }
        /// <summary>
        /// 纬度。
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// 经度。
        /// </summary>
        public double Lng { get; set; }
    }
}
