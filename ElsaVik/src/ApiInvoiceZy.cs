using ApiZyInvoice;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;

namespace ElsaVik
{
    /// <summary>
    /// Api接口 智云 Bll
    /// </summary>
    public class ApiInvoiceZy
    {
        /// <summary>
        /// 获取Token 读取本地Token数据
        /// </summary>
        /// <returns></returns>
        public ResultData<string> GetTokenBll()
        {
            // The current settings object is read once here. This same reference later receives
            // the new token and is written back, so the WebUrl, AppKey and AppSecret sent are the
            // values present before the shared field is cleared. The method has no try block, so
            // an exception from ApiGetToken reaches the caller.
            RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;

            // While the token request runs, ModelDataParameter.ZyApiParmt holds this empty object.
            // The captured model is put back on both the failure path and the success path.
            ModelDataParameter.ZyApiParmt = new RequestZyApiParmt();

            // Only the URL, key, secret and a timestamp are sent, and no Token is set because this
            // call is what obtains one. The timestamp is FunEncryption.ConvertDateTimeToInt of the
            // local clock, sent as its decimal text.
            ModelRequertData modelRequert = new ModelRequertData()
            {
                RequestUrl = model.WebUrl,
                AppKey = model.AppKey,
                AppSecret = model.AppSecret,
                Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString()
            };

            // ApiGetToken is a separate entry point from the ApiSendRequest calls used everywhere
            // else in this class. On success its DataModel is taken as the token string.
            var result = new ApiRequest().ApiGetToken(modelRequert);
            if (!result.Success)
            {
                ModelDataParameter.ZyApiParmt = model;
                FunLog.Error("ApiInvoiceZy/GetTokenBll", result.Message);
                return new ResultData<string>() { Success = false, Message = "方法:读取智云接口Token,错误信息:" + result.Message };
            }
            // The token and the local time it arrived are both set on the captured model before
            // that object is written back to the shared field.
            model.Token = result.DataModel;
            model.TokenTime = DateTime.Now;
            ModelDataParameter.ZyApiParmt = model;

            return new ResultData<string>() { Success = true, DataModel = model.Token };
        }

        /// <summary>
        /// 获取Token 标准版重新请求
        /// </summary>
        /// <returns></returns>
        public ResultData<string> GetWebTokenBll()
        {
            #region 请求
            // Unlike GetTokenBll, this asks the update server at ProgramUpdateWebUrl for the
            // token, posts an empty body and leaves ZyApiParmt in place during the call. It
            // changes the same object it read, so any caller holding that instance sees the new
            // token on its own reference.
            RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
            string result = FunHttpClient.HttpPost(ModelDataParameter.ProgramUpdateSetup.ProgramUpdateWebUrl + "/ApiToken/ApiGetVersion", "");
            // A null, empty or whitespace reply is reported as a failed request before any JSON
            // parsing, with a fixed message and no log entry.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new ResultData<string>() { Success = false, Message = "请求错误" };
            }
            // No try block guards this parse. Malformed JSON throws to the caller, and so does a
            // literal null body, which yields a null jsonResult. The send and query methods below
            // catch that in their own handlers.
            ResultData<string> jsonResult = JsonConvert.DeserializeObject<ResultData<string>>(result);
            if (!jsonResult.Success)
            {
                FunLog.Error("ApiInvoiceZy/GetWebTokenBll", jsonResult.Message);
                // MsgCode receives the server's raw message while Message gets the prefixed form.
                // Callers such as InvoiceSendEmail copy this Message into their own MsgCode.
                return new ResultData<string>() { Success = false, MsgCode = jsonResult.Message, Message = "方法:读取服务器Token,错误信息:" + jsonResult.Message };
            }
            // ResultTime is when this client received the token, while TokenTime is the
            // server-supplied DataTime, so the two can differ. GetTokenBll sets only TokenTime,
            // and takes it from the local clock.
            model.Token = jsonResult.DataModel;
            model.ResultTime = DateTime.Now;
            model.TokenTime = jsonResult.DataTime;
            ModelDataParameter.ZyApiParmt = model;
            #endregion

            FunLog.Info("ApiInvoiceZy/GetWebTokenBll", "Token获取成功");
            return new ResultData<string>() { Success = true, DataModel = model.Token };
        }

        /// <summary>
        /// 获取人脸识别状态
        /// </summary>
        /// <returns></returns>
        public ResultData<string> GetFaceAuthStateBll()
        {
            try
            {
                #region 请求
                // Asks for the face authentication state of the enterprise tax number and tax
                // account user, using the URL, key and token currently held in the shared
                // settings.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullApplets/queryFaceAuthState",
                    ApiPath = "/qdjk/fullApplets/queryFaceAuthState",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString()
                };
                requestModel.BodyParmt = new Dictionary<string, string>();
                requestModel.BodyParmt = modelParmt;

                // The two identifiers go to ApiSendRequest as BodyParmt, whereas GetFaceImgBll
                // uses the GET variant with a query string.
                var result = new ApiRequest().ApiSendRequest(requestModel);
                if (!result.Success)
                {
                    // Only MsgCode "E002" gets special handling. It sets the stored login status
                    // to "N", clears the login time and persists both through SetApiLoginStatus.
                    // Any other failure code leaves the stored login state untouched.
                    if (result.MsgCode == "E002")
                    {
                        ModelDataParameter.BaseDataSetup.UserData.TaxAccountLoginStatus = "N";
                        ModelDataParameter.BaseDataSetup.UserData.TaxAccountLoginTime = "";
                        new FunBaseData().SetApiLoginStatus();
                    }

                    FunLog.Error("ApiInvoiceZy/GetFaceAuthState", result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                // The payload arrives Base64-encoded and is decoded to JSON text, then read as a
                // loose dictionary. A missing "Sfsl" key makes the indexer throw
                // KeyNotFoundException, which the catch turns into a failure result.
                Dictionary<string, object> FaceAuthState = JsonConvert.DeserializeObject<Dictionary<string, object>>(FunEncryption.DecodeBase64(result.DataModel.ToString()));

                // Only the exact text "N" sets the shared AuthenticationStatus to "Y" and returns
                // MsgCode S001. Any other value, "Y" or empty for example, sets "N" and returns
                // S002. Both outcomes report Success true, so callers must read MsgCode to tell
                // them apart.
                if (FaceAuthState["Sfsl"].ToString() == "N")
                {
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";
                    return new ResultData<string>() { Success = true, MsgCode = "S001" };
                }
                ModelDataParameter.ZyApiParmt.AuthenticationStatus = "N";
                return new ResultData<string>() { Success = true, MsgCode = "S002" };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<string>() { Success = false, Message = error.Message };
            }
        }


        /// <summary>
        /// 获取人脸识别二维码
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelZyFaceImg> GetFaceImgBll()
        {
            try
            {
                #region 请求
                // The tax number and user name travel in the query string of a GET request rather
                // than as body fields, concatenated without URL encoding.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;

                string token = "nsrsbh=" + ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum + "&username=" + ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber;

                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullExteriorInvoke/getFaceImg?" + token,
                    ApiPath = "/qdjk/fullExteriorInvoke/getFaceImg",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString()
                };

                var result = new ApiRequest().ApiSendRequestGet(requestModel);
                if (!result.Success)
                {
                    //如果是302 则重新登录

                    if (result.MsgCode == "302")
                    {
                        // On a "302" failure code, a login with default arguments (no SMS code, no
                        // QR id) is attempted. If it succeeds, the identical request object,
                        // original timestamp included, is sent exactly once more. Any other
                        // failure code returns at once.
                        ResultData<string> loginResult = SmsLoginBll();
                        if (loginResult.Success)
                        {
                            result = new ApiRequest().ApiSendRequestGet(requestModel);
                            if (!result.Success)
                            {
                                FunLog.Error("ApiInvoiceZy/GetFaceImgBll", result.Message);
                                return new ResultData<ModelZyFaceImg>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + loginResult.Message };
                            }
                        }
                        else
                        {
                            FunLog.Error("ApiInvoiceZy/GetFaceImgBll", loginResult.Message);
                            return new ResultData<ModelZyFaceImg>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + loginResult.Message };
                        }
                    }
                    else
                    {
                        FunLog.Error("ApiInvoiceZy/GetFaceImgBll", result.Message);
                        return new ResultData<ModelZyFaceImg>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message };
                    }
                }
                // DataModel holds JSON matching ModelZyFaceImg, and a parse error goes to the
                // catch below.
                ModelZyFaceImg returnModel = JsonConvert.DeserializeObject<ModelZyFaceImg>(result.DataModel);
                #endregion
                return new ResultData<ModelZyFaceImg>() { Success = true, DataModel = returnModel };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<ModelZyFaceImg>() { Success = false, Message = "方法:GetFaceImgBll 获取人脸识别二维码,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 短信登录
        /// </summary>
        /// <returns></returns>
        public ResultData<string> SmsLoginBll(string ewmid = "", string sms = "", string ewmlx = "")
        {
            try
            {
                #region 请求
                // The password is passed through HttpUtility.UrlEncode before it is added, so a
                // '+' travels as %2b, an '&' as %26 and a space as '+'.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("password", HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd));
                // sms and ewmid are sent only when they hold non-whitespace text, so a call with
                // all defaults sends just the three credential fields.
                if (!string.IsNullOrWhiteSpace(sms))
                {
                    modelParmt.Add("sms", sms);
                }
                if (!string.IsNullOrWhiteSpace(ewmid))
                {
                    modelParmt.Add("ewmid", ewmid);
                }
                // ewmlx is compared only with the empty string. Whitespace is sent as given, and a
                // null argument also passes the test and is stored as a null value, which the
                // dictionary permits.
                if (ewmlx != "")
                {
                    modelParmt.Add("ewmlx", ewmlx);
                }
                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullExteriorInvoke/loginDppt",
                    ApiPath = "/qdjk/fullExteriorInvoke/loginDppt",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };

                var result = new ApiRequest().ApiSendRequest(requestModel);
                if (!result.Success)
                {
                    // Failure messages containing this fixed English phrase get a retry hint
                    // appended before logging. Other platform messages pass through unchanged.
                    if (result.Message.Contains("The remote server returned an error"))
                    {
                        result.Message += "平台连接失败,请稍后重试";
                    }
                    FunLog.Error("ApiInvoiceZy/SmsLoginBll", result.Message);
                    // On failure the platform's DataModel is handed back for the caller to
                    // inspect. On success only Success is set.
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message, DataModel = result.DataModel };
                }
                #endregion
                return new ResultData<string>() { Success = true };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SmsLoginBll 智云短信登录,错误信息:" + error.Message };
            }
        }

        public ResultData<string> newNoLoginAuthToken(string sms = "")
        {
            try
            {
                #region 请求
                // Sends the same credential fields as SmsLoginBll plus "sf", the URL-encoded taxsf
                // value from the user data. sms is optional.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("password", HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd));
                modelParmt.Add("sf", HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.taxsf));
                if (!string.IsNullOrWhiteSpace(sms))
                {
                    modelParmt.Add("sms", sms);
                }
                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/jumpAddr/newNoLoginAuthToken",
                    ApiPath = "/qdjk/jumpAddr/newNoLoginAuthToken",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };

                var result = new ApiRequest().ApiSendRequest(requestModel);
                if (!result.Success)
                {
                    if (result.Message.Contains("The remote server returned an error"))
                    {
                        result.Message += "平台连接失败,请稍后重试";
                    }
                    FunLog.Error("ApiInvoiceZy/SmsLoginBll", result.Message);
                    // Unlike SmsLoginBll, this also forwards the platform MsgCode on failure. The
                    // catch marks exceptions with MsgCode "0".
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message, DataModel = result.DataModel, MsgCode = result.MsgCode };
                }
                #endregion
                return new ResultData<string>() { Success = true };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SmsLoginBll 智云短信登录,错误信息:" + error.Message, MsgCode = "0" };
            }
        }

        /// <summary>
        /// 短信登录 新的
        /// </summary>
        /// <returns></returns>
        public ResultData<string> resetSms(string type, string idCard = "", string nsrsbh = null, string username = null, string password = null, string sms = null, string jsonretresetSms = null)
        {
            try
            {
                #region 请求
                // Both steps post to the same resetSms endpoint, chosen by comparing type with the
                // fixed text below. The first branch sends idCard and the credentials. Every other
                // type reads uid, mobileId and smscode_id from jsonretresetSms and adds the SMS
                // code.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                if (type == "获取验证码")
                {
                    modelParmt.Add("idCard", idCard);
                    // nsrsbh, username and password each fall back to the stored setup only when
                    // the argument is null, so an empty string is sent as is. A caller-supplied
                    // password goes through unchanged, while only the fallback is URL-encoded.
                    modelParmt.Add("nsrsbh", nsrsbh ?? ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                    modelParmt.Add("username", username ?? ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                    modelParmt.Add("password", password ?? HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd));
                }
                else
                {
                    // jsonretresetSms must be a JSON object with the retresetSms fields. A null
                    // string makes JsonConvert throw, and the text "null" yields a null object
                    // whose field reads throw. Both cases end in the catch with MsgCode "0".
                    retresetSms reResetsms = JsonConvert.DeserializeObject<retresetSms>(jsonretresetSms);
                    modelParmt.Add("nsrsbh", nsrsbh ?? ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                    modelParmt.Add("username", username ?? ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                    modelParmt.Add("password", password ?? HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd));
                    modelParmt.Add("uid", reResetsms.uid);
                    modelParmt.Add("mobileId", reResetsms.mobileId);
                    modelParmt.Add("smscode_id", reResetsms.smscode_id);
                    // sms is added even when it is null.
                    modelParmt.Add("sms", sms);
                }

                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullExteriorInvoke/resetSms",
                    ApiPath = "/qdjk/fullExteriorInvoke/resetSms",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };

                var result = new ApiRequest().ApiSendRequest(requestModel);
                if (!result.Success)
                {
                    if (result.Message.Contains("The remote server returned an error"))
                    {
                        result.Message += "平台连接失败,请稍后重试";
                    }
                    FunLog.Error("ApiInvoiceZy/SmsLoginBll", result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message, DataModel = result.DataModel, MsgCode = result.MsgCode };
                }
                #endregion
                // Of the four login methods here, this is the only one that returns the platform's
                // DataModel on success.
                return new ResultData<string>() { Success = true, DataModel = result.DataModel };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SmsLoginBll 智云短信登录,错误信息:" + error.Message, MsgCode = "0" };
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public ResultData<string> MDLLoginBll(string ewmid = "", string sms = "", bool ewmlx = false,string isflush="0")
        {
            try
            {
                #region 请求
                // Posts to the same loginDppt endpoint as SmsLoginBll but always adds sf and
                // isflush, whose default is "0". The ewmlx flag is a boolean here rather than
                // text.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("password", HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd));
                if (!string.IsNullOrWhiteSpace(sms))
                {
                    modelParmt.Add("sms", sms);
                }
                if (!string.IsNullOrWhiteSpace(ewmid))
                {
                    modelParmt.Add("ewmid", ewmid);
                }
                // A true ewmlx sends the fixed value "10". A false one omits the field entirely.
                if (ewmlx)
                {
                    modelParmt.Add("ewmlx", "10");
                }

                modelParmt.Add("sf", HttpUtility.UrlEncode(ModelDataParameter.BaseDataSetup.UserData.taxsf));
                modelParmt.Add("isflush",isflush);

                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullExteriorInvoke/loginDppt",
                    ApiPath = "/qdjk/fullExteriorInvoke/loginDppt",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };

                var result = new ApiRequest().ApiSendRequest(requestModel);
                if (!result.Success)
                {
                    if (result.Message.Contains("The remote server returned an error"))
                    {
                        result.Message += "平台连接失败,请稍后重试";
                    }
                    FunLog.Error("ApiInvoiceZy/SmsLoginBll", result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + requestModel.ApiPath + ",错误信息:" + result.Message, DataModel = result.DataModel, MsgCode = result.MsgCode };
                }
                #endregion
                return new ResultData<string>() { Success = true };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SmsLoginBll 智云短信登录,错误信息:" + error.Message, MsgCode = "0" };
            }
        }

        /// <summary>
        /// Shape of the JSON passed into resetSms for its second step; its three fields are copied
        /// into the request by name.
        /// </summary>
        public class retresetSms
        {
            public string uid { get; set; }
            public string mobileId { get; set; }
            public string smscode_id { get; set; }
        }

        /// <summary>
        /// Reply shape for fjxxBusiness: a code, a message, a list of fjxxmdel rows and a total
        /// count.
        /// </summary>
        public class fjxxreturn
        {
            public int code { get; set; }
            public string msg { get; set; }
            public List<fjxxmdel> data { get; set; }
            public int total { get; set; }
        }
        /// <summary>
        /// Variant reply in which data is a plain string. fjxxBusiness parses behavior "3" replies
        /// with it and keeps only code and msg.
        /// </summary>
        public class fjxxreturn1
        {
            public int code { get; set; }
            public string msg { get; set; }
            public string data { get; set; }
            public int total { get; set; }
        }
        /// <summary>
        /// One row of the list inside fjxxreturn.data, with every field kept as text.
        /// </summary>
        public class fjxxmdel
        {
            public string id { get; set; }

            public string nsrsbh { get; set; }

            public string nsrmc { get; set; }

            public string fjysxmmc { get; set; }

            public string sjlx { get; set; }

            public string yyzt { get; set; }

            public string cjr { get; set; }

            public string xgr { get; set; }

            public string cjsj { get; set; }

            public string xgsj { get; set; }
        }

        /// <summary>
        /// Input for fjxxBusiness. behavior picks the operation and decides which of the other
        /// fields are sent.
        /// </summary>
        public class fjxx
        {
            public string behavior { get; set; }
            public string page { get; set; }
            public string xxmc { get; set; }
            public string sjlx { get; set; }
            public string yyzt { get; set; }
            public string cjr { get; set; }
            public string xgr { get; set; }
            public string id { get; set; }
        }
        public fjxxreturn fjxxBusiness(fjxx fjxx)
        {
            try
            {
                // Every behavior sends username, nsrsbh and behavior, and the switch then adds the
                // fields for that operation. An unknown behavior returns code 999 without
                // contacting the platform.
                RequestZyApiParmt model = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("behavior", fjxx.behavior);

                switch (fjxx.behavior)
                {
                    // Behaviors "1" and "2" are paged with a fixed page size of "99", and xxmc is
                    // sent only when it is not null.
                    case "1":
                        modelParmt.Add("page", fjxx.page);
                        modelParmt.Add("size", "99");
                        if (fjxx.xxmc != null)
                        {
                            modelParmt.Add("xxmc", fjxx.xxmc);
                        }
                        break;
                    case "2":
                        modelParmt.Add("page", fjxx.page);
                        modelParmt.Add("size", "99");
                        if (fjxx.xxmc != null)
                        {
                            modelParmt.Add("xxmc", fjxx.xxmc);
                        }
                        if (fjxx.yyzt != null)
                        {
                            modelParmt.Add("yyzt", fjxx.yyzt);
                        }
                        // For behavior "2", an sjlx of "0" is left out just like a null one, so
                        // "0" produces the same request as no sjlx at all. yyzt is sent whenever
                        // it is not null.
                        if (fjxx.sjlx != null)
                        {
                            if (fjxx.sjlx != "0")
                            {
                                modelParmt.Add("sjlx", fjxx.sjlx);
                            }
                        }

                        break;
                    // Behavior "3" sends xxmc and sjlx even when they are null and records the
                    // logged-in user name as cjr. Behavior "4" does the same with xgr and also
                    // sends id. Behavior "5" sends only id.
                    case "3":
                        modelParmt.Add("xxmc", fjxx.xxmc);
                        modelParmt.Add("sjlx", fjxx.sjlx);
                        modelParmt.Add("cjr", ModelDataParameter.BaseDataSetup.UserData.UserName);
                        break;
                    case "4":
                        modelParmt.Add("xxmc", fjxx.xxmc);
                        modelParmt.Add("sjlx", fjxx.sjlx);
                        modelParmt.Add("xgr", ModelDataParameter.BaseDataSetup.UserData.UserName);
                        modelParmt.Add("id", fjxx.id);
                        break;
                    case "5":
                        modelParmt.Add("id", fjxx.id);
                        break;
                    default:
                        return new fjxxreturn { code = 999, msg = "behavior不符" };
                }

                ModelRequertData requestModel = new ModelRequertData()
                {
                    RequestUrl = model.WebUrl + "/qdjk/fullExteriorInvoke/fjxxBusiness",
                    ApiPath = "/qdjk/fullExteriorInvoke/fjxxBusiness",
                    AppKey = model.AppKey,
                    Token = model.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };

                // The reply is parsed straight from result.DataModel. A DataModel that does not
                // parse into these shapes throws, and the catch returns code 999 with the
                // exception text.
                var result = new ApiRequest().ApiSendRequest(requestModel);

                fjxxreturn returnModel = new fjxxreturn();

                // Behavior "3" replies carry data as a string, so they are read through
                // fjxxreturn1 and only code and msg are copied. data and total stay at their
                // defaults in the object returned.
                if (fjxx.behavior == "3")
                {
                    var returnModel1 = JsonConvert.DeserializeObject<fjxxreturn1>(result.DataModel);

                    returnModel.code = returnModel1.code;
                    returnModel.msg = returnModel1.msg;
                }
                else
                {
                    returnModel = JsonConvert.DeserializeObject<fjxxreturn>(result.DataModel);
                }

                return returnModel;
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeInvoiceRedConfirmBll", error.Message);
                return new fjxxreturn { code = 999, msg = error.Message };
            }
        }
        /// <summary>
        /// 蓝票开具
        /// </summary>
        /// <param name="model"></param>
        /// <param name="zzpzdm">转票票种代码</param>
        /// <param name="zzfpdm">转票发票代码</param>
        /// <param name="zzfphm">转票发票号码</param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> MadeBlueTicketBll(TableOrderPretreatmentMt model, string zzpzdm = "", string zzfpdm = "", string zzfphm = "")
        {
            try
            {
                #region 获取请求数据
                // SetBlueTicketBody assembles the typed invoice, which is then flattened into form
                // fields, sent, and turned into a TableOrderInvoice. If the body builder fails,
                // its message is returned without a request.
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ResultData<ModelBlueTicket> dataModel = SetBlueTicketBody(model, zzpzdm, zzfpdm, zzfphm);
                if (!dataModel.Success)
                {
                    return new ResultData<TableOrderInvoice>() { Success = false, Message = dataModel.Message };
                }
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/blueTicket",
                    ApiPath = "/qdjk/fullExteriorInvoke/blueTicket",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString()
                };
                modelRequert.BodyParmt = new Dictionary<string, string>();

                // Top-level properties are added by name through reflection, with both the name
                // and the value URL-encoded as UTF-8 and nulls turned into text by
                // FunBaseData.NullToString. The two list properties are skipped here and flattened
                // below.
                foreach (PropertyInfo item in dataModel.DataModel.GetType().GetProperties())
                {
                    if (item.Name != "fyxm" && item.Name != "fjys")
                    {
                        modelRequert.BodyParmt.Add(HttpUtility.UrlEncode(item.Name, Encoding.UTF8), HttpUtility.UrlEncode(FunBaseData.NullToString(item.GetValue(dataModel.DataModel, null)), Encoding.UTF8));
                    }
                }
                //商品
                int schj = 0;
                // Property metadata comes from the first detail row, so an empty fyxm list throws
                // ArgumentOutOfRangeException into the catch. Each row adds one key per property,
                // "&fyxm[0][spmc]" then "&fyxm[1][spmc]", indexed by schj. Values are not
                // URL-encoded again here, because spmc, ggxh and dw were already encoded in
                // SetBlueTicketBody.
                PropertyInfo[] dtProperties = dataModel.DataModel.fyxm[0].GetType().GetProperties();
                dataModel.DataModel.fyxm.ForEach(dtItem =>
                {
                    foreach (PropertyInfo dtProperty in dtProperties)
                    {
                        modelRequert.BodyParmt.Add("&fyxm[" + schj + "][" + dtProperty.Name + "]", FunBaseData.NullToString(dtProperty.GetValue(dtItem, null)));
                    }
                    schj++;//计数器
                });
                //附加要素
                if (dataModel.DataModel.fjys.Count > 0)
                {
                    // Additional elements are optional, so this block runs only for a non-empty
                    // list. It uses the same indexed-key scheme with its own counter, giving keys
                    // such as "&fjys[0][uuid]".
                    int fjys = 0;
                    PropertyInfo[] dtProperties1 = dataModel.DataModel.fjys[0].GetType().GetProperties();
                    dataModel.DataModel.fjys.ForEach(dtItem =>
                    {
                        foreach (PropertyInfo dtProperty1 in dtProperties1)
                        {
                            modelRequert.BodyParmt.Add("&fjys[" + fjys + "][" + dtProperty1.Name + "]", FunBaseData.NullToString(dtProperty1.GetValue(dtItem, null)));
                        }
                        fjys++;//计数器
                    });
                }
                #endregion

                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", model.Fpqqlsh + "开票失败" + result.Message);
                    return new ResultData<TableOrderInvoice>() { Success = false, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion

                #region 赋值
                // An empty zzfphm means an ordinary issue. The number and date are read from the
                // reply keys "Fphm" and "Kprq", and EWM, zzfphm and zzfpdm are stored empty. A
                // missing key throws KeyNotFoundException, which the catch reports as a failure.
                if (zzfphm == "")
                {
                    Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.DataModel.ToString());
                    TableOrderInvoice mt = new TableOrderInvoice() { Fpqqlsh = model.Fpqqlsh, Fplxdm = model.Fplxdm, Status = 1, Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                    mt.ApiOrder = model.Fpqqlsh;
                    mt.Fphm = returnMsg["Fphm"].ToString();
                    mt.KpTime = returnMsg["Kprq"].ToString();
                    mt.BusinessName = model.Ghdwmch;
                    mt.EWM = "";
                    mt.zzfphm = "";
                    mt.zzfpdm = "";
                    return new ResultData<TableOrderInvoice>() { Success = true, DataModel = mt, Message = "发票开具成功(" + mt.Fphm + ")" };
                }
                else
                {
                    // With a conversion number, the reply must also hold "ewm". If the platform
                    // message equals the repeated-serial text below, the conversion code and
                    // number are read from the reply rather than from the arguments. Otherwise the
                    // arguments are stored.
                    bool isshuaxin = false;
                    if (result.Message == "该流水号已经开具过发票请确认!")//幂等处理
                    {
                        isshuaxin = true;
                    }
                    Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.DataModel.ToString());
                    TableOrderInvoice mt = new TableOrderInvoice() { Fpqqlsh = model.Fpqqlsh, Fplxdm = model.Fplxdm, Status = 1, Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                    mt.ApiOrder = model.Fpqqlsh;
                    mt.Fphm = returnMsg["Fphm"].ToString();
                    mt.KpTime = returnMsg["Kprq"].ToString();
                    mt.BusinessName = model.Ghdwmch;
                    mt.EWM = returnMsg["ewm"].ToString();
                    mt.zzfphm = !isshuaxin ? zzfphm : returnMsg["zzfphm"].ToString();
                    mt.zzfpdm = !isshuaxin ? zzfpdm : returnMsg["zzfpdm"].ToString();
                    FunLog.Info("ApiInvoiceZy/MadeBlueTicketBll", model.Fpqqlsh + " " + mt.zzfphm);
                    return new ResultData<TableOrderInvoice>() { Success = true, DataModel = mt, Message = "发票开具成功(" + mt.Fphm + ")" };

                }


                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeBlueTicketBll", error.Message);
                return new ResultData<TableOrderInvoice>() { Success = false, Message = "方法:MadeBlueTicketBll 开具发票请求服务,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 蓝票开具参数拼接 重构
        /// </summary>
        /// <param name="model"></param>
        /// <param name="zzpzdm">转票票种代码</param>
        /// <param name="zzfpdm">转票发票代码</param>
        /// <param name="zzfphm">转票发票号码</param>
        /// <returns></returns>
        private ResultData<ModelBlueTicket> SetBlueTicketBody(TableOrderPretreatmentMt model, string zzpzdm = "", string zzfpdm = "", string zzfphm = "")
        {
            //开具蓝票
            try
            {
                #region 获取参数
                // Builds the typed body from the pretreatment order and the shared setup.
                // model.OrderDt is replaced in place, and so are the order totals when merging, so
                // the caller's object changes.
                string gfkh = null;
                // When SendPhone is "Y", the buyer phone is looked up by serial number through
                // PhoneHelper("Get", ...), and only a successful, non-blank result is kept,
                // trimmed. Otherwise gfkh stays null and goes through NullToString.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone == "Y")
                {
                    ResultData<string> UserPhone = new BllOrderPretreatment().PhoneHelper("Get", model.Fpqqlsh, "");
                    if (UserPhone.Success && UserPhone.DataModel.Trim() != "")
                    {
                        gfkh = (UserPhone.DataModel.Trim());
                    }
                }
                //销方数据
                ModelBlueTicket resultModel = new ModelBlueTicket()
                {
                    username = ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber,
                    fpqqlsh = model.Fpqqlsh,
                    fplxdm = GetInvoiceType(model.Fplxdm),
                    tdyslxDm = "",
                    kplx = "0",
                    xhdwsbh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                    xhdwmc = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name,
                    xhdwdzdh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Address + " " + ModelDataParameter.BaseDataSetup.EnterpriseSetup.TelPhone,
                    xhdwyhzh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Account,
                    ghdwdzdh = FunBaseData.NullToString(model.GhdzAndDh).Trim(),
                    ghdwyhzh = FunBaseData.NullToString(model.GhNumber).Trim(),
                    ghdwsbh = FunBaseData.NullToString(model.Ghdwsbh).Trim(),
                    ghdwmc = FunBaseData.NullToString(model.Ghdwmch).Trim(),
                    gfkhdh = FunBaseData.NullToString(gfkh).Trim(),
                    skr = model.skr,
                    fhr = model.fhr,
                    hjje = model.Amount.ToString(),
                    hjse = model.Tax.ToString(),
                    jshj = model.TaxAmount.ToString(),
                    kpr = ModelDataParameter.BaseDataSetup.InvoiceSetup.Clerk.Trim(),
                    bz = model.Remark,
                    fyxm = new List<ModelBlueTicketDetail>(),
                    fjys = new List<ApiZyInvoice.ModelBlueTicketFjys>()
                };

                #region 添加其他税率相关信息
                // Only entries with a non-null, non-empty id become additional elements, each
                // sending id as uuid and value as fjysz. model.fjxxlist must not be null, or
                // reading Count throws into the catch.
                if (model.fjxxlist.Count > 0)
                {
                    foreach (ZalleTorModel.ModelFjxx a in model.fjxxlist)
                    {
                        if (a.id != null && a.id != "")
                        {
                            resultModel.fjys.Add(new ApiZyInvoice.ModelBlueTicketFjys { uuid = a.id, fjysz = a.value });
                        }
                    }
                }
                #endregion

                // zzpzdm?.Trim() is compared with "", so a null zzpzdm also takes this branch,
                // while the default "" and whitespace skip it. The branch adds the conversion
                // ticket type, code and number.
                if (zzpzdm?.Trim() != "")
                {
                    resultModel.ghdwdzdh = FunBaseData.NullToString(model.GhdzAndDh).Trim();
                    resultModel.ghdwyhzh = FunBaseData.NullToString(model.GhNumber).Trim();
                    resultModel.zpFppzDm = zzpzdm;
                    resultModel.zzfpdm = zzfpdm;
                    resultModel.zzfphm = zzfphm;
                }
                // Each display flag is sent as "Y" only when its InvoiceSetup option is exactly
                // "Y"; otherwise this code does not set the field.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowXsfYhzh == "Y")
                {
                    resultModel.sfzsxsfyhzh = "Y";
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowGfYhzh == "Y")
                {
                    resultModel.sfzsgmfyhzh = "Y";
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowXsfdz == "Y")
                {
                    resultModel.sfzsxsfdzdh = "Y";
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsShowGfdz == "Y")
                {
                    resultModel.sfzsgmfdzdh = "Y";
                }

                #endregion

                #region 明细类型 排序 合并
                // With MergeDetails on, BllOrderPretreatment.MergeDetails receives the first
                // detail's goods code and rate plus the order totals, so that detail must exist
                // and have a non-null Spflbm. On success its rows replace model.OrderDt. The
                // totals on the order and the body are overwritten only when at least one of the
                // three differs. A failed merge is not an error; the original rows are used.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)//合并
                {
                    ResultData<TableOrderPretreatmentMt> mergenModel = new BllOrderPretreatment().MergeDetails(model.OrderDt[0].Spflbm.Trim(), model.OrderDt[0].Rate, model.Amount, model.Tax, model.TaxAmount);
                    if (mergenModel.Success)
                    {
                        model.OrderDt = mergenModel.DataModel.OrderDt;
                        if (mergenModel.DataModel.Amount != model.Amount || mergenModel.DataModel.Tax != model.Tax || mergenModel.DataModel.TaxAmount != model.TaxAmount)
                        {
                            model.Amount = mergenModel.DataModel.Amount;
                            model.Tax = mergenModel.DataModel.Tax;
                            model.TaxAmount = mergenModel.DataModel.TaxAmount;
                            resultModel.hjje = model.Amount.ToString();
                            resultModel.hjse = model.Tax.ToString();
                            resultModel.jshj = model.TaxAmount.ToString();
                        }
                    }
                    // Rows are ordered by HH when KpType is non-zero and by SortId when it is
                    // zero. OrderBy is stable, so rows with equal keys keep their current order.
                    if (model.KpType != 0)
                    {
                        model.OrderDt = model.OrderDt.OrderBy(x => x.HH).ToList();
                    }
                    else
                    {
                        model.OrderDt = model.OrderDt.OrderBy(x => x.SortId).ToList();
                    }
                    model.OrderDt.ForEach(a =>//明细添加
                    {
                        // In the merged branch, quantity and unit price start as null, and amount,
                        // rate and tax are turned into text with decimal.ToString. Goods name,
                        // spec and unit are trimmed and URL-encoded, with null names staying null.
                        ModelBlueTicketDetail addModel = new ModelBlueTicketDetail()
                        {
                            fphxz = a.Fphxz.ToString(),
                            spmc = HttpUtility.UrlEncode(a.GoodsName?.Trim()),
                            spsm = "",
                            ggxh = HttpUtility.UrlEncode(a.GoodsSpec?.Trim()),
                            dw = HttpUtility.UrlEncode(a.Unit?.Trim()),
                            spsl = null,
                            dj = null,
                            je = a.Amount.ToString(),
                            sl = a.Rate.ToString(),
                            se = a.Tax.ToString(),
                            hsbz = "0",
                            spbm = a.Spflbm?.Trim(),
                            zxbm = a.GoodsId
                        };
                        // Rows whose fphxz is "1" get empty strings for price and quantity instead
                        // of null.
                        if (addModel.fphxz == "1")
                        {
                            addModel.dj = "";
                            addModel.spsl = "";
                        }
                        // The rate is compared as text. A Rate of 0.03 gives "0.03" and is tagged,
                        // but one stored as 0.030 gives "0.030" and is not, and a culture using a
                        // comma separator gives "0,03". Any tag set here leads to yhzcbs "1"
                        // below.
                        if (addModel.sl == "0.03" || addModel.sl == "0.05")
                        {
                            addModel.zzstsgl = "简易征收";
                        }
                        // Here only a zero rate with ZeroRateFlag "1" is tagged, with the exempt
                        // label and lslbs "1". A zero rate without the flag gets no lslbs in this
                        // branch, unlike the unmerged branch.
                        if (a.Rate == 0 && FunBaseData.NullToString(a.ZeroRateFlag) == "1")
                        {
                            addModel.zzstsgl = "免税";
                            addModel.lslbs = "1";
                        }
                        if (!string.IsNullOrWhiteSpace(addModel.zzstsgl))
                        {
                            addModel.yhzcbs = "1";
                        }
                        resultModel.fyxm.Add(addModel);
                    });
                }
                else
                {
                    if (model.KpType != 0)
                    {
                        model.OrderDt = model.OrderDt.OrderBy(x => x.HH).ToList();
                    }
                    else
                    {
                        model.OrderDt = model.OrderDt.OrderBy(x => x.SortId).ToList();
                    }
                    model.OrderDt.ForEach(a =>//明细添加
                    {
                        // Unmerged rows carry the real quantity and price. Quantity goes through
                        // FormatDecimalToString, so 2.000 becomes "2", and price uses
                        // decimal.ToString, which keeps its scale.
                        ModelBlueTicketDetail addModel = new ModelBlueTicketDetail()
                        {
                            fphxz = a.Fphxz.ToString(),
                            spmc = HttpUtility.UrlEncode(a.GoodsName?.Trim()),
                            spsm = "",
                            ggxh = HttpUtility.UrlEncode(a.GoodsSpec?.Trim()),
                            dw = HttpUtility.UrlEncode(a.Unit?.Trim()),
                            spsl = FormatDecimalToString(a.Num),
                            dj = a.Price.ToString(),
                            je = a.Amount.ToString(),
                            sl = a.Rate.ToString(),
                            se = a.Tax.ToString(),
                            hsbz = "0",
                            spbm = a.Spflbm?.Trim(),
                            zxbm = a.GoodsId
                        };
                        // For fphxz "1" rows, price, quantity, spec and unit are blanked unless
                        // ZRShowNum is "Y".
                        if (addModel.fphxz == "1" && ModelDataParameter.BaseDataSetup.InvoiceSetup.ZRShowNum != "Y")
                        {
                            addModel.dj = "";
                            addModel.spsl = "";
                            addModel.ggxh = "";
                            addModel.dw = "";
                        }

                        if (addModel.sl == "0.03" || addModel.sl == "0.05")
                        {
                            addModel.zzstsgl = "简易征收";
                        }
                        // A zero rate always gets lslbs here: "1" with the exempt label when
                        // ZeroRateFlag is "1", otherwise "3" with no label. In the "3" case yhzcbs
                        // stays unset.
                        if (a.Rate == 0)
                        {
                            if (FunBaseData.NullToString(a.ZeroRateFlag) == "1")
                            {
                                addModel.zzstsgl = "免税";
                                addModel.lslbs = "1";
                            }
                            else
                            {
                                addModel.lslbs = "3";
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(addModel.zzstsgl))
                        {
                            addModel.yhzcbs = "1";
                        }
                        resultModel.fyxm.Add(addModel);
                    });
                }
                #endregion
                return new ResultData<ModelBlueTicket>() { Success = true, DataModel = resultModel };
            }
            catch (Exception error)
            {
                // FunLog.TData is set before each of the two Error calls, first to the exception
                // and then to model.OrderDt. The stack trace and the message are logged as
                // separate entries.
                FunLog.TData = error;
                FunLog.Error("ApiInvoiceNst/SetNstApiMadeBody", error.StackTrace);
                FunLog.TData = model.OrderDt;
                FunLog.Error("ApiInvoiceNst/SetNstApiMadeBody", error.Message);
                return new ResultData<ModelBlueTicket>() { Success = false, Message = "方法:SetBlueTicketBody 开具发票读取发票数据,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// Decimal转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatDecimalToString(decimal value)
        {
            // Whole values drop their decimals: 3.00m equals Math.Floor(3.00m) and returns "3",
            // where decimal.ToString would give "3.00". Fractional values keep their own text, so
            // 2.50m gives "2.50" and -1.5m gives "-1.5". The int cast throws OverflowException for
            // whole values outside the int range.
            if (value == Math.Floor(value))
            {
                return ((int)value).ToString();
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// 红冲确认单申请
        /// </summary>
        /// <param name="fpqqlsh">流水号</param>
        /// <param name="fphm">冲红的蓝票发票号码</param>
        /// <param name="zpFppzDm">票种</param>
        /// <returns></returns>
        public ResultData<string> MadeRedConfirmBll(string fpqqlsh, string fphm, string zpFppzDm = "")
        {
            try
            {
                #region 请求

                // Reason code "01", sqyy "2" and hzxxbcheck "1" are fixed. The ticket type is
                // added only for "007" or "004", mapped by GetInvoiceType to "86" or "85".
                // zpFppzDm must not be null, because Trim is called on it.
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("xhdwsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("yfphm", fphm);
                modelParmt.Add("chyydm", "01");
                modelParmt.Add("sqyy", "2");
                modelParmt.Add("hzxxbcheck", "1");
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                if (zpFppzDm.Trim() == "007" || zpFppzDm.Trim() == "004")
                {
                    modelParmt.Add("zpFppzDm", GetInvoiceType(zpFppzDm.Trim()));
                }
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzxxbsq",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzxxbsq",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/MadeRedConfirmBll", fpqqlsh + "红字确认单申请失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                // The reply is cached under "InvoiceRedConfirm" plus the serial number, with 600
                // passed to SetCacheTime, and MadeRedTicketBll looks it up from there. xxbbh is
                // also written to the pretreatment record, but the outcome of that update does not
                // change the result returned.
                ModelResultRedConfirm returnMsg = JsonConvert.DeserializeObject<ModelResultRedConfirm>(result.DataModel.ToString());
                FunCache.SetCacheTime("InvoiceRedConfirm" + fpqqlsh, returnMsg, 600);
                var resultEdit = new BllOrderPretreatment().EditPretreatmentRedConfirmOrderBll(fpqqlsh, returnMsg.xxbbh);//修改红冲信息表
                return new ResultData<string>() { Success = true, DataModel = returnMsg.xxbbh };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeInvoiceRedConfirmBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:MadeRedConfirmBll 红字确认单申请,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 红冲确认单申请
        /// </summary>
        /// <param name="model">订单模型</param>
        /// <param name="IsBF">是否部分冲红</param>
        /// <param name="chlx">冲红类型</param>
        /// <param name="fpdm">发票代码</param>
        /// <returns></returns>
        public ResultData<string> MadeRedConfirmBll(TableOrderPretreatmentMt model, bool IsBF, string chlx = "01", string fpdm = "")
        {
            try
            {
                // Partial reversal cannot use reason "01"; this guard runs before any request is
                // built.
                if (IsBF && chlx == "01")
                {
                    return new ResultData<string>() { Success = false, Message = "冲红类型拦截: 部分冲红时冲红类型不能为开票有误,字段:chlx 值:" + chlx };
                }
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("xhdwsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("yfphm", model.Fphm);
                modelParmt.Add("sqyy", "2");
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("chyydm", chlx);
                modelParmt.Add("hzxxbcheck", "1");
                // An original invoice code makes the request send yfpdm and the order's own
                // fplxdm, and sdfpbz is then omitted.
                if (fpdm == "")
                {
                    modelParmt.Add("sdfpbz", "");//多份发票标识sdfpbz默认传空串
                }
                else
                {
                    modelParmt.Add("yfpdm", fpdm);
                    modelParmt.Add("fplxdm", model.Fplxdm);
                }
                // Partial reversal sends bfch "1", the order amount and tax, and one indexed group
                // per detail row. A full reversal sends none of these.
                if (IsBF)//部分冲红
                {
                    modelParmt.Add("bfch", "1");
                    modelParmt.Add("hjje", model.Amount.ToString());
                    modelParmt.Add("hjse", model.Tax.ToString());
                    int Schj = 0;
                    List<TableOrderPretreatmentDt> orderdt = null;
                    // With MergeDetails on, the rows come from MergeRateDetails, and a failed
                    // merge stops the application with that merge's message. Otherwise the order's
                    // own rows are used as they stand.
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
                    {
                        var modMt = new BllOrderPretreatment().MergeRateDetails(model.OrderDt); //合并以双方确定信息表为准
                        if (modMt.Success)//是否允许合并
                        {
                            orderdt = modMt.DataModel.OrderDt;
                        }
                        else
                        {
                            return new ResultData<string>() { Success = false, Message = modMt.Message };
                        }
                    }
                    else
                    {
                        orderdt = model.OrderDt;
                    }
                    foreach (TableOrderPretreatmentDt item in orderdt)
                    {
                        // KpType 4 sends xh, je and se for each row, plus quantity and price only
                        // when ZRShowNum is "Y". Every other KpType sends xh, quantity, je and se
                        // but no price. Quantity is always negative: Num 2 and Num -2 both give
                        // "-2". Keys come out as "&fyxm[0][xh]", "&fyxm[0][spsl]" and so on.
                        if (model.KpType == 4)//负数
                        {
                            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.ZRShowNum == "Y")
                            {
                                modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "spsl]", (-Math.Abs(item.Num)).ToString());
                                modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "dj]", FunBaseData.NullToString(item.Price));
                            }
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "xh]", FunBaseData.NullToString(item.HH));
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "je]", FunBaseData.NullToString(item.Amount));
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "se]", FunBaseData.NullToString(item.Tax));
                        }
                        else
                        {
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "xh]", FunBaseData.NullToString(item.HH));
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "spsl]", (-Math.Abs(item.Num)).ToString());
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "je]", FunBaseData.NullToString(item.Amount));
                            modelParmt.Add(string.Format("&fyxm[{0}][", Schj) + "se]", FunBaseData.NullToString(item.Tax));
                        }
                        Schj++;
                    }


                }//全部冲红
                #endregion
                #region 请求发票
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzxxbsq",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzxxbsq",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/MadeRedConfirmBll", model.Fpqqlsh + "红字确认单申请失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 保存
                ModelResultRedConfirm returnMsg = JsonConvert.DeserializeObject<ModelResultRedConfirm>(result.DataModel.ToString());

                // When ckhztb is "Y", a red information table sync runs. With two string
                // arguments, C# binds this call to hzxxbtbBll(rq, xxbbh) rather than the
                // three-parameter overload, so sqsj is parsed as one date used for both bounds.
                // The sync's result is not checked.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.ckhztb == "Y")
                {
                    hzxxbtbBll(returnMsg.sqsj, returnMsg.xxbbh);
                }

                // Cached and stored as in the other overload, but here the returned Message is the
                // table status xxbzt and DataModel is xxbbh.
                FunCache.SetCacheTime("InvoiceRedConfirm" + model.Fpqqlsh, returnMsg, 600);
                var resultEdit = new BllOrderPretreatment().EditPretreatmentRedConfirmOrderBll(model.Fpqqlsh, returnMsg.xxbbh);
                #endregion
                return new ResultData<string>() { Success = true, Message = returnMsg.xxbzt, DataModel = returnMsg.xxbbh };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeInvoiceRedConfirmBll", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:MadeRedConfirmBll 红字确认单申请,错误信息:" + error.Message };
            }
        }


        /// <summary>
        /// 纸票作废
        /// </summary>
        /// <param name="fphm">作废的发票号码</param>
        /// <returns></returns>
        public ResultData<string> zyzpzf(string fphm)
        {
            try
            {
                #region 请求

                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                // Voids a paper invoice by number with zflx fixed at "1", and success carries no
                // data.
                modelParmt.Add("zflx", "1");
                modelParmt.Add("fphm", fphm);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/voidBlankInvoice",
                    ApiPath = "/qdjk/fullExteriorInvoke/voidBlankInvoice",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/hzxxbtbBll", "税局纸票作废" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                return new ResultData<string>() { Success = true };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MhzxxbtbBll", "红字信息表同步失败" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:hzxxbtbBll  红字信息表同步,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 红字信息表同步
        /// </summary>
        /// <param name="rq">日期</param>
        /// <param name="xxbbh">信息表编号</param>
        /// <returns></returns>
        public ResultData<string> hzxxbtbBll(string rq = "", string xxbbh = "")
        {
            try
            {
                #region 请求

                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                // Without rq, the range runs from three days back through today, both as yyyyMMdd.
                // With rq, DateTime.Parse reads it under the current culture and that single day
                // is used for both bounds. An unparsable rq throws FormatException into the catch.
                if (string.IsNullOrEmpty(rq))
                {
                    modelParmt.Add("kprqq", DateTime.Now.AddDays(-3).ToString("yyyyMMdd"));
                    modelParmt.Add("kprqz", DateTime.Now.ToString("yyyyMMdd"));
                }
                else
                {
                    var t = DateTime.Parse(rq);
                    string rqf = t.ToString("yyyyMMdd");
                    modelParmt.Add("kprqq", rqf);
                    modelParmt.Add("kprqz", rqf);
                }
                // xxbbh is sent only when it is non-empty; otherwise the field is omitted.
                if (!string.IsNullOrEmpty(xxbbh))
                {
                    modelParmt.Add("xxbbh", xxbbh);
                }
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);

                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzxxbtb",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzxxbtb",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/hzxxbtbBll", "红字信息表同步失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                return new ResultData<string>() { Success = true };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MhzxxbtbBll", "红字信息表同步失败" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:hzxxbtbBll  红字信息表同步,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 红字信息表同步
        /// </summary>
        /// <param name="ksrq">开始日期</param>
        /// <param name="jsrq">结束日期</param>
        /// <param name="xxbbh">信息表编号</param>
        /// <returns></returns>
        public ResultData<string> hzxxbtbBll(string ksrq, string jsrq, string xxbbh = "")
        {
            try
            {
                #region 请求

                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                // This overload sends both dates exactly as given, with no parsing or
                // reformatting, unlike the rq overload.
                modelParmt.Add("kprqq", ksrq);
                modelParmt.Add("kprqz", jsrq);
                if (!string.IsNullOrEmpty(xxbbh))
                {
                    modelParmt.Add("xxbbh", xxbbh);
                }
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzxxbtb",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzxxbtb",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/hzxxbtbBll", "红字信息表同步失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                return new ResultData<string>() { Success = true };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MhzxxbtbBll", "红字信息表同步失败" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:hzxxbtbBll  红字信息表同步,错误信息:" + error.Message };
            }
        }
        /// <summary>
        /// 发票开具
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fpdm">红冲发票代码</param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> MadeRedTicketBll(TableOrderPretreatmentMt model, string fpdm = "")
        {
            try
            {
                #region 赋值
                // A confirmation cached by MadeRedConfirmBll for this serial number, if its xxbbh
                // is non-blank, overrides model.RedConfirmOrder. This must run before
                // SetModelRequestRedConfirm, which copies RedConfirmOrder into tzdbh. The direct
                // cast throws InvalidCastException if a non-null value of another type sits under
                // that key.
                ModelResultRedConfirm hzqrRequest = (ModelResultRedConfirm)FunCache.GetCache("InvoiceRedConfirm" + model.Fpqqlsh);
                if (hzqrRequest != null && !string.IsNullOrWhiteSpace(hzqrRequest.xxbbh))
                {
                    model.RedConfirmOrder = hzqrRequest.xxbbh;
                }
                ModelRequestRedConfirm dataModel = SetModelRequestRedConfirm(model, fpdm);
                #endregion
                #region 获取红冲数据
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzfpkj",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzfpkj",
                    AppKey = request.AppKey,
                    Token = request.Token
                };
                modelRequert.Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString();
                modelRequert.BodyParmt = new Dictionary<string, string>();

                // Every property of the request model is sent by name without URL encoding, with
                // nulls turned into text by NullToString. Unlike the blue-invoice body, there are
                // no nested lists to flatten.
                foreach (PropertyInfo item in dataModel.GetType().GetProperties())
                {
                    modelRequert.BodyParmt.Add(item.Name, FunBaseData.NullToString(item.GetValue(dataModel, null)));
                }
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/MadeRedTicket", model.Fpqqlsh + "红字发票开具失败" + result.Message);
                    return new ResultData<TableOrderInvoice>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 赋值
                string jsonResult = result.DataModel.ToString();

                Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonResult);

                string kprq = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The raw JSON text is searched for "kprq" first and then "Kprq", since Contains
                // is case-sensitive, and the key found is read. If neither appears, the issue date
                // falls back to the local time now. The invoice number below is read the same way
                // and falls back to an empty string.
                if (jsonResult.Contains("kprq"))
                {
                    kprq = returnMsg["kprq"].ToString();
                }
                else if (jsonResult.Contains("Kprq"))
                {
                    kprq = returnMsg["Kprq"].ToString();
                }

                string strFphm = "";
                if (jsonResult.Contains("fphm"))
                {
                    strFphm = returnMsg["fphm"].ToString();
                }
                else if (jsonResult.Contains("Fphm"))
                {
                    strFphm = returnMsg["Fphm"].ToString();
                }

                // The result records the order's own serial number and type, status 1 and the
                // buyer name. No file paths or EWM are set here.
                TableOrderInvoice Invoice = new TableOrderInvoice()
                {
                    Fpqqlsh = model.Fpqqlsh,
                    Fplxdm = model.Fplxdm,
                    Status = 1,
                    Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ApiOrder = model.Fpqqlsh,
                    Fphm = strFphm,
                    KpTime = kprq,
                    BusinessName = model.Ghdwmch
                };
                return new ResultData<TableOrderInvoice>() { Success = true, DataModel = Invoice, Message = "发票开具成功(" + Invoice.Fphm + ")" };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/MadeRedTicket", error.Message);
                return new ResultData<TableOrderInvoice>() { Success = false, Message = "方法:MadeRedTicketBll   全电票开负数发票,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 查询原发票信息
        /// </summary>
        /// <param name="model">转换前的模型</param>
        /// <param name="fpdm">发票代码</param>
        /// <returns></returns>
        public ResultData<QueryMxModel> QueryBlueTicketBll(TableOrderPretreatmentMt model, string fpdm = "")
        {
            try
            {
                #region 请求
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", model.Fphm);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                // The original invoice code and type are sent only with fpdm. Types "005" and
                // "007" are both sent as "007", "004" stays "004", and anything else passes
                // through unchanged.
                if (fpdm != "")
                {
                    modelParmt.Add("fpdm", fpdm);
                    if (model.Fplxdm == "004")
                    {
                        modelParmt.Add("fplxdm", "004");
                    }
                    else if (model.Fplxdm == "005" || model.Fplxdm == "007")
                    {
                        modelParmt.Add("fplxdm", "007");
                    }
                    else
                    {
                        modelParmt.Add("fplxdm", model.Fplxdm);
                    }
                }

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/retInviceMsg",
                    ApiPath = "/qdjk/fullExteriorInvoke/retInviceMsg",
                    AppKey = request.AppKey,
                    Token = request.Token
                };
                modelRequert.Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString();
                modelRequert.BodyParmt = modelParmt;
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/QueryBlueTicketBll", result.Message);
                    return new ResultData<QueryMxModel>() { Success = false, Message = "智云接口:QueryBlueTicketBll   发票冲红查询蓝票,错误信息:" + result.Message };
                }
                #endregion 
                #region 返回
                // When the order names a buyer tax number or buyer name, it must equal the
                // original invoice's value exactly, case and spacing included. A blank value on
                // the order skips that check.
                ModelQueryBlueTicketMt blueTicket = JsonConvert.DeserializeObject<ModelQueryBlueTicketMt>(result.DataModel);
                if (!string.IsNullOrWhiteSpace(model.Ghdwsbh))
                {
                    if (model.Ghdwsbh != blueTicket.ghdwsbh)
                    {
                        return new ResultData<QueryMxModel>() { Success = false, Message = "购货单位识别号与原发票不符" };
                    }
                }

                if (!string.IsNullOrWhiteSpace(model.Ghdwmch))
                {
                    if (model.Ghdwmch != blueTicket.ghdwmc)
                    {
                        return new ResultData<QueryMxModel>() { Success = false, Message = "购货单位名称与原发票不符" };
                    }
                }
                // On success, Message carries hjse plus hjje from the original invoice as text,
                // parsed with decimal.Parse under the current culture; "13.00" and "100.00" give
                // "113.00". The same JSON is parsed a second time into QueryMxModel for DataModel.
                // A null or unparsable amount throws into the catch.
                return new ResultData<QueryMxModel>() { Success = true, Message = (decimal.Parse(blueTicket.hjse) + decimal.Parse(blueTicket.hjje)).ToString(), DataModel = JsonConvert.DeserializeObject<QueryMxModel>(result.DataModel) };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/QueryBlueTicketBll", error.Message);
                return new ResultData<QueryMxModel>() { Success = false, Message = "方法:QueryBlueTicketBll   发票冲红查询蓝票,错误信息:" + error.Message };
            }
        }




        private ModelRequestRedConfirm SetModelRequestRedConfirm(TableOrderPretreatmentMt model, string fpdm = "")
        {
            // Seller fields come from the setup, with address and phone joined directly and no
            // separator. The buyer tax number and name are trimmed, tzdbh takes RedConfirmOrder,
            // and yfphm and yfpdm take the original number and code.
            ModelRequestRedConfirm returnModel = new ModelRequestRedConfirm()
            {
                fpqqlsh = model.Fpqqlsh?.Trim(),
                username = ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber,
                xhdwsbh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum.Trim(),
                xhdwdzdh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Address + ModelDataParameter.BaseDataSetup.EnterpriseSetup.TelPhone,
                xhdwyhzh = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Account,
                ghdwsbh = FunBaseData.NullToString(model.Ghdwsbh).Trim(),
                ghdwmc = model.Ghdwmch?.Trim(),
                kpr = ModelDataParameter.BaseDataSetup.InvoiceSetup.Clerk,
                tzdbh = model.RedConfirmOrder,
                yfphm = model.Fphm,
                bz = FunBaseData.NullToString(model.Remark),
                yfpdm = fpdm
            };
            // zpFppzDm is set only for types "004", "007" and "005", to "1160", "04" and "05";
            // other types leave it unset. model.Fplxdm must not be null, because each test trims
            // it.
            if (model.Fplxdm.Trim() == "004")
            {
                returnModel.zpFppzDm = "1160";
            }
            if (model.Fplxdm.Trim() == "007")
            {
                returnModel.zpFppzDm = "04";
            }
            if (model.Fplxdm.Trim() == "005")
            {
                returnModel.zpFppzDm = "05";
            }
            return returnModel;
        }

        /// <summary>
        /// 查询发票PDF地址
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> GetInvoiceFilePath(TableOrderInvoice model)
        {
            try
            {

                #region 请求
                // downflag is fixed at "4", and KpTime is reformatted to yyyyMMddHHmmss, so it
                // must parse with DateTime.Parse or the catch returns a failure. addSeal is sent
                // as an empty string.
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("downflag", "4");
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", model.Fphm);
                modelParmt.Add("kprq", DateTime.Parse(model.KpTime).ToString("yyyyMMddHHmmss"));
                modelParmt.Add("addSeal","");
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    ApiPath = "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", model.Fpqqlsh + "发票文件查询失败" + result.Message);
                    // Both failure paths return the caller's model as DataModel.
                    return new ResultData<TableOrderInvoice>() { Success = false, DataModel = model, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回 修改发票地址和
                // The PDF, OFD and XML URLs are written onto the same instance the caller passed.
                // FileName becomes "Zy_", the issue day as yyyyMMdd, an underscore, the invoice
                // number and ".pdf". If "ofdUrl" or "xmlUrl" is missing, the throw comes after
                // FilePath and FileName have already been changed.
                Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.DataModel.ToString());
                model.FilePath = returnMsg["pdfUrl"].ToString();
                model.FileName = "Zy_" + DateTime.Parse(model.KpTime).ToString("yyyyMMdd") + "_" + model.Fphm + ".pdf";
                model.OfdFilePath = returnMsg["ofdUrl"].ToString();
                model.XmlFilePath = returnMsg["xmlUrl"].ToString();
                #endregion
                return new ResultData<TableOrderInvoice>() { Success = true, DataModel = model };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", error.Message);
                return new ResultData<TableOrderInvoice>() { Success = false, DataModel = model, Message = "方法:GetInvoiceFilePath   读取发票地址,错误信息:" + error.Message };
            }
        }
        /// <summary>
        /// base64字符串
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> GetFileBase64(string Fphm, string KpTime, string downflag)
        {
            try
            {

                #region 请求
                // Uses the same endpoint as GetInvoiceFilePath, but downflag comes from the caller
                // and the reply's "code" decides success.
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("downflag", downflag);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", Fphm);
                modelParmt.Add("kprq", DateTime.Parse(KpTime).ToString("yyyyMMddHHmmss"));
                modelParmt.Add("addSeal", "");

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    ApiPath = "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", Fphm + "发票文件查询失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回 修改发票地址和
                Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.DataModel.ToString());
                string a = "";
                // Success requires the reply's "code" to equal the exact text compared here. Every
                // switch branch reads the same "data" entry, so downflag only shapes the request.
                // Otherwise Success is false, with the reply's "msg" and an empty DataModel.
                if (returnMsg["code"].ToString() == "成功")
                {
                    switch (downflag)
                    {
                        case "1":
                            a = returnMsg["data"].ToString();
                            break;
                        case "2":
                            a = returnMsg["data"].ToString();
                            break;
                        case "3":
                            a = returnMsg["data"].ToString();
                            break;
                        default:
                            a = returnMsg["data"].ToString();
                            break;
                    }
                    return new ResultData<string>() { Success = true, DataModel = a };
                }
                return new ResultData<string>() { Success = false, DataModel = a, Message = returnMsg["msg"].ToString() };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:GetInvoiceFilePath   读取发票地址,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 查询进项发票PDF地址
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> GetInvoiceJXFilePath(TableOrderInvoice model)
        {
            try
            {

                #region 请求
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                // Received-invoice files come from getJxFile with downflag "4" and no issue date.
                // FileName is therefore "Zy_" plus the number and ".pdf", with no date part.
                modelParmt.Add("downflag", "4");
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", model.Fphm);


                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/getJxFile",
                    ApiPath = "/qdjk/fullExteriorInvoke/getJxFile",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", model.Fphm + "发票文件查询失败" + result.Message);
                    return new ResultData<TableOrderInvoice>() { Success = false, DataModel = model, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回 修改发票地址和 
                Dictionary<string, object> returnMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.DataModel.ToString());
                model.FilePath = returnMsg["pdfUrl"].ToString();
                model.FileName = "Zy_" + model.Fphm + ".pdf";
                model.OfdFilePath = returnMsg["ofdUrl"].ToString();
                model.XmlFilePath = returnMsg["xmlUrl"].ToString();
                #endregion
                return new ResultData<TableOrderInvoice>() { Success = true, DataModel = model };
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", error.Message);
                return new ResultData<TableOrderInvoice>() { Success = false, DataModel = model, Message = "方法:GetInvoiceJXFilePath    读取进项发票地址,错误信息:" + error.Message };

            }
        }
        /// <summary>
        /// 查询进项发票PDF地址
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> GetInvoiceJXFilePath(string fphm, string downflag)
        {
            try
            {
                #region 请求
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                // Same getJxFile endpoint with a caller-chosen downflag. The raw DataModel string
                // is returned without parsing.
                modelParmt.Add("downflag", downflag);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", fphm);


                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/getJxFile",
                    ApiPath = "/qdjk/fullExteriorInvoke/getJxFile",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", fphm + "发票文件查询失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                return new ResultData<string>() { Success = true, DataModel = result.DataModel.ToString() };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:GetInvoiceJXFilePath    读取进项发票地址,错误信息:" + error.Message };

            }
        }
        /// <summary>
        /// 查询发票PDF地址
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> GetInvoiceFileStr(string fphm, string kpData, string downflag)
        {
            try
            {
                #region 请求
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("downflag", downflag);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", fphm);
                // kprq is sent only when kpData is not null. An empty or unparsable string still
                // reaches DateTime.Parse and fails into the catch.
                if (kpData != null)
                {
                    modelParmt.Add("kprq", DateTime.Parse(kpData).ToString("yyyyMMddHHmmss"));
                }
                modelParmt.Add("addSeal", "");
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    ApiPath = "/qdjk/fullExteriorInvoke/getInvoicePdfOfd",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求发票
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", fphm + "发票文件查询失败" + result.Message);
                    return new ResultData<string>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                return new ResultData<string>() { Success = true, DataModel = result.DataModel.ToString() };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/GetInvoiceFilePath", error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:GetInvoiceFileStr    读取发票地址,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 转换发票类型
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        private string GetInvoiceType(string fplxdm)
        {
            // Codes without a case are returned unchanged. "026" gives "82", "004" gives "85", and
            // both "007" and "005" give "86". An already mapped "81" stays "81".
            string ReturnData = fplxdm;
            switch (fplxdm)
            {
                case "002"://电子发票
                    ReturnData = "81";
                    break;
                case "026":
                    ReturnData = "82";
                    break;
                case "004":
                    ReturnData = "85";
                    break;
                case "007":
                    ReturnData = "86";
                    break;
                case "005":
                    ReturnData = "86";
                    break;
            }
            return ReturnData;
        }

        /// <summary>
        /// 查询发票修复信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<ModeZyApiInvoiceDataBody> RepairInvoiceQueryBll(Dictionary<string, string> modelParmt)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // The caller supplies the whole parameter set, which is sent unchanged as form
                // fields. The reply is parsed into ModeZyApiInvoiceDataBody, and the platform
                // MsgCode is kept on failure.
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/invoiceQuery",
                    ApiPath = "/qdjk/fullExteriorInvoke/invoiceQuery",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceQueryBll", "发票文件查询失败" + result.Message);
                    return new ResultData<ModeZyApiInvoiceDataBody>() { Success = false, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                ModeZyApiInvoiceDataBody returnModel = JsonConvert.DeserializeObject<ModeZyApiInvoiceDataBody>(result.DataModel.ToString());
                return new ResultData<ModeZyApiInvoiceDataBody>() { Success = true, DataModel = returnModel };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceQueryBll", error.Message);
                return new ResultData<ModeZyApiInvoiceDataBody>() { Success = false, Message = "方法:RepairInvoiceQueryBll    发票查询,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 发票修复
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> RepairInvoiceBll(string repairType, string startDate = "", string endDate = "", List<ModelZyApiInvoiceData> ids = null, string fplxdm = "82", string gjbq = "0")
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // The repair body is a Dictionary<string, object> serialised to JSON and sent as
                // Content through ApiSendRequestToJson. group therefore goes as an array of
                // objects and bs as a number, not as form text.
                Dictionary<string, object> modelParmt = new Dictionary<string, object>();
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fplxdm", fplxdm);
                modelParmt.Add("qqsj", startDate);
                modelParmt.Add("zzsj", endDate);
                // gjbq is sent only when it is "1"; the default "0" leaves the field out.
                if (gjbq == "1")
                {
                    modelParmt.Add("gjbq", gjbq);
                }
                // When a callback base is configured, "/api/values/CallBack" is appended to it to
                // form callBackUrl.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.CallBack != "")
                {
                    modelParmt.Add("callBackUrl", ModelDataParameter.BaseDataSetup.InvoiceSetup.CallBack + "/api/values/CallBack");
                }
                // Repair by invoice needs repairType "1" and a non-empty list, and each entry
                // sends fphm, fpdm and fplxdm. Inside this branch listIds has one entry per id, so
                // bs is 0 whenever group is sent and 1 in every other case.
                if (repairType == "1" && ids != null && ids.Count > 0)
                {
                    List<Dictionary<string, string>> listIds = new List<Dictionary<string, string>>();
                    ids.ForEach(a =>
                    {
                        Dictionary<string, string> addModel = new Dictionary<string, string>();
                        addModel.Add("fphm", a.fphm);
                        addModel.Add("fpdm", a.fpdm);
                        addModel.Add("fplxdm", a.fplxdm);
                        listIds.Add(addModel);
                    });
                    modelParmt.Add("group", listIds);
                    if (listIds.Count > 0)
                    {
                        modelParmt.Add("bs", 0);
                    }
                    else
                    {
                        modelParmt.Add("bs", 1);
                    }

                }
                else
                {
                    modelParmt.Add("bs", 1);
                }
                string dataBody = JsonConvert.SerializeObject(modelParmt);
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/invoiceRepair",
                    ApiPath = "/qdjk/fullExteriorInvoke/invoiceRepair",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    Content = dataBody
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequestToJson(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票修复" + result.Message);
                    return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                // On success the platform's own message is returned, without the prefix used on
                // failure.
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:RepairInvoiceBll    普票修复,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// *修复 全局发票修复（第二版）
        /// </summary>
        /// <param name="repairType">修复类型0:按时间修复1:按发票修复</param>
        /// <param name="startDate">开始时间yyyymmdd格式</param>
        /// <param name="endDate">结束时间yyyymmdd格式</param>
        /// <param name="repairInvoices">需要修复的发票</param>
        /// <param name="gjbq">是否国基标签 标签的值为“1”或“0”；1表示国基标签，0表示非国基标签； 取值说明：当默认不传“gjbq”时，表示税局所有标签；当传国基标签“1”时，表示国基标签；当传非国基标签“0”时，表示非国基标签。</param>
        /// <returns></returns>
        public ResultData<string> RepairInvoiceBll(string repairType, string startDate = "", string endDate = "", List<ModelZyApiInvoiceRepair> repairInvoices = null, string fplxdm = "", string gjbq = "0")
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, object> modelParmt = new Dictionary<string, object>();
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                // This overload always sends the fixed type list "81,82,007,004", whatever the
                // fplxdm argument holds.
                modelParmt.Add("fplxdm", "81,82,007,004");
                modelParmt.Add("qqsj", startDate);
                modelParmt.Add("zzsj", endDate);
                if (gjbq == "1")
                {
                    modelParmt.Add("gjbq", gjbq);
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.CallBack != "")
                {
                    modelParmt.Add("callBackUrl", ModelDataParameter.BaseDataSetup.InvoiceSetup.CallBack + "/api/values/CallBack");
                }
                // The caller's ModelZyApiInvoiceRepair list goes into group as is, serialised with
                // its own property names. bs follows the same rule as the first overload: 0 with a
                // group, 1 otherwise.
                if (repairType == "1" && repairInvoices != null && repairInvoices.Count > 0)
                {
                    modelParmt.Add("group", repairInvoices);
                    if (repairInvoices.Count > 0)
                    {
                        modelParmt.Add("bs", 0);
                    }
                    else
                    {
                        modelParmt.Add("bs", 1);
                    }
                }
                else
                {
                    modelParmt.Add("bs", 1);
                }
                string dataBody = JsonConvert.SerializeObject(modelParmt);
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/invoiceRepair",
                    ApiPath = "/qdjk/fullExteriorInvoke/invoiceRepair",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    Content = dataBody
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequestToJson(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票修复" + result.Message);
                    return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }
                #endregion
                #region 返回
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:RepairInvoiceBll    普票修复,错误信息:" + error.Message };
            }
        }




        /// <summary>
        /// 发票修复
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> RepairInvoiceBllZhuanPiao(string repairType, string startDate = "", string endDate = "", List<string> ids = null)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                Dictionary<string, object> modelParmt = new Dictionary<string, object>();
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                // Sends type "81" and only invoice numbers in group. When repairType is not "1" or
                // the list is empty, no bs field is sent, and this method never sends gjbq or a
                // callback.
                modelParmt.Add("fplxdm", "81");
                modelParmt.Add("qqsj", startDate);
                modelParmt.Add("zzsj", endDate);
                if (repairType == "1" && ids != null && ids.Count > 0)
                {
                    List<Dictionary<string, string>> listIds = new List<Dictionary<string, string>>();
                    ids.ForEach(a =>
                    {
                        Dictionary<string, string> addModel = new Dictionary<string, string>();
                        addModel.Add("fphm", a);
                        listIds.Add(addModel);
                    });
                    modelParmt.Add("group", listIds);
                    if (listIds.Count > 0)
                    {
                        modelParmt.Add("bs", 0);
                    }
                    else
                    {
                        modelParmt.Add("bs", 1);
                    }

                }
                string dataBody = JsonConvert.SerializeObject(modelParmt);
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/invoiceRepair",
                    ApiPath = "/qdjk/fullExteriorInvoke/invoiceRepair",
                    AppKey = request.AppKey,
                    Token = request.Token,
                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    Content = dataBody
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequestToJson(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票修复" + result.Message);
                }
                // The prefixed message is returned on success too, together with the platform's
                // Success and MsgCode.
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:RepairInvoiceBllZhuanPiao    专票修复,错误信息:" + error.Message };
            }
        }

        /// <summary>
        ///将发票文件(pdf+xml或者ofd文件组成zip)发到邮箱 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> InvoiceSendEmail(string fphm, string fplxdm, string email)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // A fresh token is fetched from the update server first. If that fails, the method
                // returns with the token method's message in both MsgCode and Message. The
                // assignment below puts the token on request as well.
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<string>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;
                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                // Only the tax number, invoice number, type and address are sent; there is no
                // username for this endpoint.
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("fphm", fphm);
                modelParmt.Add("fplxdm", fplxdm);
                modelParmt.Add("email", email);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/invoiceQuery/sendPdfEmailCommon",
                    ApiPath = "/qdjk/invoiceQuery/sendPdfEmailCommon",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票文件发送到邮箱" + result.Message);
                }
                // Success and MsgCode come straight from the platform, and the message carries the
                // prefix even on success.
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:InvoiceSendEmail     发票文件发送到邮箱,错误信息:" + error.Message };
            }
        }

        /// <summary>
        ///短信推送发票信息 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> InvoiceSendPhone(string fphm, string fplxdm, string email)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // Refreshes the token the same way as InvoiceSendEmail before the SMS push.
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<string>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                // The parameter named email carries the phone number here, sent as dhhm. qdbz is
                // fixed at "1", and the type is sent as qdfplxdm.
                modelParmt.Add("dhhm", email);
                modelParmt.Add("qdfplxdm", fplxdm);
                modelParmt.Add("qdbz", "1");
                modelParmt.Add("fphm", fphm);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/invoiceQuery/pushInvoiceSms",
                    ApiPath = "/qdjk/invoiceQuery/pushInvoiceSms",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票文件发送到手机" + result.Message);
                }
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:InvoiceSendEmail     发票文件发送到手机,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// *获取全电纸质发票代码号码 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> obtainNoticNumber(string zpFppzDm)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // After the token refresh, the platform's Success, MsgCode, Message and DataModel
                // are passed back unchanged.
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<string>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("zpFppzDm", zpFppzDm);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/obtainNoticNumber",
                    ApiPath = "/qdjk/fullExteriorInvoke/obtainNoticNumber",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/obtainNoticNumber", " 获取全电纸质发票代码号码:" + result.Message);
                }
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = result.Message, DataModel = result.DataModel };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/obtainNoticNumber", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:obtainNoticNumber 获取全电纸质发票代码号码,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 撤销红字信息表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> hzxxbcx(string xxbbh)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                // Refreshes the token before cancelling the red information table identified by
                // xxbbh.
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<string>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("xxbbh", xxbbh);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/hzxxbcx",
                    ApiPath = "/qdjk/fullExteriorInvoke/hzxxbcx",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "撤销红字信息表" + result.Message);
                }
                else
                {
                    // The local red-confirmation link for this table number is removed only after
                    // a successful cancel; a failure leaves local data as it was. In both cases
                    // DataModel holds the prefixed text joined with the platform's DataModel.
                    new BllOrderPretreatment().RemovePretreatmentRedConfirmOrderBll(xxbbh);//修改红冲信息表
                }
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = result.Message, DataModel = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.DataModel };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:hzxxbcx 撤销红字信息表,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 查询红字信息表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> QueryHzxxb(string xxbbh)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<string>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                // Searches a fixed window from six months back through today, first page of ten,
                // filtered by the table number.
                modelParmt.Add("kprqq", DateTime.Now.AddMonths(-6).ToString("yyyyMMdd"));
                modelParmt.Add("kprqz", DateTime.Now.ToString("yyyyMMdd"));
                modelParmt.Add("page", "1");
                modelParmt.Add("size", "10");
                modelParmt.Add("xxbbh", xxbbh);


                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/queryHzxxb",
                    ApiPath = "/qdjk/fullExteriorInvoke/queryHzxxb",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "查询红字信息表" + result.Message);
                }
                return new ResultData<string>() { Success = result.Success, MsgCode = result.MsgCode, Message = result.Message, DataModel = result.DataModel };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<string>() { Success = false, Message = "方法:QueryHzxxb      查询红字信息表,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 受票人发票明细查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<InvoiceModel> INvoiceQueryMx(string fphm, bool isLSH = false)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<InvoiceModel>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                // isLSH decides whether the value is sent as the serial number fpqqlsh or as the
                // invoice number fphm. The request carries no username.
                if (isLSH)
                {
                    modelParmt.Add("fpqqlsh", fphm);
                }
                else
                {
                    modelParmt.Add("fphm", fphm);
                }


                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/invoiceQueryMx",
                    ApiPath = "/qdjk/fullExteriorInvoke/invoiceQueryMx",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "发票详细查询" + result.Message);
                    return new ResultData<InvoiceModel>() { Success = false, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                }

                // On success, the DataModel JSON is parsed into InvoiceModel, and a parse error
                // lands in the catch.
                return new ResultData<InvoiceModel>() { Success = true, MsgCode = result.MsgCode, Message = result.Message, DataModel = JsonConvert.DeserializeObject<InvoiceModel>(result.DataModel) };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<InvoiceModel>() { Success = false, Message = "方法:INvoiceQueryMx 查询发票明细,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 商品信息查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<bool> Checkgood(string spmc, string sl)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<bool>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;

                Dictionary<string, string> modelParmt = new Dictionary<string, string>();

                modelParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                modelParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelParmt.Add("page", "1");
                modelParmt.Add("size", "10");
                // Searches goods by name and rate, first page of ten.
                modelParmt.Add("spmc", spmc);
                modelParmt.Add("sl", sl);

                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/commoditySearch",
                    ApiPath = "/qdjk/fullExteriorInvoke/commoditySearch",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString(),
                    BodyParmt = modelParmt
                };
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "商品信息查询" + result.Message);
                    return new ResultData<bool>() { Success = false, Message = result.Message };
                }
                // Success true here reports only that the platform call succeeded. DataModel keeps
                // its default false, and the reply body is not read.
                return new ResultData<bool>() { Success = true, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<bool>() { Success = false, Message = "方法:Checkgood  获取商品是否存在税局,错误信息:" + error.Message };
            }
        }

        /// <summary>
        /// 添加商品到税局
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<bool> AddGood(GoodsModel model)
        {
            try
            {
                #region 请求参数
                RequestZyApiParmt request = ModelDataParameter.ZyApiParmt;
                ResultData<string> getToken = GetWebTokenBll();
                if (!getToken.Success)
                {
                    return new ResultData<bool>() { Success = false, MsgCode = getToken.Message, Message = "开票平台连接失败" + getToken.Message };
                }
                request.Token = getToken.DataModel;
                ModelRequertData modelRequert = new ModelRequertData()
                {
                    RequestUrl = request.WebUrl + "/qdjk/fullExteriorInvoke/addShoping",
                    ApiPath = "/qdjk/fullExteriorInvoke/addShoping",
                    AppKey = request.AppKey,
                    Token = request.Token,

                    Timestamp = FunEncryption.ConvertDateTimeToInt(DateTime.Now).ToString()
                };
                modelRequert.BodyParmt = new Dictionary<string, string>();
                modelRequert.BodyParmt.Add("username", ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
                modelRequert.BodyParmt.Add("nsrsbh", ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum);
                // Every GoodsModel property is added by name after username and nsrsbh.
                // Dictionary.Add throws ArgumentException if GoodsModel has a property with either
                // of those names, and the catch reports that as a failure.
                foreach (PropertyInfo item in model.GetType().GetProperties())
                {
                    modelRequert.BodyParmt.Add(item.Name, FunBaseData.NullToString(item.GetValue(model, null)));
                }
                #endregion
                #region 请求
                var result = new ApiRequest().ApiSendRequest(modelRequert);
                if (!result.Success)
                {
                    FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "添加商品" + result.Message);
                    return new ResultData<bool>() { Success = false, Message = result.Message };
                }
                return new ResultData<bool>() { Success = true, MsgCode = result.MsgCode, Message = "智云接口:" + modelRequert.ApiPath + ",错误信息:" + result.Message };
                #endregion
            }
            catch (Exception error)
            {
                FunLog.Error("ApiInvoiceZy/RepairInvoiceBll", "系统错误" + error.Message);
                return new ResultData<bool>() { Success = false, Message = "方法:AddGood 添加商品到税局,错误信息:" + error.Message };
            }
        }
        /// <summary>
        /// 备注转换
        /// </summary>
        /// <param name="bz"></param>
        /// <returns></returns>
        public static string EscapeRemark(string bz)
        {
            // Null or empty input is returned as is.
            if (string.IsNullOrEmpty(bz))
                return bz;
            Dictionary<string, string> needEscape = new Dictionary<string, string>();
            // The percent sign is listed first. When the loop reaches it first, the '%' characters
            // inserted by later replacements are not escaped again. "A&B 1%" becomes
            // "A%26B%201%25", but if '%' were replaced last, "%26" would become "%2526".
            needEscape.Add("%", "%25");
            needEscape.Add("&", "%26");
            needEscape.Add("+", "%2B");
            needEscape.Add("#", "%23");
            needEscape.Add("=", "%3D");
            needEscape.Add("?", "%3F");
            needEscape.Add("/", "%2F");
            needEscape.Add("\\", "%5C");
            needEscape.Add("\"", "%22");
            needEscape.Add("'", "%27");
            needEscape.Add("<", "%3C");
            needEscape.Add(">", "%3E");
            needEscape.Add(" ", "%20");

            string result = bz;
            // Each pair replaces every occurrence in the whole string, using uppercase hex.
            // Characters outside the table, such as Chinese text, stay untouched. This differs
            // from HttpUtility.UrlEncode, which writes lowercase hex, turns spaces into '+' and
            // encodes non-ASCII text.
            foreach (KeyValuePair<string, string> pair in needEscape)
            {
                result = result.Replace(pair.Key, pair.Value);
            }
            return result;
        }
    }
}
