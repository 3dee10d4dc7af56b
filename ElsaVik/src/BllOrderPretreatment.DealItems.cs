/*
 * Prepares invoice line items for pretreatment by mutating a ModelDataOrderPretreatment, either
 * one passed in or the dataModel field created in the constructor. DealMergeAddQuantity keeps only
 * goods whose quantities net to zero and merges them into one row each, falling back to
 * DealMergeZero. DealMergeXseZkd renumbers rows and appends a discount line, while DealAddSingle
 * copies grouped rows into GoodsList and adds their amounts to the header totals. Because
 * dataModel lives on the instance, SortIndex, GoodsList, OldData and FinishColumn carry over
 * between calls. FunAddOrderByOrderIds loads waiting orders and passes them to
 * dataModel.FunSingle.
 */
using ApiZyInvoice;
using Newtonsoft.Json;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows.Forms.VisualStyles;

namespace ElsaVik
{
    /// <summary>
    /// 订单预处理BLL
    /// </summary>
    public partial class BllOrderPretreatment
	{
        #region 合并/拆分明细--(暂废弃)
        /// <summary>
		/// 处理移动合并行--(layui弃用)
		/// </summary>
		/// <param name="goodsList"></param>
		/// <returns></returns>
		public ModelResult DealSplitItem(List<TableOrderPretreatmentDt> goodsList)
		{
            //单据数据合计
			decimal Amounts = goodsList.Sum(x => x.Amount);
			// Totals are taken before the loop below overwrites Amount and Tax, so they reflect
			// the stored values.
			decimal taxAmounts = goodsList.Sum(x => x.TaxAmount);
			decimal Tax = goodsList.Sum(x => x.Tax);

			//详细数据合计
			decimal Amount = 0, TaxAmount = 0;
			goodsList.ForEach(b =>
			{
				// Amount is recomputed from Num and Price; for example Num 3 and Price 1.005 give
				// 3.015, which rounds away from zero to 3.02.
				b.Amount = Math.Round(b.Num * b.Price, 2, MidpointRounding.AwayFromZero);
				if (b.TaxAmount > 0)
				{
					b.Tax = b.TaxAmount - b.Amount;
				}
				else
				{
					// For non-positive TaxAmount the tax comes out negative: TaxAmount -3.41 and
					// Amount -3.02 give Tax -(3.41-3.02) = -0.39.
					b.Tax = -(Math.Abs(b.TaxAmount) - Math.Abs(b.Amount));
				}
				Amount += b.Amount;
				TaxAmount += b.TaxAmount;
			});

			// The comparison is exact, so any row whose stored Amount differs from the rounded
			// Num*Price fails the check; the rows have already been rewritten in place by then.
			if (Amounts != Amount || taxAmounts != TaxAmount)
			{
				return new ModelResult()
				{
					BisSuccess = false,
					ResultMsg = "数据异常!"
				};
			}

			return new ModelResult()
			{
				BisSuccess = true
			};
        }


        #region 合并数据明细
        /// <summary>
		/// 合并数量
		/// </summary>
		/// <param name="goodsList"></param>
		/// <returns></returns>
		public ModelResult DealMergeAddQuantity(ModelDataOrderPretreatment dataModel, List<TableOrderPretreatmentDt> goodsList)
		{
			// A null or empty list goes to DealMergeZero, which succeeds only when OrderData has
			// exactly one row.
			if (null == goodsList || goodsList.Count == 0)
				return DealMergeZero(dataModel);

			// Sums Num per GoodsId; rows of +2 and -2 for the same goods give 0, and only such
			// net-zero goods are kept below.
			Dictionary<string, OrderTaxNum> zhdic = new Dictionary<string, OrderTaxNum>();
			goodsList.ForEach(a =>
			{
				if (zhdic.ContainsKey(a.GoodsId))
					zhdic[a.GoodsId].XSNum += a.Num;
				else
					zhdic.Add(a.GoodsId, new OrderTaxNum() { XSNum = a.Num });
			});

			List<TableOrderPretreatmentDt> goodsdata = new List<TableOrderPretreatmentDt>();
			foreach (TableOrderPretreatmentDt item in goodsList)
			{
				// Rows with non-zero Num whose goods net to zero are merged; all other goods are
				// dropped from the result.
				if (item.Num != 0 && zhdic.ContainsKey(item.GoodsId) && zhdic[item.GoodsId].XSNum == 0)
				{
					if (goodsdata.Exists(t => t.GoodsId == item.GoodsId) == false)//List不存在数据则加入数据
					{
						goodsdata.Add(item);
					}
					else//List存在数据则处理（如果List加入数据与原存数据是一样的则累加）
					{
						// The first kept row object for the GoodsId absorbs later rows, so that
						// caller-owned row is changed; its Amount and Tax are rebuilt with the
						// same rules used in DealSplitItem.
						goodsdata.ForEach(a =>
						{
							if (a.GoodsId == item.GoodsId)
							{
								a.Num = a.Num + item.Num;
								a.TaxAmount += item.TaxAmount;
								a.Amount = Math.Round(a.Num * a.Price, 2, MidpointRounding.AwayFromZero);
								if (a.TaxAmount > 0)
								{
									a.Tax = a.TaxAmount - a.Amount;
								}
								else
								{
									a.Tax = -(Math.Abs(a.TaxAmount) - Math.Abs(a.Amount));
								}
							}
						});
					}
					// Each SortId is recorded once in OrderOldData, keeping the pre-merge values
					// of every contributing row.
					if (!dataModel.OrderOldData.Any(a => a.SortId == item.SortId))
					{
						dataModel.OrderOldData.Add(new TableOldOrder()
						{
							Fpqqlsh = dataModel.Fpqqlsh,
							AddTime = "",
							Amount = item.Amount,
							TaxAmount = item.TaxAmount,
							GoodsId = item.GoodsId,
							Num = item.Num,
							Pihao = item.Pihao,
							Price = item.Price,
							Rate = item.Rate,
							Tax = item.Tax,
							TaxPrice = item.TaxPrice,
							SortId = item.SortId,
							OrderNo = item.OrderNo,
							OrderSn = item.OrderSn,
						});
					}
				}
				else//List不存在数据则加入数据
				{
					// Rows with Num 0 of a net-zero goods are appended as they are, without
					// merging.
					if (zhdic.ContainsKey(item.GoodsId) && zhdic[item.GoodsId].XSNum == 0)
						goodsdata.Add(item);
				}
			}
			// When no goods net to zero, the single-row fallback is used instead of returning an
			// empty list.
			if(goodsdata.Count==0)
				return DealMergeZero(dataModel);

			return new ModelResult() { BisSuccess = true, ResultObj = goodsdata };
		}
        /// <summary>
        /// Handles the case where nothing could be merged: a single OrderData row is returned as
        /// is, stamped with Fpqqlsh and logged in OrderOldData.
        /// </summary>
        private ModelResult DealMergeZero(ModelDataOrderPretreatment dataModel)
        {
            // With more than one row and nothing mergeable, the result is a failure.
            if (dataModel.OrderData.Count == 1)//如果只有一行数据,不存在堵项操作
            {
                var list = dataModel.OrderData.ToList();
                list.ForEach(t =>
                {
                    t.Fpqqlsh = dataModel.Fpqqlsh;
                    dataModel.OrderOldData.Add(new TableOldOrder()
                    {
                        Fpqqlsh = dataModel.Fpqqlsh,
                        AddTime = "",
                        Amount = t.Amount,
                        TaxAmount = t.TaxAmount,
                        GoodsId = t.GoodsId,
                        Num = t.Num,
                        Pihao = t.Pihao,
                        Price = t.Price,
                        Rate = t.Rate,
                        Tax = t.Tax,
                        TaxPrice = t.TaxPrice,
                        SortId = t.SortId,
                        OrderNo = t.OrderNo,
                        OrderSn = t.OrderSn,
                    });
                });
                return new ModelResult() { BisSuccess = true, ResultObj = list };

            }
            return new ModelResult() { BisSuccess = false, ResultMsg = "系统异常" };
        }
        #endregion



        #endregion


        #region 关联数据
        /// <summary>
        /// 原销与折扣单处理
        /// 目的:生成单据并整合数量
        /// 单据： 单据编码
        /// 数据: 数据ID ,数量 ,价格,税额
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ModelResult DealMergeXseZkd(ModelDataOrderPretreatment dataModel)
		{
			// FinishColumn receives the SortIds as they were before the renumbering below.
			foreach (var item in dataModel.MegreXseZkData)
            {
				dataModel.FinishColumn.Add(item.SortId);
			}

			// New SortIds continue after the existing GoodsList rows; with 5 rows the first
			// processed item becomes 6, and a selected item takes 6 with its discount line at 7.
			int index1 = dataModel.GoodsList.Count + 1;
			foreach (TableOrderPretreatmentDt item in dataModel.MegreXseZkData)
			{
				var itemdt = dataModel.OrderOldData.Where(x => x.SortId == item.SortId).ToList();
				itemdt = itemdt.FindAll(x => dataModel.OrderOldData.Any(s => s.OrderNo == x.OrderNo && s.OrderSn == x.OrderSn && s.SortId == x.SortId));
				// Old-data records of this row are taken out here. An unselected row's records are
				// added back below under its new SortId; the selected row gets a discount line.
				dataModel.OrderOldData.RemoveAll(x => itemdt.Any(s => s.OrderNo == x.OrderNo && s.OrderSn == x.OrderSn && s.SortId == x.SortId));
				// Only the row matching dataModel.sortId gets Fphxz 2 and a following discount
				// line with Fphxz 1 and KpType 6; other rows are just renumbered.
				if (item.SortId == dataModel.sortId)
				{
					item.SortId = index1;
					item.Fphxz = 2;
					dataModel.GoodsList.Add(item);

					// When the row had old-data records, dataModel.sortId is moved to the row's
					// new SortId.
					itemdt.ForEach(x => dataModel.sortId = index1);
					index1++;

					//行项目
					var dh = new TableOrderPretreatmentDt()
					{
						Fpqqlsh = item.Fpqqlsh,
						SortId = index1,
						Fphxz = 1,
						Spflbm = item.Spflbm,
						GoodsCode = item.GoodsCode,
						GoodsName = item.GoodsName,
						GoodsSpec = item.GoodsSpec,
						Unit = item.Unit,
						Num = item.Num,
						Price = 0,
						TaxPrice = 0,
						Amount = 0,
						TaxAmount = -dataModel.amount,
						Rate = item.Rate,
						Tax = 0,
						Hsbz = item.Hsbz,
						GoodsId = item.GoodsId,
						Pihao = item.Pihao,
						ZeroRateFlag = item.ZeroRateFlag,
						EntId = item.EntId,
						KpType = 6
					};
                    // Worked case with amount 100, Num 4 and Rate 0.13: TaxPrice -25, Price
                    // -22.12389381, Amount -88.50 and TaxAmount -100, so Tax is -(100-88.50) =
                    // -11.50.
                    dh.TaxPrice = -Math.Abs(Math.Round(dataModel.amount / dh.Num, 8, MidpointRounding.AwayFromZero));
                    dh.Price = -Math.Abs(Math.Round(dh.TaxPrice / (1 + dh.Rate), 8, MidpointRounding.AwayFromZero));
                    dh.Amount = -Math.Abs(Math.Round(dh.Num * dh.Price,2, MidpointRounding.AwayFromZero));
                    dh.Tax = -(Math.Abs(dh.TaxAmount) - Math.Abs(dh.Amount));

					// The discount line's old-data record uses OrderNo "0" and OrderSn 0, since it
					// does not come from any order row.
					var sml = new TableOldOrder()
					{
						Fpqqlsh = dataModel.Fpqqlsh,
						AddTime = "",
						Amount = dh.Amount,
						TaxAmount = dh.TaxAmount,
						GoodsId = dh.GoodsId,
						Num = dh.Num,
						Pihao = dh.Pihao,
						Price = dh.Price,
						Rate = dh.Rate,
						Tax = dh.Tax,
						TaxPrice = dh.TaxPrice,
						SortId = dh.SortId,
						OrderNo = "0",
						OrderSn = 0,
					};
					dataModel.OrderOldData.Add(sml);
					dataModel.GoodsList.Add(dh);
					index1++;
				}
				else
				{
					// The unselected row's old-data records follow it to the new SortId so the two
					// stay linked.
					itemdt.ForEach(x => x.SortId = index1);
					dataModel.OrderOldData.AddRange(itemdt);
					item.SortId = index1;
					dataModel.GoodsList.Add(item);
					index1++;
				}
			}
			return new ModelResult() { BisSuccess = true, ResultObj = dataModel.GoodsList };
		}
        /// <summary>
        /// 处理正常单据
        /// 目的:生成单据编码写入明细
        /// </summary>
        public ModelResult DealAddSingle()
        {
            // Works on the dataModel field, so rows from earlier calls remain in GoodsList and
            // SortIndex keeps counting.
            foreach (var item in dataModel.ItemOrderData)
            {
                //检查是否存在，兼容第二次及以后的分组数据源
                item.AddColList.AddRange(dataModel.duiyingcols.Where(x => x.One.Equals(item)).ToList());
                // Pairs from duiyingcols that contain the item on either side are attached to it,
                // so a pair can be added to two different items.
                item.AddColList.AddRange(dataModel.duiyingcols.Where(x => x.Two.Equals(item)).ToList());

                // The group takes the GroupName of the first item that has one.
                if(string.IsNullOrEmpty(dataModel.ItemOrderData.GroupName))
                {
                    dataModel.ItemOrderData.GroupName = item.GroupName;
                }

                // An item whose SortId is already in GoodsList is not copied again, only reported
                // through FinishColumn.
                if (!dataModel.GoodsList.Where(x => x.SortId == item.SortId).Any())
                {
                    // The copy takes SortIndex as its SortId, resets Hsbz to 0 and recomputes
                    // Amount from Num*Price, while Tax and TaxAmount are taken over unchanged;
                    // KpType is 开单 when the header KpType is 0 and dataModel.KpType otherwise.
                    TableOrderPretreatmentDt newdt = new TableOrderPretreatmentDt()
                    {
                        Fpqqlsh = dataModel.Fpqqlsh, //传入单据编码
                        SortId = dataModel.SortIndex,
                        Fphxz = item.Fphxz,
                        Spflbm = item.Spflbm,
                        GoodsCode = item.GoodsCode,
                        GoodsName = item.GoodsName,
                        GoodsSpec = item.GoodsSpec,
                        Unit = item.Unit,
                        Num = item.Num,
                        Price = item.Price,
                        TaxPrice = item.TaxPrice,
                        Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero),
                        TaxAmount = item.TaxAmount,
                        Rate = item.Rate,
                        Tax = item.Tax,
                        Hsbz = 0,
                        GoodsId = item.GoodsId,
                        Pihao = item.Pihao,
                        ZeroRateFlag = item.ZeroRateFlag,
                        EntId = item.EntId,
                        OrderNo = item.OrderNo,
                        OrderSn = item.OrderSn,
                        OrderType = item.OrderType,
                        AddTime = item.AddTime,
                        HH=item.HH,
                        KpType=dataModel.SaleOrderMt.KpType==0?(int)ModelEKpbz.开单:dataModel.KpType,
                    };

                    // The new row's Amount, Tax and TaxAmount are added to the header totals.
                    dataModel.SaleOrderMt.Amount += newdt.Amount;
                    dataModel.SaleOrderMt.Tax += newdt.Tax;
                    dataModel.SaleOrderMt.TaxAmount += newdt.TaxAmount;

                    dataModel.GoodsList.Add(newdt);

                    // The item's pairs are also logged in OldData, but only for items that were
                    // newly added.
                    dataModel.OldData.AddRange(dataModel.duiyingcols.Where(x => x.One.Equals(item)||x.Two.Equals(item)).ToList());
                    dataModel.SortIndex++;

					//开票清单是锁定
					newdt.IsLock = newdt.KpType == (int)ModelEKpbz.开单清单 || newdt.KpType == (int)ModelEKpbz.转单上传业务系统通用;
				}
                else
                {
                    //提供外部使用
                    dataModel.FinishColumn.Add(item.SortId);
                }
            }

            return new ModelResult() { BisSuccess = true, ResultObj = dataModel.GoodsList };
        }
        #endregion


        #region 关联方法
        /// <summary>
        /// 开票详情中的预开票数据汇总
        /// </summary>
        public ModelDataOrderPretreatment FunSingle(TableOrderPretreatmentMt model)
        {
            // Delegates to dataModel, so the summary comes from this instance's shared model.
            return dataModel.SetSingleData(model);
        }
        /// <summary>
        /// Created once per BllOrderPretreatment and used by DealAddSingle, FunSingle and
        /// FunAddOrderByOrderIds.
        /// </summary>
        private ModelDataOrderPretreatment dataModel;
        public BllOrderPretreatment()
        {
            this.dataModel = new ModelDataOrderPretreatment();
        }
        #endregion





        /// <summary>
        /// 根据订单添加预处理单据
        /// </summary>
        /// <param name="reqOrderIds"></param>
        /// <param name="model"></param>
        /// <param name="AddIdentifier"></param>
        /// <returns></returns>
        public ModelResult FunAddOrderByOrderIds(TableOrderPretreatmentMt model, List<OrderMtWaitInvoice> reqOrderIds, bool AddIdentifier = true)
        {
            // When no waiting orders are found, the method fails before dataModel is touched.
            List<ModelTask> waitOrderList = new OrderDal().GetWaitOrderListByOrderIds(reqOrderIds);
            if (waitOrderList.Count <= 0) return new ModelResult() { BisSuccess = false, ResultMsg = "没有数据！" };

            // Base settings come from the first order's EntId, so every order passed in is handled
            // with that enterprise's setup.
            ModelDataParameter.BaseDataSetup = dataModel.Bll.GetBaseDataSetup(waitOrderList.FirstOrDefault().EntId);
            this.dataModel.FunSingle(model, waitOrderList, AddIdentifier);
            return new ModelResult() { BisSuccess = true,ResultObj=dataModel.SaleOrderMt };
        }
    }
}
