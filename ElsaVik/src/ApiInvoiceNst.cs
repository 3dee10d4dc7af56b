/*
 * Sends invoicing operations to a remote invoicing API through NNOpenSDK: issuing blue invoices,
 * applying for and polling red confirmation slips, issuing red invoices, querying issuance
 * results, redelivering invoices and fetching the next invoice code and number. Each public method
 * builds a request model from order data or arguments and serializes it to JSON with null
 * properties left out. It then hands the JSON and a fresh 32-character request id to SendRequest,
 * which posts with shared settings from ModelDataParameter.BaseDataSetup and shapes the reply by
 * method name. Successful issuance is stored as a status-1 record through SaveResultMadeInvoice;
 * ApiQueryInvoice later returns a status-2 record once the invoice is out.
 * ApiQueryInvoiceRedConfirm produces the ModelNstApiMadeRedBody that ApiMadeInvoiceRed sends.
 */
using NuonuoSDK;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElsaVik
{
    /// <summary>
    /// Has no fields; every method reads configuration from the static
    /// ModelDataParameter.BaseDataSetup, so any instance behaves the same and that setup must be
    /// loaded before use.
    /// </summary>
    public class ApiInvoiceNst
    {
        #region 相关方法

        //接口请求
        private ResultData<ResultNstApiData> SendRequest(RequestNstApiParmt parmt)
        {
            // Every exception from the SDK call, JSON parsing or a missing response key ends in
            // the catch below, so callers always get a ResultData rather than an exception from
            // here.
            try
            {
                //发送请求获取响应结果字符串
                ModelSetupNstApi pubsetup = ModelDataParameter.BaseDataSetup.PubApiSetup;
                // Synchronous post; request path, app key, secret and token come from the API
                // setup and the seller tax number from the enterprise setup, so all of them are
                // shared by every operation in this class.
                var result = NNOpenSDK.sendPostSyncRequest(pubsetup.RequestPath, parmt.SenId, pubsetup.AppKey, pubsetup.AppSecret, pubsetup.Token, ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum, parmt.Method, parmt.BodyContent);
                // Logged at error level for every call, success or not, with the method name in
                // front of the raw response.
                FunLog.Error("PrintBll.ApiInvoiceNst/SendRequest", "接口地址：" + parmt.Method + "____" + result);
                //返回result转为对象
                var js = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Object>>(result);
                // The reply is first read as a loose dictionary; a reply without a code key throws
                // KeyNotFoundException and becomes a failed result in the catch.
                var code = js["code"].ToString();
                // These two codes are reported as Success with no data, so callers checking only
                // Success carry on; ApiMadeInvoice then calls SaveResultMadeInvoice with a null
                // DataModel, which falls back to the order number as ApiOrder.
                if (code == "E9106")
                {
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = "E9106" };
                }
                else if (code == "E9755")
                {
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = "E9755" };
                }
                else if (code != "E0000")// 返回结果不成功
                {
                    // Any code other than E0000 and the two above is a failure whose Message is
                    // the describe text, which must be present or the catch takes over.
                    return new ResultData<ResultNstApiData>() { Success = false, MsgCode = code, Message = js["describe"].ToString() };
                }

                else if (parmt.Method == "nuonuo.OpeMplatform.requestBillingNew")
                {
                    // From here the code is E0000 and the result payload is shaped per method: one
                    // object into DataModel, an array into DataList, or plain text into Message.
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, DataModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultNstApiData>(js["result"].ToString()) };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.queryInvoiceResult")
                {
                    // Query results arrive as an array, so they go to DataList; SetInvoiceDetail
                    // reads only its first entry.
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, DataList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ResultNstApiData>>(js["result"].ToString()) };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.saveInvoiceRedConfirm")
                {
                    // The slip save reply is kept as text only; ApiMadeInvoiceRedConfirm uses its
                    // own generated billId instead of anything in this text.
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, Message = js["result"].ToString() };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.fastInvoiceRed")
                {
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, DataModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultNstApiData>(js["result"].ToString()) };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.queryInvoiceRedConfirm")
                {
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, DataModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultNstApiData>(js["result"].ToString()) };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.deliveryInvoice")
                {
                    // Redelivery reads describe rather than result, so this branch needs no result
                    // key.
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, Message = js["describe"].ToString() };
                }
                else if (parmt.Method == "nuonuo.OpeMplatform.getNextInvoiceCodeAndNum")
                {
                    return new ResultData<ResultNstApiData>() { Success = true, MsgCode = code, DataModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultNstApiData>(js["result"].ToString()) };
                }
                else
                {
                    // A method with no branch above fails even after an E0000 reply, so every new
                    // API method needs its own branch here.
                    return new ResultData<ResultNstApiData>() { Success = false, Message = "诺诺接口:" + parmt.Method + " 参数错误" };
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("PrintBll.ApiInvoiceNst/SendRequest", "接口地址：" + parmt.Method + "____" + ex.Message);
                // Both this message and the log above carry only ex.Message, not the stack trace.
                return new ResultData<ResultNstApiData>() { Success = false, Message = "方法:SendRequest   调用诺诺开放平台API" + ex.Message };
            }
        }
        #endregion

        #region 发票开具
        /// <summary>
        /// Issues one blue invoice: builds the body from the order, sends requestBillingNew and on
        /// success stores a pending record keyed by Fpqqlsh.
        /// </summary>
        public ResultData<string> ApiMadeInvoice(TableOrderPretreatmentMt model)
        {
            try
            {
                var modelbody = SetNstApiMadeBody(model);
                if (!modelbody.Success)
                {
                    // A body-building failure returns before any request, so nothing is sent or
                    // saved.
                    return new ResultData<string>() { Success = false, Message = "方法:ApiMadeInvoice   开具发票请求服务" + modelbody.Message };
                }

                // SenId is a new GUID with hyphens removed, which is exactly 32 hex characters, so
                // Substring(0, 32) keeps all of it.
                RequestNstApiParmt parmt = new RequestNstApiParmt()
                {
                    SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                    Method = "nuonuo.OpeMplatform.requestBillingNew",
                    BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(modelbody.DataModel, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
                };
                // The full indented JSON body is written to the debug log before sending.
                FunLog.Debug("ApiInvoiceNst/ApiMadeInvoiceBll", parmt.BodyContent);
                var res = SendRequest(parmt);
                if (!res.Success)
                {
                    // MsgCode and Message from SendRequest are joined with no separator after the
                    // method name.
                    return new ResultData<string> { Success = false, Message = "诺诺接口:" + parmt.Method + " " + res.MsgCode + res.Message };
                }
                else
                {
                    // On success the API result's invoiceSerialNum, when present, is stored as
                    // ApiOrder for this order number.
                    return SaveResultMadeInvoice(model.Fpqqlsh, res.DataModel);
                }
            }
            catch (Exception ex)
            {
                // Exceptions here mostly come from outside SendRequest, such as serialization or
                // the save step, since SendRequest catches its own.
                FunLog.Error("ApiInvoiceNst/ApiMadeInvoiceBll", model.Fpqqlsh + ex.Message);
                return new ResultData<string>() { Success = false, Message = "方法:ApiMadeInvoice   开具发票请求服务" + ex.Message };
            }
        }

        ///<summary>
        ///获取诺诺开放平台开票所需参数报文
        ///</summary>
        ///<param name="model">获取开票工作表信息</param>
        private ResultData<ModelNstApiMadeBody> SetNstApiMadeBody(TableOrderPretreatmentMt model, string zzpzdm = "", string zzfpdm = "", string zzfphm = "")
        {
            // Builds the order part of the issuance body from the work-table row plus enterprise
            // and invoice settings; zzpzdm, zzfpdm and zzfphm default to empty and are passed on
            // as given.
            try
            {
                // Local time in this text format is sent as the invoice date.
                string it_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Buyer name, tax number and account go through NullToString before Trim so a null
                // does not throw, while Clerk is trimmed directly and an unset clerk sends control
                // to the catch.
                ModelNstApiMadeOrderMt sb = new ModelNstApiMadeOrderMt
                {
                    buyerName = FunBaseData.NullToString(model.Ghdwmch).Trim(),
                    buyerTaxNum = FunBaseData.NullToString(model.Ghdwsbh).Trim(),
                    buyerAccount = FunBaseData.NullToString(model.GhNumber).Trim(),
                    salerTaxNum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                    orderNo = model.Fpqqlsh,
                    invoiceDate = it_date,
                    remark = model.Remark,
                    clerk = ModelDataParameter.BaseDataSetup.InvoiceSetup.Clerk.Trim(),
                    invoiceType = "1",
                    invoiceLine = model.InvoiceType,
                    extensionNumber = ModelDataParameter.BaseDataSetup.InvoiceSetup.ExtensionNum,
                    machineCode = ModelDataParameter.BaseDataSetup.InvoiceSetup.MachineCode,
                    zpFppzDm = zzpzdm,                                              //蓝字发票票种代码 只有发起纸票换开时需要填写
                    zzfpdm = zzfpdm,                                                //原纸质发票代码 只有发起纸票换开时需要填写
                    zzfphm = zzfphm,
                    checker = model.fhr,
                    payee = model.skr
                };

                //数电纸票
                if(model.Fplxdm == "007")
                {
                    // Fplxdm overrides invoiceLine taken from model.InvoiceType: 007 gives ec with
                    // paper type 04, 004 gives es with 1130, and 005 gives es with 05; other codes
                    // keep model.InvoiceType and set no paper type.
                    sb.invoiceLine = "ec"; 
                    sb.paperInvoiceType = "04";//电子普通发票，纸质填04 专票填01
                }
                if (model.Fplxdm == "004")
                {
                    sb.invoiceLine = "es"; //电子专票
                    sb.paperInvoiceType = "1130";
                }
                if (model.Fplxdm == "005")
                {
                    sb.invoiceLine = "es"; //电子专票
                    sb.paperInvoiceType = "05";//纸质专票
                }
                //是否显示销方银行账号
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowXsfYhzh == "Y") sb.showBankAccountType = "1";
                //发票明细
                sb.invoiceDetail = new List<ModelNstApiMadeOrderDt>();
                // With merging on, MergeDetails gets the first line's classification code and rate
                // plus header totals, so OrderDt must have at least one line or this throws and
                // the catch reports it.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
                {
                    var result = new BllOrderPretreatment().MergeDetails(model.OrderDt[0].Spflbm.Trim(),model.OrderDt[0].Rate, model.Amount,model.Tax,model.TaxAmount);
                    if (result.Success)
                    {
                        // On success the merged lines replace model.OrderDt on the caller's
                        // object; on failure the original lines are used unchanged with no
                        // message.
                        model.OrderDt = result.DataModel.OrderDt;
                        // Header totals are overwritten only when any of the three merged totals
                        // differs, e.g. amount 100.00 and merged 99.99 replace all three.
                        if (result.DataModel.Amount != model.Amount || result.DataModel.Tax != model.Tax || result.DataModel.TaxAmount != model.TaxAmount)
                        {
                            model.Amount = result.DataModel.Amount;
                            model.Tax = result.DataModel.Tax;
                            model.TaxAmount = result.DataModel.TaxAmount;
                        }
                    }
                    // Merged lines carry no unit price or quantity: null values are dropped by the
                    // serializer, so only tax, rate and amounts are sent.
                    model.OrderDt.ForEach(delegate (TableOrderPretreatmentDt md)
                    {
                        ModelNstApiMadeOrderDt sbd = new ModelNstApiMadeOrderDt
                        {
                            goodsName = md.GoodsName?.Trim(),
                            goodsCode = md.Spflbm?.Trim(),
                            selfCode = md.GoodsId,
                            withTaxFlag = "0",//是否含税 1是，含税 0是,不含税
                            price = null,
                            num = null,
                            unit = md.Unit,
                            specType = md.GoodsSpec?.Trim(),
                            tax = md.Tax.ToString(),
                            taxRate = md.Rate.ToString(),
                            taxExcludedAmount = md.Amount.ToString(),
                            taxIncludedAmount = md.TaxAmount.ToString(),
                            invoiceLineProperty = md.Fphxz.ToString(),
                            favouredPolicyFlag = "0",
                            zeroRateFlag = "",
                        };
                        // A line with property 1 gets empty strings for price and num, which
                        // unlike null are still written into the JSON.
                        if (sbd.invoiceLineProperty == "1")//商品行性质0正常，1折行，2被折行
                        {
                            sbd.price = "";
                            sbd.num = "";
                        }
                        //优惠政策标识
                        if (sbd.taxRate == "0.03")
                        {
                            // The match is on the text of Rate.ToString(), which depends on the
                            // current culture and number format, so only a rate printing exactly
                            // 0.03 or 0.05 gets flag 08 or 09.
                            sbd.favouredPolicyFlag = "08";
                        }
                        else if (sbd.taxRate == "0.05")
                        {
                            sbd.favouredPolicyFlag = "09";
                        }
                        //1出口退税，2跨境贸易，3出口免税，空免税
                        if (FunBaseData.NullToString(md.ZeroRateFlag) == "1" && md.Rate == 0)
                        {
                            // Runs last but needs rate 0, so it never overlaps the 08 and 09
                            // cases; zeroRateFlag itself is still sent as empty.
                            sbd.favouredPolicyFlag = "03";
                        }
                        sb.invoiceDetail.Add(sbd);
                    });
                }
                else
                {
                    // Without merging each original line is sent with its unit price and a
                    // quantity formatted by FormatDecimalToString, e.g. a Num of 2.000 is sent as
                    // 2.
                    model.OrderDt.ForEach(delegate (TableOrderPretreatmentDt md)
                    {
                        ModelNstApiMadeOrderDt sbd = new ModelNstApiMadeOrderDt
                        {
                            goodsName = md.GoodsName?.Trim(),
                            goodsCode = md.Spflbm?.Trim(),
                            selfCode = md.GoodsId,
                            withTaxFlag = "0",//是否含税 1是，含税 0是,不含税
                            price = md.Price.ToString(),
                            num = FormatDecimalToString((decimal)md.Num),
                            unit = md.Unit,
                            specType = md.GoodsSpec?.Trim(),
                            tax = md.Tax.ToString(),
                            taxRate = md.Rate.ToString(),
                            taxExcludedAmount = md.Amount.ToString(),
                            taxIncludedAmount = md.TaxAmount.ToString(),
                            invoiceLineProperty = md.Fphxz.ToString(),
                            favouredPolicyFlag = "0",
                            zeroRateFlag = "",
                        };
                        // Same line-property rule as the merged branch: property 1 blanks price
                        // and num.
                        if (sbd.invoiceLineProperty == "1")//商品行性质0正常，1折行，2被折行
                        {
                            sbd.price = "";
                            sbd.num = "";
                        }
                        if (sbd.taxRate == "0.03") //优惠政策标识
                        {
                            sbd.favouredPolicyFlag = "08";
                        }
                        else if (sbd.taxRate == "0.05")
                        {
                            sbd.favouredPolicyFlag = "09";
                        }

                        // Same zero-rate rule as the merged branch: flag 03 only when ZeroRateFlag
                        // is 1 and Rate is 0.
                        if (FunBaseData.NullToString(md.ZeroRateFlag) == "1" && md.Rate == 0) //1出口退税，2跨境贸易，3出口免税，空免税
                        {
                            sbd.favouredPolicyFlag = "03";
                        }
                        sb.invoiceDetail.Add(sbd);
                    });
                }

                // The API expects the order wrapped in an object under the order key.
                ModelNstApiMadeBody body = new ModelNstApiMadeBody()
                {
                    order = sb,
                };
                return new ResultData<ModelNstApiMadeBody>() { Success = true, DataModel = body };
            }
            catch (Exception ex)
            {
                // Stack trace and message go to two separate log entries; only the message reaches
                // the returned result.
                FunLog.Error("ApiInvoiceNst/SetNstApiMadeBody", ex.StackTrace);
                FunLog.Error("ApiInvoiceNst/SetNstApiMadeBody", ex.Message);
                return new ResultData<ModelNstApiMadeBody>() { Success = false, Message = "方法:SetNstApiMadeBody   开发票读取发票数据" + ex.Message };
            }
        }

        //数量格式化
        public static string FormatDecimalToString(decimal value)
        {
            // Whole values are cast to int, e.g. 5.00 gives 5, while 2.50 keeps its scale and
            // gives 2.50; a whole value outside int range makes the cast throw OverflowException.
            if (value == decimal.Floor(value))
            {
                return ((int)value).ToString(); // 直接转为整数显示
            }
            else
            {
                return value.ToString(); // 保留原始小数点格式
            }
        }
        #endregion

        #region 红字确认单
        /// <summary>
        /// Applies for a red confirmation slip at most once per order: an existing RedConfirmOrder
        /// is returned as is, otherwise a slip id is generated, sent and written to the order
        /// table.
        /// </summary>
        public ResultData<string> ApiMadeInvoiceRedConfirm(TableOrderPretreatmentMt model)
        {
            // Trims buyer tax number and name on the caller's object itself, and before the early
            // return below.
            model.Ghdwsbh = model.Ghdwsbh?.Trim(); model.Ghdwmch = model.Ghdwmch?.Trim();
            //如果已经获取过编号,跳过申请单申请
            if (!string.IsNullOrWhiteSpace(model.RedConfirmOrder))
            {
                // No request is made here, and the stored id is returned even if the slip was
                // never confirmed remotely.
                return new ResultData<string>() { Success = true, DataModel = model.RedConfirmOrder };
            }
            // SetNstApiRedConfirmBody writes a new id onto model.RedConfirmOrder, so the value
            // captured here is put back on the body-building and request failure paths.
            var oldRedConfirmOrder = model.RedConfirmOrder;
            var modelbody = SetNstApiRedConfirmBody(model);
            if (!modelbody.Success)
            {
                model.RedConfirmOrder = oldRedConfirmOrder;
                return new ResultData<string>() { Success = false, Message = "方法:ApiMadeInvoiceRedConfirm   红字确认单申请" + modelbody.Message };
            }

            RequestNstApiParmt parmt = new RequestNstApiParmt()
            {
                SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                Method = "nuonuo.OpeMplatform.saveInvoiceRedConfirm",
                BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(modelbody.DataModel, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
            };
            // The request body is logged at error level even when nothing fails.
            FunLog.Error("ApiInvoiceNst/ApiMadeInvoiceRedConfirm", parmt.BodyContent);
            var res = SendRequest(parmt);
            if (!res.Success)
            {
                model.RedConfirmOrder = oldRedConfirmOrder;
                return new ResultData<string> { Success = false, Message = "诺诺接口:" + parmt.Method + " 红字确认单申请失败" + res.MsgCode + res.Message };
            }
            else
            {
                OrderPretreatmentDal dal = new OrderPretreatmentDal();
                // The id saved is the billId generated locally in SetNstApiRedConfirmBody, not a
                // value read from the API reply.
                var result = dal.UpdateRedConfirmOrder(model.Fpqqlsh, modelbody.DataModel.billId);
                if (result.Success)
                {
                    return new ResultData<string>() { Success = true, DataModel = modelbody.DataModel.billId };
                }
                else
                {
                    // On this path model.RedConfirmOrder keeps the new id although the table
                    // update did not succeed.
                    FunLog.Error("PrintBll.ApiInvoiceNst/ApiMadeInvoiceRedConfirm", modelbody.DataModel.billId + "红字确认单申请记录保存失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "方法:ApiMadeInvoiceRedConfirm   红字确认单申请红字确认单申请记录保存失败" + result.Message };
                }
            }
        }

        //查询确认单开具
        public ResultData<ModelNstApiMadeRedBody> ApiQueryInvoiceRedConfirm(string fpqqlsh, string redConfirmOrder)
        {
            //读取缓存
            var cacheKey = $"NstInvoiceRedConfirm{redConfirmOrder}";
            // A ready body is cached for 300 seconds per slip id, so repeated polling in that
            // window makes no API call and returns S001 at once.
            var result = (ModelNstApiMadeRedBody)FunCache.GetCache(cacheKey);
            if (result != null)
            {
                // MsgCode marks the three outcomes: S001 ready with a body, S002 still processing
                // with no body, E001 slip failed.
                return new ResultData<ModelNstApiMadeRedBody>() { Success = true, MsgCode = "S001", DataModel = result };
            }

            //请求接口查询
            var model = new ModelNstApiQueryRedConfirm()
            {
                identity = "0",
                billId = redConfirmOrder
            };
            // identity is sent as 0 with the slip id as billId; there is no try/catch in this
            // method, so DAL or cache exceptions reach the caller.
            RequestNstApiParmt parmt = new RequestNstApiParmt()
            {
                SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                Method = "nuonuo.OpeMplatform.queryInvoiceRedConfirm",
                BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
            };

            var res = SendRequest(parmt);
            if (!res.Success)
            {
                return new ResultData<ModelNstApiMadeRedBody> { Success = false, Message = "诺诺接口:" + parmt.Method + " 红字确认单查询失败" + res.MsgCode + res.Message };
            }
            else
            {
                // Only the first row of the reply list is used; an empty or missing list is a
                // failure without MsgCode.
                var list = res.DataModel?.list;
                if (list == null || list.Count == 0)
                {
                    return new ResultData<ModelNstApiMadeRedBody> { Success = false, Message = "诺诺接口:" + parmt.Method + " 红字确认单查询失败" };
                }

                var row = list[0];
                OrderPretreatmentDal dal = new OrderPretreatmentDal();
                // billStatus 16 clears the stored slip id in the order table by saving an empty
                // string, and the result of that update is not checked.
                if (row.billStatus == "16")
                {
                    dal.UpdateRedConfirmOrder(fpqqlsh, "");
                    return new ResultData<ModelNstApiMadeRedBody> { Success = false, MsgCode = "E001", Message = "诺诺接口:" + parmt.Method + " 红字确认单开具失败" + row.billMessage };
                }
                else if (row.openStatus == "0" && row.billStatus == "15")
                {
                    // Open status 0 with billStatus 15 is reported as Success without DataModel,
                    // so callers must check MsgCode S002 before reading the body.
                    return new ResultData<ModelNstApiMadeRedBody> { Success = true, MsgCode = "S002", Message = "红字确认单正在开具..." };
                }
                else
                {
                    // Every other status pair is taken as ready: the red-invoice request is built
                    // from the row's blue invoice number, slip number, UUID and blue invoice line
                    // plus local extension number and tax number.
                    result = new ModelNstApiMadeRedBody()
                    {
                        orderNo = fpqqlsh,
                        extensionNumber = ModelDataParameter.BaseDataSetup.InvoiceSetup.ExtensionNum,
                        taxNum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                        invoiceNumber = row.blueInvoiceNumber,
                        billNo = row.billNo,
                        billUuid = row.billUuid,
                        invoiceLine = row.blueInvoiceLine
                    };
                    // Only this ready case is cached; in-progress and failed results are queried
                    // again on every call.
                    FunCache.SetCacheTime(cacheKey, result, 300);
                    return new ResultData<ModelNstApiMadeRedBody> { Success = true, MsgCode = "S001", DataModel = result };
                }
            }
        }

        //发票冲红
        public ResultData<string> ApiMadeInvoiceRed(ModelNstApiMadeRedBody model)
        {
            // Sends the given red-invoice body unchanged and, on success, records a pending
            // invoice under model.orderNo the same way a blue issuance is recorded.
            try
            {
                RequestNstApiParmt parmt = new RequestNstApiParmt()
                {
                    SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                    Method = "nuonuo.OpeMplatform.fastInvoiceRed",
                    BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
                };
                FunLog.Error("ApiInvoiceNst/ApiMadeInvoiceRed", parmt.BodyContent);
                var res = SendRequest(parmt);
                if (!res.Success)
                {
                    return new ResultData<string> { Success = false, Message = "诺诺接口:" + parmt.Method + " " + res.MsgCode + res.Message };
                }
                else
                {
                    // The stored ApiOrder comes from the red result's invoiceSerialNum, or from
                    // orderNo when the result is null.
                    return SaveResultMadeInvoice(model.orderNo, res.DataModel);
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("PrintBll.ApiInvoiceNst/ApiMadeInvoice", model.orderNo + ex.Message);
                return new ResultData<string>() { Success = false, Message = "方法:ApiMadeInvoiceRed   发票冲红" + ex.Message };
            }
        }

        //获取红字确认单数据
        private ResultData<ModelNstApiRedConfirmMt> SetNstApiRedConfirmBody(TableOrderPretreatmentMt model)
        {
            try
            {
                // Reversal needs the blue invoice number; without it no slip id is generated and
                // the model is left untouched.
                if (string.IsNullOrWhiteSpace(model.Fphm))
                {
                    return new ResultData<ModelNstApiRedConfirmMt>() { Success = false, Message = "方法:SetNstApiRedConfirmBody   获取红字确认单数据发票冲红,原发票号不能为空" };
                }
                string it_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The slip id is the order number, an underscore and three characters from
                // FunRandom.GetARandomString, e.g. order A1 gives A1_ plus those three, and it is
                // written onto the caller's model.
                model.RedConfirmOrder = $"{model.Fpqqlsh}_{FunRandom.GetARandomString(3)}";
                // Type 005 is sent as es directly; other codes go through GetInvoiceType, which
                // returns unknown codes unchanged, and redReason is the KpType number as text.
                ModelNstApiRedConfirmMt sb = new ModelNstApiRedConfirmMt
                {
                    billId = model.RedConfirmOrder,
                    orderNo = model.Fpqqlsh,
                    blueInvoiceLine = model.Fplxdm == "005" ? "es" : GetInvoiceType(model.Fplxdm),
                    applySource= 0,
                    blueElecInvoiceNumber = model.Fphm,
                    sellerTaxNo = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                    sellerName = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name,
                    buyerTaxNo = model.Ghdwsbh,
                    buyerName = model.Ghdwmch,
                    redReason = model.KpType.ToString(),
                    extensionNumber = ModelDataParameter.BaseDataSetup.InvoiceSetup.ExtensionNum,
                    autoInvoice="1"
                };
                //蓝字发票
                if (model.KpType != 2)
                {
                    // Details are built for every KpType except 2; with 2 the detail list stays
                    // null and, since nulls are ignored, no detail key is sent.
                    sb.detail = model.OrderDt.Select(delegate (TableOrderPretreatmentDt md)
                    {
                        // blueDetailIndex is the line's SortId, and quantity, price, amounts and
                        // rate are sent as their ToString text.
                        return new ModelNstApiRedConfirmDt
                        {
                            blueDetailIndex = md.SortId,
                            goodsName = md.GoodsName,
                            goodsCode = md.Spflbm,
                            unit = md.Unit,
                            specType = md.GoodsSpec,
                            num = md.Num.ToString(),
                            taxExcludedPrice = md.Price.ToString(),
                            taxExcludedAmount = md.Amount.ToString(),
                            taxAmount = md.Tax.ToString(),
                            taxRate = md.Rate.ToString(),
                            favouredPolicyFlag = "0"
                        };
                    }).ToList();
                    // Applies the same 08/09 rate rule as issuance; the zero-rate 03 flag is not
                    // applied to slip details.
                    sb.detail.ForEach(delegate (ModelNstApiRedConfirmDt x)
                    {
                        if (x.taxRate == "0.03")
                        {
                            x.favouredPolicyFlag = "08";
                        }
                        else if (x.taxRate == "0.05")
                        {
                            x.favouredPolicyFlag = "09";
                        }
                    });
                }
                return new ResultData<ModelNstApiRedConfirmMt>() { Success = true, DataModel = sb };
            }
            catch (Exception ex)
            {
                FunLog.Error("PrintBll.ApiInvoiceNst/SetNstApiRedConfirmBody", ex.Message);
                return new ResultData<ModelNstApiRedConfirmMt>() { Success = false, Message = "方法:SetNstApiRedConfirmBody   获取红字确认单数据" + ex.Message };
            }
        }

        //获取红字专用发票信息表申请数据
        private ResultData<ModelNstApiRedConfirmMt> SetNstApiRedApplyBody(TableOrderPretreatmentMt model)
        {
            // Same precondition as SetNstApiRedConfirmBody: an empty original invoice number
            // returns before any id is generated.
            if (string.IsNullOrWhiteSpace(model.Fphm))
            {
                return new ResultData<ModelNstApiRedConfirmMt>() { Success = false, Message = "方法:SetNstApiRedApplyBody  获取红字专用发票信息表申请数据发票冲红,原发票号不能为空" };
            }
            string it_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Generates and writes a new RedConfirmOrder onto the caller's model in the same
            // order-number, underscore, three-character form.
            model.RedConfirmOrder = $"{model.Fpqqlsh}_{FunRandom.GetARandomString(3)}";
            // Amounts here are header totals, not per-line values, with the original invoice
            // number and an empty original invoice code.
            ModelNstApiRedApplyMt sb = new ModelNstApiRedApplyMt
            {
                billNo = model.RedConfirmOrder,
                buyerName = model.Ghdwmch,
                buyerTaxNo = model.Ghdwsbh,
                applyRemark = "0000000100",
                invoiceLine = "b",
                oriInvoiceCode = "",
                oriInvoiceNumber = model.Fphm,
                sellerName = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name,
                sellerTaxNo = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                taxAmount = model.Tax,
                taxExcludedAmount = model.Amount,
                productOilFlag = "0",

            };

          
            return new ResultData<ModelNstApiRedConfirmMt>();
        }
        #endregion

        #region 发票查询

        //请求查询开票结果
        public ResultData<TableOrderInvoice> ApiQueryInvoice(string fpqqlsh, string fplxdm, string apiOrder)
        {
            // apiOrder is placed into the JSON text as is, so it must not contain quotes or
            // backslashes; invoice details are requested for that one order number.
            RequestNstApiParmt parmt = new RequestNstApiParmt()
            {
                SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                Method = "nuonuo.OpeMplatform.queryInvoiceResult",
                BodyContent = "{\"isOfferInvoiceDetail\": \"1\",\"orderNos\": [\"" + apiOrder + "\"]}"
            };

            var res = SendRequest(parmt);
            if (!res.Success)
            {
                return new ResultData<TableOrderInvoice> { Success = false, Message = "诺诺接口:" + parmt.Method + " " + res.MsgCode + res.Message };
            }
            else
            {
                // apiOrder is passed through so the returned record keeps it, and the record is
                // returned to the caller rather than saved here.
                var result= SetInvoiceDetail(fpqqlsh, fplxdm, res.DataList,apiOrder);
                if (!result.Success)
                {
                    // A failure is logged with the order number and still returned unchanged.
                    FunLog.Error("ApiInvoiceNst/ApiQueryInvoice", fpqqlsh + result.Message);
                }
                return result;
            }
        }

        /// <summary>
        /// Maps a local type code to an API invoice line: 002 gives bs, 026 gives pc, 004 gives es
        /// and 007 gives ec; any other code, including 005, comes back unchanged.
        /// </summary>
        private string GetInvoiceType(string fplxdm)
        {
            var catgory = fplxdm;
            switch (fplxdm)
            {
                case "002":
                    catgory = "bs";
                    break;
                case "026":
                    catgory = "pc";
                    break;
                case "004"://数电专票
                    catgory = "es";
                    break;
                case "007"://数电普票
                    catgory = "ec";
                    break;
            }
            return catgory;
        }
        /// <summary>
        /// 保存开票信息
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private ResultData<string> SaveResultMadeInvoice(string fpqqlsh,ResultNstApiData model)
        {
            // Records an issuance request as status 1; ApiOrder is the API serial number when a
            // result object exists, otherwise fpqqlsh itself.
            string it_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string apiOrder = fpqqlsh;
            if (model != null)
            {
                apiOrder = model.invoiceSerialNum;
            }
            var order = new TableOrderInvoice()
            {
                Fpqqlsh = fpqqlsh,
                Lastmodifytime = it_date,
                ApiOrder = apiOrder,
                Status = 1
            };
            OrderInvoiceDal invoiceDal = new OrderInvoiceDal();
            // The outcome of SaveMadeInvoiceDataDal decides the result; an exception from it is
            // not caught here and reaches the calling method's catch.
            var res = invoiceDal.SaveMadeInvoiceDataDal(order);
            if (res.Success)
            {
                 // DataModel is the local order number, not the API serial number.
                 return new ResultData<string> { Success = true, DataModel = fpqqlsh, Message = "发票开具申请成功,等待开票" };
            }
            else {
                if (!res.Success)
                {
                    FunLog.Error("PrintBll.ApiInvoiceNst/SaveResultMadeInvoice", fpqqlsh + res.Message);
                }
                return new ResultData<string> { Success = false, Message = "方法:SaveResultMadeInvoice 发票开具保存发票信息" + res.Message };
            }
        }

        /// <summary>
        /// 解析发票信息
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="fplxdm"></param>
        /// <param name="list"></param>
        /// <param name="apiOrder"></param>
        /// <returns></returns>
        private ResultData<TableOrderInvoice> SetInvoiceDetail(string fpqqlsh, string fplxdm, List<ResultNstApiData> list,string apiOrder)
        {
            try
            {
                // An empty result counts as not yet available, Success with S002, not as an error.
                if (list == null || list.Count == 0)
                {
                    return new ResultData<TableOrderInvoice>() { Success = true, MsgCode = "S002", Message = "发票信息查询失败" };
                }

                var row = list[0];
                // Only the first row counts: status 22 or 24 is a failure with status and
                // fail-cause text, any status other than 2 is pending with S002, and only 2
                // continues.
                if (row.status == "22" || row.status == "24")//失败
                {
                    return new ResultData<TableOrderInvoice>
                    {
                        Success = false,
                        Message = "方法:SetInvoiceDetail 发票信息解析" + FunBaseData.NullToString(row.statusMsg) + " " + FunBaseData.NullToString(row.failCause)
                    };
                }
                else if (row.status != "2")//还未开具出来
                {
                    return new ResultData<TableOrderInvoice>
                    {
                        Success = true,
                        MsgCode = "S002",
                        Message = FunBaseData.NullToString(row.statusMsg) + " " + FunBaseData.NullToString(row.failCause)
                    };
                }

                // Status 2 reaches here and builds a status-2 record with the issue time
                // reformatted through ConvertStringToDateTime.
                string lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // FileName is the last segment of pdfUrl with any query cut off, e.g.
                // path/inv.pdf?sig=1 gives inv.pdf; a null pdfUrl makes Split throw and the catch
                // returns a failure.
                var model = new TableOrderInvoice()
                {
                    Fpqqlsh = fpqqlsh,
                    Fplxdm = fplxdm,
                    Lastmodifytime = lastmodifytime,
                    Fphm = row.invoiceNo,
                    KpTime = FunBaseData.ConvertStringToDateTime(row.invoiceTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    FilePath = row.pdfUrl,
                    OfdFilePath = row.ofdUrl,
                    FileName = Path.GetFileName(row.pdfUrl).Split(new char[] { '?' })[0],
                    Status = 2,
                    ApiOrder = apiOrder
                };
                // For types 004 and 007 the all-electronic invoice number replaces invoiceNo as
                // Fphm.
                if (fplxdm == "004" || fplxdm == "007")
                {
                    model.Fphm = row.allElectronicInvoiceNumber;//数电全数字发票号码
                }
                return new ResultData<TableOrderInvoice> { Success = true, MsgCode = "S001", DataModel = model };
            }
            catch (Exception ex)
            {
                // The message names a save failure although nothing is saved in this method; it
                // covers any parsing exception.
                return new ResultData<TableOrderInvoice> { Success = false, Message = "方法:SetInvoiceDetail 发票信息解析" + fpqqlsh + "发票信息保存失败" + ex.Message };
            }
        }
        #endregion

        #region 诺税通saas发票重新交付
        ///<summary>
        ///诺税通saas发票重新交付
        ///</summary>
        ///<param name="model">诺税通saas发票重新交付对象个</param>
        ///<returns></returns>
        public ResultData<string> ApideliveryInvoice(ModelNstApideliveryInvoice model)
        {
            try
            {
            
                // Resends an issued invoice using the given model serialized as is; success
                // carries only a fixed text and no data.
                RequestNstApiParmt parmt = new RequestNstApiParmt()
                {
                    SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                    Method = "nuonuo.OpeMplatform.deliveryInvoice",
                    BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
                };
                FunLog.Error("nuonuo.OpeMplatform.deliveryInvoice", parmt.BodyContent);
                var res = SendRequest(parmt);
                if (!res.Success)
                {
                    return new ResultData<string> { Success = false, Message = "诺诺接口:" + parmt.Method + " " + res.MsgCode + res.Message };
                }
                else
                {
                    return new ResultData<string> { Success = true, Message = "成功" };


                }
            }
            catch (Exception ex)
            {
                // The log key reuses the issuance path plus the method name, with the invoice
                // number in front of the error.
                FunLog.Error("PrintBll.ApiInvoiceNst/ApiMadeInvoice/nuonuo.OpeMplatform.deliveryInvoice", model.invoiceNum + ex.Message);
                return new ResultData<string>() { Success = false, Message = "方法:ApideliveryInvoice 诺税通saas发票重新交付接口" + ex.Message };
            }
        }

        #endregion

        #region 诺税通saas开票前获取下一张发票代码号码接口

        /// <summary>
        /// 诺税通saas开票前获取下一张发票代码号码接口
        /// </summary>
        /// <param name="invoiceLine"></param>
        /// <returns></returns>
        public ResultData<ResultNstApiData> getNextInvoiceCodeAndNum(string invoiceLine)
        {
            // The model is created before the try so the catch can log its requestId.
            var model = new ModelGetNextInvoiceCodeAndNum();
            try
            {
                model.version = "1.0";
                // The body is a version, request-time and request-id envelope around data;
                // requestId is a GUID separate from the SenId below.
                model.requestTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                model.requestId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32);
                model.data = new ModelGetNextInvoiceCodeAndNum.model();
                model.data.taxNo = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum;
                // A null extension number becomes empty and stops the method before any request,
                // so this call always needs it configured.
                model.data.extensionNum = (ModelDataParameter.BaseDataSetup.InvoiceSetup.ExtensionNum ?? "");
                model.data.invoiceLine = invoiceLine;
                if (model.data.extensionNum == "")
                {
                    return new ResultData<ResultNstApiData>() { Success = false, Message = "方法:getNextInvoiceCodeAndNum 诺税通saas开票前获取下一张发票代码号码接口数电纸票分机号不可为空!" };
                }
                RequestNstApiParmt parmt = new RequestNstApiParmt()
                {
                    SenId = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                    Method = "nuonuo.OpeMplatform.getNextInvoiceCodeAndNum",
                    BodyContent = Newtonsoft.Json.JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore })
                };
                FunLog.Error("nuonuo.OpeMplatform.getNextInvoiceCodeAndNum", parmt.BodyContent);
                var res = SendRequest(parmt);
                if (!res.Success)
                {
                    return new ResultData<ResultNstApiData>() { Success = false, Message = "诺诺接口:" + parmt.Method + " " + res.MsgCode + res.Message };
                }
                // Returns the API result object as received, adding only Success and a fixed
                // message.
                return new ResultData<ResultNstApiData>()
                {
                    Success = true,
                    DataModel = res.DataModel,
                    Message = "成功"
                };
            }
            catch (Exception ex)
            {
                // Logs the envelope requestId, not SenId, with the error.
                FunLog.Error("PrintBll.ApiInvoiceNst/ApiMadeInvoice/nuonuo.OpeMplatform.getNextInvoiceCodeAndNum", model.requestId + ex.Message);
                return new ResultData<ResultNstApiData>() { Success = false, Message = "方法:getNextInvoiceCodeAndNum 诺税通saas开票前获取下一张发票代码号码接口" + ex.Message };
            }
        }

        #endregion
    }
}
