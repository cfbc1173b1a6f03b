/*
 * Converts a Location to a [lat, lng] array, and shifts positions between the WGS-84 and GCJ-02
 * systems. Both shifts work out the same offset: sine and polynomial series of the position
 * relative to (105, 35), scaled to degrees with the Krasovsky ellipsoid's semi-major axis a and
 * squared eccentricity ee. WGS84TOGCJ02 adds the offset, and WGS02_TO_GCJ84 subtracts it. No check
 * limits the input to a region, so every point is shifted.
 */
using System;

namespace Allevia.Extensions
{
    public static class LocationExtensions
    {
        public static double[] ToDoubleArray(this Location location)
        {
            // Latitude comes first here, the opposite of the constructor's (lng, lat) order.
            return [location.Lat, location.Lng];
        }
        /// <summary>
        /// WGS84坐标系转GCJ02坐标系。
        /// </summary>
        public static Location WGS84TOGCJ02(this Location location)
        {
            // Gives the raw latitude offset before ellipsoid scaling. Its arguments are already
            // relative to (105, 35).
            double TransformLat(double lng, double lat)
            {
                var pi = Math.PI;
                return -100.0 + 2.0 * lng + 3.0 * lat + 0.2 * lat * lat +
                       0.1 * lng * lat + 0.2 * Math.Sqrt(Math.Abs(lng)) +
                       (20.0 * Math.Sin(6.0 * lng * pi) + 20.0 *
                           Math.Sin(2.0 * lng * pi)) * 2.0 / 3.0 +
                       (20.0 * Math.Sin(lat * pi) + 40.0 *
                           Math.Sin(lat / 3.0 * pi)) * 2.0 / 3.0 +
                       (160.0 * Math.Sin(lat / 12.0 * pi) + 320 *
                           Math.Sin(lat * pi / 30.0)) * 2.0 / 3.0;
            }

            double TransformLng(double lng, double lat)
            {
                var pi = Math.PI;
                return 300.0 + lng + 2.0 * lat + 0.1 * lng * lng +
                       0.1 * lng * lat + 0.1 * Math.Sqrt(Math.Abs(lng)) +
                       (20.0 * Math.Sin(6.0 * lng * pi) + 20.0 *
                           Math.Sin(2.0 * lng * pi)) * 2.0 / 3.0 +
                       (20.0 * Math.Sin(lng * pi) + 40.0 *
                           Math.Sin(lng / 3.0 * pi)) * 2.0 / 3.0 +
                       (150.0 * Math.Sin(lng / 12.0 * pi) + 300.0 *
                           Math.Sin(lng / 30.0 * pi)) * 2.0 / 3.0;
            }

            var lng = location.Lng;
            var lat = location.Lat;
            var pi = Math.PI;
            var a = 6378245.0;
            var ee = 0.00669342162296594323;
            // Both series take the same shifted inputs, lng - 105 and lat - 35.
            var dLat = TransformLat(lng - 105.0, lat - 35.0);
            var dLng = TransformLng(lng - 105.0, lat - 35.0);
            var radLat = lat / 180.0 * pi;
            var magic = Math.Sin(radLat);
            // magic becomes 1 - e²·sin²φ, which both radii of curvature below use.
            magic = 1 - ee * magic * magic;
            var sqrtMagic = Math.Sqrt(magic);
            // Divides by the meridian radius a(1-e²)/(1-e²sin²φ)^1.5 times π/180, turning the raw
            // offset into degrees of latitude.
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * pi);
            // Uses the radius of the parallel, a/√(1-e²sin²φ)·cosφ. A degree of longitude shrinks
            // with latitude, so the same raw offset grows in degrees.
            dLng = (dLng * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * pi);
            var mgLat = lat + dLat;
            // Arguments are in (lng, lat) order.
            return new Location(lng + dLng, mgLat);
        }
        /// <summary>
        /// Works out the same offset as WGS84TOGCJ02 at the given point, then moves the point the
        /// opposite way.
        /// </summary>
        public static Location WGS02_TO_GCJ84(this Location location)
        {
            var lng = location.Lng;
            var lat = location.Lat;
            #region Base
            var pi = Math.PI;
            #endregion
            #region 函数定义

            // The left operand is already double, so "* 2 / 3" is double division and not integer
            // division.
            Func<double, double, double> transformLat =
                (x, y) => -100 + 2 * x + 3 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x)) +
                          (20 * Math.Sin(6 * x * pi) + 20 * Math.Sin(2 * x * pi)) * 2 / 3 +
                          (20 * Math.Sin(y * pi) + 40 * Math.Sin(y / 3 * pi)) * 2 / 3 +
                          (160 * Math.Sin(y / 12 * pi) + 320 *
                              Math.Sin(y * pi / 30)) * 2 / 3;
            Func<double, double, double> transformLon =
                (x, y) => 300 + x + 2 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x)) +
                          (20 * Math.Sin(6 * x * pi) + 20 * Math.Sin(2 * x * pi)) * 2 / 3 +
                          (20 * Math.Sin(x * pi) + 40 * Math.Sin(x / 3 * pi)) * 2 / 3 +
                          (150 * Math.Sin(x / 12 * pi) + 300 *
                              Math.Sin(x / 30 * pi)) * 2 / 3;
            #endregion
            #region 转换算法

            double a = 6378245.0;
            double ee =
                0.00669342162296594323;
            var dLat = transformLat(lng - 105.0, lat - 35.0);
            var dLon = transformLon(lng - 105.0, lat - 35.0);
            var radLat = lat / 180.0 * pi;
            var magic = Math.Sin(radLat);
            magic = 1 - ee * magic * magic;
            var sqrtMagic = Math.Sqrt(magic);
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * pi);
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * pi);
            var mgLat = lat + dLat;
            var mgLon = lng + dLon;
            // lat*2 - (lat + dLat) is lat - dLat; e.g. dLat 0.002 at lat 30 gives 29.998. The
            // offset is taken at the input point, not the unknown source point, so the inverse is
            // only approximate.
            var hisLat = lat * 2 - mgLat;
            var hisLon = lng * 2 - mgLon;
            return new Location(hisLon, hisLat);
            #endregion
        }

    }
}
