/*
 * Splits one pretreated invoice document into several new requests of at most a given number of
 * lines, and pairs sales discount lines with sale lines. ReloadMt loads the cached document and
 * walks its lines in order. It puts each sale line, with the discount line that follows it, into
 * the current request, and closes the request when the quota or the lines run out. Each request
 * gets a new LSHL serial, renumbered SortIds, its share of the old-record, relation and
 * relation-detail lists, and summed totals. The request count and total amount are checked against
 * the source before all requests are saved in one Edit call. CheckZr sets the marks ReloadMt
 * reads: Fphxz 2 on a sale line and Fphxz 1 on its discount line.
 */
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ElsaVik
{
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 重载单据的明细数
        /// </summary>
        public ResultData<string> ReloadMt(string fpqqlsh, int num)
        {
            // num is counted down for each request below; num1 keeps the original quota so it can
            // be restored for every new request.
            var num1 =  num;
            // The loaded document carries its lines (OrderDt), old records, relations and relation
            // details; a failed load returns its message unchanged.
            var tablegg = CacheOrderPretreatmentDetail(fpqqlsh);
            if (!tablegg.Success) { return new ResultData<string>() { Success = false, Message = tablegg.Message }; }
            var omt = tablegg.DataModel;

            // Records the loaded document in the log before any line is changed.
            FunLog.TData = omt;
            FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment", "数据记录");
            // Rejects a quota that would leave everything in a single request. num is compared
            // with the rows that are not discount rows (Fphxz 1), as a discount row goes with its sale line.
            var sourceNum = omt.OrderDt.Count(a => a.Fphxz != 1); if (num >= sourceNum) { return new ResultData<string> { Success = false, Message = "方法:ReloadMt   单据明细拆分   拦截信息:输入数量大于原单明细条目数,无效操作" }; }
            var listmt = new List<TableOrderPretreatmentMt>();
            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var dateymd = DateTime.Now.ToString("yyyyMMdd");
            // Counts the rows that open a quota slot: plain rows (0) and sale rows with a discount
            // (2). This count is passed to the serial lookup and sizes the expected number of
            // requests.
            var maxnumlength = omt.OrderDt.Where(a => a.Fphxz == 0 || a.Fphxz == 2).ToList().Count;
            var maxresult = new FunBaseData().GetMaxNumFun("LSH", maxnumlength);
            if (!maxresult.Success) { return new ResultData<string> { Success = false, Message = maxresult.Message }; }
            var maxnum = maxresult.DataModel;
            //一共拆分几张单据
            var maxpage = (int)Math.Ceiling((double)maxnumlength / num);
            // Header for a new request: copies the source's buyer, type and ownership fields,
            // starts totals at zero, and sets Status 1 and OrderType F02. The same block is
            // repeated after each closed request.
            var mt = new TableOrderPretreatmentMt
            {
                Fpqqlsh = omt.Fpqqlsh,
                Fplxdm = omt.Fplxdm,
                FpType = omt.FpType,
                KpType = omt.KpType,
                Ghdwsbh = omt.Ghdwsbh,
                Ghdwmch = omt.Ghdwmch,
                Amount = 0,
                Tax = 0,
                TaxAmount = 0,
                BusinessCode = omt.BusinessCode,
                BusinessId = omt.BusinessId,
                Status = 1,
                Fphm = omt.Fphm,
                Remark = omt.Remark,
                OrderType = "F02",
                AddTime = omt.AddTime,
                Lastmodifytime = omt.Lastmodifytime,
                YFpqqlsh = omt.YFpqqlsh,
                RedConfirmOrder = omt.RedConfirmOrder,
                UserId = omt.UserId,
                EntId = omt.EntId,
                InvoiceType =omt.InvoiceType,

            };
            // Pads the serial on the left and keeps its last 8 digits: maxnum 123 gives
            // "00000123", so the number becomes "LSHL" + date + "00000123". A serial longer than 8
            // digits keeps only its low 8 digits.
            var nums = "00000000000000000" + maxnum;
            mt.Fpqqlsh = "LSHL" + dateymd + nums.Substring(nums.Length - 8, 8);
            mt.OrderDt = new List<TableOrderPretreatmentDt>();
            mt.OrderOldData = new List<TableOldOrder>();
            for (var i = 0; i < omt.OrderDt.Count; i++)
            {
                var dt = omt.OrderDt[i];
                // Discount rows are skipped here because each one is taken together with the sale
                // row before it.
                if (dt.Fphxz == 1) { continue; }
               
              
                // Old records are matched on the row's original SortId, so this lookup must run
                // before SortId is renumbered on the next lines.
                var odOld = omt.OrderOldData.Where(x => x.SortId == dt.SortId).ToList();


                dt.Fpqqlsh = mt.Fpqqlsh;
                // SortIds restart at 1 in each request and follow the order in which rows are
                // added, so a sale row and its discount get consecutive numbers.
                dt.SortId = mt.OrderDt.Count() + 1;
                odOld.ForEach(x =>
                {
                    x.SortId = dt.SortId;
                    x.Fpqqlsh = dt.Fpqqlsh;
                });
                mt.OrderOldData.AddRange(odOld);

                mt.OrderDt.Add(dt);

                mt.Tax += dt.Tax;
                mt.TaxAmount += dt.TaxAmount;
                mt.Amount += dt.Amount;

                //  显示的时候需要把折让合并再一起
                // 折让两个单据会出现在同一张单据上
                if (dt.Fphxz == 2)
                {
                    // The discount is read as the row right after its sale row, so the input must
                    // keep each Fphxz 2 row directly followed by its discount.
                    var dtZk = omt.OrderDt[i + 1];
                    // The discount line's own old records, looked up before it takes the next SortId.
                    var odOlds = omt.OrderOldData.Where(x => x.SortId == dtZk.SortId).ToList();
                    dtZk.Fpqqlsh = mt.Fpqqlsh;
                    dtZk.SortId = mt.OrderDt.Count() + 1;

                    odOlds.ForEach(x =>
                    {
                        x.SortId = dtZk.SortId;
                        x.Fpqqlsh = dtZk.Fpqqlsh;
                    });
                    mt.OrderOldData.AddRange(odOlds);
                    mt.OrderDt.Add(dtZk);

                    mt.Tax += dtZk.Tax;
                    mt.TaxAmount += dtZk.TaxAmount;
                    mt.Amount += dtZk.Amount;
                }
                        
                // A sale row and its discount together use one unit of the quota, and sourceNum
                // reaching zero flushes the last, shorter request. Example: with num 2 over rows
                // A(0), B(2), B's discount(1), C(0), A plus B with its discount fill the first
                // request, and C alone closes the second when sourceNum reaches 0.
                num--;
                sourceNum--;
                if (num == 0 || sourceNum == 0)
                {
                    // Relation details are kept when their GoodsId and trimmed Pihao match a row
                    // in this request, and are rebuilt with the new serial and the current time.
                    mt.OrderRtDetail = omt.OrderRtDetail.Where(a => mt.OrderDt.Any(b => b.GoodsId == a.GoodsId && b.Pihao?.Trim() == a.Pihao?.Trim()))
                        .Select(a => new TableOrderRelationshipDt
                        {
                            Fpqqlsh = mt.Fpqqlsh,
                            OrderNo = a.OrderNo,
                            SortId = a.SortId,
                            GoodsId = a.GoodsId,
                            Pihao = a.Pihao,
                            AddTime = now
                        }).ToList();

                    // Only relations whose OrderNo appears in this request's details are copied
                    // across.
                    var orderList = mt.OrderRtDetail.Select(a => a.OrderNo).Distinct().ToList();
                    mt.OrderRt = omt.OrderRt.Where(a => orderList.Any(b => b == a.OrderNo)).Select(a => new TableOrderRelationship
                    {
                        Fpqqlsh = mt.Fpqqlsh,
                        OrderNo = a.OrderNo,
                        Fphm = a.Fphm,
                        AddTime = a.AddTime,
                        Status = a.Status,
                        KpType = a.KpType,
                        Lastmodifytime = now,
                        EntId = a.EntId,

                    }).ToList();
                    listmt.Add(mt);
                    // The next request takes the next serial.
                    maxnum++;
                    mt = new TableOrderPretreatmentMt
                    {
                        Fpqqlsh = omt.Fpqqlsh,
                        Fplxdm = omt.Fplxdm,
                        FpType = omt.FpType,
                        KpType = omt.KpType,
                        Ghdwsbh = omt.Ghdwsbh,
                        Ghdwmch = omt.Ghdwmch,
                        Amount = 0,
                        Tax = 0,
                        TaxAmount = 0,
                        BusinessCode = omt.BusinessCode,
                        BusinessId = omt.BusinessId,
                        Status = 1,
                        Fphm = omt.Fphm,
                        Remark = omt.Remark,
                        OrderType = "F02",
                        AddTime = omt.AddTime,
                        Lastmodifytime = omt.Lastmodifytime,
                        YFpqqlsh = omt.YFpqqlsh,
                        RedConfirmOrder = omt.RedConfirmOrder,
                        UserId = omt.UserId,
                        EntId = omt.EntId,
                        InvoiceType = omt.InvoiceType,
                 
                    };
                    nums = "00000000000000000" + maxnum;
                    mt.Fpqqlsh = "LSHL" + dateymd + nums.Substring(nums.Length - 8, 8);
                    mt.OrderDt = new List<TableOrderPretreatmentDt>();
                    mt.OrderOldData = new List<TableOldOrder>();
                    // Restores the full quota for the fresh request.
                    num = num1;
                }

            }
            if (listmt == null)
                return new ResultData<string> { Success = false, Message = $"方法:ReloadMt   单据明细拆分   拦截信息:单据明细拆分失败dataList == null " };
            // maxpage counts the rows that are not discount rows. For example, 7 such rows with num
            // 3 gives Ceiling(7 / 3) = 3 requests expected.
            if (listmt.Count != maxpage)
                return new ResultData<string> { Success = false, Message = $"方法:ReloadMt   单据明细拆分   拦截信息:" + string.Format("单据明细拆分失败 dataList.Count {0} !=MaxPage {1}", listmt.Count, maxpage) };
            // The requests' summed Amount must match the source Amount; a gap above 0.06 fails the
            // split.
            if (Math.Abs(omt.Amount - listmt.Sum(a => a.Amount)) > (decimal)0.06)
                return new ResultData<string> { Success = false, Message = $"方法:ReloadMt   单据明细拆分   拦截信息:" + string.Format("单据明细拆分失败,合计金额与原单不符 dataModel.Amount{0} - dataList.Sum(a => a.Amount){1}> 0.06", omt.Amount, listmt.Sum(a => a.Amount)) };
            // All requests are saved in one call in Edit mode with the source serial; nothing is
            // written if an earlier check fails.
            var save = new OrderPretreatmentDal().SaveOrderPretreatment(listmt, "Edit", omt.Fpqqlsh, "", "");
            if (!save.Success)
            {
                // On a failed save the built requests are logged with the save message.
                FunLog.TData = listmt;
                FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment", save.Message);
                return new ResultData<string> { Success = false, Message = $"方法:ReloadMt   单据明细拆分   拦截信息:单据保存失败" + save.Message }; ;
            }
            return new ResultData<string>() { Success = true }; 
        }


        /// <summary>
        /// Pairs each line named as a sales discount (销售折让) with an unpaired XSA sale line whose
        /// TaxAmount covers it. The sale line is marked Fphxz 2, and the discount is replaced by an
        /// XSB line with Fphxz 1 and negative amounts, copied from the sale line's goods fields. An
        /// empty list is returned as is.
        /// </summary>
        public List<TableOrderPretreatmentDt> CheckZr(List<TableOrderPretreatmentDt> dts) 
        {
            if (dts.Count == 0) { return dts; }
            // Only the first line whose GoodsName contains 销售折让 is handled in each call; the
            // recursive call at the end handles the rest.
            var zrdata = dts.Where(x => x.GoodsName.Contains("销售折让")).FirstOrDefault();
            if(zrdata!=null) 
            {
                // The sale line whose GoodsName equals the discount's zr is preferred. The
                // fallback below takes the first XSA line with enough TaxAmount. A sale line
                // already paired (Fphxz 2) takes no second discount.
                var data = dts.Where(x =>x.GoodsName == zrdata.zr && x.TaxAmount >=Math.Abs(zrdata.TaxAmount)&&x.OrderType == "XSA" && x.Fphxz != 2).FirstOrDefault();
                if (data != null) 
                {
                    data.Fphxz = 2;
                    // Prices are spread over the sale line's Num and rounded to 8 places, all
                    // forced negative: a discount Amount of 44.25 over Num 5 gives Price -8.85.
                    // SortId stays the discount's own.
                    var newdata = new TableOrderPretreatmentDt
                    {
                        Fpqqlsh = data.Fpqqlsh,
                        SortId = zrdata.SortId,
                        Fphxz = 1,
                        Spflbm = data.Spflbm,
                        GoodsCode = data.GoodsCode,
                        GoodsName = data.GoodsName,
                        GoodsSpec = data.GoodsSpec,
                        Unit = data.Unit,
                        Num = data.Num,
                        Price = -Math.Abs(Math.Round(zrdata.Amount/data.Num,8)),
                        TaxPrice = -Math.Abs(Math.Round(zrdata.TaxAmount / data.Num, 8)),
                        Amount = -Math.Abs(zrdata.Amount),
                        TaxAmount = -Math.Abs(zrdata.TaxAmount),
                        Rate = zrdata.Rate,
                        Tax = -Math.Abs(zrdata.Tax),
                        Hsbz = data.Hsbz,
                        GoodsId = data.GoodsId,
                        Pihao = data.Pihao,
                        ZeroRateFlag = data.ZeroRateFlag,
                        EntId = data.EntId,
                        KpType = 6,
                        OrderType = "XSB",
                        OrderNo = data.OrderNo,
                        OrderSn = data.OrderSn,
                        status = 1,
                        zr = zrdata.zr
                        
                    };
                    // The original discount line leaves the list and the built line is appended at
                    // its end, not placed next to its sale line.
                    dts.Remove(zrdata);
                    dts.Add(newdata);

                }
                else 
                {
                    // Fallback: the first XSA sale line not yet paired whose TaxAmount is at least
                    // the discount's absolute TaxAmount, in list order.
                    data = dts.Where(x =>   x.TaxAmount >= Math.Abs(zrdata.TaxAmount)&& x.OrderType == "XSA" && x.Fphxz != 2).FirstOrDefault();

                    if (data != null) 
                    {
                        data.Fphxz = 2;
                        var newdata = new TableOrderPretreatmentDt
                        {
                            Fpqqlsh = data.Fpqqlsh,
                            SortId = zrdata.SortId,
                            Fphxz = 1,
                            Spflbm = data.Spflbm,
                            GoodsCode = data.GoodsCode,
                            GoodsName = data.GoodsName,
                            GoodsSpec = data.GoodsSpec,
                            Unit = data.Unit,
                            Num = data.Num,
                            Price = -Math.Abs(Math.Round(zrdata.Amount / data.Num, 8)),
                            TaxPrice = -Math.Abs(Math.Round(zrdata.TaxAmount / data.Num, 8)),
                            Amount = -Math.Abs(zrdata.Amount),
                            TaxAmount = -Math.Abs(zrdata.TaxAmount),
                            Rate = zrdata.Rate,
                            Tax = -Math.Abs(zrdata.Tax),
                            Hsbz = data.Hsbz,
                            GoodsId = data.GoodsId,
                            Pihao = data.Pihao,
                            ZeroRateFlag = data.ZeroRateFlag,
                            EntId = data.EntId,
                            KpType = 6,
                            OrderType = "XSB",
                            OrderNo = data.OrderNo,
                            OrderSn = data.OrderSn,
                            status = 1,
                            zr = zrdata.zr

                        };
                        dts.Remove(zrdata);
                        dts.Add(newdata);
                    }
                    else
                    {
                        // With no sale line to pair, this discount line stays unchanged and any
                        // later discount lines are left as they are.
                        return dts;
                    }
                }
                // Recurses on the same list, which is changed in place, so the return value is not
                // needed; recursion stops when no 销售折让 line is found or one cannot be paired.
                CheckZr(dts);
            }
            return dts;
        }
    }
}
