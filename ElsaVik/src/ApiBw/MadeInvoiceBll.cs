/*
 * Builds request bodies for a remote electronic-invoice API, sends them through
 * ApiBwInvoice.MadeInvoiceRequest, and turns the replies into local invoice, red-confirmation and
 * invoice-file records. Each public method reads settings from the shared
 * ModelDataParameter.BaseDataSetup (API credentials, enterprise tax data, invoice switches) and
 * the program URL from ModelDataParameter.ProgramUpdateSetup, then wraps a JSON body in a
 * DataRequest naming the remote method. Issuing runs ApiMadeInvoiceAsync, which calls
 * SetBlueInvoiceBody, which picks one of two line-item builders. Crediting runs
 * ApiMadeInvoiceRedConfirm, backed by SetApiRedConfirmBody, to obtain a confirmation UUID, and
 * ApiQueryInvoiceRedConfirm to read and store its state. Failures come back as ResultData with
 * Success false; the issue, body-building and file methods also turn exceptions into such results.
 */
using ZalleTorModel;
using ZalleTorModel.Invoice;
using ZalleTorModel.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using ZalleTorModel.Instence;
using Newtonsoft.Json;
using ElsaVik.Invoice;
using ElsaVik.Order;
using ApiBwInvoice;
using ApiBwInvoice.Model;
using ApiBwInvoice.Model.Response;
using TelriNix;

namespace ElsaVik.ApiBw
{
    /// <summary>
    /// Holds no fields: each call reads the global setup afresh and creates its own sender, so an
    /// instance carries no state from one call to the next.
    /// </summary>
    public class MadeInvoiceBll
    {
        /// <summary>
        /// 百望开具发票
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> ApiMadeInvoiceAsync(MadeInvoiceParam param)
        {
            try
            {
                // A null PubApiSetup is the only setting checked before use here; a missing
                // ProgramUpdateSetup or EnterpriseSetup throws instead and ends in the catch below
                // as a failure result.
                ModelSetupNstApi setupApi = ModelDataParameter.BaseDataSetup.PubApiSetup;
                if (setupApi == null)
                {
                    return new ResultData<TableOrderInvoice> { Success = false, Message = "Api配置参数读取失败" };
                }

                // The GUID is written onto param before the body is built, because
                // SetBlueInvoiceBody copies it into orderNo and the envelope below reuses it as
                // requestId, so both ids of one call are equal.
                param.RequestId = Guid.NewGuid().ToString();
                var getBodyData = SetBlueInvoiceBody(param);   //组装请求体
                // A body failure is returned with its message unchanged, and no request is sent.
                if (!getBodyData.Success)
                {
                    return new ResultData<TableOrderInvoice> { Success = false, Message = getBodyData.Message };
                }

                // The body model is serialized here; the envelope below names the remote issue
                // operation and carries this JSON as bodyStr.
                string jsonBody = UtilsString.ConvertToJsonStr(getBodyData.DataModel);

                DataRequest requestBody = new DataRequest()
                {
                    requestId = param.RequestId,
                    method = "baiwang.output.invoice.issue",
                    bodyStr = jsonBody
                };

                // SkWebUrl comes from the program update settings, while the request path, app id,
                // key and secret come from PubApiSetup; the other methods build the same
                // Configuration.
                ModelProgramVersion vSetup = ModelDataParameter.ProgramUpdateSetup;  //程序网址
                Configuration configWeb = new Configuration()
                {
                    ApiWebUrl = setupApi.RequestPath,
                    AppId = setupApi.AppId,
                    AppKey = setupApi.AppKey,
                    AppSecret = setupApi.AppSecret,
                    SkWebUrl = vSetup.ProgramUpdateWebUrl
                };

                // Two types share the name MadeInvoiceRequest: ApiBwInvoice.MadeInvoiceRequest is
                // the sender built from the configuration, ApiBwInvoice.Model.MadeInvoiceRequest
                // is the body, so the full names keep them apart.
                ApiBwInvoice.MadeInvoiceRequest request = new ApiBwInvoice.MadeInvoiceRequest(configWeb);
                var requestData = request.ApiSendRequest<ApiInvoiceResult>(requestBody);  //进行开票

                // A failed call is logged with the serial number and returned with the service's
                // MsgCode kept, so a caller can branch on the code.
                if (!requestData.Success)
                {
                    FunLog.Error("ApiBw.MadeInvoiceBll/ApiMadeInvoice", param.OrderData.Fpqqlsh + "开票失败" + requestData.Message);
                    return new ResultData<TableOrderInvoice> { Success = false, MsgCode = requestData.MsgCode, Message = "百望接口:发票开具失败,错误信息:" + requestData.Message };
                }

                ApiInvoiceResult getData = requestData.DataModel;

                // Success on the reply is the list of issued invoices, not a flag; null means the
                // call went through but returned no invoice.
                if (getData.Success == null)  //api发票响应记录不存在
                {
                    return new ResultData<TableOrderInvoice>()
                    {
                        Success = false,
                        Message = "开票失败，未返回发票信息"
                    };
                }

                // The reply may list several invoices, so the one whose SerialNo equals the
                // order's Fpqqlsh is taken; a reply without it counts as failure even though the
                // call itself succeeded.
                var getInvoice = getData.Success.FirstOrDefault(a => a.SerialNo == param.OrderData.Fpqqlsh);
                if (getInvoice == null)
                {
                    return new ResultData<TableOrderInvoice>()
                    {
                        Success = false,
                        Message = "开票失败，未返回发票信息[" + param.OrderData.Fpqqlsh + "]"
                    };
                }

                // Serial number, type code and buyer name come from the order; number, issue time,
                // QR code, file URL and paper code and number come from the matched reply entry;
                // ApiOrder keeps the reply's RequestId.
                TableOrderInvoice dataTable = new TableOrderInvoice()
                {
                    Fpqqlsh=param.OrderData.Fpqqlsh,   //发票请求流水号
                    Fplxdm= param.OrderData.Fplxdm, // 发票类型代码
                    Status = 2, //发票状态 1开票中 2已开票 3作废
                    Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ApiOrder=getData.RequestId,
                    Fphm= getInvoice.InvoiceNo,  //发票号码
                    KpTime = UtilsDateTime.ConvertDateTime(getInvoice.InvoiceDate),   //开票时间
                    BusinessName=param.OrderData.Ghdwmch,  //购方
                    EWM = getInvoice.InvoiceQrCode,       //二维码
                    FilePath= getInvoice.EInvoiceUrl,     //文件下载地址
                    zzfpdm=getInvoice.PaperInvoiceCode,   //纸质发票代码
                    zzfphm= getInvoice.PaperInvoiceNo,    //纸质发票号码
                };

                // The name is "Bw_", the issue day as yyyyMMdd, "_", the invoice number and
                // ".pdf"; invoice 12345 gives Bw_ plus eight digits plus _12345.pdf.
                // ApiQueryInvoiceFile builds the same pattern, so both must change together. An
                // unparsable KpTime makes DateTime.Parse throw, and the catch below returns a
                // failure.
                dataTable.FileName = "Bw_"+ DateTime.Parse(dataTable.KpTime).ToString("yyyyMMdd") + "_" + dataTable.Fphm + ".pdf";

                return new ResultData<TableOrderInvoice>()
                {
                    Success = true,
                    DataModel = dataTable,
                    Message = "发票开具成功(" + dataTable.Fphm + ")"
                };
            }
            catch (Exception sp)
            {
                // Any exception thrown above, including from building the record or parsing the
                // time, is logged and returned as a failure carrying its message.
                FunLog.Error("ApiInvoiceZy/ApiMadeInvoice", sp.Message);
                return new ResultData<TableOrderInvoice> { Success = false, Message = "方法:ApiMadeInvoice 开具发票请求服务,错误信息:" + sp.Message };
            }
        }


        /// <summary>
        /// 开票,发送百望 组装发票内容
        /// </summary>
        private ResultData<ApiBwInvoice.Model.MadeInvoiceRequest> SetBlueInvoiceBody(MadeInvoiceParam param)
        {
            // Builds the issue body in stages: fixed header flags, checks on order, invoice type
            // and red data, buyer, seller and totals, optional display switches, then line items.
            // A failed check returns before any later stage runs.
            try
            {
                // Enterprise setup supplies the tax number and every seller field below; it is
                // read before the order check, so a null setup throws and lands in the catch.
                ModelSetupEnterprise setEnter = ModelDataParameter.BaseDataSetup.EnterpriseSetup;
                ApiBwInvoice.Model.MadeInvoiceRequest blueInvoice = new ApiBwInvoice.Model.MadeInvoiceRequest()
                {
                    taxNo = setEnter.TaxNum, //发票电子税务号
                    taxUserName = ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber, //税控终端
                    isSplit = false,   //超长明细是否需要拆分
                    formatGenerate = true, //是否需要格式文件
                    isAsync = "0",
                };

                // SendPhone equal to "Y" sets both formatPushType here and buyerPhone further
                // down.
                if(ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone== "Y")
                {
                    blueInvoice.formatPushType = true;   //推送到信息平台
                }
                var orderMt = param.OrderData;
                // A null order stops building before any order field is read.
                if (orderMt == null )
                {
                    return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest>() { Success = false, Message = "单据信息无效" };
                }

                // The order's Fplxdm is matched against SkCode in the BwInvoiceType table to get
                // the remote type code, paper flag and paper type code; no match stops building.
                InvoiceType invType = BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == orderMt.Fplxdm);

                if(invType==null)
                {
                    return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest>() { Success = false, Message = "发票代码[" + orderMt.Fplxdm + "]未找到可用发票类型" };
                }
                // InvoiceType "1" needs ReadInvoiceData because three of its fields are copied
                // below; failing here keeps that copy from dereferencing null.
                if(param.InvoiceType== "1" && param.ReadInvoiceData==null)
                {
                    return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest>() { Success = false, Message = "负数发票红字信息单据不能为空" };
                }

                // Buyer text fields pass through FunBaseData.NullToString before Trim, since Trim
                // on a null string throws. Seller fields are copied untrimmed, and
                // sellerAddressPhone joins address and phone with one space. Totals use
                // Math.Round's default to-even rule: 10.125 becomes 10.12 and 10.375 becomes
                // 10.38.
                blueInvoice.data = new MadeInvoiceData()
                {
                    invoiceTypeCode = invType.Code,//发票种类代码
                    paperInvoiceFlag = invType.IsPaper,  //是否打印纸质
                    paperInvoiceTypeCode = invType.PaperTypeCode, //纸质发票类型代码
                    invoiceType = param.InvoiceType,
                    invoiceListMark = "1",  //清单标志
                    priceTaxMark = "0",
                    serialNo = orderMt.Fpqqlsh,
                    orderNo = param.RequestId,
                    buyerTaxNo = FunBaseData.NullToString(orderMt.Ghdwsbh).Trim(),
                    buyerName = FunBaseData.NullToString(orderMt.Ghdwmch).Trim(),
                    buyerAddressPhone = FunBaseData.NullToString(orderMt.GhdzAndDh).Trim(),
                    buyerAddress = FunBaseData.NullToString(orderMt.GhfAddress).Trim(),
                    buyerTelphone = FunBaseData.NullToString(orderMt.GhfTelphone).Trim(),
                    buyerBankAccount = FunBaseData.NullToString(orderMt.GhNumber).Trim(),
                    buyerBankNumber = FunBaseData.NullToString(orderMt.GhfBankNumber).Trim(),
                    buyerBankName = FunBaseData.NullToString(orderMt.GhfBankName).Trim(),
                    drawer = ModelDataParameter.BaseDataSetup.InvoiceSetup.Clerk.Trim(), //开票人
                    checker = orderMt.fhr,
                    payee = orderMt.skr,
                    invoiceTotalPrice = Math.Round(orderMt.Amount, 2),
                    invoiceTotalTax = Math.Round(orderMt.Tax, 2),
                    invoiceTotalPriceTax = Math.Round(orderMt.TaxAmount, 2),
                    remarks = orderMt.Remark,

                    sellerAddressPhone = setEnter.Address + " " + setEnter.TelPhone,
                    sellerAddress = setEnter.Address,
                    sellerTelphone = setEnter.TelPhone,
                    sellerBankAccount = setEnter.Account,
                    sellerBankName = setEnter.BankName,
                    sellerBankNumber = setEnter.BankNumber,
                };

                // Red-confirmation number, UUID and reason are set only in the same "1" case the
                // check above guarded.
                if (param.InvoiceType== "1")    //负数发票开具
                {
                    blueInvoice.data.redInfoNo = param.ReadInvoiceData.RedConfirmNo;  //红字信息表编号 必填
                    blueInvoice.data.redConfirmUuid = param.ReadInvoiceData.RedConfirmOrder;  //红字确认单uuid
                    blueInvoice.data.redIssueReason = param.ReadInvoiceData.RedIssueReason;  //红字发票开具原因
                }


                // Each switch compares with the exact string "Y"; any other value, lowercase or
                // null included, leaves the optional field at its default.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone == "Y")   //是否自动推送手机
                {
                    blueInvoice.data.buyerPhone = param.Phone;   //购方手机号码
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendEmail == "Y")
                {
                    blueInvoice.data.buyerEmail = param.Email;   //购方邮箱
                }

                // The four display flags are set only to true here; a switch that is not "Y"
                // leaves the flag at whatever the data model initializes it to.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowXsfYhzh == "Y")  //是否绘制销方银行账号
                {
                    blueInvoice.data.displaySeller = true;
                }

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowGfYhzh == "Y" )  //是否绘制购方银行账号
                {
                    blueInvoice.data.displayBuyer = true;
                }

                if(ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowXsfdz == "Y")  //绘制销方地址电话
                {
                    blueInvoice.data.displaySellerAddTel = true;
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowGfdz == "Y" )  //绘制购方地址电话
                {
                    blueInvoice.data.displayBuyerAddTel = true;
                }


                // Line items come from OrderDt; a null or empty list fails the whole body.
                var getDetails = orderMt.OrderDt;

                if (getDetails == null || getDetails.Count == 0)
                {
                    return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest>() { Success = false, Message = "单据明细读取失败" };
                }

                // Merge mode passes MergeDetails only the first line's trimmed tax code and rate
                // plus the order's three totals; the first line's Spflbm must therefore be
                // non-null, as it is trimmed directly.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails == true)  //  设置合并开票（明细合并开具）
                {
                    var goods1 = getDetails.First();
                    var mergData = new BllOrderPretreatment().MergeDetails(goods1.Spflbm.Trim(), goods1.Rate, orderMt.Amount, orderMt.Tax, orderMt.TaxAmount);
                    // On success the merged lines replace the order lines; if any merged total
                    // differs from the order's, the order totals are overwritten and the three
                    // body totals re-rounded to them. On failure the original lines are kept but
                    // still go through the merge-style builder, which sends no quantity or price.
                    if (mergData.Success)
                    {
                        getDetails = mergData.DataModel.OrderDt;  //合并后的明细

                        if (mergData.DataModel.Amount != orderMt.Amount ||
                            mergData.DataModel.Tax != orderMt.Tax ||
                            mergData.DataModel.TaxAmount != orderMt.TaxAmount)
                        {
                            orderMt.Amount = mergData.DataModel.Amount;
                            orderMt.Tax = mergData.DataModel.Tax;
                            orderMt.TaxAmount = mergData.DataModel.TaxAmount;
                            blueInvoice.data.invoiceTotalPrice = Math.Round(orderMt.Amount, 2);
                            blueInvoice.data.invoiceTotalTax = Math.Round(orderMt.Tax, 2);
                            blueInvoice.data.invoiceTotalPriceTax = Math.Round(orderMt.TaxAmount, 2);
                        }
                    }
                    blueInvoice.data.invoiceDetailsList = GetBlueInvoiceDetailToMerge(getDetails, orderMt.KpType);
                }
                else
                {
                    // Without merging, each line keeps its own quantity and unit price.
                    blueInvoice.data.invoiceDetailsList = GetBlueInvoiceDetail(getDetails, orderMt.KpType);
                }

                return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest> { Success = true, DataModel = blueInvoice };
            }
            catch (Exception sp)
            {
                // Exceptions from any stage, such as a null setup or a null GoodsName, are logged
                // and returned as a failure with the method name in the message.
                FunLog.Error("MadeInvoiceBll/SetBlueInvoiceBody", sp.Message);
                return new ResultData<ApiBwInvoice.Model.MadeInvoiceRequest> { Success = false, Message = "方法:SetBlueInvoiceBody开具发票读取发票数据,错误信息:" + sp.Message };
            }
        }


        /// <summary>
        /// 处理商品明细
        /// </summary>
        /// <param name="orderDt"></param>
        /// <param name="kpType"></param>
        /// <returns></returns>
        private List<MadeInvoiceDetail> GetBlueInvoiceDetail(List<ZalleTorModel.TableOrderPretreatmentDt> orderDt, int kpType)
        {
            // Lines are reordered on a new list: non-zero kpType sorts by HH, zero by SortId.
            // OrderBy is stable, so equal keys keep input order; with kpType 0, SortId 3, 1, 2
            // become 1, 2, 3. ToList creates a new list, so the caller's list keeps its order.
            if (kpType != 0)  //按序号排序
            {
                orderDt = orderDt.OrderBy(x => x.HH).ToList();
            }
            else
            {
                orderDt = orderDt.OrderBy(x => x.SortId).ToList();
            }
            List<MadeInvoiceDetail> dataList = new List<MadeInvoiceDetail>();
            orderDt.ForEach(goods =>
            {
                // goodsLineNo is SortId under both orderings, so with HH ordering the numbers
                // follow SortId, not output position. GoodsName must be non-null, as it is trimmed
                // directly; code, spec and unit use ?. and stay null when null.
                var set = new MadeInvoiceDetail()
                {
                    goodsLineNo = goods.SortId,
                    invoiceLineNature = goods.Fphxz.ToString(),  //商品行性质
                    goodsCode = goods.Spflbm?.Trim(),  //税收商品编码
                    goodsPersonalCode = goods.GoodsId,  //企业自行编码
                    goodsName = goods.GoodsName.Trim(),  //商品名称
                    goodsSpecification = goods.GoodsSpec?.Trim(),  //商品规格
                    goodsUnit = goods.Unit?.Trim(),   //单位
                    goodsQuantity = goods.Num,  //数量
                    goodsPrice = goods.Price,   //单价
                    goodsTotalPrice = goods.Amount,  //总金额
                    goodsTotalTax = goods.Tax,    //总税额
                    goodsTaxRate = goods.Rate  //税率
                };

                // invoiceLineNature is Fphxz as text, and "1" marks a discount line; unless
                // ZRShowNum is "Y", its price and quantity are nulled and spec and unit blanked.
                if (set.invoiceLineNature == "1")   //折扣行
                {
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.ZRShowNum != "Y")  //折让行不显示规格、数量、单价
                    {
                        set.goodsPrice = null;
                        set.goodsQuantity = null;
                        set.goodsSpecification = "";
                        set.goodsUnit = "";
                    }
                }


                // Rates use exact decimal equality, so 0.030 matches 0.03. Rates 0.03 and 0.05 get
                // the preferential flag with simplified collection; 0.00 gets the flag with
                // exemption and a freeTaxMark; any other rate, such as 0.13, gets none of these
                // fields.
                if (set.goodsTaxRate == 0.03M || set.goodsTaxRate == 0.05M)    //百望免征时,1005开具简易征收商品
                {
                    set.preferentialMarkFlag = " 1";  //优惠政策
                    set.vatSpecialManagement = "简易征收";  //增值税特殊管理
                }

                if (set.goodsTaxRate == 0.00M)
                {
                    set.preferentialMarkFlag = " 1";   //优惠政策
                    set.vatSpecialManagement = "免税";   //增值税特殊管理
                    // ZeroRateFlag "1" gives freeTaxMark "1"; any other value, null included
                    // through NullToString, gives "3".
                    if (FunBaseData.NullToString(goods.ZeroRateFlag) == "1")    //零税率
                    {
                        set.freeTaxMark = "1";  //免税标识 0 不免税 1 出口零税率
                    }
                    else
                    {
                        set.freeTaxMark = "3";  //免税标识 0 不免税 1 出口零税率 2 免税 3不征税
                    }
                }

                // Lines are added in the sorted order, so the detail list follows the HH or SortId
                // ordering chosen above.
                dataList.Add(set);
            });

            return dataList;
        }

        /// <summary>
        /// 处理商品明细（按明细合并开具）
        /// </summary>
        /// <param name="orderDt"></param>
        /// <param name="kpType"></param>
        /// <returns></returns>
        private List<MadeInvoiceDetail> GetBlueInvoiceDetailToMerge(List<ZalleTorModel.TableOrderPretreatmentDt> orderDt, int kpType)
        {
            // Same ordering, line numbering and tax-rate rules as GetBlueInvoiceDetail, but the
            // mapped line has no goodsQuantity or goodsPrice at all.
            if (kpType != 0)  //按序号排序
            {
                orderDt = orderDt.OrderBy(x => x.HH).ToList();
            }
            else
            {
                orderDt = orderDt.OrderBy(x => x.SortId).ToList();
            }
            List<MadeInvoiceDetail> dataList = new List<MadeInvoiceDetail>();
            orderDt.ForEach(goods =>
            {
                // Only totals, tax and rate describe each merged line; GoodsName again must be
                // non-null since it is trimmed directly.
                var set = new MadeInvoiceDetail()
                {
                    goodsLineNo = goods.SortId,
                    invoiceLineNature = goods.Fphxz.ToString(),  //商品行性质
                    goodsCode = goods.Spflbm?.Trim(),  //税收商品编码
                    goodsPersonalCode = goods.GoodsId,  //企业自行编码
                    goodsName = goods.GoodsName.Trim(), //商品名称
                    goodsSpecification = goods.GoodsSpec?.Trim(),  //商品规格
                    goodsUnit = goods.Unit?.Trim(),   //单位
                    goodsTotalPrice = goods.Amount,  //总金额
                    goodsTotalTax = goods.Tax,    //总税额
                    goodsTaxRate = goods.Rate  //税率
                };

                // Quantity and price are already absent here, so a discount line only needs spec
                // and unit blanked when ZRShowNum is not "Y".
                if (set.invoiceLineNature == "1")   //折扣行
                {
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.ZRShowNum != "Y")  //折让行不显示规格、数量、单价
                    {
                        set.goodsSpecification = "";
                        set.goodsUnit = "";
                    }
                }

                // Same rate rules as the non-merged builder: 0.03 or 0.05 mean simplified
                // collection, 0.00 means exemption.
                if (set.goodsTaxRate == 0.03M || set.goodsTaxRate == 0.05M)    //百望免征时,1005开具简易征收商品
                {
                    set.preferentialMarkFlag = " 1";  //优惠政策
                    set.vatSpecialManagement = "简易征收";  //增值税特殊管理
                }

                if (set.goodsTaxRate == 0.00M)
                {
                    set.preferentialMarkFlag = " 1";   //优惠政策
                    set.vatSpecialManagement = "免税";   //增值税特殊管理
                    // ZeroRateFlag "1" maps to "1"; anything else maps to "3".
                    if (FunBaseData.NullToString(goods.ZeroRateFlag) == "1")    //零税率
                    {
                        set.freeTaxMark = "1";  //免税标识 0 不免税 1 出口零税率
                    }
                    else
                    {
                        set.freeTaxMark = "3";  //免税标识 0 不免税 1 出口零税率 2 免税 3不征税
                    }
                }

                dataList.Add(set);
            });

            return dataList;
        }




        #region 红字确认单
        /// <summary>
        /// 百望获取红字确认单UUID
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ResultData<ApiInvoiceRedConfirm> ApiMadeInvoiceRedConfirm(MadeInvoiceParam param)
        {
            // Gets a red-confirmation UUID in three ways, tried in order: reuse a stored
            // confirmation for this serial number, reuse the UUID already on the order, or apply
            // remotely and record the new UUID. This method has no try/catch, so exceptions reach
            // the caller.
            if (param.OrderData == null)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "参数错误，单据信息不能为空"
                };
            }
            //先查询当前发票是否存在未完成的红字确认单
            var orderInvoiceBll = new OrderInvoiceBll();
            // Stored confirmations are read by Fpqqlsh; a failed read stops here before any remote
            // call.
            var dataList = orderInvoiceBll.GetInvoiceRedConfirmBll(param.OrderData.Fpqqlsh);
            if (!dataList.Success)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "红字确认单读取失败," + dataList.Message
                };
            }
            var getData = dataList.DataList;
            // With stored confirmations, only one whose UUID equals the order's RedConfirmOrder is
            // reused; otherwise the call fails quoting the first stored UUID, and this method
            // makes no new application. With stored UUID A and the order holding B or nothing, the
            // message quotes A.
            if (getData != null && getData.Count > 0)
            {
                var getCurr = getData.FirstOrDefault(a => a.RedConfirmUuid == param.OrderData.RedConfirmOrder);   //获取当前发票抬头对应的红字确认单
                if (getCurr == null)  //未获取到红字确认
                {
                    return new ResultData<ApiInvoiceRedConfirm>()
                    {
                        Success = false,
                        Message = "该单据有未处理的红字确认单" + getData.First().RedConfirmUuid + "，请检查"
                    };
                }

                // The reused result copies the stored ApiOrder, trimmed, so it must be non-null,
                // plus the UUID and confirmation number.
                ApiInvoiceRedConfirm curr = new ApiInvoiceRedConfirm()
                {
                    Fpqqlsh = param.OrderData.Fpqqlsh,
                    ApiOrder = getCurr.ApiOrder.Trim(),
                    RedConfirmUuid = getCurr.RedConfirmUuid,
                    RedConfirmNo = getCurr.RedConfirmNo
                };

                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = true,
                    DataModel = curr,
                };

            }

            //此时表示当前发票已没有有效的红字确认单，进行验证当前红字确认单是否可用，
            if (!string.IsNullOrWhiteSpace(param.OrderData.RedConfirmOrder))   //红字确认单Uuid字段已存在
            {
                // With nothing stored but a UUID already on the order, that UUID is returned
                // without ApiOrder or RedConfirmNo, and no remote call is made.
                ApiInvoiceRedConfirm curr = new ApiInvoiceRedConfirm()
                {
                    Fpqqlsh = param.OrderData.Fpqqlsh,
                    RedConfirmUuid = param.OrderData.RedConfirmOrder
                };
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = true,
                    DataModel = curr,
                };

            }


            // The original invoice is looked up by the blue invoice number on the order (Fphm) and
            // stored in param.InvoiceData before the body is built. SetApiRedConfirmBody reads the
            // original date, amount and tax from there.
            var getInvData = orderInvoiceBll.GetOrderInvoiceDataBll(param.OrderData.Fphm);  //获取红字发票对应的蓝字发票数据
            // A failed lookup or a missing original invoice stops the application, because the
            // body needs the original date, amount and tax.
            if (!getInvData.Success || getInvData.DataModel == null)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "红字确认申请单失败，对应蓝字发票信息读取失败。" + getInvData.Message
                };
            }

            param.InvoiceData = getInvData.DataModel;
            // API settings are checked only after the original invoice lookup, so this branch
            // alone reads them.
            ModelSetupNstApi setupApi = ModelDataParameter.BaseDataSetup.PubApiSetup;
            if (setupApi == null)
            {
                return new ResultData<ApiInvoiceRedConfirm>() { Success = false, Message = "Api配置参数读取失败" };
            }

            // A body failure is returned with the method name added in front of its message.
            var getBodyData = SetApiRedConfirmBody(param);   //组装请求体
            if (!getBodyData.Success)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "方法:ApiMadeInvoiceRedConfirm   红字确认单申请" + getBodyData.Message
                };
            }

            var getBody = getBodyData.DataModel;
            ModelProgramVersion vSetup = ModelDataParameter.ProgramUpdateSetup;  //程序网址
            Configuration configWeb = new Configuration()
            {
                ApiWebUrl = setupApi.RequestPath,
                AppId = setupApi.AppId,
                AppKey = setupApi.AppKey,
                AppSecret = setupApi.AppSecret,
                SkWebUrl = vSetup.ProgramUpdateWebUrl
            };

            ApiBwInvoice.MadeInvoiceRequest request = new ApiBwInvoice.MadeInvoiceRequest(configWeb);

            // The envelope gets its own GUID, separate from the redConfirmSerialNo generated
            // inside the body.
            var jsonBody = UtilsString.ConvertToJsonStr(getBody);
            var requestBody = new DataRequest()
            {
                requestId = Guid.NewGuid().ToString(),
                method = "baiwang.output.redinvoice.add",
                bodyStr = jsonBody
            };

            // The reply is a list; a failed call returns MsgCode and message together, and an
            // empty or missing list also fails.
            var getResponse = request.ApiSendRequest<List<AddRedInvoiceResult>>(requestBody);  //获取返回数据
            if (!getResponse.Success)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "红字确认单申请失败" + getResponse.MsgCode + getResponse.Message
                };
            }

            if (getResponse.DataModel == null || getResponse.DataModel.Count <= 0)
            {
                return new ResultData<ApiInvoiceRedConfirm>()
                {
                    Success = false,
                    Message = "红字确认单申请失败,未返回响应数据"
                };
            }
            // Only the first reply entry is used for the UUID and confirmation number.
            var first = getResponse.DataModel.First();
            // ApiOrder holds the redConfirmSerialNo this call generated and sent, not a value from
            // the reply.
            ApiInvoiceRedConfirm getResult = new ApiInvoiceRedConfirm()
            {
                Fpqqlsh = param.OrderData.Fpqqlsh,
                ApiOrder = getBody.redConfirmSerialNo,
                RedConfirmUuid = first.RedConfirmUuid,
                RedConfirmNo = first.RedConfirmNo
            };
            //保存红字确认单
            ResultData<string> resultSave = new OrderPretreatmentDal().UpdateRedConfirmOrder(param.OrderData.Fpqqlsh, first.RedConfirmUuid);
            // Saving the UUID onto the order is best-effort: a failed save is logged, and the
            // method still returns success with the new UUID.
            if (!resultSave.Success)
            {
                FunLog.Error("ApiBw.MadeInvoiceBll/ApiMadeInvoiceRedConfirm", first.RedConfirmUuid + "红字确认单申请记录保存失败" + resultSave.Message);
            }
            return new ResultData<ApiInvoiceRedConfirm>()
            {
                Success = true,
                DataModel = getResult,
            };
        }

        private ResultData<AddRedInvoiceRequest> SetApiRedConfirmBody(MadeInvoiceParam param)
        {
            // Builds the application from the order, the original invoice in param.InvoiceData and
            // the enterprise setup; the type must match Fplxdm and Fphm must be present. A null
            // OrderData, InvoiceData or OrderDt throws and is caught below.
            try
            {
                TableOrderPretreatmentMt dataOrder = param.OrderData;
                InvoiceType invType = BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == dataOrder.Fplxdm);
                if (invType == null)
                {
                    return new ResultData<AddRedInvoiceRequest>() { Success = false, Message = "发票代码[" + dataOrder.Fplxdm + "]未找到可用发票类型" };
                }

                ModelSetupEnterprise setEnter = ModelDataParameter.BaseDataSetup.EnterpriseSetup;

                if (string.IsNullOrWhiteSpace(dataOrder.Fphm))
                {
                    return new ResultData<AddRedInvoiceRequest>()
                    {
                        Success = false,
                        Message = "方法:SetApiRedConfirmBody   获取红字确认单数据发票冲红,原发票号不能为空"
                    };
                }

                // The serial number is Fpqqlsh, "_", and a random suffix from
                // FunRandom.GetARandomString; for serial ABC it starts with ABC_. Each call makes
                // a fresh serial.
                string serialNo = dataOrder.Fpqqlsh + "_" + FunRandom.GetARandomString(5, true, true, true, false, "");

                // Red totals come from the order's Amount and Tax as stored, without the rounding
                // the issue body applies; original date, amount and tax come from InvoiceData.
                // Buyer tax number and name are trimmed, while buyerEmail is copied as is.
                var body = new AddRedInvoiceRequest()
                {
                    taxNo = setEnter.TaxNum, //发票电子税务号
                    taxUserName = ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber, //税控终端

                    //验证项
                    redConfirmSerialNo = serialNo,  //由应用系统保证红字确认单申请单的唯一性
                    entryIdentity = "01",  //申请人标识     01全电发票
                    sellerTaxNo = setEnter.TaxNum,  //销方税号
                    sellerTaxName = setEnter.Name,  //销方名称
                    deliverFlag = "1",  //自动交付标识 查看需求
                    buyerEmail = dataOrder.Email,  //购方邮箱
                    buyerTaxNo = FunBaseData.NullToString(dataOrder.Ghdwsbh).Trim(),  //购方税号
                    buyerTaxName = FunBaseData.NullToString(dataOrder.Ghdwmch).Trim(), //购方名称
                    originInvoiceIsPaper =  invType.IsPaper,   //是否有纸质   文档说明未必填项
                    originalInvoiceNo = dataOrder.Fphm,   //原发票号码
                    originInvoiceDate = param.InvoiceData.InvoiceDate, //原发票开票时间
                    originInvoiceTotalPrice = param.InvoiceData.TotalAmount,  //原发票金额
                    originInvoiceTotalTax = param.InvoiceData.TotalTax,  //原发票税额
                    originInvoiceType = invType.Code,  //原发票种类代码
                    autoIssueSwitch = "Y",  //自动开具红票开关(Y N)    Y
                    invoiceTotalPrice = dataOrder.Amount,  //发票总金额
                    invoiceTotalTax = dataOrder.Tax, //发票总税额
                    redInvoiceLabel = "01", //红字发票开具原因
                    invoiceSource = "2", //发票来源   2
                    priceTaxMark = "0"    //价税合计标识   正数 0         
                };
                // redInvoiceLabel defaults to "01" and is replaced by the Code of the
                // BwIReadnvoiceType entry whose SkCode equals KpType as text, so KpType 2 is
                // matched against "2"; no match keeps "01".
                var getRes = BwIReadnvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == dataOrder.KpType.ToString());
                if (getRes != null)
                {
                    body.redInvoiceLabel = getRes.Code;  //红字发票开具原因
                }



                // Each order line becomes one detail in list order, with no sorting; SortId serves
                // as both original and new line number, and price and quantity are sent as text.
                body.redConfirmDetailReqEntityList = new List<AddRedInvoiceDetail>();   //明细信息
                dataOrder.OrderDt.ForEach(goods =>
                {
                    var temp = new AddRedInvoiceDetail()
                    {
                        originalInvoiceDetailNo = goods.SortId,
                        goodsLineNo = goods.SortId,
                        goodsCode = goods.Spflbm,
                        goodsName = goods.GoodsName,
                        projectName = goods.GoodsName,
                        goodsSpecification = goods.GoodsSpec,
                        goodsUnit = goods.Unit,
                        goodsPrice = goods.Price.ToString(),
                        goodsQuantity = goods.Num.ToString(),
                        goodsTaxRate = goods.Rate,
                        goodsTotalPrice = goods.Amount,
                        goodsTotalTax = goods.Tax,
                    };
                    body.redConfirmDetailReqEntityList.Add(temp);
                });

                return new ResultData<AddRedInvoiceRequest>() { Success = true, DataModel = body };
            }
            catch (Exception sp)
            {
                // Exceptions, including null order parts, are logged and returned as a failure
                // carrying the message.
                FunLog.Error("ApiBw.MadeInvoiceBll/SetApiRedConfirmBody", sp.Message);
                return new ResultData<AddRedInvoiceRequest>()
                {
                    Success = false,
                    Message = "方法:SetApiRedConfirmBody   获取红字确认单数据" + sp.Message
                };
            }
        }

        /// <summary>
        /// 百望查询红字确认单
        /// </summary>
        /// <param name="param">参数ApiInvoiceRedConfirm需要给RedConfirmUuid</param>
        /// <returns></returns>
        public ResultData<ApiReadInvoiceData> ApiQueryInvoiceRedConfirm(ApiInvoiceRedConfirm param)
        {

            // Only RedConfirmUuid is required; Fpqqlsh is passed through to the results unchecked.
            if (string.IsNullOrWhiteSpace(param.RedConfirmUuid))
            {
                return new ResultData<ApiReadInvoiceData>() { Success = false, Message = "红字确认单UUID不能为空" };
            }

            ModelSetupNstApi setupApi = ModelDataParameter.BaseDataSetup.PubApiSetup;
            if (setupApi == null)
            {
                return new ResultData<ApiReadInvoiceData>() { Success = false, Message = "Api配置参数读取失败" };
            }


            ModelSetupEnterprise setup = ModelDataParameter.BaseDataSetup.EnterpriseSetup;
            // The query names the confirmation by its UUID and sends the enterprise tax number as
            // both taxNo and sellerTaxNo.
            QueryRedInvoiceRequest bodyData = new QueryRedInvoiceRequest()
            {
                taxNo = setup.TaxNum, //发票电子税务号
                taxUserName = ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber, //税控终端
                sellerTaxNo = setup.TaxNum, //销方税号
                redConfirmUuid = param.RedConfirmUuid, //红字确认单uuid
            };

            var jsonBody = UtilsString.ConvertToJsonStr(bodyData);

            ModelProgramVersion vSetup = ModelDataParameter.ProgramUpdateSetup;  //程序网址
            Configuration configWeb = new Configuration()
            {
                ApiWebUrl = setupApi.RequestPath,
                AppId = setupApi.AppId,
                AppKey = setupApi.AppKey,
                AppSecret = setupApi.AppSecret,
                SkWebUrl = vSetup.ProgramUpdateWebUrl
            };

            ApiBwInvoice.MadeInvoiceRequest request = new ApiBwInvoice.MadeInvoiceRequest(configWeb);
            DataRequest requestBody = new DataRequest()
            {
                requestId = Guid.NewGuid().ToString(),
                method = "baiwang.output.redinvoice.redforminfo",
                bodyStr = jsonBody
            };

            // The reply is a list, and a failed call or empty list returns a failure before
            // anything is saved.
            var getData = request.ApiSendRequest<List<QueryRedInvoiceResult>>(requestBody);
            if (!getData.Success)
            {
                return new ResultData<ApiReadInvoiceData>
                {
                    Success = false,
                    Message = "红字确认单查询失败" + getData.Message
                };
            }

            if (getData.DataModel == null || getData.DataModel.Count <= 0)
            {
                return new ResultData<ApiReadInvoiceData>
                {
                    Success = false,
                    Message = "红字确认单申请失败,未返回响应数据"
                };
            }

            // Only the first reply entry is mapped.
            var first = getData.DataModel.First();

            // RequestId is this query's own envelope GUID; RedConfirmOrder echoes the requested
            // UUID; RedIssueReason comes from the reply's RedInvoiceLabel.
            ApiReadInvoiceData resultData = new ApiReadInvoiceData()
            {
                RequestId = requestBody.requestId,
                Fpqqlsh = param.Fpqqlsh,
                RedConfirmOrder = param.RedConfirmUuid,
                RedConfirmNo = first.RedConfirmNo,
                RedConfirmSerialNo = first.RedConfirmSerialNo,
                EntryIdentity = first.EntryIdentity,
                ConfirmState = first.ConfirmState,
                AlreadyRedInvoiceFlag = first.AlreadyRedInvoiceFlag,
                RedIssueReason = first.RedInvoiceLabel,
                ConfirmDate = first.ConfirmDate,
                RedInvoiceNo = first.RedInvoiceNo,
                RedInvoiceDate = first.RedInvoiceDate,
            };

            string curTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Status starts at 1 and can be raised to 2 or set to 0 below; the record stores the
            // reply's serial number as ApiOrder.
            TableInvoiceRedConfirm dataTable = new TableInvoiceRedConfirm()
            {
                ApiOrder = first.RedConfirmSerialNo,  //申请记录表单号
                Fpqqlsh = param.Fpqqlsh,   //发票请求临时流水号(获取当前开票记录)
                RedConfirmNo = first.RedConfirmNo,  //红字信息表编号
                RedConfirmUuid = first.RedConfirmUuid,  //红字确认单uuid
                OriginalInvoiceNo = first.OriginalInvoiceNo,  //原发票号码
                RedInvoiceNo = first.RedInvoiceNo,  //红字发票号码
                RedInvoiceDate = first.RedInvoiceDate,  //红字发票开票日期
                ConfirmState = first.ConfirmState,  //红字确认单状态

                Status = 1,    // 0申请失败 1确认中  2已确认
                AddTime = curTime,
                Lastmodifytime = curTime,
            };
            // An already-issued red invoice sets status 2.
            if (resultData.AlreadyRedInvoiceFlag == "Y")
            {
                dataTable.Status = 2;
            }

            string msgTips = "红字确认单，";

            // ConfirmState is looked up by Code in BwConfirmState; a state with IsCancel "Y"
            // forces status 0 even after 2 was set, and a found state's Name is appended to the
            // message.
            var getstate = BwConfirmState.Instence.DataType.FirstOrDefault(a => a.Code == dataTable.ConfirmState);
            if (getstate != null)
            {
                if (getstate.IsCancel == "Y")
                {
                    dataTable.Status = 0;
                }
                msgTips = msgTips + getstate.Name;
            }


            // The record is saved before the result is decided, so every query that gets this far
            // stores the latest state, including ones that then return failure.
            var saveRed = new SaveInvoiceData().SaveRedConfirmBll(dataTable);
            if (!saveRed.Success)
            {
                return new ResultData<ApiReadInvoiceData>()
                {
                    Success = false,
                    Message = saveRed.Message
                };
            }


            // Success is returned only when the red invoice is already issued, even if a cancel
            // state set status 0; every other state returns Success false with the message.
            if (resultData.AlreadyRedInvoiceFlag == "Y")  //是否已开具红字发票
            {

                return new ResultData<ApiReadInvoiceData>()
                {
                    Success = true,
                    DataModel = resultData
                };

            }

            // Status still 1 means neither issued nor cancelled, so a retry hint is added; a found
            // state named X gives 红字确认单，X,请稍后重试, and an unknown state gives 红字确认单，,请稍后重试.
            if (dataTable.Status == 1)
            {
                msgTips = msgTips + ",请稍后重试";
            }

            return new ResultData<ApiReadInvoiceData>()
            {
                Success = false,
                Message = msgTips
            };
        }
        #endregion



        #region 发票文件
        /// <summary>
        /// 百望创建发票文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ResultData<ModelInvoiceFile> ApiCreateInvoiceFile(MadeInvoiceParam param)
        {
            // Asks the service to generate the invoice's format files and deliver them to the
            // given phone and email; InvoiceNo is required. Success carries only a message, with
            // no DataModel.
            try
            {
                if (string.IsNullOrWhiteSpace(param.InvoiceNo))
                {
                    return new ResultData<ModelInvoiceFile>()
                    {
                        Success = false,
                        Message = "发票号码不能为空"
                    };
                }

                ModelSetupNstApi setupApi = ModelDataParameter.BaseDataSetup.PubApiSetup;
                if (setupApi == null)
                {
                    return new ResultData<ModelInvoiceFile>() { Success = false, Message = "Api配置参数读取失败" };
                }

                ModelSetupEnterprise setup = ModelDataParameter.BaseDataSetup.EnterpriseSetup;
                // serialNo is the order's Fpqqlsh and invoiceIssueMode is fixed at "1".
                var bodyData = new InvoiceFileRequest<CreateInvoiceFileData>()
                {
                    taxNo = setup.TaxNum, //发票电子税务号
                    data = new CreateInvoiceFileData()
                    {
                        serialNo = param.Fpqqlsh,  //原发票请求流水号(纸质转电子值为 QZDZ_开头加纸质发票号码)，自动生成纸质发票
                        einvoiceNo = param.InvoiceNo,  //电子发票号码
                        invoiceIssueMode = "1",  //电子发票生成方式 纸质转电子对应的值为2，其他场景对应的值为1
                        phone = param.Phone,  //收票手机
                        email = param.Email,    //收票邮箱
                    }
                };

                var jsonBody = UtilsString.ConvertToJsonStr(bodyData);

                ModelProgramVersion vSetup = ModelDataParameter.ProgramUpdateSetup;  //程序网址
                Configuration configWeb = new Configuration()
                {
                    ApiWebUrl = setupApi.RequestPath,
                    AppId = setupApi.AppId,
                    AppKey = setupApi.AppKey,
                    AppSecret = setupApi.AppSecret,
                    SkWebUrl = vSetup.ProgramUpdateWebUrl
                };


                DataRequest requestBody = new DataRequest()
                {
                    requestId = Guid.NewGuid().ToString(),
                    method = "baiwang.output.format.create",
                    bodyStr = jsonBody
                };

                ApiBwInvoice.MadeInvoiceRequest request = new ApiBwInvoice.MadeInvoiceRequest(configWeb);
                // The reply is read as plain object and is only checked for null, so its content
                // is not mapped.
                var requestData = request.ApiSendRequest<object>(requestBody);


                if (!requestData.Success)
                {
                    return new ResultData<ModelInvoiceFile>()
                    {
                        Success = false,
                        Message = "发票文件发送失败" + requestData.Message
                    };
                }

                if (requestData.DataModel == null)
                {
                    return new ResultData<ModelInvoiceFile>()
                    {
                        Success = false,
                        Message = "发票文件发送失败,未返回响应数据"
                    };
                }


                // A non-null reply from a successful call counts as sent.
                return new ResultData<ModelInvoiceFile>()
                {
                    Success = true,
                    Message = "发送成功"
                };

            }
            catch (Exception sp)
            {
                // Exceptions are logged and returned as a failure with their message.
                FunLog.Error("ApiBw.MadeInvoiceBll/ApiCreateInvoiceFile", sp.Message);
                return new ResultData<ModelInvoiceFile>()
                {
                    Success = false,
                    Message = "发票文件查询失败," + sp.Message
                };
            }
        }

        /// <summary>
        /// 百望获取发票文件
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="invoiceDate"></param>
        /// <returns></returns>
        public ResultData<ModelInvoiceFile> ApiQueryInvoiceFile(string fpqqlsh, string invoiceNo, string invoiceDate)
        {

            // Looks up download URLs by invoice number only; fpqqlsh and invoiceDate are used just
            // to fill the returned model.
            try
            {
                if (string.IsNullOrWhiteSpace(invoiceNo))
                {
                    return new ResultData<ModelInvoiceFile>()
                    {
                        Success = false,
                        Message = "发票号码不能为空"
                    };
                }

                ModelSetupNstApi setupApi = ModelDataParameter.BaseDataSetup.PubApiSetup;
                if (setupApi == null)
                {
                    return new ResultData<ModelInvoiceFile>() { Success = false, Message = "Api配置参数读取失败" };
                }

                ModelSetupEnterprise setup = ModelDataParameter.BaseDataSetup.EnterpriseSetup;
                // The request body holds only the tax number and the invoice number.
                var bodyData = new InvoiceFileRequest<QueryInvoiceFileData>()
                {
                    taxNo = setup.TaxNum, //发票电子税务号
                    data = new QueryInvoiceFileData()
                    {
                        invoiceNo = invoiceNo,
                    }
                };

                var jsonBody = UtilsString.ConvertToJsonStr(bodyData);

                ModelProgramVersion vSetup = ModelDataParameter.ProgramUpdateSetup;  //程序网址
                Configuration configWeb = new Configuration()
                {
                    ApiWebUrl = setupApi.RequestPath,
                    AppId = setupApi.AppId,
                    AppKey = setupApi.AppKey,
                    AppSecret = setupApi.AppSecret,
                    SkWebUrl = vSetup.ProgramUpdateWebUrl
                };


                DataRequest requestBody = new DataRequest()
                {
                    requestId = Guid.NewGuid().ToString(),
                    method = "baiwang.output.format.queryQdInvoice",
                    bodyStr = jsonBody
                };

                ApiBwInvoice.MadeInvoiceRequest request = new ApiBwInvoice.MadeInvoiceRequest(configWeb);

                var getData = request.ApiSendRequest<QueryInvoiceFileResult>(requestBody);

                if (!getData.Success)
                {
                    return new ResultData<ModelInvoiceFile>
                    {
                        Success = false,
                        Message = "发票文件下载地址查询失败" + getData.Message
                    };
                }

                // A successful call with no data is still a failure, since the URLs below come
                // from it.
                if (getData.DataModel == null)
                {
                    return new ResultData<ModelInvoiceFile>
                    {
                        Success = false,
                        Message = "发票文件下载地址查询失败,未返回响应数据"
                    };
                }

                var dataFile = getData.DataModel;

                // FileName follows the same pattern as ApiMadeInvoiceAsync; invoiceDate must parse
                // with DateTime.Parse or the catch returns a failure. The PDF, OFD and XML URLs
                // are copied as returned.
                ModelInvoiceFile file = new ModelInvoiceFile()
                {
                    Fpqqlsh = fpqqlsh,
                    InvoiceNo = invoiceNo,
                    FileName= "Bw_" + DateTime.Parse(invoiceDate).ToString("yyyyMMdd") + "_" + invoiceNo + ".pdf",
                    PdfUrl = dataFile.PdfUrl,
                    OfdUrl = dataFile.OfdUrl,
                    XmlUrl = dataFile.XmlUrl
                };

                return new ResultData<ModelInvoiceFile>
                {
                    Success = true,
                    DataModel = file,
                };
            }
            catch (Exception sp)
            {
                // Exceptions, such as an unparsable invoiceDate, are logged and returned as a
                // failure with their message.
                FunLog.Error("ApiBw.MadeInvoiceBll/ApiQueryInvoiceFile", sp.Message);
                return new ResultData<ModelInvoiceFile>()
                {
                    Success = false,
                    Message = "发票文件查询失败," + sp.Message
                };
            }

        }
        #endregion
    }
}
