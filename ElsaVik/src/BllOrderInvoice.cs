/*
 * Business-layer entry points for invoices: listing, paging, voiding, reversal, print status and
 * the invoicing platform's query endpoints. Most methods create a fresh OrderInvoiceDal or
 * OrderPretreatmentDal per call and either return its ResultData directly or turn a failure into a
 * message prefixed with the method name. InvalidInvoice is the main workflow. It reads the
 * original invoice, its pretreatment master, details, old-table rows and order relationships in a
 * fixed order, stopping at the first failure. It then builds one negated copy under a new serial
 * number and saves it as a new pretreatment order. The platform queries build key/value requests
 * from the logged-in user's and enterprise's tax settings held in ModelDataParameter.
 */
using ApiZyInvoice;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;
using static ZalleTorModel.BaseData;
using static TelriNix.FunSql;
using System.Net.NetworkInformation;
using Aliyun.OSS;
using Newtonsoft.Json;
namespace ElsaVik
{
    /// <summary>
    /// Stateless service class: it holds no fields, so each method is independent and the DAL
    /// objects it creates live only for that call.
    /// </summary>
    public class BllOrderInvoice
    {
        /// <summary>
        /// 获取发票管理数据
        /// </summary>
        public ResultData<ModelOrderInvoice> GetModelOrderInvoiceListBll(string startDate, string endDate, Dictionary<string, string> valStr, int pageIndex, int pageSize)
        {
            // The DAL returns the full filtered set unpaged; paging is done in memory on the last
            // line of this method.
            ResultData<ModelOrderInvoice> ress = new OrderInvoiceDal().GetModelOrderInvoiceListDal(startDate, endDate, valStr);
            // A failed query is only logged here; execution continues with whatever DataList the
            // DAL returned.
            if (!ress.Success)
            {
                FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentListBll", ress.Message);
            }
            // An empty result returns early as a success without paging or invoice-type lookup.
            if (ress.DataList.Count == 0)
            {
                return new ResultData<ModelOrderInvoice>() { Success = true, DataList = ress.DataList };
            }
            // The distinct FpType codes are taken from the whole result before paging, so a code
            // that appears only on a later page is still passed to SetInvoiceType.
            var SelectCode = ress.DataList.Select(a => a.FpType).Distinct().ToList();
            new BllOrderSaleOut().SetInvoiceType(SelectCode);
            // Example: 45 rows with pageIndex 2 and pageSize 20 are handed to ToDataPageFun, which
            // produces the requested page from the list.
            return FunPage.ToDataPageFun(ress.DataList, pageIndex, pageSize);
        }
        /// <summary>
        /// 打印状态
        /// </summary>
        /// <param name="fpqqlsh"></param>
        public void SetPrintStatus(string fpqqlsh)
        {
            // Marks the record identified by the serial number as printed; nothing is returned, so
            // a failure is visible only in the log.
            ResultData<string> ress = new OrderPretreatmentDal().SetPrintStatus(fpqqlsh);
            if (!ress.Success)
            {
                FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentListBll", ress.Message);
            }
        }
        /// <summary>
        /// 进项查询
        /// </summary>
        public ResultData<ModelOrderPretreatmentJxMt> GetModelJxInvoice(string startDate, string endDate, string valStr, int pageIndex, int pageSize)
        {
            // Same flow as the invoice list: the query result is filtered by date range and a
            // single search string, logged on failure, then paged in memory.
            ResultData<ModelOrderPretreatmentJxMt> ress = new OrderInvoiceDal().GetJxModel(startDate, endDate, valStr);
            if (!ress.Success)
            {
                FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentListBll", ress.Message);
            }
            if (ress.DataList.Count == 0)
            {
                return new ResultData<ModelOrderPretreatmentJxMt>() { Success = true, DataList = ress.DataList };
            }
            // Like the invoice list, the FpType codes of every returned row go to SetInvoiceType
            // before the page is cut.
            var SelectCode = ress.DataList.Select(a => a.FpType).Distinct().ToList();
            new BllOrderSaleOut().SetInvoiceType(SelectCode);
            return FunPage.ToDataPageFun(ress.DataList, pageIndex, pageSize);
        }
        /// <summary>
        /// 获取进项查询明细
        /// </summary>
        public ResultData<ModelOrderPretreatmentJxDt> GetModelJxMX(string fphm)
        {
            // Reads the detail lines of one incoming invoice by invoice number.
            ResultData<ModelOrderPretreatmentJxDt> ress = new OrderInvoiceDal().GetJxMx(fphm);
            if (!ress.Success)
            {
                FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentListBll", ress.Message);
            }
            // The returned result always has Success set to true, whatever the DAL reported;
            // callers only see the DAL's DataList, which may be empty or null after a failure.
            return new ResultData<ModelOrderPretreatmentJxDt>() { Success = true, DataList = ress.DataList };
        }
        /// <summary>
        /// 进项发票添加汇总
        /// </summary>
        public ResultData<string> AddHz(List<ModelOrderPretreatmentJxMt> models)
        {
            try
            {
                // A successful DAL call becomes a bare success; any DataModel or message it
                // carried is dropped.
                ResultData<string> ress = new OrderInvoiceDal().AddHz(models);
                if (ress.Success)
                {
                    return new ResultData<string>() { Success = true };
                }
                else
                {
                    return new ResultData<string>() { Success = false, Message = "方法:AddHz    进项发票添加汇总   错误信息:" + ress.Message };
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the DAL are caught and reported in the same message format
                // as a DAL failure, so callers never see a thrown error from this method.
                return new ResultData<string>() { Success = false, Message = "方法:AddHz    进项发票添加汇总   错误信息:" + ex.Message };
            }
        }
        /// <summary>
        /// 发票不合规冲红重开
        /// </summary>
        public ResultData<string> InvalidInvoice(string fpqqlsh)
        {
            // Step one of the reversal: load the invoice record, which supplies Fphm and the
            // Status that decides whether a reversal is still allowed.
            var resInvoice = new OrderInvoiceDal().GetTableOrderInvoice(fpqqlsh);  //基础信息
            if (!resInvoice.Success)
            {
                return new ResultData<string>() { Success = false, Message = resInvoice.Message };
            }
            // Status 0 is rejected with an "already voided" message before anything else is read.
            if (resInvoice.DataModel.Status == 0)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:该发票已作废" };
            }
            OrderPretreatmentDal bll = new OrderPretreatmentDal();
            var resorder = bll.GetTableOrderPretreatmentMtDal(fpqqlsh);   //获取单据主单信息
            if (!resorder.Success || resorder.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:原单信息读取失败" + resorder.Message };
            }
            // Only a master with KpType 0 can be reversed; the reversal record itself is written
            // with KpType 2, so it cannot be reversed again through this method.
            if (resorder.DataModel.KpType != 0)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:发票类型错误，无法冲红" };
            }
            var resOrderDt = bll.GetTableOrderPretreatmentDtDal(fpqqlsh);  //订单明细数据
            // At least one detail line is required, since the reversal copies every line.
            if (!resOrderDt.Success || resOrderDt.DataList == null || resOrderDt.DataList.Count == 0)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:原单信息读取失败1" + resOrderDt.Message };
            }

            // The old-table rows may be empty; only a failed read stops the reversal.
            var resOldOrder = bll.GetOldTable(fpqqlsh);   //获取旧表数据
            if (!resOldOrder.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:原单信息读取失败4" + resOldOrder.Message };
            }

            var resOrderRt = bll.GetTableOrderRelationship(fpqqlsh); //订单关联信息
            // At least one order relationship is required; each one is copied under the new serial
            // number.
            if (!resOrderRt.Success || resOrderRt.DataList == null || resOrderRt.DataList.Count == 0)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:原单信息读取失败2" + resOrderRt.Message };
            }


            //订单明细
            var resOrderRtDetail = bll.GetTableOrderRelationshipDetail(fpqqlsh);   //订单关联信息明细
            // Relationship details are only checked for a failed read; an empty list is accepted
            // and saved as is.
            if (!resOrderRtDetail.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:原单信息读取失败3" + resOrderRtDetail.Message };
            }
            // One timestamp string is shared by the master and every relationship row, so all
            // records of the reversal carry the same AddTime and Lastmodifytime.
            var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            //获取发票流水号
            var resCode = new FunBaseData().GetMaxCodeFun("LSH", 20, "F");
            if (!resCode.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:错误，" + resCode.Message };
            }
            //冲红主单
            TableOrderPretreatmentMt mt = new TableOrderPretreatmentMt
            {
                Fpqqlsh = resCode.DataModel,                //流水号
                Fplxdm = resorder.DataModel.Fplxdm,               //发票种类代码
                FpType = resorder.DataModel.FpType,                 //发票种类代码
                KpType = 2,                                 //开票类型
                Ghdwmch = resorder.DataModel.Ghdwmch,
                Ghdwsbh = resorder.DataModel.Ghdwsbh?.Trim(),
                Amount = -resorder.DataModel.Amount,                  //单据价税合计
                Tax = -resorder.DataModel.Tax,                     //单据对应税额合计
                TaxAmount = -resorder.DataModel.TaxAmount,                 //忽略折扣后，单据明细合计
                BusinessId = resorder.DataModel.BusinessId,               //业务单id
                Status = 1,                                 //状态
                Fphm = resInvoice.DataModel.Fphm,
                Remark = "",
                AddTime = date,
                Lastmodifytime = date,
                OrderType = resorder.DataModel.OrderType,
                BusinessCode = resorder.DataModel.BusinessCode,
                YFpqqlsh = fpqqlsh,
                UserId = ModelDataParameter.ModelUser.UserId,
                EntId = ModelDataParameter.ModelUser.EntId
            };
            // Each detail line is copied with Num, Amount, Tax and TaxAmount negated while Price,
            // TaxPrice and Rate keep their sign. Example: Num 5, Price 10, Amount 50 becomes Num
            // -5, Price 10, Amount -50, so quantity times price still matches the amount.
            mt.OrderDt = resOrderDt.DataList.Select(a => new TableOrderPretreatmentDt()
            {
                Fpqqlsh = resCode.DataModel,                // 发票申请流水号
                SortId = a.SortId,                 // 排序号
                Fphxz = a.Fphxz,                  // 发票行性质0正常行、1折扣行、2被折扣行
                GoodsName = a.GoodsName,                // 商品名称
                GoodsSpec = a.GoodsSpec,                // 商品规格型号
                GoodsCode = a.GoodsCode,                // 商品编码
                Unit = a.Unit,                   // 单位
                Num = -a.Num,                   // 数量
                Price = a.Price,                 // 单价
                Amount = -a.Amount,                 // 金额
                Rate = a.Rate,                  // 税率
                Tax = -a.Tax,                    // 税额
                Hsbz = a.Hsbz,                  // 含税标志0不含税价、1含税价
                GoodsId = a.GoodsId,                // 商品id
                Pihao = a.Pihao,                  // 批号
                Spflbm = a.Spflbm,                 // 商品分类编码
                TaxPrice = a.TaxPrice,               // 含税价（价税合计、数量）
                TaxAmount = -a.TaxAmount                // 价税合计
            }).ToList();

            //冲红关系
            mt.OrderRt = resOrderRt.DataList.Select(a => new TableOrderRelationship()
            {
                Fpqqlsh = resCode.DataModel,                          // 发票流水号
                OrderNo = a.OrderNo,                          // 单据编号
                Status = 1,                                    // 状态
                AddTime = date,                 // 添加时间
                Lastmodifytime = date,          // 最后修改时间
                Fphm = resInvoice.DataModel.Fphm,
                KpType = 2,
            }).ToList();
            if (resOldOrder.DataList.Count > 0)
            {
                // The old-table rows are changed in place rather than copied: the serial number is
                // replaced and the four money and quantity fields are negated, the same way as for
                // the detail lines.
                resOldOrder.DataList.ForEach(x =>
                {
                    x.Fpqqlsh = resCode.DataModel;
                    x.Tax = -x.Tax;
                    x.Num = -x.Num;
                    x.Amount = -x.Amount;
                    x.TaxAmount = -x.TaxAmount;
                });
            }

            // Relationship details are attached unchanged, still keyed by their original values.
            mt.OrderRtDetail = resOrderRtDetail.DataList;
            mt.OrderOldData = resOldOrder.DataList;
            List<TableOrderPretreatmentMt> models = new List<TableOrderPretreatmentMt>();
            models.Add(mt);
            // The reversal is saved as a single new pretreatment order in Add mode; the three
            // empty strings are passed through to SaveOrderPretreatment.
            ResultData<string> resSave = bll.SaveOrderPretreatment(models, EditMode.Add.ToString(), "", "", "");
            if (!resSave.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:InvalidInvoice    发票作废   错误信息:待处理订单生成错误" + resSave.Message };
            }
            // On success the new serial number is returned so the caller can locate the reversal
            // order.
            return new ResultData<string>() { Success = true, DataModel = mt.Fpqqlsh };
        }
        /// <summary>
        /// 异常修复
        /// </summary>
        public ResultData<string> FixTheException(string fpqqlsh, string fptype)
        {
            OrderPretreatmentDal bll = new OrderPretreatmentDal();
            // Passes the serial number and invoice type straight to the DAL and returns its result
            // unchanged.
            var res = bll.FixTheException(fpqqlsh, fptype);
            return res;
        }
        /// <summary>
        /// 一键转换
        /// </summary>
        public ResultData<string> SwitchUnits(string FPQQLSH, string SortId, string FPType, string GoodsName, string GOODSSPEC, string UNIT, string NUM, string PRICE, string UserName)
        {
            OrderPretreatmentDal bll = new OrderPretreatmentDal();
            // Every argument, numbers included, is passed as a string; any parsing or validation
            // happens in the DAL.
            var res = bll.SwitchUnits(FPQQLSH, SortId, FPType, GoodsName, GOODSSPEC, UNIT, NUM, PRICE, UserName);
            return res;
        }
        /// <summary>
        /// 开启商品来桥
        /// </summary>
        public ResultData<bool> SaveGoodStatus(string spid, string status)
        {
            OrderPretreatmentDal bll = new OrderPretreatmentDal();
            // Forwards the goods id and status string to the DAL; the bool result comes back
            // unchanged.
            var res = bll.SaveGoodStatus(spid, status);
            return res;
        }
        /// <summary>
        /// 失效
        /// </summary>
        public ResultData<string> InvalidOrder(string fpqqlsh)
        {

            // Delegates to the DAL and returns its result unchanged.
            var resInvoice = new OrderInvoiceDal().InvalidOrderDal(fpqqlsh);  //基础信息
            return resInvoice;

        }
        /// <summary>
        /// 打印完成
        /// </summary>
        public ResultData<string> UpPrintStatus(Dictionary<string, string> taskDic)
        {
            // The dictionary is passed to the DAL as is; its keys and values are interpreted
            // there.
            var resInvoice = new OrderInvoiceDal().UpPrintStatus(taskDic);  //基础信息
            return resInvoice;
        }
        /// <summary>
        /// 查询单据是否被开票
        /// </summary>
        public ResultData<string> CheckOrderIsKp(string fpqqlsh)
        {
            OrderPretreatmentDal bll = new OrderPretreatmentDal();
            // The relationships of this serial number supply the order numbers to check.
            var resOrderpt = bll.GetTableOrderRelationship(fpqqlsh);
            if (!resOrderpt.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:CheckOrderIsKp    查询单据是否开票   错误信息:单据读取失败" + resOrderpt.Message };
            }
            var orderlist = resOrderpt.DataList.Select(a => a.OrderNo).ToList();  //单据号集合
            // Having no relationships is reported as a failure, not as "not invoiced".
            if (orderlist == null || orderlist.Count == 0)
            {
                return new ResultData<string>() { Success = false, Message = "方法:CheckOrderIsKp    查询单据是否开票   错误信息:单据读取失败" };
            }
            // Only the first relationship's KpType is inspected; when it is 2 the check reports
            // success at once.
            if(resOrderpt.DataList[0].KpType==2)
            {
                return new ResultData<string>() { Success = true};
            }

            // Looks for other relationships on the same order numbers, using the first
            // relationship's KpType; an empty result means none of the orders has been invoiced.
            var resOR = bll.GetTableOrderRelationshipToCheck(fpqqlsh, orderlist, resOrderpt.DataList[0].KpType);
            if (!resOR.Success)
            {
                return new ResultData<string>() { Success = false, Message = "方法:CheckOrderIsKp    查询单据是否开票   错误信息:单据读取错误" + resOR.Message };
            }
            if (resOR.DataList == null || resOR.DataList.Count == 0)
            {
                return new ResultData<string>() { Success = true };
            }
            string str = "";
            // Duplicate order numbers are removed, then joined with a trailing comma. Example:
            // orders A1, A1 and A2 give "A1,A2," before the "already issued" text.
            resOR.DataList.Select(a => a.OrderNo).Distinct().ToList().ForEach(a =>
            {
                str += a + ",";
            });
            return new ResultData<string>() { Success = false, Message = "方法:CheckOrderIsKp    查询单据是否开票   错误信息:" + str + "已开具发票，不能重复开具" };
        }
        /// <summary>
        /// 获取单据红冲状态
        /// </summary>
        public ResultData<TableOrderPretreatmentMt> GetRedHH(TableOrderPretreatmentMt model, string fphm)
        {
            try
            {
                ApiInvoiceZy bll = new ApiInvoiceZy();
                // A platform token is fetched first; if that fails the invoice query is not
                // attempted.
                var restoken = bll.GetWebTokenBll();
                if (!restoken.Success)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "开票平台连接失败" + restoken.Message };
                }
                // The query is built from a fresh model that carries only the invoice number, with
                // an empty second argument.
                var backReddata = bll.QueryBlueTicketBll(new TableOrderPretreatmentMt()
                {
                    Fphm = fphm
                }, "");



                if (!backReddata.Success)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = backReddata.Message };
                }

                var MyBll = new BllOrderPretreatment();

                // The platform's answer and the caller's model are combined by GetXh, whose result
                // is returned directly.
                var result = MyBll.GetXh(backReddata.DataModel, model);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, from the token call onward, is turned into a failed result
                // carrying only the exception message.
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 获取智云回写发票
        /// </summary>
        public ResultData<ModelZyApiInvoiceData> GetZyApiInvoiceDataList(string startDate, string endDate, string fplxdm, string valStr, string fphm, string zzfphm, string zzfpdm, int pageIndex, int pageSize)
        {
            Dictionary<string, string> val = new Dictionary<string, string>();
            // Account and taxpayer number come from the global user and enterprise settings, so
            // this call depends on those being loaded.
            val.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);          //税控USB账号
            val.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);                     //运营中心 、企业
            val.Add("qqsj", startDate);                                         //请求时间
            val.Add("zzsj", endDate);                                           //截止时间
            val.Add("fplxdm", fplxdm);                                            //发票种类代码
            val.Add("ghdwmc", valStr);                                   //购买单位名称
            val.Add("fphm", fphm);                                        //发票号
            val.Add("fpdm", zzfpdm);                                        //发票代码
            val.Add("zzfphm", zzfphm);                                       //蓝字发票号
            val.Add("page", pageIndex.ToString());                                       //页数
            val.Add("size", pageSize.ToString());                                       //每页数
            // The platform does the filtering and paging; pageIndex and pageSize are sent as
            // strings and not applied again locally.
            var result = new ApiInvoiceZy().RepairInvoiceQueryBll(val);
            if (!result.Success)
            {
                return new ResultData<ModelZyApiInvoiceData>() { Success = false, Message = "方法:GetZyApiInvoiceDataList    智云接口发票查询   错误信息:" + result.Message };
            }
            var reslist = new List<ModelZyApiInvoiceData>();
            // A zero count returns an empty list before kpxx is read.
            if (result.DataModel.count == 0)
            {
                return new ResultData<ModelZyApiInvoiceData>() { Success = true, RecordCount = 0, DataList = reslist };
            }
            reslist = result.DataModel.kpxx.group;
            reslist.ForEach(a =>
            {
                // Each row is labelled by its own fplxdm: "82" and "81" get descriptive names, and
                // any other code is copied into FpType as it stands.
                if (a.fplxdm == "82")
                {
                    a.FpType = "全电发票(普通发票)";
                }
                else if (a.fplxdm == "81")
                {
                    a.FpType = "全电发票(增值税专用发票)";
                }
                else
                {
                    a.FpType = a.fplxdm;
                }
            });
            result.RecordCount = result.DataModel.count;
            // The page count rounds up. Example: 45 records with pageSize 20 gives 45/20 = 2.25,
            // and the ceiling is 3.
            result.PageCount = (int)(Math.Ceiling((double)result.RecordCount / pageSize) / 1);

            return new ResultData<ModelZyApiInvoiceData>() { Success = true, DataList = reslist, RecordCount = result.RecordCount, PageCount = result.PageCount };
        }
        /// <summary>
        /// 获取智云回写发票
        /// </summary>
        public ResultData<ModelZyApiInvoiceData> GetZyApiInvoiceDataList(string startDate, string endDate, string fplxdm, int pageIndex, int pageSize)
        {
            Dictionary<string, string> val = new Dictionary<string, string>();
            val.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);          //税控USB账号
            val.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);                     //运营中心 、企业
            val.Add("qqsj", startDate);                                         //请求时间
            val.Add("zzsj", endDate);                                           //截止时间
            val.Add("fplxdm", fplxdm);                                            //发票种类代码
            val.Add("page", pageIndex.ToString());                                       //页数
            val.Add("size", pageSize.ToString());                                       //每页数
            val.Add("gjbq", "1");
            var result = new ApiInvoiceZy().RepairInvoiceQueryBll(val);
            if (!result.Success)
            {
                return new ResultData<ModelZyApiInvoiceData>() { Success = false, Message = result.Message };
            }
            var reslist = new List<ModelZyApiInvoiceData>();
            if (result.DataModel.count == 0)
            {
                return new ResultData<ModelZyApiInvoiceData>() { Success = true, RecordCount = 0, DataList = reslist };
            }
            reslist = result.DataModel.kpxx.group;
            reslist.ForEach(a =>
            {
                // The label comes from the requested fplxdm, not from each row, so every row gets
                // the same label. For codes other than "82" and "81", FpType keeps whatever value
                // the platform returned.
                if (fplxdm == "82")
                {
                    a.FpType = "全电发票(普通发票)";
                }
                else if (fplxdm == "81")
                {
                    a.FpType = "全电发票(增值税专用发票)";
                }
            });
            result.RecordCount = result.DataModel.count;
            result.PageCount = (int)(Math.Ceiling((double)result.RecordCount / pageSize) / 1);

            return new ResultData<ModelZyApiInvoiceData>() { Success = true, DataList = reslist, RecordCount = result.RecordCount, PageCount = result.PageCount };
        }
        /// <summary>
        /// 智云发票查询mx
        /// </summary>
        public ResultData<InvoiceModel> Queryinvoice(string fphm,bool IsLSH=false)
        {
            var zy = new ApiInvoiceZy();
            // IsLSH is passed on to the platform call, which decides whether fphm is read as a
            // serial number.
            var result = zy.INvoiceQueryMx(fphm, IsLSH);
           
            return result;
        }
        /// <summary>
        /// 回写发票重传
        /// </summary>
        public ResultData<string> invoiceReturn(string Fpqqlsh)
        {
            string procedure = "";
            // The write-back procedure name is looked up in the configured procedure list by the
            // ErpOrderUpdate type; if the list is missing, empty or has no match, an empty name is
            // passed on.
            var prolist = ModelDataParameter.BaseDataSetup.ProcedureSetupList;//获取数据库过程名称
            if (prolist != null && prolist.Count > 0)
            {
                var model = prolist.FirstOrDefault(a => a.DataType == ZalleTorModel.BaseData.EnumProcedure.ErpOrderUpdate.ToString());
                if (model != null)
                {
                    procedure = model.ProcedureName;                              //回写存储过程名称
                }
            }
            // The DAL saves the write-back using the chosen procedure name; only its success flag
            // and message are used here.
            var backsave = new OrderInvoiceDal().SaveOrderInvoiceDetailDal(Fpqqlsh, procedure);//保存回写状态
            if (backsave.Success)
            {
                return new ResultData<string>() { Success = true, Message = "回写成功" };
            }
            return new ResultData<string>() { Success = false, Message = "方法:invoiceReturn    回写发票   错误信息:" + backsave.Message };
        }
    }
}
