/*
 * Sales-out order header with enterprise and order identifiers, buyer details, decimal amount, tax
 * and totals, and the detail lines in OrderDt. Members marked Browsable(false) are hidden from
 * designers and from grids that honour BrowsableAttribute.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZalleTorModel
{
    public class ModelSaleOutMt
    {
        public string EntId { get; set; }
        public string OrderNo { get; set; }
        public string OrderType { get; set; }
        public string OrderTypeName { get; set; }
        public string FpType { get; set; }
        public string Dates { get; set; }
        public string OnTime { get; set; }
        public string BusinessCode { get; set; }
        public string BusinessName { get; set; }
        public string GhdzAndDh { get; set; }
        public string GhNumber { get; set; }
        public string SalesMan { get; set; }
        /// <summary>
        /// Money values are decimal, so sums keep exact base-ten cents with no binary rounding.
        /// </summary>
        public decimal Amount { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal YkAmount { get; set; }
        public string TaxNum { get; set; }
        public string BusinessId { get; set; }
        public string Fplxdm { get; set; }
        public string Remark { get; set; }
        public string Remark2 { get; set; }
        [Browsable(false)]
        public string YOrderNo { get; set; }
        public string BillCode { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Backing value for FPHXZ. Both names read and write this one int, so setting either one
        /// changes the other.
        /// </summary>
        public int Fphxz { get; set; }
        /// <summary>
        /// The view column Fphxz under the name the pending-order merge reads (column names ignore case).
        /// </summary>
        [Browsable(false)]
        public int FPHXZ { get => Fphxz; set => Fphxz = value; }
        [Browsable(false)]
        public List<ModelSaleOutDt> OrderDt { get; set; }
        /// <summary>
        /// YFPHM and zykpy start empty, while the other strings start null.
        /// </summary>
        public string YFPHM { get; set; } = "";
        public string zykpy { get; set; } = "";
        public string HZYL1 { get; set; }
        public string HZYL2 { get; set; }
        public string HZYL3 { get; set; }
        public string HZYL4 { get; set; }
        public string HZYL5 { get; set; }

    }
}
