/*
 * Collapses pretreatment invoice detail rows into merged rows and records, for each source row,
 * which merged row it went into. When the invoice setup's NOHB flag is "Y", each row is copied
 * one-to-one; otherwise the type string picks a branch that groups rows on an anonymous key of
 * goods, unit, rate, batch and similar fields and sums the amount fields. Each merged row gets a
 * GX label of a prefix plus its group index and a SortId of minus one minus that index, and the
 * same two values are stamped on TableOldOrder entries in the caller's ref list. XSA, XSB, XSC and
 * the NOHB path append new TableOldOrder entries, while XSBToNum and XSBToMerge only relabel
 * entries the caller already holds, such as those added by an earlier call. An unrecognised type
 * replaces the list with an empty one and returns an unsuccessful result.
 */
using System.Collections.Generic;
using System.Linq;
using ZalleTorModel;

namespace ElsaVik
{
    /// <summary>
    /// 明细订单预处理合并
    /// </summary>
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 明细订单预处理合并
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentDt> MergeOrder(List<TableOrderPretreatmentDt> dtList, string type, ref List<TableOldOrder> tableOldOrders)
        {
            // Merged rows collect here in group order; the same index i drives GX and SortId on
            // both the merged row and its source records.
            List<TableOrderPretreatmentDt> result = new List<TableOrderPretreatmentDt>();
            int j = 1;
            // With NOHB set to "Y" the type is not checked at all: each input row passes through
            // on its own, and even a type the switch would reject returns Success = true.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.NOHB == "Y")
            {
                // Rows with this classification code are dropped before anything else, so they
                // appear neither in the result nor in tableOldOrders; Select(m => m) is an
                // identity projection ahead of the copy made by ToList.
                var dtListGrouped = dtList.Where(m => m.Spflbm != "6000000000000000000").Select(m => m).ToList();
                for (int i = 0; i < dtListGrouped.Count; i++)
                {
                    var val = dtListGrouped[i];
                    // Copy of one row with a fresh GX and SortId; for type "XSA" and i = 2 this
                    // gives GX "XSA2" and SortId -3. Unlike the grouped branches, OrderNo and
                    // Fphxz are not copied here, so they keep their defaults on the new row.
                    TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                    {
                        GX = type + i.ToString(),
                        SortId = -(i + 1),
                        Spflbm = val.Spflbm,
                        GoodsId = val.GoodsId,
                        GoodsCode = val.GoodsCode,
                        GoodsName = val.GoodsName,
                        GoodsSpec = val.GoodsSpec,
                        Unit = val.Unit,
                        Price = val.Price,
                        TaxPrice = val.TaxPrice,
                        Tax = dtListGrouped[i].Tax,
                        Amount = dtListGrouped[i].Amount,
                        TaxAmount = dtListGrouped[i].TaxAmount,
                        Num = dtListGrouped[i].Num,
                        Rate = val.Rate,
                        Pihao = val.Pihao,
                        ZeroRateFlag = val.ZeroRateFlag,
                        zr = val.zr,
                        EntId = val.EntId,
                        KpType = 0,
                    };
                    result.Add(dt);
                    List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();

                    // One source record per row, carrying the same GX and SortId as the row just
                    // added, so each pass-through row has exactly one matching TableOldOrder.
                    TableOldOrder tableOldOrder = new TableOldOrder
                    {
                        GX = type + i.ToString(),
                        Fpqqlsh = dtListGrouped[i].Fpqqlsh,
                        OrderNo = dtListGrouped[i].OrderNo,
                        OrderSn = dtListGrouped[i].OrderSn,
                        SortId = -(i + 1),
                        GoodsId = dtListGrouped[i].GoodsId,
                        Pihao = dtListGrouped[i].Pihao,
                        Num = dtListGrouped[i].Num,
                        Price = dtListGrouped[i].Price,
                        TaxPrice = dtListGrouped[i].TaxPrice,
                        Rate = dtListGrouped[i].Rate,
                        Tax = dtListGrouped[i].Tax,
                        TaxAmount = dtListGrouped[i].TaxAmount,
                        Amount = dtListGrouped[i].Amount,
                        Entid = dtListGrouped[i].EntId,
                        ZrBS = dtListGrouped[i].zr
                    };
                    j++;

                    tableOldOrders1.Add(tableOldOrder);
                    // Records are appended, so entries the caller passed in stay in the list
                    // alongside the new ones.
                    tableOldOrders.AddRange(tableOldOrders1);
                }
                // Returns before the switch, so type-based grouping never runs in this mode.
                return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };
            }
            // Grouped branches follow; every key includes SortId, so input rows with different
            // SortId values are never merged even if all goods fields agree.
            switch (type)
            {
                case "XSA":
                    // GroupBy keeps groups in order of the first row that has each key, so group 0
                    // belongs to the earliest row that survives the filter. Price and TaxPrice are
                    // part of the key, so rows of the same goods at different unit prices stay
                    // separate.
                    var dtListA = dtList.Where(m => m.Spflbm != "6000000000000000000").GroupBy(m => new { m.SortId, m.Spflbm, m.GoodsId, m.GoodsCode, m.GoodsName, m.GoodsSpec, m.Unit, m.Price, m.TaxPrice, m.Rate, m.Pihao, m.ZeroRateFlag, m.zr, m.EntId, m.Fphxz }).Select(m => m).ToList();
                    for (var i = 0; i < dtListA.Count; i++)
                    {
                        // The key holds every field shared by the group; only the summed fields
                        // and OrderNo are read from the group's rows.
                        var val = dtListA[i].Key;
                        // Key fields are copied and the four quantities summed: two rows with Num
                        // 2 and 3 and Amount 10 and 15 become one row with Num 5 and Amount 25,
                        // labelled GX "XSA0" and SortId -1 if they form the first group. OrderNo
                        // comes from the group's first row only.
                        TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                        {
                            GX = "XSA" + i.ToString(),
                            SortId = -(i + 1),
                            OrderNo = dtListA[i].First().OrderNo,
                            Spflbm = val.Spflbm,
                            GoodsId = val.GoodsId,
                            GoodsCode = val.GoodsCode,
                            GoodsName = val.GoodsName,
                            GoodsSpec = val.GoodsSpec,
                            Unit = val.Unit,
                            Price = val.Price,
                            TaxPrice = val.TaxPrice,

                            Tax = dtListA[i].Sum(s => s.Tax),
                            Amount = dtListA[i].Sum(m => m.Amount),
                            TaxAmount = dtListA[i].Sum(m => m.TaxAmount),
                            Num = dtListA[i].Sum(m => m.Num),
                            Rate = val.Rate,
                            Pihao = val.Pihao,
                            ZeroRateFlag = val.ZeroRateFlag,
                            zr = val.zr,
                            EntId = val.EntId,
                            KpType = 0,
                            Fphxz = val.Fphxz
                        };
                        result.Add(dt);
                        List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();

                        // Each row of the group gets its own TableOldOrder with the group's GX and
                        // SortId but its own per-row amounts, so the merged row's totals equal the
                        // sums over its records.
                        foreach (var item in dtListA[i])
                        {
                            TableOldOrder tableOldOrder = new TableOldOrder
                            {
                                GX = "XSA" + i.ToString(),
                                Fpqqlsh = item.Fpqqlsh,
                                OrderNo = item.OrderNo,
                                OrderSn = item.OrderSn,
                                SortId = -(i + 1),
                                GoodsId = item.GoodsId,
                                Pihao = item.Pihao,
                                Num = item.Num,
                                Price = item.Price,
                                TaxPrice = item.TaxPrice,
                                Rate = item.Rate,
                                Tax = item.Tax,
                                TaxAmount = item.TaxAmount,
                                Amount = item.Amount,
                                Entid = item.EntId,
                                ZrBS = item.zr
                            };
                            j++;

                            tableOldOrders1.Add(tableOldOrder);
                        }
                        // Appended per group, so records end up ordered by group and, within a
                        // group, by input order.
                        tableOldOrders.AddRange(tableOldOrders1);
                    }
                    return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };

                // Same filtering and grouping as XSA; the merged rows differ in KpType 2 and the
                // "XSB" label prefix.
                case "XSB":
                    var dtListB = dtList.Where(m => m.Spflbm != "6000000000000000000").GroupBy(m => new { m.SortId, m.Spflbm, m.GoodsId, m.GoodsCode, m.GoodsName, m.GoodsSpec, m.Unit, m.Price, m.TaxPrice, m.Rate, m.Pihao, m.ZeroRateFlag, m.zr, m.EntId, m.Fphxz }).Select(m => m).ToList();

                    for (var i = 0; i < dtListB.Count; i++)
                    {
                        var val = dtListB[i].Key;
                        // Built like the XSA row apart from KpType 2; Key.TaxPrice and Key.Price
                        // are the same values held in val.
                        TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                        {
                            GX = "XSB" + i.ToString(),
                            SortId = -(i + 1),
                            OrderNo = dtListB[i].First().OrderNo,
                            Spflbm = val.Spflbm,
                            GoodsId = val.GoodsId,
                            GoodsCode = val.GoodsCode,
                            GoodsName = val.GoodsName,
                            GoodsSpec = val.GoodsSpec,
                            Unit = val.Unit,
                            KpType = 2,
                            Rate = val.Rate,
                            Pihao = val.Pihao,
                            ZeroRateFlag = val.ZeroRateFlag,
                            zr = val.zr,
                            EntId=  val.EntId,
                            TaxPrice = dtListB[i].Key.TaxPrice,
                            Price = dtListB[i].Key.Price,
                            Tax = dtListB[i].Sum(s => s.Tax),
                            Amount = dtListB[i].Sum(m => m.Amount),
                            TaxAmount = dtListB[i].Sum(m => m.TaxAmount),
                            Num = dtListB[i].Sum(m => m.Num),
                            Fphxz = val.Fphxz
                        };
                        result.Add(dt);
                        List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();

                        // Per-row records are appended exactly as in XSA, with the "XSB" prefix.
                        foreach (var item in dtListB[i])
                        {
                            TableOldOrder tableOldOrder = new TableOldOrder
                            {
                                GX = "XSB" + i.ToString(),
                                Fpqqlsh = item.Fpqqlsh,
                                OrderNo = item.OrderNo,
                                OrderSn = item.OrderSn,
                                SortId = -(i + 1),
                                GoodsId = item.GoodsId,
                                Pihao = item.Pihao,
                                Num = item.Num,
                                Price = item.Price,
                                TaxPrice = item.TaxPrice,
                                Rate = item.Rate,
                                Tax = item.Tax,
                                TaxAmount = item.TaxAmount,
                                Amount = item.Amount,
                                Entid = item.EntId,
                                ZrBS = item.zr
                            };
                            j++;

                            tableOldOrders1.Add(tableOldOrder);
                        }
                        tableOldOrders.AddRange(tableOldOrders1);
                    }
                    return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };
                // Groups on Num instead of Price and TaxPrice, does not filter the classification
                // code, and adds no new records; it only relabels records already in
                // tableOldOrders.
                case "XSBToNum":
                    // Because Num is in the key while prices are not, rows with the same quantity
                    // but different prices fall into one group.
                    var dtListNum = dtList.GroupBy(m => new { m.SortId, m.Spflbm, m.GoodsId, m.GoodsCode, m.GoodsName, m.GoodsSpec, m.Unit, m.Num, m.Rate, m.Pihao, m.ZeroRateFlag, m.zr, m.EntId, m.Fphxz }).Select(m => m).ToList();
                    for (var i = 0; i < dtListNum.Count; i++)
                    {
                        var val = dtListNum[i].Key;
                        // Num comes from the key, while Price, TaxPrice, Tax, Amount and TaxAmount
                        // are summed: rows with Num 1 and Price 4 and 6 give one row with Num 1
                        // and Price 10. GX uses the "XSB" prefix, not the type string, and OrderNo
                        // is left unset.
                        TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                        {
                            GX = "XSB" + i.ToString(),
                            SortId = -(i + 1),
                            Spflbm = val.Spflbm,
                            GoodsId = val.GoodsId,
                            GoodsCode = val.GoodsCode,
                            GoodsName = val.GoodsName,
                            GoodsSpec = val.GoodsSpec,
                            Unit = val.Unit,
                            Num = val.Num,
                            Rate = val.Rate,
                            Pihao = val.Pihao,
                            ZeroRateFlag = val.ZeroRateFlag,
                            zr = val.zr,
                            EntId = val.EntId,
                            KpType = 2,
                            Price = dtListNum[i].Sum(s => s.Price),
                            TaxPrice = dtListNum[i].Sum(m => m.TaxPrice),
                            Tax = dtListNum[i].Sum(m => m.Tax),
                            Amount = dtListNum[i].Sum(m => m.Amount),
                            TaxAmount = dtListNum[i].Sum(m => m.TaxAmount),
                            Fphxz = val.Fphxz
                        };
                        result.Add(dt);
                        List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();

                        // Each grouped row is matched back to existing records rather than
                        // producing a new one.
                        foreach (var val1 in dtListNum[i])
                        {
                            // Every existing record with the same GoodsId and OrderSn as a group
                            // row is relabelled with this group's GX and SortId; if a record
                            // matches rows in more than one group, the later group's values
                            // remain. Records that match nothing keep their old labels.
                            tableOldOrders.Where(m => m.GoodsId == val1.GoodsId && m.OrderSn == val1.OrderSn).ToList().ForEach(m =>
                            {
                                m.GX = "XSB" + i.ToString();
                                m.SortId = -(i + 1);
                            });
                            j++;
                        }
                    }
                    // The result carries only the merged rows; the caller's list has been changed
                    // in place, not extended.
                    return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };
                // Same key fields as XSB, but without the classification filter, and, like
                // XSBToNum, it relabels existing records instead of appending.
                case "XSBToMerge":
                    // Price and TaxPrice are in the key, so only rows at equal prices merge; Tax,
                    // Amount, TaxAmount and Num are summed below.
                    var dtListMerge = dtList.GroupBy(m => new { m.SortId, m.Spflbm, m.GoodsId, m.GoodsCode, m.GoodsName, m.GoodsSpec, m.Unit, m.TaxPrice, m.Price, m.Rate, m.Pihao, m.ZeroRateFlag, m.zr, m.EntId, m.Fphxz }).Select(m => m).ToList();
                    for (var i = 0; i < dtListMerge.Count; i++)
                    {
                        var val = dtListMerge[i].Key;
                        TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                        {
                            GX = "XSB" + i.ToString(),
                            SortId = -(i + 1),
                            Spflbm = val.Spflbm,
                            GoodsId = val.GoodsId,
                            GoodsName = val.GoodsName,
                            GoodsSpec = val.GoodsSpec,
                            Unit = val.Unit,
                            GoodsCode = val.GoodsCode,
                            Rate = val.Rate,
                            Pihao = val.Pihao,
                            ZeroRateFlag = val.ZeroRateFlag,
                            zr = val.zr,
                            EntId = val.EntId,
                            KpType = 2,
                            TaxPrice = val.TaxPrice,
                            Price = val.Price,
                            Tax = dtListMerge[i].Sum(m => m.Tax),
                            Amount = dtListMerge[i].Sum(m => m.Amount),
                            TaxAmount = dtListMerge[i].Sum(m => m.TaxAmount),
                            Num = dtListMerge[i].Sum(m => m.Num),
                            Fphxz = val.Fphxz
                        };
                        result.Add(dt);
                        List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();
                        // Each grouped row is matched back to existing records, as in XSBToNum.
                        foreach (var val1 in dtListMerge[i])
                        {
                            // Matching also requires Price and Tax to equal the individual row's
                            // values, not the group totals, so records whose per-row Price or Tax
                            // differ from every input row keep their previous GX and SortId.
                            tableOldOrders.Where(m => m.GoodsId == val1.GoodsId && m.OrderSn == val1.OrderSn && m.Price == val1.Price && m.Tax == val1.Tax).ToList().ForEach(m =>
                            {
                                m.GX = "XSB" + i.ToString();
                                m.SortId = -(i + 1);
                            });
                            j++;
                        }
                    }
                    // As with XSBToNum, no records are added; only matched ones carry the new
                    // labels.
                    return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };
                // Same filtering and grouping as XSA and XSB, with KpType 1, the "XSC" prefix and
                // appended records.
                case "XSC":
                    var dtListC = dtList.Where(m => m.Spflbm != "6000000000000000000").GroupBy(m => new { m.SortId, m.Spflbm, m.GoodsId, m.GoodsCode, m.GoodsName, m.GoodsSpec, m.Unit, m.Price, m.TaxPrice, m.Rate, m.Pihao, m.ZeroRateFlag, m.zr, m.EntId, m.Fphxz }).Select(m => m).ToList();
                    for (var i = 0; i < dtListC.Count; i++)
                    {
                        var val = dtListC[i].Key;
                        // Totals are summed over the group and OrderNo comes from its first row,
                        // as in XSA.
                        TableOrderPretreatmentDt dt = new TableOrderPretreatmentDt
                        {
                            GX = "XSC" + i.ToString(),
                            SortId = -(i + 1),
                            OrderNo = dtListC[i].First().OrderNo,
                            Spflbm = val.Spflbm,
                            GoodsId = val.GoodsId,
                            GoodsCode = val.GoodsCode,
                            GoodsSpec = val.GoodsSpec,
                            GoodsName = val.GoodsName,
                            Unit = val.Unit,
                            Price = val.Price,
                            TaxPrice = val.TaxPrice,
                            Rate = val.Rate,
                            Pihao = val.Pihao,
                            ZeroRateFlag = val.ZeroRateFlag,
                            zr = val.zr,
                            EntId = val.EntId,
                            KpType = 1,
                            Tax = dtListC[i].Sum(m => m.Tax),
                            Amount = dtListC[i].Sum(m => m.Amount),
                            TaxAmount = dtListC[i].Sum(m => m.TaxAmount),
                            Num = dtListC[i].Sum(m => m.Num),
                            Fphxz = val.Fphxz
                        };
                        result.Add(dt);
                        List<TableOldOrder> tableOldOrders1 = new List<TableOldOrder>();

                        // One record per grouped row, carrying that row's own amounts, as in XSA.
                        foreach (var item in dtListC[i])
                        {
                            TableOldOrder tableOldOrder = new TableOldOrder
                            {
                                GX = "XSC" + i.ToString(),
                                Fpqqlsh = item.Fpqqlsh,
                                OrderNo = item.OrderNo,

                                OrderSn = item.OrderSn,
                                SortId = -(i + 1),
                                GoodsId = item.GoodsId,
                                Pihao = item.Pihao,
                                Num = item.Num,
                                Price = item.Price,
                                TaxPrice = item.TaxPrice,
                                Rate = item.Rate,
                                Tax = item.Tax,
                                TaxAmount = item.TaxAmount,
                                Amount = item.Amount,
                                Entid = item.EntId,
                                ZrBS = item.zr
                            };
                            j++;

                            tableOldOrders1.Add(tableOldOrder);
                        }
                        tableOldOrders.AddRange(tableOldOrders1);
                    }
                    // Result holds one row per group; the records for this call were appended
                    // after any the caller passed in.
                    return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = result };
                // Any other type string ends here, and only when NOHB is not "Y".
                default:
                    // The ref list is replaced with a new empty list, so the caller's variable
                    // loses all records, including those it passed in; the result has Success =
                    // false and DataList is not set.
                    tableOldOrders = new List<TableOldOrder>();
                    return new ResultData<TableOrderPretreatmentDt>() { Success = false };
            }
        }
    }
}
