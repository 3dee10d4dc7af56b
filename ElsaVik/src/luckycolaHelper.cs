/*
 * Sends invoice notification mail over SMTP. SendEmail looks up the invoice and its order by the
 * model's KeyFPHM, copies the seller, buyer, amounts and file paths into the model, and fills the
 * EmailModel.html template by replacing placeholder words. It then sets the subject and passes the
 * model to SendMail. The model overload uses the configured account and host, while the string
 * overload uses a fixed host with the caller's address and token and asks for a read receipt. Both
 * report their outcome through ResultData and catch only SmtpException.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;

using ElsaVik;
using ElsaVik.Invoice;
using ZalleTorModel;

/// <summary>
/// 描述邮箱操作
/// </summary>
public class luckycolaHelper
{

    #region 发送邮箱对象
    /// <summary>
    /// 发送邮箱对象
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public static ResultData<string> SendEmail(ZalleTorModel.SendEmail model)
    {

        //发票信息
        TableOrderInvoice invModel = new CacheInvoiceData().GetModelOrderInvoiceCase(model.KeyFPHM);
        // If either lookup fails, the call ends with Success false and the same message, before
        // any template or mail work.
        if (invModel == null)
            return new ResultData<string>() { Success = false, Message = "错误,发票信息读取失败" };

        //订单信息
        var orderModel = new BllOrderPretreatment().CacheOrderPretreatmentDetail(model.KeyFPHM);
        if (!orderModel.Success)
            return new ResultData<string>() { Success = false, Message = "错误,发票信息读取失败" };


        // The seller name comes from the global enterprise settings, not from the order.
        var ywmodel = ModelDataParameter.BaseDataSetup.EnterpriseSetup;

        model.keyXFNAME = ywmodel.Name;
        model.keyGFNAME = orderModel.DataModel.Ghdwmch;
        // Math.Round rounds halves to even by default, so 0.125 becomes 0.12, not 0.13.
        model.KeyAmount = Math.Round(orderModel.DataModel.Amount,2).ToString();
        model.KeyTaxAmount = Math.Round(orderModel.DataModel.TaxAmount, 2).ToString();
        model.KeyFpType = orderModel.DataModel.FpType;
        model.KeyPDFURL = invModel.FilePath;
        model.KeyOFDURL = invModel.OfdFilePath;
        // Only the XML path gets an explicit empty default, so a missing XML file leaves its
        // placeholder blank.
        model.KeyXMLURL = invModel.XmlFilePath ?? "";
        // KeyFPHM is overwritten with the number stored on the invoice record.
        model.KeyFPHM = invModel.Fphm;
        model.KeyCreateTime = invModel.KpTime;


        // The template is read from the application base folder on every call; a missing file
        // throws out of this method, since no catch surrounds this step.
        string filename = AppDomain.CurrentDomain.BaseDirectory + "EmailModel.html";

        string mailHtml = File.ReadAllText(filename);
        
        // Replace is ordinal and case-sensitive, so the template must contain these exact words,
        // including the lowercase 'key' of the two name placeholders; every occurrence of each is
        // replaced.
        mailHtml = mailHtml.Replace("KeyFpType", model.KeyFpType);
        mailHtml = mailHtml.Replace("KeyCreateTime", model.KeyCreateTime);
        mailHtml = mailHtml.Replace("KeyFPHM", model.KeyFPHM);
        mailHtml = mailHtml.Replace("KeyOFDURL", model.KeyOFDURL);
        mailHtml = mailHtml.Replace("KeyPDFURL", model.KeyPDFURL);
        mailHtml = mailHtml.Replace("KeyXMLURL", model.KeyXMLURL);
        mailHtml = mailHtml.Replace("keyGFNAME", model.keyGFNAME);
        mailHtml = mailHtml.Replace("keyXFNAME", model.keyXFNAME);
        mailHtml = mailHtml.Replace("KeyAmount", model.KeyAmount);
        mailHtml = mailHtml.Replace("KeyTaxAmount", model.KeyTaxAmount);


        model.body = mailHtml;


        model.fromTitle = "示例科技";
        model.subject = "您收到一张" + model.keyXFNAME + "开具的发票【发票号码：" + model.KeyFPHM + "】";


        return SendMail(model);
    }
    #endregion

    #region 对象发送方式
    /// <summary>
    /// 对象发送方式
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public static ResultData<string> SendMail(SendEmail model)
    {
        //发件人
        EmailSetting emailSetting = ModelDataParameter.BaseDataSetup.EmailSetting;

        //创建SmtpClient对象
        SmtpClient smtpClient = new SmtpClient
        {

            DeliveryMethod = SmtpDeliveryMethod.Network,
            //指定邮件服务器主机（例如smtp.qq.com）
            Host = emailSetting.smtpCodeType,
            //是否使用SSL协议连接服务器
            EnableSsl = true,
            //指定不使用系统默认身份验证
            UseDefaultCredentials = false,
            //设置登录发件人邮箱的账号和密码（也就是开启SMTP服务时单独设置的授权码而不是你的QQ密码）
            Credentials = new System.Net.NetworkCredential(emailSetting.smtpEmail, emailSetting.smtpCode),

        };

        //创建邮件对象
        MailMessage mailMessage = new MailMessage(emailSetting.smtpEmail, model.tomail)
        {

            //邮件标题
            Subject = model.subject,
            //邮件正文
            Body = model.body,
            //邮件正文编码格式
            BodyEncoding = Encoding.UTF8,
            //设置为HTML格式
            IsBodyHtml = true,
            //邮件优先级L：低;N::一般;H:高
            Priority = MailPriority.Low

        };

        // The configured smtpEmail serves as both the sender address and the login, with smtpCode
        // as the password and smtpCodeType as the host name.
        try
        {
            //尝试发送邮件
            smtpClient.Send(mailMessage);
            return new ResultData<string>() { Success = true, Message = "发送成功" };
        }
        catch (SmtpException ex)
        {
            //捕获Smtp异常
            return new ResultData<string>() { Success = false, Message = ex.Message + ":" + ex.InnerException?.ToString() };
        }


    }
    #endregion


    #region 方法发送方式
    /// <summary>
    /// 方法发送方式
    /// </summary>
    /// <param name="mailFrom"></param>
    /// <param name="mailTo"></param>
    /// <param name="token"></param>
    /// <param name="subject"></param>
    /// <param name="body"></param>
    /// <returns></returns>
    public static ResultData<string> SendMail(string mailFrom, string mailTo, string token, string subject, string body)
    {
        //创建smtp协议实例对象
        var smtpClient = new SmtpClient()
        {
            DeliveryMethod = SmtpDeliveryMethod.Network,
            //指定邮件服务器主机;
            Host = "smtp.qq.com",
            //是否使用SSL协议连接服务器
            EnableSsl = true,
            //指定不使用系统默认身份验证
            UseDefaultCredentials = false,
            //设置登录发件人邮箱的账号和密码(也就是开启smtp服务时单独设置的授权码,而不是你的QQ密码）
            Credentials = new System.Net.NetworkCredential(mailFrom, token)

        };
        //创建邮件实例
        var mailMessage = new MailMessage(mailFrom, mailTo)
        {
            //邮件标题
            Subject = subject,
            //邮件正文
            Body = body,
            //邮件正文编码格式
            BodyEncoding = Encoding.UTF8,
            //设置为HTML格式
            IsBodyHtml = true,
            //邮件优先级
            Priority = MailPriority.Low
        };
        //添加回执信息,统称"骚扰邮件",释义:在发送邮件时，加入“Disposition-Notification-To” 邮件头,
        //则服务器在接收该邮件后，会通过你所填写的“Disposition-Notification-To”邮
        mailMessage.Headers.Add("Disposition-Notification-To", "回执信息");
        //尝试发送邮件
        try
        {
            // Unlike the model overload, a failure here returns only the exception message,
            // without its inner exception.
            smtpClient.Send(mailMessage);
            return new ResultData<string>() { Success = true, Message = "发送成功" };
        }
        catch (SmtpException e)
        {
            //捕获Smtp异常
            return new ResultData<string>() { Success = false, Message = e.Message };
        }
    }
    #endregion


}
