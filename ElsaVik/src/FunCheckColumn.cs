/*
 * Adds missing columns, tables and one stored procedure to the database, and checks a DataGridView
 * for required fields. CheckDataColumn runs six column checks in turn. Each check reads an empty
 * result set to learn a table's current columns, builds ALTER TABLE text for the columns not yet
 * present, and runs that text in one call through DataTableDal. The CheckTable methods and
 * SKFP_EepdjbhdeleteBll pass a fixed create script to AddDataTableBll or AddPROCEDUREBll, which
 * count matching catalog objects and run the script only when the count is zero.
 * ModelDataParameter.DataBaseType is read on each call and picks the Oracle or the other statement
 * shape.
 */
using ZalleTorModel;
using TelriNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElsaVik
{
    /// <summary>
    /// 检查表字段
    /// </summary>
    public class FunCheckColumn
    {
        /// <summary>
        /// 检查字段
        /// </summary>
        public  void CheckDataColumn()
        {
            // One result variable serves all six checks. Each result is logged with the table name
            // in front of its message and then overwritten, so a failure never stops the later
            // checks.
            ResultData<string> newResult;
           
            #region 核对数据库中的表的字段----------------
            // The checks run in this fixed order, but none depends on another's outcome; the order
            // only shows in the log.
            newResult = CheckColumnToTableOrderPretreatmentDt();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "TableOrderPretreatmentDt" + newResult.Message);
            }

            newResult = CheckColumnToTableOrderInvoice();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "TableOrderInvoice" + newResult.Message);
            }

            newResult = CheckColumnToTableOrderPretreatmentMt();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "TableOrderPretreatmentMt" + newResult.Message);
            }

            newResult = CheckColumnToTableOrderRelationshipDt();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "SKFP_OrderRelationshipDt" + newResult.Message);
            }

            newResult = CheckColumnToTableUsers();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "SKFP_Users" + newResult.Message);
            }

            newResult = CheckColumnToSKFP_OrderOldData();
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckDataColumn", "SKFP_OrderOldData" + newResult.Message);
            }


            #endregion--------------------------------------------------
        }

        /// <summary>
        /// Adds the zrBS column to SKFP_OrderOldData when it is absent. It returns success without
        /// running anything when the column exists, a failure when the table can't be read, and
        /// otherwise the result of the ALTER statement.
        /// </summary>
        private ResultData<string> CheckColumnToSKFP_OrderOldData()
        {
            ResultData<string> newResult ;

            DataTableDal dataTableDal = new DataTableDal();
            // 1=2 is never true, so the query returns no rows but still fills the DataTable's
            // column list, which is all the check needs. If the table can't be queried, the method
            // returns early.
            string Strsql = "select * from SKFP_OrderOldData where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                // The failure message is a fixed prefix followed by the query's own message, and
                // the ALTER step is never reached.
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }

            

            List<string> ColumnList = new List<string>();
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                // Names are upper-cased so the Contains checks below match whatever case the
                // database reports, as long as the compared literal is upper case too; a column
                // stored as zrBS becomes ZRBS.
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                // The Oracle branch writes the ALTER TABLE header first and then appends one add
                // clause per missing column, so the header appears even when nothing is missing.
                strBuilder.Append("alter table SKFP_OrderOldData");

                if (!ColumnList.Contains("ZRBS"))
                {
                    strBuilder.Append(" add zrBS varchar(30) ");
                }

            }
            else
            {
                // Any DataBaseType other than OracleData takes this branch, which writes a
                // complete ALTER TABLE statement for each missing column instead of sharing a
                // header.
                if (!ColumnList.Contains("ZRBS"))
                {
                    strBuilder.Append("alter table SKFP_OrderOldData add zrBS varchar(30) ");
                }
            }

            string str = strBuilder.ToString();
            // This test discards the bare Oracle header. With ZRBS present, the string is just
            // alter table SKFP_OrderOldData, which holds no lowercase add (the table name has none
            // either), so success is returned without touching the database. In the other branch
            // the string is empty.
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("alter") || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            // Only the success flag and message of the execution are passed back, copied into a
            // new ResultData.
            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }

        /// <summary>
        /// Same shape as the SKFP_OrderOldData check, here for the single Entid column of
        /// SKFP_OrderRelationshipDt.
        /// </summary>
        private ResultData<string> CheckColumnToTableOrderRelationshipDt()
        {
            ResultData<string> newResult;

            DataTableDal dataTableDal = new DataTableDal();
            string Strsql = "select * from SKFP_OrderRelationshipDt where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }



            List<string> ColumnList = new List<string>();
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }
            // Oracle gets a header even when no column is missing; the add test further down then
            // discards it.
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                strBuilder.Append("alter table SKFP_OrderRelationshipDt");
                // The column is tested as ENTID but created as Entid. Because the read names are
                // upper-cased, the two match on the next run, and the ALTER is not built again.
                if (!ColumnList.Contains("ENTID"))
                {
                    strBuilder.Append(" add Entid varchar(30) ");
                }

            }
            else
            {
                if (!ColumnList.Contains("ENTID"))
                {
                    strBuilder.Append("alter table SKFP_OrderRelationshipDt add Entid varchar(30) ");
                }
            }

            string str = strBuilder.ToString();
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("alter") || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }

        /// <summary>
        /// Checks SKFP_Users for three varchar(50) columns, TaxTel, TimeSpan and LoginStatus, and
        /// adds whichever are absent in one execution.
        /// </summary>
        private ResultData<string> CheckColumnToTableUsers()
        {
            ResultData<string> newResult;

            DataTableDal dataTableDal = new DataTableDal();
            string Strsql = "select * from SKFP_Users where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }



            List<string> ColumnList = new List<string>();
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                strBuilder.Append("alter table SKFP_Users");
                // On Oracle, missing columns become successive add clauses of one statement. With
                // TAXTEL and LOGINSTATUS missing, the text reads alter table SKFP_Users add TaxTel
                // varchar(50)  add LoginStatus varchar(50).
                if (!ColumnList.Contains("TAXTEL"))
                {
                    strBuilder.Append(" add TaxTel varchar(50) ");
                }
                if (!ColumnList.Contains("TIMESPAN"))
                {
                    strBuilder.Append(" add TimeSpan varchar(50) ");
                }
                if (!ColumnList.Contains("LOGINSTATUS"))
                {
                    strBuilder.Append(" add LoginStatus varchar(50) ");
                }
            }
            else
            {
                // Here each missing column gets its own ALTER TABLE statement, separated only by
                // spaces, and the whole batch goes to ExecuteSqlStrDal in one call.
                if (!ColumnList.Contains("TAXTEL"))
                {
                    strBuilder.Append("alter table SKFP_Users add TaxTel varchar(50) ");
                }
                if (!ColumnList.Contains("TIMESPAN"))
                {
                    strBuilder.Append("alter table SKFP_Users add TimeSpan varchar(50) ");
                }
                if (!ColumnList.Contains("LOGINSTATUS"))
                {
                    strBuilder.Append("alter table SKFP_Users add LoginStatus varchar(50) ");
                }
            }

            string str = strBuilder.ToString();
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("alter") || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }
        /// <summary>
        /// SKFP_OrderPretreatmentDt
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckColumnToTableOrderPretreatmentDt()
        {
            // Adds up to six columns to SKFP_OrderPretreatmentDt: GoodsCode, RAWNUM, RAWPRICE,
            // RAWTAXPRICE, ZR and HH. Types differ by database, NUMBER and INTEGER on Oracle and
            // decimal and int otherwise, with the same precision and scale in both, such as (14,2)
            // for RAWNUM and (14,6) for the two price columns.
            ResultData<string> newResult;

            DataTableDal dataTableDal = new DataTableDal();
            string Strsql = "select * from SKFP_OrderPretreatmentDt where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }

            List<string> ColumnList = new List<string>();
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }

            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                strBuilder.Append("alter table SKFP_OrderPretreatmentDt");
                // Calling ToUpper on an upper-case literal changes nothing. What matters is that
                // every literal compared against ColumnList is upper case.
                if (!ColumnList.Contains("GOODSCODE".ToUpper()))
                {
                    strBuilder.Append(" add GoodsCode varchar(30) ");
                }
                if (!ColumnList.Contains("RAWNUM"))
                {
                    strBuilder.Append(" add RAWNUM NUMBER(14,2) ");
                }
                if (!ColumnList.Contains("RAWPRICE"))
                {
                    strBuilder.Append(" add RAWPRICE NUMBER(14,6) ");
                }
                if (!ColumnList.Contains("RAWTAXPRICE"))
                {
                    strBuilder.Append(" add RAWTAXPRICE NUMBER(14,6) ");
                }
                if (!ColumnList.Contains("ZR"))
                {
                    strBuilder.Append(" add ZR varchar(200) ");
                }
                if (!ColumnList.Contains("HH"))
                {
                    strBuilder.Append(" add HH INTEGER ");
                }
            }
            else
            {
                if (!ColumnList.Contains("GOODSCODE"))
                {
                    strBuilder.Append("alter table SKFP_OrderPretreatmentDt add GoodsCode varchar(30) ");
                }
                if (!ColumnList.Contains("RAWNUM".ToUpper()))
                {
                    strBuilder.Append("alter table SKFP_OrderPretreatmentDt add RAWNUM decimal(14,2) ");
                }
                if (!ColumnList.Contains("RAWPRICE".ToUpper()))
                {
                    strBuilder.Append("alter table SKFP_OrderPretreatmentDt add RAWPRICE decimal(14,6) ");
                }
                if (!ColumnList.Contains("RAWTAXPRICE".ToUpper()))
                {
                    strBuilder.Append("alter table SKFP_OrderPretreatmentDt add RAWTAXPRICE decimal(14,6) ");
                }
                if (!ColumnList.Contains("ZR".ToUpper()))
                {
                    strBuilder.Append("alter table SKFP_OrderPretreatmentDt add ZR varchar(200) ");
                }
                if (!ColumnList.Contains("HH".ToUpper()))
                {
                    // This statement starts with a space and ends without one. It is the last one
                    // appended, so nothing follows it in the batch.
                    strBuilder.Append(" alter table SKFP_OrderPretreatmentDt add HH int");
                }
            }

            string str = strBuilder.ToString();
            // Unlike the three checks above, this one tests only for add. The Oracle header alone
            // still contains none, so success is returned when no column is missing.
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }
        /// <summary>
        /// SKFP_OrderPretreatmentMt
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckColumnToTableOrderPretreatmentMt()
        {
            // Adds up to fourteen columns to SKFP_OrderPretreatmentMt: EMAIL, GhNumber, GhdzAndDh,
            // YWY, SKR, FHR, zykpy, KPLY, PrintStatus and HZYL1 to HZYL5. The column lengths are
            // the same in both branches.
            ResultData<string> newResult;

            DataTableDal dataTableDal = new DataTableDal();
            string Strsql = "select * from SKFP_OrderPretreatmentMt where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }

            List<string> ColumnList = new List<string>();
            StringBuilder addBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                addBuilder.Append("alter table SKFP_OrderPretreatmentMt");
                if (!ColumnList.Contains("EMAIL".ToUpper()))
                {
                    addBuilder.Append(" add EMAIL varchar(30) ");
                }
                // Mixed-case literals such as GhNumber must go through ToUpper, because ColumnList
                // holds only upper-case names. Without it, an existing GHNUMBER column would look
                // missing and be added again.
                if (!ColumnList.Contains("GhNumber".ToUpper()))
                {
                    addBuilder.Append(" add GhNumber varchar(200) ");
                }
                if (!ColumnList.Contains("GhdzAndDh".ToUpper()))
                {
                    addBuilder.Append(" add GhdzAndDh varchar(200) ");
                }
                if (!ColumnList.Contains("YWY".ToUpper()))
                {
                    addBuilder.Append(" add YWY varchar(30) ");
                }
                if (!ColumnList.Contains("SKR".ToUpper()))
                {
                    addBuilder.Append(" add SKR varchar(30) ");
                }
                if (!ColumnList.Contains("FHR".ToUpper()))
                {
                    addBuilder.Append(" add FHR varchar(30) ");
                }
                if (!ColumnList.Contains("ZYKPY".ToUpper()))
                {
                    // The column is created in lower case as zykpy but tested as ZYKPY, which
                    // still matches once the read names are upper-cased.
                    addBuilder.Append(" add zykpy varchar(30) ");
                }
                if (!ColumnList.Contains("KPLY".ToUpper()))
                {
                    addBuilder.Append(" add KPLY varchar(30) ");
                }
                if (!ColumnList.Contains("PRINTSTATUS"))
                {
                    addBuilder.Append(" add PrintStatus varchar(30) ");
                }
                
                if (!ColumnList.Contains("HZYL1".ToUpper()))
                {
                    addBuilder.Append(" add HZYL1 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL2".ToUpper()))
                {
                    addBuilder.Append(" add HZYL2 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL3".ToUpper()))
                {
                    addBuilder.Append(" add HZYL3 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL4".ToUpper()))
                {
                    addBuilder.Append(" add HZYL4 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL5".ToUpper()))
                {
                    addBuilder.Append(" add HZYL5 varchar(300) ");
                }
            }
            else
            {
                if (!ColumnList.Contains("EMAIL"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add EMAIL varchar(30) ");
                }
                if (!ColumnList.Contains("GhNumber".ToUpper()))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add GhNumber varchar(200) ");
                }
                if (!ColumnList.Contains("GhdzAndDh".ToUpper()))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add GhdzAndDh varchar(200) ");
                }
                if (!ColumnList.Contains("YWY"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add YWY varchar(30) ");
                }
                if (!ColumnList.Contains("SKR"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add SKR varchar(30) ");
                }
                if (!ColumnList.Contains("FHR"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add FHR varchar(30) ");
                }
                if (!ColumnList.Contains("ZYKPY"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add zykpy varchar(30) ");
                }
                if (!ColumnList.Contains("KPLY"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add KPLY varchar(30) ");
                }
                if (!ColumnList.Contains("PRINTSTATUS"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add PrintStatus varchar(30) ");
                }
                 
                if (!ColumnList.Contains("HZYL1"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add HZYL1 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL2"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add HZYL2 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL3"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add HZYL3 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL4"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add HZYL4 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL5"))
                {
                    addBuilder.Append("alter table SKFP_OrderPretreatmentMt add HZYL5 varchar(300) ");
                }
            }




                // Holds either the Oracle header plus any add clauses, or the concatenated
                // statements of the other branch, which is empty when nothing is missing.
                string str = addBuilder.ToString();
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            // All missing columns are added in one execution, so a failure in the batch is
            // reported as one message for the whole table.
            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }
        /// <summary>
        /// SKFP_OrderInvoice
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckColumnToTableOrderInvoice()
        {
            // Adds FILEURL, OFDFILEPATH, XMLFILEPATH, EMAIL, EWM, ZZFPHM and ZZFPDM to
            // SKFP_OrderInvoice. Only the Oracle branch also checks HZYL1 to HZYL5; the other
            // branch leaves those columns unchecked.
            ResultData<string> newResult;

            DataTableDal dataTableDal = new DataTableDal();
            string Strsql = "select * from SKFP_OrderInvoice where 1=2 ";
            ResultData<DataTable> result = dataTableDal.QueryTableDal(Strsql);
            if (result.Success == false || result.DataModel == null)
            {
                return new ResultData<string>() { Success = false, Message = "系统加载失败" + result.Message };
            }

            List<string> ColumnList = new List<string>();
            StringBuilder addBuilder = new StringBuilder();
            foreach (DataColumn dcm in result.DataModel.Columns)
            {
                ColumnList.Add(dcm.ColumnName.ToUpper());
            }

            // FILEURL goes through ToUpper while the other literals are already upper case; both
            // forms compare the same against ColumnList.
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                addBuilder.Append("alter table SKFP_OrderInvoice");
                if (!ColumnList.Contains("FILEURL".ToUpper()))
                {
                    addBuilder.Append(" add FILEURL varchar(300) ");
                }
                if (!ColumnList.Contains("OFDFILEPATH"))
                {
                    addBuilder.Append(" add OFDFILEPATH varchar(300) ");
                }
                if (!ColumnList.Contains("XMLFILEPATH"))
                {
                    addBuilder.Append(" add XMLFILEPATH varchar(300)  ");
                }
                if (!ColumnList.Contains("EMAIL"))
                {
                    addBuilder.Append(" add EMAIL varchar(30) ");
                }
                if (!ColumnList.Contains("EWM"))
                {
                    addBuilder.Append(" add EWM varchar(100) ");
                }
                if (!ColumnList.Contains("ZZFPHM"))
                {
                    addBuilder.Append(" add ZZFPHM varchar(50) ");
                }
                if (!ColumnList.Contains("ZZFPDM"))
                {
                    addBuilder.Append(" add ZZFPDM varchar(50) ");
                }
                if (!ColumnList.Contains("HZYL1".ToUpper()))
                {
                    addBuilder.Append(" add HZYL1 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL2".ToUpper()))
                {
                    addBuilder.Append(" add HZYL2 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL3".ToUpper()))
                {
                    addBuilder.Append(" add HZYL3 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL4".ToUpper()))
                {
                    addBuilder.Append(" add HZYL4 varchar(300) ");
                }
                if (!ColumnList.Contains("HZYL5".ToUpper()))
                {
                    addBuilder.Append(" add HZYL5 varchar(300) ");
                }
            }
            else
            {
                if (!ColumnList.Contains("FILEURL"))
                {
                    // In this branch the first three statements end with a semicolon and the last
                    // four don't. All of them still go to the database in one batch.
                    addBuilder.Append("alter table SKFP_OrderInvoice add FileUrl varchar(300) ; ");
                }
                if (!ColumnList.Contains("OFDFILEPATH"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add OfdFilePath varchar(300) ;");
                }
                if (!ColumnList.Contains("XMLFILEPATH"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add XmlFilePath varchar(300) ;");
                }
                if (!ColumnList.Contains("EMAIL"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add EMAIL varchar(30) ");
                }
                if (!ColumnList.Contains("EWM"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add EWM varchar(100) ");
                }
                if (!ColumnList.Contains("ZZFPHM"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add ZZFPHM varchar(50) ");
                }
                if (!ColumnList.Contains("ZZFPDM"))
                {
                    addBuilder.Append("alter table SKFP_OrderInvoice add ZZFPDM varchar(50) ");
                }
            }

            string str = addBuilder.ToString();
            if (string.IsNullOrWhiteSpace(str) || !str.Contains("add"))
            {
                return new ResultData<string>() { Success = true };
            }

            newResult = dataTableDal.ExecuteSqlStrDal(str);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }

        /// <summary>
        /// 创建存储过程SKFP_Eepdjbhdelete
        /// </summary>
        /// <returns></returns>
        public ResultData<string> SKFP_EepdjbhdeleteBll()
        {
            // Creates the stored procedure SKFP_Eepdjbhdelete when it doesn't exist yet. The
            // script uses SQL Server syntax, and AddPROCEDUREBll returns a failure on Oracle
            // without running it.
            StringBuilder strBuilder = new StringBuilder();
            // For one DJBH, the procedure reads kaipiaodjbh from batch_djhz_qdfp. It then resets
            // invoiced amounts and flags on pf_ckmx, pf_ckHZ, pf_zkshmx, pf_zkshHZ and hdhkd rows
            // linked through skfp_jkmx, and only then deletes the skfp_jkmx, batch and pf_fp rows.
            // The updates must come before the skfp_jkmx delete because each subquery reads
            // skfp_jkmx, and kaipiaodjbh must be read before the batch_djhz_qdfp rows go.
            strBuilder.Append("create  Procedure[dbo].[SKFP_Eepdjbhdelete]( @DJBH Varchar(50) ) as BEGIN declare @kaipiaodjbh varchar(20) set @kaipiaodjbh = '' select @kaipiaodjbh = kaipiaodjbh from batch_djhz_qdfp  where djbh = @DJBH UPDATE pf_ckmx SET yikfapsl = 0,yikfphsje = 0,yikfpje = 0, yikfpshe = 0, yikaifp = '否' from pf_ckmx WHERE djbh IN(SELECT ydjbh  FROM skfp_jkmx where djbh = @DJBH) UPDATE pf_ckHZ SET yikaifp = '否', is_fpzb = '否' from pf_ckHZ WHERE djbh IN(SELECT ydjbh  FROM skfp_jkmx where djbh = @DJBH) UPDATE pf_zkshmx SET yikfapsl = 0,yikfphsje = 0,yikfpje = 0,yikfpshe = 0,yikaifp = '否' from pf_zkshmx A, skfp_jkmx B  WHERE A.djbh = B.ydjbh  AND  A.djbh IN(SELECT ydjbh  FROM skfp_jkmx where djbh = @DJBH) UPDATE pf_zkshHZ SET yikaifp = '否' from pf_zkshHZ WHERE djbh IN(SELECT ydjbh  FROM skfp_jkmx where djbh = @DJBH) UPDATE hdhkd SET is_zx = '清' from hdhkd WHERE ydjbh IN(SELECT ydjbh  FROM skfp_jkmx where djbh = @DJBH) delete from skfp_jkmx where djbh = @DJBH delete from batch_djhz_qdfp where djbh = @DJBH delete from batch_djmx2_qdfp where djbh = @DJBH delete from batch_djmx_qdfp where djbh = @DJBH delete from pf_fp_djmx WHERE djbh = @kaipiaodjbh delete  from pf_fp_djhz WHERE djbh = @kaipiaodjbh End ;");
            ResultData<string> newResult = AddPROCEDUREBll("SKFP_Eepdjbhdelete", strBuilder.ToString());
            // A failed check or create is both logged here and returned, so callers receive the
            // same message.
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckTabkeTableBll", newResult.Message);
            }
            return newResult;
        }


            /// <summary>
            /// SKFP_OrderRelationshipDt
            /// </summary>
            /// <returns></returns>
        public ResultData<string> CheckTableOrderRelationshipDtBll()
        {
            // Creates SKFP_OrderRelationshipDt with its base columns only when no table of that
            // name exists. Entid is not in this script; CheckColumnToTableOrderRelationshipDt adds
            // it later.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("CREATE TABLE SKFP_OrderRelationshipDt( ");
            strBuilder.Append(" Fpqqlsh char(20) NOT NULL, ");
            strBuilder.Append("	OrderNo char(14) NOT NULL, ");
            strBuilder.Append("	SortId int NOT NULL, ");
            strBuilder.Append("	GoodsId char(11) NOT NULL, ");
            strBuilder.Append("	Pihao varchar(150) NULL, ");
            strBuilder.Append(" AddTime varchar(19) NULL ");
            strBuilder.Append("	) ");
            // AddDataTableBll does the existence check, so running this on a database that already
            // has the table returns success and changes nothing.
            ResultData<string> newResult = AddDataTableBll("SKFP_OrderRelationshipDt", strBuilder.ToString());
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckTabkeTableBll", newResult.Message);
            }
            return newResult;
        }
        /// <summary>
        /// SKFP_OrderOldData
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckTableOrderOldDataBll()
        {
            // The SKFP_OrderOldData script already includes Entid and zrBS, so a table created
            // here passes the zrBS column check with nothing to add.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("CREATE TABLE SKFP_OrderOldData( ");
            strBuilder.Append(" Fpqqlsh char(20) NOT NULL, ");
            strBuilder.Append("	OrderNo char(14) NOT NULL, ");
            strBuilder.Append("	OrderSn int NOT NULL, ");
            strBuilder.Append("	SortId int NOT NULL, ");
            strBuilder.Append("	GoodsId char(11) NOT NULL, ");
            strBuilder.Append("	Pihao varchar(150) NULL, ");
            strBuilder.Append(" AddTime varchar(19) NULL, ");
            strBuilder.Append(" Num decimal(18,6) NULL, ");
            strBuilder.Append(" Price decimal(20,8) NULL, ");
            strBuilder.Append(" Amount decimal(14,2) NULL, ");
            strBuilder.Append(" Rate decimal(6,2) NULL, ");
            strBuilder.Append(" Tax decimal(14,2) NULL, ");
            strBuilder.Append(" TaxPrice decimal(20,8) NULL, ");
            strBuilder.Append(" TaxAmount decimal(14,2) NULL, ");
            strBuilder.Append(" Entid varchar(30) NULL, ");
            strBuilder.Append(" zrBS varchar(30) NULL ");
            strBuilder.Append("	) ");
            ResultData<string> newResult = AddDataTableBll("SKFP_OrderOldData", strBuilder.ToString());
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckTabkeTableBll", newResult.Message);
            }
            return newResult;
        }

        /// <summary>
        /// 自动开票任务
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckTableAutomaticTaskBll()
        {
            // SKFP_AutomaticTask is keyed on OrderNo, so at most one task row can exist per order
            // number.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("CREATE TABLE SKFP_AutomaticTask( ");
            strBuilder.Append("	OrderNo char(14) NOT NULL, ");
            strBuilder.Append(" Fpqqlsh char(20)  NULL, ");
            strBuilder.Append(" AddTime varchar(19) NULL, ");
            strBuilder.Append("	Status int , ");
            strBuilder.Append("	Message varchar(300) , ");
            strBuilder.Append("	Lastmodifytime varchar(19), ");
            strBuilder.Append("	UserId char(11), ");
            strBuilder.Append("	EntId char(11), ");
            strBuilder.Append("	constraint PK_SKFP_AutomaticTask  PRIMARY KEY(OrderNo) ");
            strBuilder.Append("	) ");
            ResultData<string> newResult = AddDataTableBll("SKFP_AutomaticTask", strBuilder.ToString());
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckTableAutomaticTaskBll", newResult.Message);
            }
            return newResult;
        }

        /// <summary>
        /// SKFP_GoodsRatePolicy
        /// </summary>
        /// <returns></returns>
        public ResultData<string> CheckTableGoodsRatePolicykBll()
        {
            // The composite key EntId plus GoodsId allows one policy row per goods item within
            // each EntId, and decimal(4,2) holds rates up to 99.99.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("CREATE TABLE SKFP_GoodsRatePolicy( ");
            strBuilder.Append("	EntId varchar(11) NOT NULL, ");
            strBuilder.Append(" GoodsId char(11) NOT NULL, ");
            strBuilder.Append(" StartDate varchar(10), ");
            strBuilder.Append(" EndDate varchar(10), ");
            strBuilder.Append("	Status int ,");
            strBuilder.Append("	Rate decimal(4,2) , ");
            strBuilder.Append("	YhRate decimal(4,2), ");
            strBuilder.Append("	PolicyType varchar(30), ");
            strBuilder.Append("	PolicyName varchar(30), ");
            strBuilder.Append("	AddTime varchar(19), ");
            strBuilder.Append("	Lastmodifytime varchar(19), ");
            strBuilder.Append("	constraint SKFP_GoodsRatePolicy_Key  PRIMARY KEY(EntId,GoodsId) ");
            strBuilder.Append("	) ");
            ResultData<string> newResult = AddDataTableBll("SKFP_GoodsRatePolicy", strBuilder.ToString());
            if (!newResult.Success)
            {
                FunLog.Error("FunCheckColumn/CheckTableGoodsRatePolicykBll", newResult.Message);
            }
            return newResult;
        }

        /// <summary>
        /// Creates a table from the given script unless the catalog already lists one with that
        /// name. On Oracle the count comes from user_tables, with the name upper-cased to match how
        /// unquoted names are stored. For SqlData it comes from information_schema.tables.
        /// </summary>
        private ResultData<string> AddDataTableBll(string tableName, string addTableStr)
        {
            string strSql = "";
            // Single quotes in the name are doubled so the name stays inside the string literal of
            // the count query.
            string safeTableName = (tableName ?? "").Replace("'", "''");
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                strSql = "select count(1) as num from user_tables where table_name =upper('" + safeTableName + "')";
            }
            else if (ModelDataParameter.DataBaseType == "SqlData")
            {
                strSql = "select count(1) as num from information_schema.tables where table_name = '" + safeTableName + "' ";
            }

            DataTableDal dataTableDal = new DataTableDal();
            ResultData<DataTable> result = dataTableDal.QueryTableDal(strSql);
            if (!result.Success)
            {
                return new ResultData<string>() {  Success = false,Message=result.Message};
            }
            // A query that succeeds but returns no table or no row counts as a failed check, not
            // as an absent table, so nothing is created.
            if (result.DataModel == null || result.DataModel.Rows.Count == 0)
            {
                return new ResultData<string>() {  Success = false, Message = "数据表检查失败" };
            }
            // The first cell holds the count. Any value above zero means the table exists, and
            // success is returned without running the script. int.Parse throws if the cell text is
            // not a whole number.
            if (int.Parse(result.DataModel.Rows[0][0].ToString()) > 0)
            {
                return new ResultData<string>() {  Success = true };
            }

            // The create script runs only when the count is zero; its success flag and message are
            // copied into a new ResultData.
            ResultData<string> newResult = dataTableDal.ExecuteSqlStrDal(addTableStr);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }

        /// <summary>
        /// Uses the same check-then-create flow as AddDataTableBll, but for stored procedures:
        /// user_objects with object_type PROCEDURE on Oracle, and SYSOBJECTS with type P for
        /// SqlData.
        /// </summary>
        private ResultData<string> AddPROCEDUREBll(string ProcName, string addProcStr)
        {
            string strSql = "";
            string safeProcName = (ProcName ?? "").Replace("'", "''");
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                strSql = "SELECT COUNT(*) FROM user_objects WHERE object_type = 'PROCEDURE' AND object_name = '"+ safeProcName + "'";
            }
            else if (ModelDataParameter.DataBaseType == "SqlData")
            {
                strSql = "SELECT COUNT(*) FROM SYSOBJECTS WHERE NAME ='"+ safeProcName + "' AND TYPE = 'P' ";
            }

            DataTableDal dataTableDal = new DataTableDal();
            ResultData<DataTable> result = dataTableDal.QueryTableDal(strSql);
            if (!result.Success)
            {
                return new ResultData<string>() { Success = false, Message = result.Message };
            }
            if (result.DataModel == null || result.DataModel.Rows.Count == 0)
            {
                return new ResultData<string>() { Success = false, Message = "数据表检查失败" };
            }
            if (int.Parse(result.DataModel.Rows[0][0].ToString()) > 0)
            {
                return new ResultData<string>() { Success = true };
            }

            // An existing procedure is reported as success on both databases. A missing one on
            // Oracle returns failure here, because only the SQL Server script is ever run.
            if (ModelDataParameter.DataBaseType == "OracleData")
            {
                return new ResultData<string>() { Success = false, Message = "oracle暂没创建语句" };
            }

            ResultData<string> newResult = dataTableDal.ExecuteSqlStrDal(addProcStr);
            return new ResultData<string>() { Success = newResult.Success, Message = newResult.Message };
        }
        /// <summary>
        /// 检查字段
        /// </summary>
        /// <param name="view">datagridview</param>
        /// <param name="rowlist">datagridview中必须包含的数据库字段</param>
        public void CheckView(DataGridView view,List<string> rowlist)
        {
            // Shows at most one message box and then stops. It lists either every required field
            // missing from the grid, or only the first empty cell found. rowlist must not be null,
            // and no two bound grid columns may share a DataPropertyName, because ToDictionary throws on
            // a duplicate key. Unbound columns, with an empty DataPropertyName, are left out.
            string message = "";
            // Nothing is checked when no fields are required or the grid has no rows at all. The
            // placeholder new row counts toward Rows.Count, so an editable but empty grid still
            // goes on.
            if (rowlist.Count==0||view.Rows.Count==0)
            {
                return;
            }
            // Each required name gets a RowType. Its CheckNull records whether the grid binds that
            // field, and its CheckValue holds the latest cell test.
            List<RowType> rowTypelist =rowlist.Select(x => new RowType { RowName = x }).ToList();
            // Maps each bound DataPropertyName to the grid column's Name, because cells are looked
            // up by column Name while the required list uses database field names.
            var dic = view.Columns.Cast<DataGridViewColumn>().Where(col => !string.IsNullOrEmpty(col.DataPropertyName)).Select(col => new { DataPropertyName = col.DataPropertyName, ColumnName = col.Name }).ToDictionary(x => x.DataPropertyName, x => x.ColumnName);
            //是否包含
            foreach (var rowtype in rowTypelist)
            {
                // The lookup is case-sensitive, so a required field spelled AMOUNT does not match
                // a column bound to Amount.
                if (dic.ContainsKey(rowtype.RowName))
                {
                    rowtype.CheckNull=true;
                    continue;
                }
                rowtype.CheckNull = false;   
                // All missing fields are collected, one per line, before anything is shown. With A
                // and B required and only A bound, the box lists just B, and the data check is
                // skipped.
                message = message+rowtype.RowName+"字段不存在！\r\n";

            }

            if (!string.IsNullOrEmpty(message))
            {
                // The grid's Name, not a caption, identifies the grid in the message.
                MessageBox.Show("页面"+ view.Name+"中\r\n"+ message);
                return;
            }


            //datagridview中数据检查
            foreach (DataGridViewRow row in view.Rows)
            {
                // The grid's placeholder row for new entries holds no entered data, so it is
                // skipped.
                if (row.IsNewRow)
                {
                    continue;
                }
                // Only fields found in the grid are tested. After the early return above, that is
                // every required field.
                var type = rowTypelist.Where(rt => rt.CheckNull);
                foreach (var rowtype in type)
                {
                    var columnName = dic[rowtype.RowName];
                    var value= row.Cells[columnName]?.Value;
                    // Null, DBNull, and text that is empty or only whitespace all count as empty.
                    // A cell holding 0 has a value and passes.
                    rowtype.CheckValue = value != null && value != DBNull.Value && !string.IsNullOrWhiteSpace(value.ToString());
                    if (!rowtype.CheckValue)
                    {
                        // Row numbers in the message are 1-based, so row index 0 is reported as
                        // row 1. The header text gives the user the displayed column title.
                        message=string.Format("字段：{0}，字段中文名：{1}；第{2}行不可以为空！", rowtype.RowName, row.DataGridView.Columns[columnName].HeaderText, row.Index+1);
                        MessageBox.Show("页面" + view.Name + "中\r\n" + message);
                        // Returns on the first empty cell, scanning row by row and, within a row,
                        // in rowlist order.
                        return;
                    }
                    }
            }


        }

        /// <summary>
        /// 检查字段类
        /// </summary>
        public class RowType
        {
            /// <summary>
            /// RowName holds one required database field name from rowlist.
            /// </summary>
            public string RowName { get; set; }
            /// <summary>
            /// CheckNull is true when the grid binds RowName; only such entries take part in the
            /// cell checks.
            /// </summary>
            public bool CheckNull { get; set; }
            /// <summary>
            /// CheckValue holds the result of the most recent cell test for this field and is
            /// overwritten on each row.
            /// </summary>
            public bool CheckValue { get; set; }

        }
    }
}
