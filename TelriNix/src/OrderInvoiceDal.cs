/*
 * Reads and writes invoice-issuing records through SqlSugar, keyed mostly by the invoice request
 * serial Fpqqlsh, and also maintains the user table. Stored procedure calls branch on
 * ModelDataParameter.DataBaseType. The value "SqlData" passes an anonymous object whose property
 * names become the parameter names. Any other value passes "@in_"-prefixed SugarParameters
 * followed by an output ref cursor that carries the result set. Most methods catch every exception
 * and report it through ResultData's Success and Message, so callers check Success rather than
 * catching; steps that must succeed together run inside Db.Ado.UseTran, where a thrown exception
 * rolls back the work and comes back as a failed DbResult.
 */
using System;
using ZalleTorModel;
using SqlSugar;
using System.Collections.Generic;
using System.Data;


namespace TelriNix
{
    /// <summary>
    /// Each method works through the Db client inherited from SqlSugarHelper; the class declares no
    /// fields of its own, so no state carries from one call to the next.
    /// </summary>
    public class OrderInvoiceDal : SqlSugarHelper
    {
        /// <summary>
        /// 删除电子票单据
        /// </summary>
        /// <param name="djbh"></param>
        /// <returns></returns>
        public ResultData<string> DelDj(string djbh)
        {
            try
            {
                // SKFP_Eepdjbhdelete receives the document number as DJBH on the "SqlData" branch
                // and as @in_DJBH otherwise; the affected-row count is not checked, so success
                // only means the procedure ran without raising an error.
                string sqlStr = "SKFP_Eepdjbhdelete";
                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { DJBH = djbh });
                    }
                    else
                    {

                        // The trailing output ref cursor matches the one the reading methods pass,
                        // even though this call reads no rows.
                        SugarParameter[] param =
                        {
                            new SugarParameter("@in_DJBH", djbh),
                            new SugarParameter("@out_cur", "")
                            {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, param);
                    }
                }

                return new ResultData<string>() { Success = true, Message = "成功" };

            }
            catch (Exception ex)
            {
                // A database error from the procedure comes back as Success false carrying the
                // exception message.
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 获取邮箱
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> GetEmail(string Fpqqlsh)
        {
            try
            {
                // SKFP_EepInvoiceUp serves several operations chosen by the fptype value: this
                // call sends "读取email", and the other methods here send "获取附加信息", "读取telephone",
                // "回写telephone" and "回写email" to the same procedure.
                string sqlStr = "SKFP_EepInvoiceUp";
                string Email ="";
                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        // On the "SqlData" branch the anonymous object's fptype and Fpqqlsh become
                        // the procedure parameters, and GetDataTable returns the selected rows
                        // directly.
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, new { fptype = "读取email", Fpqqlsh = Fpqqlsh });
                        if (dt.Rows.Count > 0)
                        {
                            // Only the first returned row is used; a DBNull email becomes ""
                            // through ToString, so it is reported the same way as no row at all.
                            Email = dt.Rows[0]["email"].ToString();
                        }
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fpqqlsh", Fpqqlsh),
                           new SugarParameter("@in_fptype", "读取email"),
                            new SugarParameter("@in_fpemail", string.Empty),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        // On this branch the rows come back through the @out_cur ref cursor, the
                        // fourth parameter; @in_fpemail is sent empty on a read.
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, param);
                        object credCursor = param[3].Value;
                        if (dt.Rows.Count > 0)
                        {
                            Email = dt.Rows[0]["email"].ToString();
                        }
                    }
                }

                // An empty string covers both the no-row case and a blank stored address, and
                // either one returns Success false.
                if (Email == "")
                {
                    return new ResultData<string>() { Success = false, Message = "未找到对应邮箱" };
                }
                else
                {
                    return new ResultData<string>() { Success = true, Message = "成功", DataModel = Email };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }


        /// <summary>
        /// 获取附加信息
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<ModelFjxx> Getfjxx(string Fpqqlsh)
        {
            try
            {
                string sqlStr = "SKFP_EepInvoiceUp";
                ModelFjxx MyObject = new ModelFjxx();
                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        // With fptype "获取附加信息" the first row's fjxxid and fjxxnr columns fill the
                        // model's id and value.
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, new { fptype = "获取附加信息", Fpqqlsh = Fpqqlsh });
                        if (dt.Rows.Count > 0)
                        {
                            MyObject = new ModelFjxx { id = dt.Rows[0]["fjxxid"].ToString(), value = dt.Rows[0]["fjxxnr"].ToString() };
                        }
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fpqqlsh", Fpqqlsh),
                           new SugarParameter("@in_fptype", "获取附加信息"),
                           new SugarParameter("@in_fpemail", string.Empty),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, param);
                        object credCursor = param[3].Value;
                        if (dt.Rows.Count > 0)
                        {
                            MyObject = new ModelFjxx { id = dt.Rows[0]["fjxxid"].ToString(), value = dt.Rows[0]["fjxxnr"].ToString() };


                        }
                    }
                }

                if (MyObject == null)
                {
                    return new ResultData<ModelFjxx>() { Success = false, Message = "未找到附加信息" };
                }
                else
                {
                    return new ResultData<ModelFjxx>() { Success = true, Message = "成功", DataModel = MyObject };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<ModelFjxx>() { Success = false, Message = ex.Message };
            }
        }

 
        /// <summary>
        /// 获取手机号
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> GetPhone(string Fpqqlsh)
        {
            try
            {
                string sqlStr = "SKFP_EepInvoiceUp";
                string Email = "";
                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        // With fptype "读取telephone" the number is taken from the first row's
                        // column named email, the same column GetEmail reads; the local called
                        // Email holds that number.
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, new { fptype = "读取telephone", Fpqqlsh = Fpqqlsh });
                        if (dt.Rows.Count > 0)
                        {
                            Email = dt.Rows[0]["email"].ToString();
                        }
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fpqqlsh", Fpqqlsh),
                           new SugarParameter("@in_fptype", "读取telephone"),
                            new SugarParameter("@in_fpemail", string.Empty),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, param);
                        object credCursor = param[3].Value;
                        if (dt.Rows.Count > 0)
                        {
                            Email = dt.Rows[0]["email"].ToString();
                        }
                    }
                }

                // Empty means no row or a blank value, and either case is reported as Success
                // false.
                if (Email == "")
                {
                    return new ResultData<string>() { Success = false, Message = "未找到对应手机号" };
                }
                else
                {
                    return new ResultData<string>() { Success = true, Message = "成功", DataModel = Email };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 回写手机号
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> SetPhone(string Fpqqlsh,string fpEmail)
        {
            try
            {
                string sqlStr = "SKFP_EepInvoiceUp";

 


                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        // The value passed in fpEmail is sent as fptelephone here and as
                        // @in_fptelephone on the other branch, with fptype "回写telephone" selecting
                        // the write.
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { fptype = "回写telephone", Fpqqlsh = Fpqqlsh, fptelephone = fpEmail });
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fptype", "回写telephone"),
                           new SugarParameter("@in_Fpqqlsh", Fpqqlsh),
                            new SugarParameter("@in_fptelephone", fpEmail),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, param);
                    }
                }

                // Success only means the procedure call raised no error; no affected-row count is
                // checked.
                return new ResultData<string>() { Success = true, Message = "成功" };

            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 替换所有选中的明细的分类编码
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <param name="NewSpflbm"></param>
        /// <returns></returns>
        public ResultData<string> ReplaceSpflbm(string Fpqqlsh, int Sortid, string NewSpflbm)
        {
            try
            {
                // Every detail row matching both this Fpqqlsh and this SortId gets the new Spflbm,
                // so several rows change if several share both values.
                int code = Db.Updateable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == Fpqqlsh && a.SortId == Sortid)
                   .SetColumns(a => new TableOrderPretreatmentDt() { Spflbm = NewSpflbm })
                   .ExecuteCommand();
                // Zero matched rows is turned into an exception so the catch below reports it as
                // Success false with that text.
                if (code <= 0)
                {
                    throw new Exception("明细分类编码更新失败");
                }
                return new ResultData<string>() { Success = true, Message = "成功" };
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="Fphm"></param>
        /// <returns></returns>
        public ResultData<string> GetEWM(string Fphm)
        {
            try
            {
                // First returns null when no invoice has this Fphm, which is reported as a failure
                // naming the number.
                var data = Db.Queryable<TableOrderInvoice>().Where(x => x.Fphm == Fphm).First();
                if (data == null)
                {
                    return new ResultData<string>() { Success = false, Message = "没有找到数据:" + Fphm };
                }

                // The stored QR code text is returned in Message, not DataModel, so callers read
                // Message on success.
                return new ResultData<string>() { Success = true, Message = data.EWM };
            }
            catch (Exception ex)
            {

                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 根据ID获取用户姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetUserName(string UserID)
        {
            // The result always starts with the user ID, and the login name is appended only when
            // a row is found, for example "用户ID:U1;登录名:admin"; a query failure falls back to the
            // prefix alone, so this method never reports an error.
            string msg = "用户ID:" + UserID + ";";
            try
            {
                var users = Db.Queryable<TableUsers>().Where(x => x.UserId == UserID).First();
                if (users != null)
                {
                    msg = msg + "登录名:" + users.UserName;
                }
                return msg;

            }
            catch (Exception)
            {
                return msg;
            }
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public ResultData<TableUsers> GetUserList(string Name = "")
        {

            try
            {
                // An empty Name lists every user, and any other value must equal UserName exactly;
                // both paths treat an empty list as Success false.
                if (Name == "")
                {
                    var users = Db.Queryable<TableUsers>().ToList();
                    if (users.Count > 0)
                    {
                        return new ResultData<TableUsers>() { Success = true, Message = "查询成功", DataList = users };
                    }
                    else
                    {
                        return new ResultData<TableUsers>() { Success = false, Message = "指定条件未匹配到数据" };
                    }
                }
                else
                {
                    var users = Db.Queryable<TableUsers>().Where(x => x.UserName == Name).ToList();
                    if (users.Count > 0)
                    {
                        return new ResultData<TableUsers>() { Success = true, Message = "查询成功", DataList = users };
                    }
                    else
                    {
                        return new ResultData<TableUsers>() { Success = false, Message = "指定条件未匹配到数据" };
                    }
                }

            }
            catch (Exception ex)
            {
                return new ResultData<TableUsers>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 删除用户记录
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        /// 
        public ResultData<TableUsers> DropUserList(string UserId = "")
        {
            try
            {
                // Succeeds when at least one row with this UserId was deleted; no match gives
                // "删除失败" rather than an exception.
                if (Db.Deleteable<TableUsers>().Where(x => x.UserId == UserId).ExecuteCommand() > 0)
                {
                    return new ResultData<TableUsers>() { Success = true, Message = "删除成功" };
                }
                else
                {
                    return new ResultData<TableUsers>() { Success = false, Message = "删除失败" };
                }

            }
            catch (Exception ex)
            {
                return new ResultData<TableUsers>() { Success = false, Message = ex.Message };
            }
        }


        /// <summary>
        /// 获取批量选择的用户ID
        /// </summary>
        /// <returns></returns>
        /// 
        public ResultData<TableUsers> GetUserId()
        {
            try
            {
                // Takes the row with the greatest UserId in string order, strips every non-digit
                // from it and adds one to the number.
                var users = Db.Queryable<TableUsers>().OrderBy(x => x.UserId, OrderByType.Desc).First();
                if (users != null)
                {
                    string str = System.Text.RegularExpressions.Regex.Replace(users.UserId, "[^0-9]+", "");
                    string NewUserStr = "Us";
                    // If the stored ID has no digits, int.Parse throws and the catch returns the
                    // exception message.
                    int Num = int.Parse(str);
                    Num++;
                    // For "Us000000123" the digits are "000000123" and Num becomes 124, so six
                    // zeros are padded and the new ID is "Us000000124", keeping nine digits after
                    // "Us".
                    if ((Num.ToString().Length) < 9)
                    {
                        // The bound is recomputed on each pass, but Num does not change inside the
                        // loop, so the loop runs 9 minus the digit count times.
                        for (int i = 0; i < 9 - (Num.ToString().Length); i++)
                        {
                            NewUserStr = NewUserStr + "0";
                        }

                        NewUserStr = NewUserStr + Num.ToString();
                    }
                    return new ResultData<TableUsers>() { Success = true, DataModel = new TableUsers() { UserId = NewUserStr } };
                }
                else
                {
                    return new ResultData<TableUsers>() { Success = false, Message = "未找到" };


                }
            }
            catch (Exception ex)
            {
                return new ResultData<TableUsers>() { Success = false, Message = ex.Message };
            }
        }


        public ResultData<TableUsers> AddUserList(TableUsers users)
        {
            try
            {
                // Existence is checked by counting rows with the same UserId; the count and the
                // write that follows run as separate statements outside any transaction.
                var Code = Db.Queryable<TableUsers>().Where(x => x.UserId == users.UserId).Count();
                if (Code > 0)
                {
                    // Updateable(users) writes the entity to the row located by the entity's
                    // primary key.
                    Code = Db.Updateable<TableUsers>(users).ExecuteCommand();
                }
                else
                {
                    Code = Db.Insertable(users).ExecuteCommand();
                }

                // Code now holds the affected-row count of whichever write ran, and both the
                // update and the insert report "添加成功".
                if (Code > 0)
                {
                    return new ResultData<TableUsers>() { Success = true, Message = "添加成功" };
                }
                else
                {
                    return new ResultData<TableUsers>() { Success = false, Message = "添加失败" };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<TableUsers>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 获取冲红后票面是否已经打印
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> GetPrint(string Fpqqlsh)
        {
            try
            {
                // SKFP_CHECK_IS_PRINT returns an isprint column; the non-"SqlData" branch reads it
                // through the second parameter, the ref cursor.
                string sqlStr = "SKFP_CHECK_IS_PRINT";
                string isprint = "";

                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, new { Fpqqlsh = Fpqqlsh });
                        if (dt.Rows.Count > 0)
                        {
                            isprint = dt.Rows[0]["isprint"].ToString();
                        }
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fpqqlsh", Fpqqlsh),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        var dt = Db.Ado.UseStoredProcedure().GetDataTable(sqlStr, param);
                        object credCursor = param[1].Value;
                        if (dt.Rows.Count > 0)
                        {
                            isprint = dt.Rows[0]["isprint"].ToString();
                        }
                    }
                }

                // Both no row and a value of "0" count as not printed and return Success false;
                // any other value, such as "1", is returned in DataModel.
                if(isprint == "" || isprint == "0")
                {
                    return new ResultData<string>() { Success = false, Message = "未找到对应邮箱" };
                }
                else
                {
                    return new ResultData<string>() { Success = true, Message = "成功", DataModel = isprint };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 回写邮箱
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> SetEmail(string Fpqqlsh,string fpEmail)
        {
            try
            {
                string sqlStr = "SKFP_EepInvoiceUp";

                if (!string.IsNullOrWhiteSpace(sqlStr))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        // The address goes in as fpEmail here and as @in_fpemail on the other
                        // branch, with fptype "回写email" selecting the write.
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { fptype = "回写email", Fpqqlsh = Fpqqlsh, fpEmail = fpEmail });
                    }
                    else
                    {
                        //设置参数
                        SugarParameter[] param =
                        {
                           new SugarParameter("@in_fptype", "回写email"),
                           new SugarParameter("@in_Fpqqlsh", Fpqqlsh),
                            new SugarParameter("@in_fpemail", fpEmail),
                            new SugarParameter("@out_cur", "")
                                {IsRefCursor = true, Direction = ParameterDirection.Output}
                        };
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, param);
                    }
                }

                return new ResultData<string>() { Success = true, Message = "成功" };

            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 保存智能开票数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> SaveMadeInvoiceDataDal(TableOrderInvoice model)
        {
            try
            {
                // UseTran runs the lambda in one transaction; an exception thrown inside rolls the
                // work back and comes back as result.IsSuccess false with result.ErrorMessage, so
                // the catch below sees failures outside the transaction body.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    // InSingle looks the invoice up by primary key value model.Fpqqlsh.
                    TableOrderInvoice invoice = Db.Queryable<TableOrderInvoice>().InSingle(model.Fpqqlsh);
                    if (invoice != null)
                    {
                        // An existing invoice takes only Lastmodifytime, EWM, zzfphm and zzfpdm
                        // from the model and keeps its other stored columns; a new one is inserted
                        // whole.
                        int code = Db.Updateable<TableOrderInvoice>().Where(a => a.Fpqqlsh == model.Fpqqlsh)
                            .SetColumns(a => new TableOrderInvoice()
                            {
                                Lastmodifytime = model.Lastmodifytime,
                                EWM = model.EWM,
                                zzfphm = model.zzfphm,
                                zzfpdm = model.zzfpdm
                            })
                            .ExecuteCommand();
                        if (code <= 0)
                        {
                            throw new Exception("发票开具信息更新失败");
                        }
                    }
                    else
                    {
                        int code = Db.Insertable(model).ExecuteCommand();
                        if (code <= 0)
                        {
                            throw new Exception("发票开具信息保存失败");
                        }
                    }
                }); //事务结束
                // The transaction's ErrorMessage is passed through as the Message as it stands,
                // unlike InvalidOrderDal, which replaces it on success.
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception ex)
            {
                // Failures outside the transaction body are prefixed with "系统错误".
                return new ResultData<string>() { Success = false, Message = "系统错误" + ex.Message };
            }
        }


        /// <summary>
        /// 智能获取数据保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> SaveOrderInvoiceUrl(TableOrderInvoice model)
        {
            // Upserts the whole invoice row with no try/catch, so database exceptions reach the
            // caller instead of becoming a ResultData.
            var msg = "保存成功";
            var flag = true;
            // 单据保存
            TableOrderInvoice invoice = Db.Queryable<TableOrderInvoice>().InSingle(model.Fpqqlsh);
            if (invoice != null)
            {
                // Updateable(model) rewrites all mapped columns of the existing row, unlike
                // SaveMadeInvoiceDataDal, which updates four.
                int code = Db.Updateable(model).ExecuteCommand();
                if (code <= 0)
                {
                    msg = "发票信息更新失败";
                    flag = false;
                }
            }
            else
            {
                int code = Db.Insertable(model).ExecuteCommand();
                if (code <= 0)
                {
                    msg = "发票信息保存失败";
                    flag = false;
                }
            }
            return new ResultData<string>() { Success = flag, Message = msg };

        }


        /// <summary>
        /// 保存开票数据 事务处理
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        /// 
        public ResultData<string> SaveOrderInvoiceDetailDal(TableOrderInvoice model, string sqlStr = "", string type = "手动")
        {
            // msg keeps the text of the last failed step and flag turns false, but later steps
            // still run. Nothing here is wrapped in a transaction, so earlier writes stay when a
            // later one fails.
            var msg = "保存成功";
            var flag = true;
            try
            {
                // 单据保存
                TableOrderInvoice invoice = Db.Queryable<TableOrderInvoice>().Where(x => x.Fpqqlsh == model.Fpqqlsh).First(); 
                // Same upsert as SaveOrderInvoiceUrl, except that the lookup filters on Fpqqlsh
                // with Where instead of InSingle.
                if (invoice != null)
                {
                    int code = Db.Updateable(model).ExecuteCommand();
                    if (code <= 0)
                    {
                        msg = "发票信息更新失败";
                        flag = false;
                    }
                }
                else
                {
                    int code = Db.Insertable(model).ExecuteCommand();
                    if (code <= 0)
                    {
                        msg = "发票信息保存失败";
                        flag = false;
                    }
                }

                //状态
                if (Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == model.Fpqqlsh)
                         .SetColumns(a => new TableOrderPretreatmentMt() { Status = 2, Lastmodifytime = model.Lastmodifytime,KPLY=type })
                         .ExecuteCommand() <= 0)
                {
                    // The pretreatment header for this Fpqqlsh is set to Status 2, with KPLY taken
                    // from type ("手动" by default); zero matched rows only records this message.
                    msg = "待处理订单更新失败";
                    flag = false;
                }

                // The order relationship rows for the serial move to Status 2 as well.
                if (Db.Updateable<TableOrderRelationship>().Where(a => a.Fpqqlsh == model.Fpqqlsh)
                         .SetColumns(a => new TableOrderRelationship() { Status = 2, Lastmodifytime = model.Lastmodifytime })
                         .ExecuteCommand() <= 0)
                {
                    msg = "订单关系表状态更新失败";
                    flag = false;
                }

                // The header is read back after its update. If none exists, orderMt is null and
                // the property access throws, landing in the catch with the message built so far.
                var orderMt = Db.Queryable<TableOrderPretreatmentMt>().Where(x => x.Fpqqlsh == model.Fpqqlsh).First();
                // KpType 2 with a non-blank YFpqqlsh links this issue to an earlier invoice: that
                // invoice and its relationship rows are set to Status 3, and the earlier invoice
                // also takes this model's Email.
                if ((orderMt.KpType == 2) && (!string.IsNullOrWhiteSpace(orderMt.YFpqqlsh)))
                {
                    // 更新原发票流水
                    if (Db.Updateable<TableOrderInvoice>().Where(a => a.Fpqqlsh == orderMt.YFpqqlsh).SetColumns(a => new TableOrderInvoice() { Status = 3, Lastmodifytime = model.Lastmodifytime, Email = model.Email })
                         .ExecuteCommand() <= 0)
                    {
                        msg = "原发票状态更新失败";
                        flag = false;
                    }
                    //原单据状态更新
                    if (Db.Updateable<TableOrderRelationship>().Where(a => a.Fpqqlsh == orderMt.YFpqqlsh)
                         .SetColumns(a => new TableOrderRelationship() { Status = 3, Lastmodifytime = model.Lastmodifytime })
                         .ExecuteCommand() <= 0)
                    {
                        msg = "原单据状态更新失败";
                        flag = false;
                    }
                }
                //智能开具单据状态修改
                if (orderMt.FpType.Contains("自动"))
                {
                    // For headers whose FpType contains "自动" the automatic task row is set to
                    // Status 2; its affected-row count is not checked.
                    Db.Updateable<TableAutomaticTask>().Where(a => a.Fpqqlsh == model.Fpqqlsh)
               .SetColumns(a => new TableAutomaticTask() { Status = 2, Lastmodifytime = model.Lastmodifytime })
               .ExecuteCommand();
                }
             
                // The optional business procedure named by sqlStr runs last and receives the
                // serial as fpqqlsh or in_fpqqlsh, depending on the database type.
                if (!string.IsNullOrWhiteSpace(sqlStr))        //业务存储过程 更新开票状态
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { fpqqlsh = model.Fpqqlsh });
                    }
                    else
                    { 
                        // Both branches here pass an anonymous object; only the parameter name
                        // differs, and no ref cursor is passed.
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { in_fpqqlsh = model.Fpqqlsh });
                    }
                }

                return new ResultData<string>() { Success = flag, Message = msg }; ;


            }
            catch (Exception ex)
            {

                // The message embeds the full exception text from ToString, stack trace included,
                // followed by the msg recorded before the failure.
                return new ResultData<string>() { Success = false, Message = "系统错误"+ex+"方法内提示:"+ msg };
            }
        }


        /// <summary>
        /// Runs only the optional business procedure for a serial, without touching any table
        /// directly; an empty or whitespace sqlStr makes the call a no-op that still reports
        /// "保存成功".
        /// </summary>
        public ResultData<string> SaveOrderInvoiceDetailDal(string Fpqqlsh, string sqlStr = "")
        {
            try
            {
                var msg = "保存成功";
                var flag = true;

                if (!string.IsNullOrWhiteSpace(sqlStr))        //业务存储过程 更新开票状态
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new { fpqqlsh = Fpqqlsh });
                    }
                    else
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(sqlStr, new  { in_fpqqlsh = Fpqqlsh});
                    }
                         
                    
                }

                return new ResultData<string>() { Success = flag, Message = msg }; ;


            }
            catch (Exception ex)
            {

                return new ResultData<string>() { Success = false, Message = "系统错误" + ex.Message  };
            }
        }


        /// <summary>
        /// 获取需要显示的单据
        /// </summary>
        /// <returns></returns>
        /// 
        public ResultData<ModelOrderPretreatmentJxMt> GetJxModel(string startDate, string endDate, string valStr)
        {
            try
            {
                // AddTime must fall between the two date strings, both ends included, and valStr
                // is matched as a substring of either Fphm or xhdwmc.
                var jxData = Db.Queryable<ModelOrderPretreatmentJxMt>().Where(
                    x => SqlFunc.Between(x.AddTime, startDate, endDate) &&
                    (    x.Fphm.Contains(valStr)      
                      || x.xhdwmc.Contains(valStr)
                    )).ToList();
                return new ResultData<ModelOrderPretreatmentJxMt>() { Success = true, DataList = jxData };
            }
            catch (Exception ex)
            {
                return new ResultData<ModelOrderPretreatmentJxMt>() { Success = false, Message = ex.Message };
            }


        }

        /// <summary>
        /// 获取所有开票的信息
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelOrderPretreatmentJxDt> GetJxMx(string fphm)
        {
            try
            {
                // Returns every detail line for the invoice number; an unknown number gives an
                // empty list with Success true.
                var jxData = Db.Queryable<ModelOrderPretreatmentJxDt>().Where(x => x.Fphm == fphm).ToList();
                return new ResultData<ModelOrderPretreatmentJxDt>() { Success = true, DataList = jxData };
            }
            catch (Exception ex)
            {
                return new ResultData<ModelOrderPretreatmentJxDt>() { Success = false, Message = ex.Message };
            }
        }


        /// <summary>
        /// 红字通知 更新发票状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ResultData<string> AddHz(List<ModelOrderPretreatmentJxMt> data)
        {
            try
            {
                // Each list item updates only AddTime, pdfurl, ofdurl, xmlurl and Status on rows
                // matching its Fphm. Success needs at least one changed row across the whole list,
                // so items that match nothing do not cause a failure.
                if (Db.Updateable(data).UpdateColumns(x => new {x.AddTime,x.pdfurl,x.ofdurl,x.xmlurl,x.Status }).WhereColumns(x => x.Fphm).ExecuteCommand() > 0)
                {
                    return new ResultData<string>() { Success = true };
                }
                else
                {
                    return new ResultData<string>() { Success = false, Message = "更新失败" };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }




        /// <summary>
        /// 获取发票流水数据
        /// </summary>
        /// <returns></returns>
        /// 
        public ResultData<TableOrderInvoice> GetTableOrderInvoice(string fpqqlsh)
        {
            try
            {
                // Inner join with the pretreatment header, so an invoice without a header row is
                // not found; no match leaves data null while Success is still true. BusinessName
                // is filled from the header's Ghdwmch.
                var data = Db.Queryable<TableOrderInvoice, TableOrderPretreatmentMt>((a, b) => a.Fpqqlsh == b.Fpqqlsh)
                      .Where((a, b) => a.Fpqqlsh == fpqqlsh)
                      .Select((a, b) =>
                      new TableOrderInvoice()
                      {
                          Fpqqlsh = a.Fpqqlsh,
                          Fplxdm = a.Fplxdm,
                          KpTime = a.KpTime,
                          Fphm = a.Fphm,
                          FileName = a.FileName,
                          FilePath = a.FilePath,
                          FileUrl = a.FileUrl,
                          ApiOrder = a.ApiOrder,
                          Status = a.Status,
                          Lastmodifytime = a.Lastmodifytime,
                          BusinessName = b.Ghdwmch,
                          OfdFilePath=a.OfdFilePath,
                          XmlFilePath=a.XmlFilePath
                      }
                      )
                      .First();
                return new ResultData<TableOrderInvoice>() { Success = true, DataModel = data };
            }
            catch (Exception ex)
            {
                return new ResultData<TableOrderInvoice>() { Success = false, Message = ex.Message };
            }
        }




        /// <summary>
        /// 发票作废
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>

        public ResultData<string> InvalidOrderDal(string fpqqlsh)
        {
            try
            {
                // Both updates to Status 4 share one transaction: if either matches no row, the
                // thrown exception rolls back the other, and its text comes back through
                // result.ErrorMessage.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    // 更新发票状态
                    if (Db.Updateable<TableOrderInvoice>().Where(a => a.Fpqqlsh == fpqqlsh)
                         .SetColumns(a => new TableOrderInvoice() { Status = 4 })
                         .ExecuteCommand() <= 0)
                    {
                        throw new Exception("发票状态更新失败");
                    }

                    // 更新单据状态
                    if (Db.Updateable<TableOrderRelationship>().Where(a => a.Fpqqlsh == fpqqlsh)
                         .SetColumns(a => new TableOrderRelationship() { Status = 4 })
                         .ExecuteCommand() <= 0)
                    {
                        throw new Exception("单据状态更新失败");
                    }
                });
                if (result.IsSuccess)
                {
                    // On success the ErrorMessage is replaced, so the caller always gets "操作成功"
                    // when the transaction commits.
                    result.ErrorMessage = "操作成功";
                }
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception ex)
            {

                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        public ResultData<string> UpPrintStatus(Dictionary<string,string> taskDic) 
        {
            try
            {
                // Only the dictionary keys are used, as invoice numbers; the values are ignored.
                List<string> listfphm = new List<string>();
               foreach(var str in taskDic)
                {
                    listfphm.Add(str.Key);
                }
                // The Contains filter selects the collected numbers and skips rows already marked
                // "已打印". The row count is not checked, so updating no rows is still a success.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    // 更新发票状态
                    Db.Updateable<ModelOrderPretreatmentJxMt>().Where(a => listfphm.Contains(a.Fphm) && a.PrintStatus != "已打印")
                         .SetColumns(a => new ModelOrderPretreatmentJxMt() { PrintStatus = "已打印" })
                         .ExecuteCommand() ;
                });
                if (result.IsSuccess)
                {
                    result.ErrorMessage = "操作成功";
                }
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception ex)
            {

                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 增加打印url字段
        /// </summary>
        /// <returns></returns>
        /// 
        public ResultData<string> SaveInvoiceFileUrl(string fpqqlsh,string fileUrl)
        {
            try
            {
                // 更新发票状态
               bool flag  = Db.Updateable<TableOrderInvoice>().Where(a => a.Fpqqlsh == fpqqlsh)
                     .SetColumns(a => new TableOrderInvoice() { FileUrl = fileUrl })
                     .ExecuteCommandHasChange();

                // ExecuteCommandHasChange is true only when at least one row changed, so an
                // unknown fpqqlsh returns Success false with no message.
                return new ResultData<string>() { Success = flag};
            }
            catch (Exception ex)
            {

                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 获取发票管理数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="valStr">字段名(ModelOrderInvoice),值</param>
        /// <returns></returns>
        public ResultData<ModelOrderInvoice> GetModelOrderInvoiceListDal(string startDate, string endDate, Dictionary<string, string> valStr)
        {
            try
            {
                // Invoices joined to their order header, issue time KpTime in the range (both ends
                // included), newest first. Filters are written on the joined columns, named as in
                // ModelOrderInvoice.
                var sqlStr = new System.Text.StringBuilder("select * from (select a.Fpqqlsh,a.Fphm,b.FpType,a.FilePath,a.FileName,b.BusinessCode,b.Ghdwmch as BusinessName,a.KpTime,"
                    + "b.Amount,b.Tax,b.TaxAmount,a.Status,b.KpType,a.Fplxdm,b.EntId as Entid,a.Email from SKFP_OrderInvoice a join SKFP_OrderPretreatmentMt b on a.Fpqqlsh=b.Fpqqlsh) t"
                    + " where KpTime between @startDate and @endDate");
                // @startDate and @endDate are the first two parameters, so filter placeholders
                // start at @v2.
                var param = new List<SugarParameter>() { new SugarParameter("@startDate", startDate), new SugarParameter("@endDate", endDate) };
                foreach (var a in valStr)
                {
                    // The key is appended to the SQL text, so it is first checked against
                    // ModelOrderInvoice's property names; an unknown key stops the query and is
                    // reported by name.
                    if (typeof(ModelOrderInvoice).GetProperty(a.Key) == null)
                    {
                        return new ResultData<ModelOrderInvoice>() { Success = false, DataList = new List<ModelOrderInvoice>(), Message = "查询条件字段无效(" + a.Key + ")" };
                    }
                    // As in the sale-out list: a value of several lines matches any of its trimmed
                    // lines up to the first blank one, a single line matches as a substring.
                    var lines = a.Value.Split('\n');
                    if (lines.Length > 1)
                    {
                        var names = new List<string>();
                        foreach (var b in lines)
                        {
                            if (b.Trim() == "")
                            {
                                break;
                            }
                            // The name is taken from param.Count before the Add, so placeholder
                            // and parameter line up. For key Fphm with "123\n456\n\n789", this
                            // binds @v2="123" and @v3="456", stops at the blank line and appends "
                            // and Fphm in (@v2,@v3)".
                            names.Add("@v" + param.Count);
                            param.Add(new SugarParameter("@v" + param.Count, b.Trim()));
                        }
                        // A value such as "\n" splits into two blank lines and breaks at once, so
                        // no condition is added and that key does not filter at all.
                        if (names.Count > 0)
                        {
                            sqlStr.Append(" and " + a.Key + " in (" + string.Join(",", names) + ")");
                        }
                    }
                    else
                    {
                        // A single-line value such as "abc" appends " and Fphm like @v2" and binds
                        // "%abc%"; the value is not trimmed on this path.
                        sqlStr.Append(" and " + a.Key + " like @v" + param.Count);
                        param.Add(new SugarParameter("@v" + param.Count, "%" + a.Value + "%"));
                    }
                }
                sqlStr.Append(" order by KpTime desc");
                // The assembled SQL runs with the collected parameters, and rows are mapped onto
                // ModelOrderInvoice by column name.
                var list = Db.Ado.SqlQuery<ModelOrderInvoice>(sqlStr.ToString(), param.ToArray());
                return new ResultData<ModelOrderInvoice>() { Success = true, DataList = list };
            }
            catch (Exception ex)
            {
                // A failure returns an empty list rather than null, matching the invalid-key path.
                return new ResultData<ModelOrderInvoice>() { Success = false, DataList = new List<ModelOrderInvoice>(), Message = ex.Message };
            }
        }
    }
}
