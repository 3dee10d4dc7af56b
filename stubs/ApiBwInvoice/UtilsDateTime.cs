// Stand-in for the Baiwang client's UtilsDateTime (not in the checkout): the platform's invoice date as "yyyy-MM-dd HH:mm:ss".
using System;
using System.Globalization;
using System.Linq;

namespace ApiBwInvoice
{
    public static class UtilsDateTime
    {
        // 接受 yyyyMMddHHmmss、yyyy-MM-dd HH:mm:ss 或毫秒时间戳
        public static string ConvertDateTime(string value)
        {
            DateTime time;
            if (value.Length > 0 && value.All(char.IsDigit))
            {
                time = value.Length == 14 ? DateTime.ParseExact(value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                    : DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(value)).LocalDateTime;
            }
            else
            {
                time = DateTime.Parse(value, CultureInfo.InvariantCulture);
            }
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
