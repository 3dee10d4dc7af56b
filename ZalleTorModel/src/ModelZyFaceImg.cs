/*
 * Two flat types that hold only strings. The second has a non-ASCII class name, so any code or
 * configuration that names it must use those exact characters.
 */
namespace ZalleTorModel
{
    public class ModelZyFaceImg
    {
        public string rzid { get; set; }
        public string nsrsbh { get; set; }
        public string ewm { get; set; }
        public string slzt { get; set; }
        public string ewmly { get; set; }
    }
    public class 扫码登录
    {
        /// <summary>
        /// 二维码唯一标识码
        /// </summary>
        public string ewmid { get; set; }
        /// <summary>
        /// 当扫码的参数为13时，即为扫一人一码的二维码
        /// </summary>
        public string qrcode { get; set; }
    }
}
