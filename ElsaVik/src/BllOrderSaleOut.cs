/*
 * Builds SQL text for sales-out orders and their line items from configured view or query text,
 * runs it through the data layer, and returns ResultData wrappers. Each method starts by looking
 * up a ProcedureSetupList entry: DataType "SaleOutMt" for order headers, "SaleOutDt" for lines. It
 * then wraps the entry as a table or derived table, adds filters, and hands the finished string to
 * OrderSaleOutDal. Filter values are quoted through EscapeSqlValue, and caller-supplied column
 * names through IsColumnName. The shared static ModelDataParameter supplies the configuration,
 * database type and the current user's EntId. Line items can be served from FunCache.
 */
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElsaVik
{
    /// <summary>
    /// Holds no instance state, so instances can be created freely. Each call builds its own
    /// StringBuilder and DAL objects and reads shared settings from ModelDataParameter at call
    /// time.
    /// </summary>
    public class BllOrderSaleOut
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example O'Brien becomes O''Brien. A null input returns null, and string
            // concatenation then writes it as nothing, which gives ''.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 判断查询条件字段名是否为合法列名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool IsColumnName(string name)
        {
            // Accepts a name only if it is non-blank and every character is a letter, digit,
            // underscore or dot. "a.OrderNo" passes; "OrderNo desc" fails because of the space.
            return !string.IsNullOrWhiteSpace(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
        }


        /// <summary>
        /// 获取订单或随行单
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetRemark2(string fpqqlsh)
        {
            // The order numbers to fetch come from the relationship rows stored for this fpqqlsh.
            // Only their OrderNo values are used.
            var dalOrderPretreatment = new OrderPretreatmentDal();
            var getOrdersRes= dalOrderPretreatment.GetTableOrderRelationship(fpqqlsh);
            if (!getOrdersRes.Success)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = getOrdersRes.Message
                };
            }
            // The builder is created before the configuration checks, so an early return leaves it
            // unused.
            var strWhr = new System.Text.StringBuilder();


            // Every method in this class fails early with an error result when no procedure setup
            // list exists.
            var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (listSetupProcedure == null || listSetupProcedure.Count == 0)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置"
                };
            }


            //获取订单表SQL
            var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (modelSetupProcedureSaleOutMt == null)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置(SaleOutMt)"
                };
            }

            // A "View" entry holds a table or view name and is used directly. A "SqlText" entry
            // holds a full query and is wrapped in parentheses as derived table b. The Replace
            // calls strip carriage returns and any newline followed by a space before the text is
            // embedded.
            if (modelSetupProcedureSaleOutMt.SqlType == "View")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                strWhr.Append($"select * from  {viewOrder}");
            }
            else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                strWhr.Append($"select * from ({viewOrder}) b ");
            }

            // The column is qualified with b only in the SqlText form, matching the alias given to
            // the derived table above.
            if (modelSetupProcedureSaleOutMt.SqlType == "View")
            {
                strWhr.Append($" where OrderNo in(");
            }
            else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
            {
                strWhr.Append($" where b.OrderNo in(");
            }

            
            // Each order number is quoted and escaped and followed by a comma. The list is then
            // closed below.
            foreach(var a in getOrdersRes.DataList)
            {
                strWhr.Append("'" + EscapeSqlValue(a.OrderNo) + "',");
            }

            // Drops the last character, which is the comma after the last quoted order number,
            // before the closing parenthesis is added.
            strWhr.Remove(strWhr.Length - 1, 1);
            strWhr.Append($" )");

            var dalOrderSaleOut = new OrderSaleOutDal();
            var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(strWhr.ToString());
            if (!getOrderRes.Success)
            {
                FunLog.Error("BllSaleOutOrder/GetOrderSaleOutListBll", getOrderRes.Message);
                return new ResultData<ModelSaleOutMt>()
                {
                    Success = false,
                    Message = "单据读取错误" + getOrderRes.Message
                };
            }
  
            // On success, the DAL result is returned as is, including whatever paging fields the
            // DAL set.
            return getOrderRes;
        }


        /// <summary>
        /// 获取待开票订单列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListBll(int pageIndex, int pageSize, string startDate, string endDate, Dictionary<string,string> valStr)
        {

            // Builds one paged query. The filters go inside an inner query that numbers its rows,
            // and an outer query keeps one page of those numbers. The row number is computed after
            // filtering, so num counts only matching orders.
            var strWhr = new System.Text.StringBuilder();

            var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (listSetupProcedure == null || listSetupProcedure.Count == 0)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置"
                };
            }
            //获取订单表SQL
            var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (modelSetupProcedureSaleOutMt == null)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置(SaleOutMt)"
                };
            }

            // The paging syntax depends on DataBaseType. "SqlData" uses ROW_NUMBER ordered by
            // orderno descending. Any other value uses rownum, taken in the order rows come back
            // from the inner query.
            if (modelSetupProcedureSaleOutMt.SqlType == "View")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
                {
                    // The inner select stays open here. The where clause and filters appended
                    // below belong to it, and the closing ") as t" is added after the filters.
                    strWhr.Append(@"select * from (select*, ROW_NUMBER() over(order by orderno desc) as num from " + viewOrder);
                }
                else
                {
                    // Same shape for the rownum form, with alias a on the source. The derived
                    // table is closed later with a bare parenthesis.
                    strWhr.Append(@"select * from(select rownum num, a.* from " + viewOrder + @" a");
                }
                
            }
            else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
                {
                    // In the SqlText form the configured query is first wrapped as b, then
                    // numbered inside the still-open inner select.
                    strWhr.Append(@"select * from (select*, ROW_NUMBER() over(order by orderno desc) as num from (" + viewOrder + @") b ");
                }
                else
                {
                    // The rownum form of the SqlText wrapper: the configured query becomes derived
                    // table a inside the numbering select.
                    strWhr.Append(@"select * from(select rownum num, a.* from (" + viewOrder + @") a");
                }



            }


            // Both date bounds are inclusive and are compared as the strings the caller passes.
            strWhr.Append(" where Dates >=  '" + EscapeSqlValue(startDate) + "' and Dates <= '"+ EscapeSqlValue(endDate) + "' ");

            #region 拼接查询条件
            // The company filter is added only when the current user's EntId has non-whitespace
            // content. The trimmed value is used.
            if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
            {
                if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                {
                    strWhr.Append(" and entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                }
            }

            // Each entry of valStr becomes one AND condition. The key is a column name and the
            // value is the search text.
            foreach (var a in valStr)
            {
                // The key goes into the SQL unquoted, so it must pass IsColumnName. The first bad
                // key ends the whole call with an error, and no query is run.
                if (!IsColumnName(a.Key))
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "查询条件字段无效(" + a.Key + ")"
                    };
                }
               // A value containing newlines is treated as a list of exact values. A single-line
               // value becomes a substring match below.
               var subStrArray= a.Value.Split(new char[] { '\n' });
                if (subStrArray.Count() > 1)
                {
                    strWhr.Append(" and " + a.Key + " in (");
                    // Pieces are trimmed and quoted, and the loop stops at the first blank piece.
                    // For example, "A001\nA002\n" splits into "A001", "A002" and "". That yields
                    // in ('A001','A002'), and the empty piece after the final newline ends the
                    // loop.
                    foreach (var b in subStrArray)
                    {
                        if (b.Trim() == "")
                        {
                            break;
                        }

                        strWhr.Append("'" + EscapeSqlValue(b.Trim()) + "',");
                    }

                    // The trailing comma is removed only if at least one value was written.
                    // Otherwise the last character is the opening parenthesis and is left alone.
                    if (strWhr[strWhr.Length - 1]==',')
                    {
                        strWhr.Remove(strWhr.Length - 1, 1);
                    }

                    strWhr.Append(")");

                }
                else
                {
                    // A single-line value matches anywhere in the column, because it is wrapped in
                    // % on both sides.
                    strWhr.Append(" and " + a.Key + " like '%" + EscapeSqlValue(a.Value) + "%' ");
                }
              
            }

            #endregion


            // Closes the inner select. SQL Server-style syntax takes the alias t; the rownum form
            // closes without an alias.
            if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
            {
                strWhr.Append(@") as t ");
            }
            else
            {
                strWhr.Append(@") ");
            }

              // The page window is in row numbers and inclusive at both ends. For example,
              // pageIndex 2 with pageSize 10 gives num between 11 and 20. The ints are formatted
              // into the text, so the database does the arithmetic.
              strWhr.Append($"where num between {pageSize} * ({pageIndex} - 1) + 1 and {pageSize} * {pageIndex} ");


            // This ordering is applied to the page already chosen by num. It sorts the rows within
            // the page and does not decide which rows fall on it.
            strWhr.Append($" order by Dates desc,OnTime desc");

            var sql = strWhr.ToString();
            var dalOrderSaleOut = new OrderSaleOutDal();
            var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(sql);
            if (!getOrderRes.Success)
            {
                FunLog.Error("BllSaleOutOrder/GetOrderSaleOutListBll", getOrderRes.Message);
                return new ResultData<ModelSaleOutMt>()
                {
                    Success = false,
                    Message = "单据读取错误" + getOrderRes.Message
                };
            }

            // The distinct FpType values on this page are passed to SetInvoiceType. That may
            // replace the shared invoice type list used elsewhere as a filter choice.
            if (getOrderRes.DataList != null && getOrderRes.DataList.Count > 0)
            {
                var invoiceTypeList = getOrderRes.DataList.Select(a => a.FpType).Distinct().ToList();
                SetInvoiceType(invoiceTypeList);
            }



            if (getOrderRes.DataList != null && getOrderRes.DataList.Count > 0)
            {
                // Fills OrderTypeName in place for the three known order type codes XSA, XSC and
                // XSB. Any other code keeps whatever name the DAL set.
                getOrderRes.DataList.ForEach(a =>
                {
                    if (a.OrderType == "XSA")
                    {
                        a.OrderTypeName = "销售出库";
                    }
                    else if (a.OrderType == "XSC")
                    {
                        a.OrderTypeName = "销售退货";
                    }
                    else if (a.OrderType == "XSB")
                    {
                        a.OrderTypeName = "销售退补";
                    }
                });
            }

            return getOrderRes;
        }

        /// <summary>
        /// 获取待开票订单列表数量
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListCount(int pageIndex, int pageSize, string startDate, string endDate, Dictionary<string, string> valStr)
        {

            // Builds the same filtered inner query as GetOrderSaleOutListBll, but wraps it in
            // count(*) with no page window. The total then matches what the paged list filters on.
            var strWhr = new System.Text.StringBuilder();
            var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (listSetupProcedure == null || listSetupProcedure.Count == 0)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置"
                };
            }

  

            //获取订单表SQL
            var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (modelSetupProcedureSaleOutMt == null)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置(SaleOutMt)"
                };
            }

            // The same View/SqlText and database-type branches as the list query. Only the outer
            // select differs, giving count(*) as Amount.
            if (modelSetupProcedureSaleOutMt.SqlType == "View")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
                {
                    // The row-number column is still computed here but is not referenced by the
                    // count.
                    strWhr.Append(@"select count(*) Amount from (select*, ROW_NUMBER() over(order by orderno desc) as num from " + viewOrder);
                }
                else
                {
                    strWhr.Append(@"select count(*) Amount from(select rownum num, a.* from " + viewOrder + @" a");
                }

            }
            else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
            {
                var viewOrder = modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "");
                if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
                {
                    strWhr.Append(@"select count(*) Amount from (select*, ROW_NUMBER() over(order by orderno desc) as num from (" + viewOrder + @") b ");
                }
                else
                {
                    strWhr.Append(@"select count(*) Amount from(select rownum num, a.* from (" + viewOrder + @") a");
                }

            }



            // BETWEEN is inclusive at both ends, so this gives the same date range as the >= and
            // <= pair in the list query.
            strWhr.Append(" where Dates between '" + EscapeSqlValue(startDate) + "' and '" + EscapeSqlValue(endDate) + "' ");


            #region 拼接查询条件
            if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
            {
                if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                {
                    strWhr.Append(" and entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                }
            }
           
            foreach (var a in valStr)
            {
                if (!IsColumnName(a.Key))
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "查询条件字段无效(" + a.Key + ")"
                    };
                }
                var subStrArray = a.Value.Split(new char[] { '\n' });
                if (subStrArray.Count() > 1)
                {
                    strWhr.Append(" and " + a.Key + " in (");
                    foreach (var b in subStrArray)
                    {
                        if (b.Trim() == "")
                        {
                            break;
                        }

                        strWhr.Append("'"+EscapeSqlValue(b.Trim())+"',");
                    }

                    if (strWhr[strWhr.Length - 1] == ',')
                    {
                        strWhr.Remove(strWhr.Length - 1, 1);
                    }

                    strWhr.Append(")");

                }
                else
                {
                    strWhr.Append(" and " + a.Key + " like '%" + EscapeSqlValue(a.Value) + "%' ");
                }

            }

            #endregion

            if (ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType == "SqlData")
            {
                strWhr.Append(@") as t ");
            }
            else
            {
                strWhr.Append(@")");
            }

            // The count query goes through the same list DAL method, so the single count row comes
            // back as a ModelSaleOutMt with its Amount field set.
            var dalOrderSaleOut = new OrderSaleOutDal();
            var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(strWhr.ToString());

            if (getOrderRes.DataList != null)
            {
                
                // Amount from the one returned row becomes RecordCount.
                getOrderRes.RecordCount = (int)getOrderRes.DataList[0].Amount;
                // Pages are rounded up. For example, 25 records with pageSize 10 gives 25 / 10.0 =
                // 2.5, which becomes 3 pages.
                getOrderRes.PageCount = (int)Math.Ceiling(getOrderRes.RecordCount / (double)pageSize / 1d);
            }

            return getOrderRes;
        }


        /// <summary>
        /// 获取负数订单列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetNegativeOrderSaleOutListBll(int pageIndex, int pageSize, string startDate, string endDate, string valStr ,string fpqqlsh,string businessId,string fplxdm)
        {

            // Unlike the other list methods, this one fetches every matching row and pages the
            // result in memory with FunPage.
            var strWhr = new System.Text.StringBuilder();

            var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (listSetupProcedure == null || listSetupProcedure.Count == 0)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置"
                };
            }

            //获取订单表SQL
            var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (modelSetupProcedureSaleOutMt == null)
            {
                return new ResultData<ModelSaleOutMt>
                {
                    Success = false,
                    Message = "SQL语句未设置(SaleOutMt)"
                };
            }

            if (modelSetupProcedureSaleOutMt.SqlType == "View")
            {
                // The source is always aliased a, because the NOT EXISTS subquery below refers to
                // a.orderNo.
                strWhr.Append(@"select * from " + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @" a ");
            }
            else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
            {
                // In the SqlText form the configured query is wrapped in parentheses and aliased
                // a, for the same reason.
                strWhr.Append(@"select * from (" + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @") a ");
            }

             strWhr.Append(" where Dates between '" + EscapeSqlValue(startDate) + "' and '" + EscapeSqlValue(endDate) + "' ");


            #region 拼接查询条件
            if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
            {
                if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                {
                    strWhr.Append(" and entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                }
            }

            // Only rows with a negative TaxAmount are kept, and only those for the given
            // businessId.
            strWhr.Append(" and TaxAmount<0 ");
            strWhr.Append(" and businessId='" + EscapeSqlValue(businessId) + "' ");
            // Excludes orders that already have a SKFP_OrderRelationship row for this fpqqlsh, so
            // orders already linked to that request are not offered again.
            strWhr.Append(" and not exists(select 1 from SKFP_OrderRelationship b where a.orderNo=b.orderno and b.fpqqlsh='"+EscapeSqlValue(fpqqlsh)+"') ");

            // The optional search text matches as a substring in either orderNo or SalesMan.
            if (!string.IsNullOrWhiteSpace(valStr))
            {
                strWhr.Append(" and ( orderNo like '%" + EscapeSqlValue(valStr) + "%' or SalesMan like '%" + EscapeSqlValue(valStr) + "%' )");
            }

            #endregion


            strWhr.Append($" order by Dates desc,OnTime desc");

            var sql = strWhr.ToString();
            var dalOrderSaleOut = new OrderSaleOutDal();
            var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(sql);
            if (!getOrderRes.Success)
            {
                FunLog.Error("BllSaleOutOrder/GetOrderSaleOutListBll", getOrderRes.Message);
                return new ResultData<ModelSaleOutMt>()
                {
                    Success = false,
                    Message = "单据读取错误" + getOrderRes.Message
                };
            }

            //获取分页数量
            var getOrderData= FunPage.ToDataPageFun<ModelSaleOutMt>(getOrderRes.DataList, pageIndex, pageSize);
            // A paging failure from FunPage is returned unchanged. Otherwise only the rows of the
            // requested page get their type names set.
            if (!getOrderData.Success)
            {
                return getOrderData;
            }

            if (getOrderData.DataList != null && getOrderData.DataList.Count > 0)
            {
                getOrderData.DataList.ForEach(a =>
                {
                    if (a.OrderType == "XSA")
                    {
                        a.OrderTypeName = "销售出库";
                    }
                    else if (a.OrderType == "XSC")
                    {
                        a.OrderTypeName = "销售退货";
                    }
                    else if (a.OrderType == "XSB")
                    {
                        a.OrderTypeName = "销售退补";
                    }
                });
            }

            return getOrderData;
        }


        /// <summary>
        /// 查询订单商品
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutDt> GetModelSaleOutDtListBll(List<string> ids)
        {
            // Loads line items for a set of order numbers with one IN query, using the "SaleOutDt"
            // setup entry.
            var strWhr = new System.Text.StringBuilder();

            var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (listSetupProcedure == null || listSetupProcedure.Count == 0)
            {
                return new ResultData<ModelSaleOutDt>
                {
                    Success = false,
                    Message = "SQL语句未设置"
                };
            }

            //获取订单明细表SQL
            var modelSetupProcedureSaleOutDt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutDt");
            if (modelSetupProcedureSaleOutDt == null)
            {
                return new ResultData<ModelSaleOutDt>
                {
                    Success = false,
                    Message = "SQL语句未设置(SaleOutDt)"
                };
            }

            // View entries are used by name. SqlText entries become derived table a. Either way
            // OrderNo and entId are filtered on the resulting rows.
            if (modelSetupProcedureSaleOutDt.SqlType == "View")
            {
                strWhr.Append(@"select * from " + modelSetupProcedureSaleOutDt.ProcedureName.Replace("\r","").Replace("\n ", "") + @" ");
            }
            else if (modelSetupProcedureSaleOutDt.SqlType == "SqlText")
            {
                strWhr.Append(@"select * from (" + modelSetupProcedureSaleOutDt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @") a ");
            }

            

            string orderStr = "";

            // Builds a comma-separated list of quoted, escaped order numbers. For example, ids
            // ["A1","B2"] gives 'A1','B2',.
            ids.ForEach(a => orderStr  += "'"+ EscapeSqlValue(a) + "',");

            // Cuts the final comma, so the example becomes 'A1','B2'.
            orderStr = orderStr.Substring(0, orderStr.Length - 1);

            strWhr.Append(@" where OrderNo in (" + orderStr + @")");

            // The line items are limited to the current user's company in the same way as the
            // order headers.
            if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
            {
                if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                {
                    strWhr.Append(" and entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                }
            }

            var sql = strWhr.ToString();
            var dalOrderSaleOut = new OrderSaleOutDal();
            // Failures are wrapped with an item-read message prefix. Successes return the DAL
            // result unchanged.
            var orderSaleOutDts = dalOrderSaleOut.GetOrderSaleOutDtListDal(sql);
            if (!orderSaleOutDts.Success)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = false,
                    Message = "订单商品读取错误" + orderSaleOutDts.Message
                };
            }


            return orderSaleOutDts;
        }

        /// <summary>
        /// 缓存订单商品
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutDt> CacheModelSaleOutDtBll(string orderNo)
        {
            // Each order's lines are cached under "ModelSaleOutDt" followed by the order number.
            // The list overload below uses the same key.
            string keyName = "ModelSaleOutDt" + orderNo;
            // A cached empty list counts as a miss, the same as a missing entry.
            var orderSaleOutDts = (List<ModelSaleOutDt>)FunCache.GetCache(keyName);
            //缓存中存在，就直接返回不用再处理
            if (orderSaleOutDts != null && orderSaleOutDts.Count > 0)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = true,
                    DataList = orderSaleOutDts
                };
            }

            // Goes through the multi-order query with a one-element list, so the SQL is built in
            // one place.
            List<string> ids = new List<string>() {  orderNo };

           var getRes= GetModelSaleOutDtListBll(ids);
            if (!getRes.Success)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = false,
                    Message = getRes.Message
                };
            }

            // An order with no lines returns an empty successful result and is not cached. Later
            // calls for it query again.
            if (getRes.DataList==null || getRes.DataList.Count==0)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = true,
                    DataList = new List<ModelSaleOutDt>()
                };
            }
           

            // Stores the lines with a lifetime of 600 in FunCache's time units. Later calls within
            // that time skip the database.
            FunCache.SetCacheTime(keyName, getRes.DataList, 600);

            // The first call returns the DAL result object, while cache hits return a new wrapper
            // around the cached list.
            return getRes;

        }

        /// <summary>
        /// 缓存订单商品
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutDt> CacheModelSaleOutDtBll(List<string> orderNo)
        {
            // All-or-nothing cache read: the cached lists are used only if every order is in the
            // cache. Results fetched here are not written back to the cache.
            List<ModelSaleOutDt> orderSaleOutDts = new List<ModelSaleOutDt>();

            // Starts true, so an empty orderNo list skips the loop and returns a successful empty
            // result without querying.
            bool chacheExistData = true;

            foreach (var item in orderNo)
            {
                var orderSaleOutDt = (List<ModelSaleOutDt>)FunCache.GetCache("ModelSaleOutDt" + item);
                // On the first miss the partial results are discarded and the loop stops. All
                // orders, including the ones already found in the cache, are then fetched in one
                // query below.
                if ((orderSaleOutDt == null) || (orderSaleOutDt.Count == 0))
                {
                    chacheExistData = false;
                    orderSaleOutDts.Clear();
                    break;
                }
                else
                {
                    orderSaleOutDts.AddRange(orderSaleOutDt);
                }


            }

            //缓存中存在，就直接返回不用再处理
            if (chacheExistData)
            {


                // Every order had cached lines, so the concatenated lists are returned in the
                // order the order numbers were given.
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = true,
                    DataList = orderSaleOutDts
                };
            }

            // One database call for the whole list, which avoids one query per order.
            var getRes = GetModelSaleOutDtListBll(orderNo);
            if (!getRes.Success)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = false,
                    Message = getRes.Message
                };
            }

            if (getRes.DataList == null || getRes.DataList.Count == 0)
            {
                return new ResultData<ModelSaleOutDt>()
                {
                    Success = true,
                    DataList = new List<ModelSaleOutDt>()
                };
            }


            return getRes;

        }

        /// <summary>
        /// 筛选订单里的的所有订单类型,用于销项单单筛选条件
        /// </summary>
        /// <param name="dataList"></param>
        public void SetInvoiceType(List<string> dataList)
        {
            // A null shared list is treated as empty, so any non-empty dataList replaces it.
            var invoiceTypeList = ModelDataParameter.InvoiceTypeList;
            if (invoiceTypeList == null)
            {
                invoiceTypeList = new List<string>();

            }

            // The shared list is replaced only when the new one has more entries. For example, a
            // stored list of 3 types is kept when a page shows 2, and is replaced when a page
            // shows 4.
            if (invoiceTypeList.Count >= dataList.Count)
            {
                return;
            }


            // The new list is sorted alphabetically before it is stored in the shared
            // ModelDataParameter.
            ModelDataParameter.InvoiceTypeList = dataList.OrderBy(a => a).ToList();
        }


        /// <summary>
        /// 获取待开票订单列表
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListBll(int days)
        {
            // Any exception while building or running the query is logged and returned as a failed
            // result instead of being thrown.
            try
            {
                var strWhr = new System.Text.StringBuilder();

                var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
                if (listSetupProcedure == null || listSetupProcedure.Count == 0)
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "SQL语句未设置"
                    };
                }

                //获取订单表SQL
                var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
                if (modelSetupProcedureSaleOutMt == null)
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "SQL语句未设置(SaleOutMt)"
                    };
                }

                // Selects every order column plus Message from the automatic task table. The
                // configured source is aliased a so the join and filters can qualify columns.
                if (modelSetupProcedureSaleOutMt.SqlType == "View")
                {
                    strWhr.Append(@"select a.*,b.Message from " + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @"  a");
                }
                else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
                {
                    strWhr.Append(@"select a.*,b.Message from (" + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @") a ");
                }


                // A left join keeps orders that have no task row yet; for those, Message is null.
                strWhr.Append(" left join SKFP_AutomaticTask b on a.OrderNo=b.OrderNo");

                #region 拼接查询条件

                // Both dates come from the local clock, formatted as yyyy-MM-dd and compared as
                // strings.
                var nowDay = DateTime.Now.ToString("yyyy-MM-dd");
                var oldDay = DateTime.Now;
                // The lower bound is today's date minus days. For example, days = 7 keeps orders
                // dated from seven calendar days ago onward, and days = 0 keeps only today's.
                oldDay = oldDay.AddDays(-days);

                var oldStrDay= oldDay.ToString("yyyy-MM-dd");
                // Only the formatted date string is embedded, so the time of day is dropped from
                // the bound.
                strWhr.Append(" where a.Dates>='"+ oldStrDay + "' ");
                if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
                {
                    if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                    {
                        strWhr.Append(" and a.entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                    }
                }

                // Only orders of type XSA qualify here.
                strWhr.Append(" and a.OrderType='XSA' ");//销售出库
                // Orders whose KpDate is later than today are left out.
                strWhr.Append(" and a.KpDate<='" + nowDay + "'");
                strWhr.Append(" and not exists(select 1 from SKFP_AutomaticTask c where a.orderNo=c.orderno and c.status=2 )");//状态不是开票中-未执行自动开票
                strWhr.Append(" and a.FpType like '自动%' ");//自动开票
                #endregion

                // Oldest orders come first, ordered by date and then time.
                strWhr.Append($" order by a.Dates asc,a.OnTime asc");

                var sql = strWhr.ToString();
                var dalOrderSaleOut = new OrderSaleOutDal();
                var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(sql);
                if (!getOrderRes.Success)
                {
                    FunLog.Error("BllSaleOutOrder/GetOrderSaleOutListBll", getOrderRes.Message);
                    return new ResultData<ModelSaleOutMt>()
                    {
                        Success = false,
                        Message = "单据读取错误" + getOrderRes.Message
                    };
                }

                // A new wrapper carries only the data list, so any paging fields set by the DAL
                // are not passed on.
                return new ResultData<ModelSaleOutMt>()
                {
                    Success = true,
                    DataList = getOrderRes.DataList
                };
            }
            catch (Exception ex)
            {
                // The exception message is both logged and returned as the result's Message.
                FunLog.Error("BllOrderSaleOut/GetOrderSaleOutListBll", ex.Message);

                return new ResultData<ModelSaleOutMt>()
                {
                    Success = false,
                    Message = ex.Message
                };
            }
          
        }


        /// <summary>
        /// 赠品通过订单获取红字订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListToYOrderNoBll(string orderNo, string businessId)
        {
            // Looks up orders of type XSC or XSB that point back to orderNo through YOrderNo
            // within the given businessId.
            try
            {
                var strWhr = new System.Text.StringBuilder();

                var listSetupProcedure = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
                if (listSetupProcedure == null || listSetupProcedure.Count == 0)
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "SQL语句未设置"
                    };
                }


                //获取订单表SQL
                var modelSetupProcedureSaleOutMt = listSetupProcedure.FirstOrDefault(a => a.DataType == "SaleOutMt");
                if (modelSetupProcedureSaleOutMt == null)
                {
                    return new ResultData<ModelSaleOutMt>
                    {
                        Success = false,
                        Message = "SQL语句未设置(SaleOutMt)"
                    };
                }

                if (modelSetupProcedureSaleOutMt.SqlType == "View")
                {
                    strWhr.Append(@"select * from " + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @"  a ");
                }
                else if (modelSetupProcedureSaleOutMt.SqlType == "SqlText")
                {
                    strWhr.Append(@"select * from (" + modelSetupProcedureSaleOutMt.ProcedureName.Replace("\r", "").Replace("\n ", "") + @") a  ");
                }



                #region 拼接查询条件
                // Both the referenced order number and businessId are matched exactly, after
                // escaping.
                strWhr.Append(" where YOrderNo='" + EscapeSqlValue(orderNo) + "' and businessId='" + EscapeSqlValue(businessId) + "'");
                if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
                {
                    if (ModelDataParameter.ModelUser.EntId?.Trim() != "")
                    {
                        strWhr.Append(" and entId='" + EscapeSqlValue(ModelDataParameter.ModelUser.EntId?.Trim()) + "' ");
                    }
                }

                // Only XSC and XSB orders are returned; orders of type XSA are excluded.
                strWhr.Append(" and OrderType in ('XSC','XSB') ");
                #endregion


                var sql = strWhr.ToString();
                var dalOrderSaleOut = new OrderSaleOutDal();
                // The query runs unpaged and unsorted, so every matching row comes back in the
                // order the database returns them.
                var getOrderRes = dalOrderSaleOut.GetOrderSaleOutListDal(sql);
                if (!getOrderRes.Success)
                {
                    FunLog.Error("BllSaleOutOrder/GetOrderSaleOutListToYOrderNoBll", getOrderRes.Message);
                    return new ResultData<ModelSaleOutMt>()
                    {
                        Success = false,
                        Message = "单据读取错误" + getOrderRes.Message
                    };
                }

                // As in the automatic-invoice list, only the data list is copied into a new
                // successful result.
                return new ResultData<ModelSaleOutMt>()
                {
                    Success = true,
                    DataList = getOrderRes.DataList
                };
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a failed result carrying the exception
                // message.
                FunLog.Error("BllOrderSaleOut/GetOrderSaleOutListBll", ex.Message);

                return new ResultData<ModelSaleOutMt>()
                {
                    Success = false,
                    Message = ex.Message
                };
            }
            
        }
    }
}
