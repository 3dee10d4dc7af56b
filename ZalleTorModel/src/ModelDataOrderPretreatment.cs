/*
 * Collects one pretreatment document's data for merging and splitting. SetSingleData loads the
 * header and lines and sets the next line number. FunSingle then adds pending order tasks and, on
 * request, their links to the document. Nested types describe lines to add, pairs of matching
 * lines and access to the base setup. ItemOrderData is never cleared, so reusing an instance
 * accumulates items.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// 预处理单据合并/拆分的工作数据（BllOrderPretreatment弃用区域使用）
    /// </summary>
    public class ModelDataOrderPretreatment
    {
        public string Fpqqlsh { get; set; }
        public int sortId { get; set; }
        public decimal amount { get; set; }
        /// <summary>
        /// 下一行明细序号
        /// </summary>
        public int SortIndex { get; set; } = 1;
        public int KpType { get; set; }
        public List<int> FinishColumn { get; set; } = new List<int>();
        public List<TableOrderPretreatmentDt> GoodsList { get; set; } = new List<TableOrderPretreatmentDt>();
        public List<TableOrderPretreatmentDt> MegreXseZkData { get; set; } = new List<TableOrderPretreatmentDt>();
        public List<TableOrderPretreatmentDt> OrderData { get; set; } = new List<TableOrderPretreatmentDt>();
        public List<TableOldOrder> OrderOldData { get; set; } = new List<TableOldOrder>();
        public TableOrderPretreatmentMt SaleOrderMt { get; set; }
        public ItemList ItemOrderData { get; set; } = new ItemList();
        public List<Pair> duiyingcols { get; set; } = new List<Pair>();
        public List<Pair> OldData { get; set; } = new List<Pair>();
        public SetupBll Bll { get; set; } = new SetupBll();

        /// <summary>
        /// 载入预处理单据：单头、明细、原单数据，序号接在已有明细之后
        /// </summary>
        public ModelDataOrderPretreatment SetSingleData(TableOrderPretreatmentMt model)
        {
            SaleOrderMt = model;
            Fpqqlsh = model.Fpqqlsh;
            KpType = model.KpType;
            // Null lists become empty ones. Otherwise OrderData is the model's own list, so
            // changes to it show in the model.
            OrderData = model.OrderDt ?? new List<TableOrderPretreatmentDt>();
            OrderOldData = model.OrderOldData ?? new List<TableOldOrder>();
            // A new list holding the same items: adding or removing lines here leaves OrderData
            // unchanged, but editing an item changes both.
            GoodsList = new List<TableOrderPretreatmentDt>(OrderData);
            SortIndex = GoodsList.Count + 1;
            // Returns the instance so that calls can be chained.
            return this;
        }

        /// <summary>
        /// 载入单据并加入待开票订单；addIdentifier为真时同时写入订单与单据的关系
        /// </summary>
        public void FunSingle(TableOrderPretreatmentMt model, List<ModelTask> waitOrderList, bool addIdentifier)
        {
            SetSingleData(model);
            foreach (ModelTask task in waitOrderList)
            {
                // Every task is added, duplicates included. Only the five task fields are copied,
                // and the rest keep their defaults.
                ItemOrderData.Add(new Item { EntId = task.EntId, OrderNo = task.OrderNo, OrderSn = task.OrderSn, Num = task.Num, OrderType = task.OrderType });
                // The check sees links added earlier in this loop, so two tasks with the same
                // OrderNo yield one link. When addIdentifier is false, OrderRt is not touched.
                if (addIdentifier && !model.OrderRt.Exists(a => a.OrderNo == task.OrderNo))
                {
                    // Uses the Fpqqlsh that SetSingleData just took from the model; new links
                    // start with Status 1.
                    model.OrderRt.Add(new TableOrderRelationship { Fpqqlsh = Fpqqlsh, OrderNo = task.OrderNo, KpType = model.KpType, Status = 1, EntId = task.EntId });
                }
            }
        }

        /// <summary>
        /// 待加入的订单明细
        /// </summary>
        public class Item
        {
            public List<Pair> AddColList { get; set; } = new List<Pair>();
            public string GroupName { get; set; }
            public int SortId { get; set; }
            public int Fphxz { get; set; }
            public string Spflbm { get; set; }
            public string GoodsCode { get; set; }
            public string GoodsName { get; set; }
            public string GoodsSpec { get; set; }
            public string Unit { get; set; }
            public decimal Num { get; set; }
            public decimal Price { get; set; }
            public decimal TaxPrice { get; set; }
            public decimal TaxAmount { get; set; }
            public decimal Rate { get; set; }
            public decimal Tax { get; set; }
            public string GoodsId { get; set; }
            public string Pihao { get; set; }
            public string ZeroRateFlag { get; set; }
            public string EntId { get; set; }
            public string OrderNo { get; set; }
            public int OrderSn { get; set; }
            public string OrderType { get; set; }
            public string AddTime { get; set; }
            public int HH { get; set; }
        }

        public class ItemList : List<Item>
        {
            /// <summary>
            /// The list's own group name, separate from each item's GroupName.
            /// </summary>
            public string GroupName { get; set; }
        }

        /// <summary>
        /// 对应的两行明细
        /// </summary>
        public class Pair
        {
            public Item One { get; set; }
            public Item Two { get; set; }
        }

        public class SetupBll
        {
            /// <summary>
            /// 企业的基础配置：所有企业共用一份配置文件
            /// </summary>
            public ModelSetupBase GetBaseDataSetup(string entId)
            {
                // entId is not used; every call returns whatever ModelDataParameter.BaseDataSetup
                // holds at that moment.
                return ModelDataParameter.BaseDataSetup;
            }
        }
    }
}
