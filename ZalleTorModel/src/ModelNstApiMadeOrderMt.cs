/*
 * Order header for an invoicing request, with buyer, seller, clerk and invoice-number fields and
 * the line items in invoiceDetail. Every scalar member is a string, flags and numbers included, so
 * callers must write them as text.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    public class ModelNstApiMadeOrderMt
    {
        public string terminalNumber { get; set; }
        public string machineCode { get; set; }
        public string naturalPersonFlag { get; set; }
        public string managerCardNo { get; set; }
        public string invoiceDifferenceType { get; set; }
        public string paperInvoiceType { get; set; }
        public string invoiceNumEnd { get; set; }
        public string invoiceType { get; set; }
        public string orderNo { get; set; }
        public string taxNumVerifyFlag { get; set; }
        public string buyerPhone { get; set; }
        public string surveyAnswerType { get; set; }
        /// <summary>
        /// Line items. No initializer creates this list, so it stays null until a caller assigns
        /// one.
        /// </summary>
        public List<ModelNstApiMadeOrderDt> invoiceDetail { get; set; }
        /// <summary>
        /// Starts null, unlike invoiceNum, which starts as an empty string.
        /// </summary>
        public string nextInvoiceNum { get; set; }
        public string clerkId { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Several flags start as the text "0" rather than null, so an order built without setting
        /// them still carries a value.
        /// </summary>
        public string listFlag { get; set; } = "0";
        /// <summary>
        /// Starts as "-1" unless the caller sets another value.
        /// </summary>
        public string pushMode { get; set; } = "-1";
        public string managerCardType { get; set; }
        /// <summary>
        /// Optional text fields like this one start empty, so an unset value is "" rather than
        /// null.
        /// </summary>
        public string departmentId { get; set; } = "";
        public string checker { get; set; } = "";
        public string buyerTaxNum { get; set; }
        public string invoiceLine { get; set; }
        public string buyerManagerName { get; set; }
        public string email { get; set; }
        public string payee { get; set; } = "";
        public string naturalPersonVerifyFlag { get; set; }
        public string buyerAddress { get; set; } = "";
        public string callBackUrl { get; set; }
        public string taxRebateProxy { get; set; } = "0";
        public string buyerName { get; set; }
        public string specificFactor { get; set; } = "0";
        public string vehicleFlag { get; set; } = "0";
        public string invoiceCode { get; set; } = "";
        public string invoiceDate { get; set; }
        public string clerk { get; set; }
        public string buyerTel { get; set; } = "";
        public string bField1 { get; set; }
        public string nextInvoiceCode { get; set; }
        /// <summary>
        /// Starts as "1", so every order carries this value unless the caller overwrites it.
        /// </summary>
        public string redReason { get; set; } = "1";
        public string extensionNumber { get; set; }
        public string salerAccount { get; set; } = "";
        public string salerTel { get; set; } = "";
        public string billInfoNo { get; set; } = "";
        public string bField3 { get; set; }
        public string invoiceNum { get; set; } = "";
        public string additionalElementName { get; set; }
        public string salerTaxNum { get; set; }
        public string hiddenBmbbbh { get; set; } = "0";
        public string bField2 { get; set; }
        public string salerAddress { get; set; } = "";
        public string listName { get; set; }
        public string buyerAccount { get; set; } = "";
        public string forceFlag { get; set; } = "0";
        public string zpFppzDm { get; set; }
        public string zzfpdm { get; set; }
        public string zzfphm { get; set; }
        public string proxyInvoiceFlag { get; set; } = "0";
        public string showBankAccountType { get; set; } = "";
    }
}
