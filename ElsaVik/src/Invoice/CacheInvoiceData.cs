/*
 * Reads invoice records through a cache keyed by "Invoice" plus the request serial. On a miss it
 * loads the record from OrderInvoiceDal and caches any record it finds. Removal uses the same key,
 * so all three methods must keep that prefix in step.
 */
using TelriNix;
using ZalleTorModel;

namespace ElsaVik.Invoice
{
    public class CacheInvoiceData
    {
        public void SetModelOrderInvoiceCase(TableOrderInvoice model)
        {
            FunLog.Info("数据记录", model.BusinessName);
            // The key prefix must match the get and remove methods, and 600 is the time value
            // handed to FunCache.
            FunCache.SetCacheTime("Invoice" + model.Fpqqlsh, model, 600);
        }
        /// <summary>
        /// 获取单据发票信息（优先读取缓存）
        /// </summary>
        /// <returns></returns>
        public TableOrderInvoice GetModelOrderInvoiceCase(string fpqqlsh)
        {
            TableOrderInvoice dt = (TableOrderInvoice)FunCache.GetCache("Invoice" + fpqqlsh);
            //检查是否存在缓存
            if (dt != null)
            {
                FunLog.Info("数据记录", dt.BusinessName);
                return dt;
            }
            ResultData<TableOrderInvoice> re = new OrderInvoiceDal().GetTableOrderInvoice(fpqqlsh);
            if (!re.Success)
            {
                FunLog.Error("BllOrderInvoice/GetModelOrderInvoiceCase", re.Message);
            }
            // A failed or empty lookup is not cached, so the next call queries the store again,
            // and the caller may receive null.
            if (re.DataModel != null)
            {
                SetModelOrderInvoiceCase(re.DataModel);
            }
            return re.DataModel;
        }

        public void RemoveOrderInvoiceCase(string fpqqlsh)
        {
            FunCache.RemoveAllCache("Invoice" + fpqqlsh);
        }

    }
}
