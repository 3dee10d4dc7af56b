/*
 * Holds three fixed lookup tables of InvoiceType entries. Each table is filled once by a private
 * constructor and reached through a lazily created static Instence property. The first read of
 * Instence builds the object and fills DataType, and later reads return the object already stored
 * in instence. The list is therefore shared by every caller, and any edit made through the public
 * DataType field is seen by the rest of the program. InvoiceType is the entry shape: Code and
 * SkCode hold code strings, and IsPaper and IsCancel hold "Y"/"N" flags.
 */
using System.Collections.Generic;

namespace ZalleTorModel.Instence
{
    /// <summary>
    /// 布文红字发票提交至税控的确认单类型
    /// </summary>
    public class BwConfirmState
    {
        private static BwConfirmState instence;
        public List<InvoiceType> DataType = new List<InvoiceType>();
        private BwConfirmState()
        {
            DataType.Add(new InvoiceType() { Name = "无需确认", Code = "01" });
            DataType.Add(new InvoiceType() { Name = "销方录入待 购方确认", Code = "02" });
            DataType.Add(new InvoiceType() { Name = "购方录入待销方确认", Code = "03" });
            DataType.Add(new InvoiceType() { Name = "购销 双方已确认", Code = "04" });
            // Entries 05 through 10 are the only ones that set IsCancel to "Y". Entries 01 to 04
            // keep the "N" default from InvoiceType.
            DataType.Add(new InvoiceType() { Name = "作废（销方录入购方否认）", Code = "05", IsCancel = "Y" });
            DataType.Add(new InvoiceType() { Name = "作废（购方录入销方否认）", Code = "06", IsCancel = "Y" });
            DataType.Add(new InvoiceType() { Name = "作废（超 72小时未确认）", Code = "07", IsCancel = "Y" });
            DataType.Add(new InvoiceType() { Name = "作废（发起方已撤销）", Code = "08", IsCancel = "Y" });
            DataType.Add(new InvoiceType() { Name = "作废（确认后撤销）", Code = "09", IsCancel = "Y" });
            DataType.Add(new InvoiceType() { Name = "作废（异常凭证）", Code = "10", IsCancel = "Y" });
        }
        public static BwConfirmState Instence
        {
            get
            {
                if (instence == null)
                {
                    instence = new BwConfirmState();
                }
                return instence;
            }
        }
    }
    public class BwInvoiceType
    {
        private static BwInvoiceType instence;
        public List<InvoiceType> DataType = new List<InvoiceType>();
        private BwInvoiceType()
        {
            // Code alone does not pick out one entry here, because "01" appears twice and "02"
            // three times. Only SkCode is different in each of the five entries.
            DataType.Add(new InvoiceType() { Name = "电子发票（增值税专用发票）", Code = "01", SkCode = "002" });
            DataType.Add(new InvoiceType() { Name = "电子发票（普通发票）", Code = "02", SkCode = "026" });
            // Only the paper entries set IsPaper to "Y" and give a PaperTypeCode. The two entries
            // above leave PaperTypeCode null.
            DataType.Add(new InvoiceType() { Name = "增值税专用发票", Code = "01", SkCode = "004", IsPaper = "Y" , PaperTypeCode= "1130" });
            DataType.Add(new InvoiceType() { Name = "增值税普通发票", Code = "02", SkCode = "005", IsPaper="Y",PaperTypeCode= "05" });
            DataType.Add(new InvoiceType() { Name = "增值税普通发票", Code = "02", SkCode = "007", IsPaper = "Y", PaperTypeCode = "04" });
        }
        public static BwInvoiceType Instence
        {
            get
            {
                if (instence == null)
                {
                    instence = new BwInvoiceType();
                }
                return instence;
            }
        }
    }
    public class BwIReadnvoiceType
    {
        private static BwIReadnvoiceType instence;
        public List<InvoiceType> DataType = new List<InvoiceType>();
        private BwIReadnvoiceType()
        {
            DataType.Add(new InvoiceType() { Name = "开票有误", Code = "01", SkCode = "2" });
            DataType.Add(new InvoiceType() { Name = "销货退回", Code = "02", SkCode = "1" });
            DataType.Add(new InvoiceType() { Name = "服务中止", Code = "03", SkCode = "3" });
            // This entry shares Code "02" with the second entry but has its own SkCode, so a
            // search by Code returns both.
            DataType.Add(new InvoiceType() { Name = "销售折让", Code = "02", SkCode = "4" });
        }
        public static BwIReadnvoiceType Instence
        {
            get
            {
                if (instence == null)
                {
                    instence = new BwIReadnvoiceType();
                }
                return instence;
            }
        }
    }
    public class InvoiceType {

        public string Name { get; set; }
        public string Code { get; set; }
        public string SkCode { get; set; }
        /// <summary>
        /// The flags are strings rather than bool. They default to "N", so an entry that does not
        /// set them reads as "N" instead of null.
        /// </summary>
        public string IsPaper { get; set; } = "N";
        public string PaperTypeCode { get; set; }
        public string IsCancel { get; set; } = "N";
    }
}
