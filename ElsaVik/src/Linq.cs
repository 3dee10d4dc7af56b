/*
 * Supplies an equality comparer that decides when two order detail rows count as the same goods,
 * so LINQ grouping or distinct calls can merge them.
 */
using System.Collections.Generic;

using ZalleTorModel;

/// <summary>
/// 本类用于存放静态 linq 数组
/// </summary>
public class Linq
{
    public Linq() { }

    /// <summary>
    /// 分类组,用于商品合并
    /// </summary>
    public class GroupBy
    {
        public GroupBy() { }

        /// <summary>
        /// 新商户后台开票动开票时，商品合并功能细分体现在一下字段
        /// </summary>
        public class XSAGroupBy : IEqualityComparer<TableOrderPretreatmentDt>
        {
            /// <summary>
            /// Two rows match only when all thirteen listed fields are equal under their ==
            /// operators.
            /// </summary>
            public bool Equals(TableOrderPretreatmentDt x, TableOrderPretreatmentDt y)
            {
                return x.Spflbm == y.Spflbm
                    && x.GoodsId == y.GoodsId
                    && x.GoodsCode == y.GoodsCode
                    && x.GoodsName == y.GoodsName
                    && x.GoodsSpec == y.GoodsSpec
                    && x.Unit == y.Unit
                    && x.Price == y.Price
                    && x.TaxPrice == y.TaxPrice
                    && x.Rate == y.Rate
                    && x.Pihao == y.Pihao
                    && x.ZeroRateFlag == y.ZeroRateFlag
                    && x.zr == y.zr
                    && x.EntId == y.EntId;
            }

            public int GetHashCode(TableOrderPretreatmentDt obj)
            {
                var c = EqualityComparer<object>.Default;
                // Hashing only GoodsId, GoodsCode and GoodsName fits Equals, because matching rows
                // share those values. Since * binds before ^, this gives h(GoodsId) ^
                // (h(GoodsCode)*31) ^ (h(GoodsName)*17), and null fields hash to 0.
                return c.GetHashCode(obj.GoodsId) ^ c.GetHashCode(obj.GoodsCode) * 31 ^ c.GetHashCode(obj.GoodsName) * 17;
            }



        }
    }


}
