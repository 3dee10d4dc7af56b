/*
 * A plain upload request made of nine string properties.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 商品上传请求，每个公开属性都作为请求字段发送
    /// </summary>
    public class GoodsModel
    {
        public string spmc { get; set; }
        public string bm { get; set; }
        public string ggxh { get; set; }
        public string dw { get; set; }
        /// <summary>
        /// All values are text, so the caller must format any numbers; unset properties stay null.
        /// </summary>
        public string dj { get; set; }
        public string sl { get; set; }
        public string mslx { get; set; }
        public string hsbz { get; set; }
        public string jm { get; set; }
    }
}
