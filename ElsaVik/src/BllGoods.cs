/*
 * Business logic for goods and goods rate policies: it reads data through TelriNix.GoodsDal,
 * filters, sorts and pages lists in memory, and keeps per-enterprise lists in FunCache. The rate
 * policy query joins policy rows with the cached goods list to add goods details, then applies
 * optional filters built from combined predicates. Save, status change and delete of a policy each
 * go to the DAL and, only on success, drop the cached policy list for that enterprise. That way
 * the next call to CacheGoodsRatePolicyList reloads it from the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ZalleTorModel;

namespace ElsaVik
{
    /// <summary>
    /// 商品功能
    /// </summary>
    public class BllGoods
    {
        /// <summary>
        /// 商品优惠政策查询
        /// </summary>
        public ResultData<ModelGoodsRatePolicy> GetGoodsRatePolicyListBll(int status, string goodsName, string manufacturer, int pageIndex, int pageSize)
        {
            // Policies are read for the current user's enterprise. The argument 99 is passed to
            // the DAL as it stands.
            var dal = new TelriNix.GoodsDal();
            var datar = dal.GetGoodsRatePolicyListDal(ModelDataParameter.ModelUser.EntId, 99);
            // On DAL failure the error is logged and returned with the method name prefixed, so no
            // partial list is built.
            if (!datar.Success)
            {
                FunLog.Error("BllGoods/GetGoodsRatePolicyList", datar.Message);
                return new ResultData<ModelGoodsRatePolicy> { Success = false, Message = "方法:GetGoodsRatePolicyListBll    商品优惠政策查询   错误信息:" + datar.Message };
            }
            var dataList = datar.DataList;
            // No policies is a success with an empty list, checked before the goods cache is
            // touched.
            if (dataList == null || dataList.Count == 0)
            {
                return new ResultData<ModelGoodsRatePolicy> { Success = true, DataList = new List<ModelGoodsRatePolicy>() };
            }
            // Goods details come from the cached goods list, which is reloaded from the DAL on a
            // miss.
            var goodslist = CacheListGoodsDoc(ModelDataParameter.ModelUser.EntId);
            if (goodslist == null || goodslist.Count == 0)
            {
                // An empty goods list is reported as a read failure. CacheListGoodsDoc also
                // returns an empty list when its DAL call fails.
                return new ResultData<ModelGoodsRatePolicy> { Success = false, Message = "方法:GetGoodsRatePolicyListBll    商品优惠政策查询   错误信息:商品列表读取失败" };
            }
            // Inner join on GoodsId: a policy whose goods is not in the goods list is dropped from
            // the result.
            var list = (from a in dataList
                join b in goodslist on a.GoodsId equals b.GoodsId
                select new ModelGoodsRatePolicy
                {
                    EntId = a.EntId,
                    GoodsId = a.GoodsId,
                    GoodsCode = b.GoodsCode,
                    GoodsName = b.GoodsName,
                    GoodsSpec = b.GoodsSpec,
                    Manufacturer = b.Manufacturer,
                    Approvalno = b.Approvalno,
                    Unit = b.Unit,
                    Formula = b.Formula,
                    StartDate = a.StartDate,
                    EndDate = a.EndDate,
                    StatusName = FunBaseData.GetGoodsStatus(a.Status),
                    Status = a.Status,
                    Rate = a.Rate,
                    YhRate = a.YhRate,
                    AddTime = a.AddTime,
                    Lastmodifytime = a.Lastmodifytime,
                    Logogram = b.Logogram,
                    PolicyName = a.PolicyName,
                    PolicyType = a.PolicyType,
                }).ToList();
            // An empty join result skips filtering and paging and returns the empty list directly.
            if (list.Count == 0)
            {
                return new ResultData<ModelGoodsRatePolicy> { Success = true, DataList = list };
            }
            // Filters start from an always-true predicate and are ANDed on, so with no filters
            // every row passes.
            var where = FunPredicateExtensions.True<ModelGoodsRatePolicy>();
            if (!string.IsNullOrWhiteSpace(goodsName))
            {
                // The search text and each field are upper-cased, so the match ignores case for
                // letters. For example, "ab" becomes "AB" and matches the name "Abc".
                goodsName = goodsName.ToUpper();
                // Starts from false and ORs in name, logogram and code, so a row passes if any one
                // of the three contains the text.
                var where2 = FunPredicateExtensions.False<ModelGoodsRatePolicy>();
                where2 = where2.ExpressionOr(s => s.GoodsName.ToUpper().Contains(goodsName));
                where2 = where2.ExpressionOr(s => s.Logogram.ToUpper().Contains(goodsName));
                where2 = where2.ExpressionOr(s => s.GoodsCode.ToUpper().Contains(goodsName));
                where = where.ExpressionAndAlso(where2);
            }
            // Manufacturer uses a plain Contains without upper-casing, so this match is
            // case-sensitive.
            if (!string.IsNullOrWhiteSpace(manufacturer))
            {
                where = where.ExpressionAndAlso(g => g.Manufacturer.Contains(manufacturer));
            }
            // A status of 99 means no status filter; any other value must equal the policy's
            // Status exactly.
            if (status != 99)
            {
                where = where.ExpressionAndAlso(g => g.Status == status);
            }
            // The combined expression is compiled to a delegate and run in memory, newest AddTime
            // first, before paging.
            list = list.Where(where.Compile()).OrderByDescending(a => a.AddTime).ToList();
            return FunPage.ToDataPageFun(list, pageIndex, pageSize);
        }



        /// <summary>
        /// 商品列表查询
        /// </summary>
        public ResultData<ModelGoodsDoc> GetGoodsListBll(string goodsName, string manufacturer, int pageIndex, int pageSize, bool unup = false)
        {
            // Reads from the same enterprise-keyed goods cache as the policy query.
            var goodslist = CacheListGoodsDoc(ModelDataParameter.ModelUser.EntId);
            if (goodslist == null || goodslist.Count == 0)
            {
                return new ResultData<ModelGoodsDoc> { Success = false, Message = "方法:GetGoodsListBll    商品列表查询   错误信息:商品列表读取失败" };
            }
            var where = FunPredicateExtensions.True<ModelGoodsDoc>();
            if (!string.IsNullOrWhiteSpace(goodsName))
            {
                goodsName = goodsName.ToUpper();
                var where2 = FunPredicateExtensions.False<ModelGoodsDoc>();
                where2 = where2.ExpressionOr(s => s.GoodsName.ToUpper().Contains(goodsName));
                where2 = where2.ExpressionOr(s => s.Logogram.ToUpper().Contains(goodsName));
                where2 = where2.ExpressionOr(s => s.GoodsCode.ToUpper().Contains(goodsName));
                // Only when search text is given and unup is true, goods with GoodStatus "0" also
                // pass whatever the text. Without search text, this flag has no effect.
                if (unup)
                {
                    where2 = where2.ExpressionOr(s => s.GoodStatus == "0");//停售商品
                }
                where = where.ExpressionAndAlso(where2);
            }
            if (!string.IsNullOrWhiteSpace(manufacturer))
            {
                where = where.ExpressionAndAlso(g => g.Manufacturer.Contains(manufacturer));
            }
            // Results are ordered by GoodsCode ascending before paging.
            goodslist = goodslist.Where(where.Compile()).OrderBy(a => a.GoodsCode).ToList();
            return FunPage.ToDataPageFun(goodslist, pageIndex, pageSize);
        }
        /// <summary>
        /// 读取服务器商品列表-缓存（优先读缓存）
        /// </summary>
        private List<ModelGoodsDoc> CacheListGoodsDoc(string entId)
        {
            // The cache key is the literal prefix plus entId, so each enterprise has its own
            // entry.
            string key = "GoodsDoc" + entId;
            var goodslist = (List<ModelGoodsDoc>)FunCache.GetCache(key);
            // A cached empty list counts as a miss and triggers a reload.
            if (goodslist != null && goodslist.Count > 0)
            {
                return goodslist;
            }
            // The reload call takes no enterprise argument.
            var datar = new TelriNix.GoodsDal().GetGoodsList();
            if (!datar.Success)
            {
                FunLog.Error("BllGoods/CacheListGoodsDoc", datar.Message);
                // On failure an empty list is returned, which callers treat as a read failure.
                return new List<ModelGoodsDoc>();
            }
            goodslist = datar.DataList;
            // Only a non-empty list is cached, with 600 passed as the time argument. An empty or
            // null result is returned uncached, so the next call queries again.
            if (goodslist != null && goodslist.Count > 0)
            {
                FunCache.SetCacheTime(key, goodslist, 600);
            }
            return goodslist;
        }


        /// <summary>
        /// 保存商品优惠政策
        /// </summary>
        public ResultData<string> SaveGoodsRatePolicyBll(TableGoodsRatePolicy parmt)
        {
            var datar = new TelriNix.GoodsDal().SaveGoodsRatePolicyDal(parmt);
            if (!datar.Success)
            {
                // Failure is logged with the goods id in front of the DAL message, and the DAL
                // result is still returned unchanged.
                FunLog.Error("BllGoods/SaveGoodsRatePolicyBll", parmt.GoodsId + datar.Message);
            }
            else
            {
                // Clears the cached policy list only after a successful save, so a failed write
                // leaves the cache as it was.
                RemoveGoodsRatePolicy(parmt.EntId);
            }
            return datar;
        }


        /// <summary>
        /// 更改商品优惠政策状态
        /// </summary>
        public ResultData<string> EditGoodsRatePolicyStatusBll(string entId, string goodsId, int status)
        {
            // The modification time is the local server clock, formatted as text for the DAL.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var datar = new TelriNix.GoodsDal().EditGoodsRatePolicyStatusDal(entId, goodsId, status, time);
            if (!datar.Success)
            {
                FunLog.Error("BllGoods/EditGoodsRatePolicyStatusBll", goodsId + datar.Message);
            }
            else
            {
                RemoveGoodsRatePolicy(entId);
            }
            return datar;
        }
        /// <summary>
        /// 删除商品优惠政策
        /// </summary>
        public ResultData<string> DltGoodsRatePolicyBll(string entId, string goodsId)
        {
            var datar = new TelriNix.GoodsDal().DltGoodsRatePolicyDal(entId, goodsId);
            if (!datar.Success)
            {
                FunLog.Error("BllGoods/DltGoodsRatePolicyBll", goodsId + datar.Message);
            }
            else
            {
                RemoveGoodsRatePolicy(entId);
            }
            return datar;
        }
        /// <summary>
        /// 清除缓存-商品优惠政策
        /// </summary>
        private void RemoveGoodsRatePolicy(string entId)
        {
            // A null or blank entId becomes "" so the key below can be built without a null
            // reference.
            if (string.IsNullOrWhiteSpace(entId))
            {
                entId = "";
            }
            // Builds the same key string as CacheGoodsRatePolicyList, so that cached list is
            // dropped for the enterprise.
            FunCache.RemoveAllCache("GoodsRatePolicy" + entId.Trim());
        }
        /// <summary>
        /// 商品优惠政策列表-缓存
        /// </summary>
        public ResultData<TableGoodsRatePolicy> CacheGoodsRatePolicyList(string entId)
        {
            // A null or blank entId is normalized to "", so the key becomes just the prefix.
            if (string.IsNullOrWhiteSpace(entId))
            {
                entId = "";
            }
            string key = "GoodsRatePolicy" + entId.Trim();
            var dataList = (List<TableGoodsRatePolicy>)FunCache.GetCache(key);
            // A cached non-empty list is returned without a DAL call.
            if (dataList != null && dataList.Count > 0)
            {
                return new ResultData<TableGoodsRatePolicy> { Success = true, DataList = dataList };
            }
            // On a miss the DAL is called with the trimmed-key entId and the argument 2.
            var datar = new TelriNix.GoodsDal().GetGoodsRatePolicyListDal(entId, 2);
            if (!datar.Success)
            {
                return new ResultData<TableGoodsRatePolicy> { Success = false, Message = datar.Message };
            }
            dataList = datar.DataList;
            if (dataList != null && dataList.Count > 0)
            {
                // As with goods, only a non-empty list is cached. An empty or null result is still
                // returned as success.
                FunCache.SetCacheTime(key, dataList, 600);
            }
            return new ResultData<TableGoodsRatePolicy> { Success = true, DataList = dataList };
        }

    }
}
