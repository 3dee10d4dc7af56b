/*
 * Wraps calls to a remote HTTP API. ApiGetToken trades an app key and secret for a token. The four
 * send methods sign each call over Timestamp, Token and ApiPath, put those three values in request
 * headers, and dispatch through FunHttpPost. Each maps the JSON reply (code, msg, data) into a
 * ModelResultData<string>. The passed ModelRequertData is both input and scratch space: Sign,
 * HeadParmt and often Content are overwritten, and the token call also rewrites RequestUrl. Each
 * method catches every exception and returns it as Success=false with the exception message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Text;

namespace ApiZyInvoice
{
    /// <summary>
    /// Holds no fields; all state lives in the ModelRequertData argument that each method mutates.
    /// </summary>
    public class ApiRequest
    {
        /// <summary>
        /// 从API后台获取Token
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ModelResultData<string> ApiGetToken(ModelRequertData model)
        {
            // Needs Timestamp, AppKey, AppSecret and the base RequestUrl, and on success returns
            // the token as DataModel for use as Token in the send methods.
            try
            {
                // The secret is only hashed into the signature; the query string built below
                // carries key, timestamp and sign but not the secret.
                model.Sign = FunSign.GetTokenSign(model.Timestamp,model.AppKey, model.AppSecret);
                if (string.IsNullOrWhiteSpace(model.Sign))
                {
                    return new ModelResultData<string>() { Success = false, Message = "签名获取失败" };
                }
                // With AppKey K, Timestamp T and Sign S the query becomes
                // key=K&timestamp=T&sign=S.
                string strContent = "key=" + model.AppKey + "&" + "timestamp=" + model.Timestamp + "&" + "sign=" + model.Sign;
                // RequestUrl is rewritten in place, so a model reused for another token call must
                // have its base address restored first or the path is appended twice.
                model.RequestUrl = model.RequestUrl + "/gateway/genToken/obtainToken";
                // HttpGet has no error handling of its own, so a network failure or HTTP error
                // status throws here and is reported by the catch.
                string strResult = FunHttpPost.HttpGet(model.RequestUrl + "?" + strContent);
                ModelResponse response = JsonConvert.DeserializeObject<ModelResponse>(strResult);
                if (response.code != "200")
                {
                    return new ModelResultData<string>() { Success = false, Message = response.msg };
                }
                // data is held as object, so it is turned back into JSON text with ToString and
                // parsed again into a dictionary to read the token field.
                var result = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.data.ToString());
                // A reply without a token key throws KeyNotFoundException, which the catch turns
                // into a failed result.
                var token= result["token"].ToString();
                return new ModelResultData<string>() { Success = true, DataModel = token };
            }
            catch (Exception ex)
            {
                return new ModelResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 发票填写返回Url
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ModelResultData<string> ApiSendRequestFormData(ModelRequertData model)
        {
            // Sends BodyParmt form-encoded through HttpPostFormData, which returns HTTP error
            // bodies as text instead of throwing, so those bodies are judged by their code below.
            try
            {
                model.Sign = FunSign.GetApiSign(model.Timestamp, model.Token, model.ApiPath);
                model.HeadParmt = new Dictionary<string, string>();
                model.HeadParmt.Add("token", model.Token);
                model.HeadParmt.Add("timestamp", model.Timestamp);
                model.HeadParmt.Add("sign", model.Sign);
                // When BodyParmt is null or empty, Content is sent as the caller set it and must
                // then not be null.
                if (model.BodyParmt != null && model.BodyParmt.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in model.BodyParmt)
                    {
                        sb.Append("&" + item.Key + "=" + item.Value);
                    }
                    model.Content = sb.ToString();
                    // Drops the leading ampersand: {a:1, b:2} builds &a=1&b=2 and becomes a=1&b=2.
                    model.Content = model.Content.Substring(1, model.Content.Length - 1);
                }
                FunLog.Debug("ApiRequest/ApiSendRequest-请求", "\r\n接口名称:" + model.ApiPath + "\r\n参数:" + model.Content);
                var strResult = FunHttpPost.HttpPostFormData(model);
                FunLog.Debug("ApiRequest/ApiSendRequest-结果", "\r\n" + strResult);
                ModelResponse response = JsonConvert.DeserializeObject<ModelResponse>(strResult);
                // 302 and any other non-200 code fail with the server code; 10009 also passes data
                // back in DataModel.
                if (response.code == "302" )
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                else if (response.code == "10009")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg ,DataModel = response.data.ToString() };
                }
                else if (response.code != "200")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                // Null data on success becomes an empty string so the ToString below does not
                // throw.
                if (response.data == null)
                {
                    response.data = "";
                }
                // The whole raw reply is searched, so qrcode_id anywhere in a code-200 reply from
                // any path but the face-image one yields an E003 failure asking to authenticate
                // the tax-bureau account.
                if (strResult.Contains("qrcode_id") && !model.ApiPath.Contains("/qdjk/fullExteriorInvoke/getFaceImg"))
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = "E003", Message = "电子税务局账号未认证,请认证后重试" };
                }
                return new ModelResultData<string>() { Success = true, DataModel = response.data.ToString() };
            }
            catch (Exception ex)
            {
                return new ModelResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 发票填写
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ModelResultData<string> ApiSendRequest(ModelRequertData model)
        {
            // Same flow as ApiSendRequestFormData, but it sends through HttpPost and also returns
            // msg with successful data.
            try
            {
                model.Sign = FunSign.GetApiSign(model.Timestamp, model.Token, model.ApiPath);
                model.HeadParmt = new Dictionary<string, string>();
                model.HeadParmt.Add("token", model.Token);
                model.HeadParmt.Add("timestamp", model.Timestamp);
                model.HeadParmt.Add("sign", model.Sign);
                if (model.BodyParmt != null && model.BodyParmt.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in model.BodyParmt)
                    {
                        sb.Append("&" + item.Key + "=" + item.Value);
                    }
                    // Substring(1) drops the leading ampersand, e.g. &a=1&b=2 becomes a=1&b=2.
                    model.Content = sb.ToString().Substring(1);
                }
                FunLog.Debug("ApiRequest/ApiSendRequest-请求", "\r\n接口名称:" + model.ApiPath + "\r\n参数:" + model.Content);
                var strResult = FunHttpPost.HttpPost(model);
                FunLog.Debug("ApiRequest/ApiSendRequest-结果", "\r\n" + strResult);
                ModelResponse response = JsonConvert.DeserializeObject<ModelResponse>(strResult);
                // Any ApiPath containing fjxxBusiness gets the raw reply text with no code checks.
                // Success keeps its default false, so that path's result is read from DataModel.
                if (model.ApiPath.Contains("fjxxBusiness"))
                {
                    return new ModelResultData<string>() { DataModel = strResult };
                }
                // Code mapping matches ApiSendRequestFormData: 302 and other non-200 codes fail
                // with the server code, and 10009 also returns data.
                if (response.code == "302" )
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                else if (response.code == "10009")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg, DataModel = response.data.ToString() };
                }
                else if (response.code != "200")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                if (response.data == null)
                {
                    response.data = "";
                }
                if (strResult.Contains("qrcode_id") && !model.ApiPath.Contains("/qdjk/fullExteriorInvoke/getFaceImg"))
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = "E003", Message = "电子税务局账号未认证,请认证后重试" };
                }
                return new ModelResultData<string>() { Success = true, DataModel = response.data.ToString(), Message = response.msg };
            }
            catch (Exception ex)
            {
                return new ModelResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// Api请求方法
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ModelResultData<string> ApiSendRequestGet(ModelRequertData model)
        {
            // GETs RequestUrl exactly as given, with no path appended and no body, while signing
            // over ApiPath. There is no 302, 10009 or qrcode_id handling here.
            try
            {
                model.Sign = FunSign.GetApiSign(model.Timestamp, model.Token, model.ApiPath);
                model.HeadParmt = new Dictionary<string, string>();
                model.HeadParmt.Add("token", model.Token);
                model.HeadParmt.Add("timestamp", model.Timestamp);
                model.HeadParmt.Add("sign", model.Sign);
                FunLog.Debug("ApiRequest/ApiSendRequest-请求", model.HeadParmt.ToString());
                var strResult = FunHttpPost.HttpGet(model.RequestUrl, model.HeadParmt);
                ModelResponse response = JsonConvert.DeserializeObject<ModelResponse>(strResult);
                FunLog.Debug("ApiRequest/ApiSendRequest-结果", strResult);
                if (response.code != "200")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                // Null data yields an empty DataModel rather than a null.
                return new ModelResultData<string>() { Success = true, DataModel = response.data == null ? "" : response.data.ToString() };
            }
            catch (Exception ex)
            {
                return new ModelResultData<string>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 发票填写
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ModelResultData<string> ApiSendRequestToJson(ModelRequertData model)
        {
            // Posts Content unchanged as JSON, so the caller must serialize the body into Content
            // beforehand; BodyParmt is ignored.
            try
            {
                model.Sign = FunSign.GetApiSign(model.Timestamp, model.Token, model.ApiPath);
                model.HeadParmt = new Dictionary<string, string>();
                model.HeadParmt.Add("token", model.Token);
                model.HeadParmt.Add("timestamp", model.Timestamp);
                model.HeadParmt.Add("sign", model.Sign);
                FunLog.Debug("ApiRequest/ApiSendRequest-请求", model.Content);
                // HttpPostToJson does not catch WebException, so an HTTP error status ends in the
                // catch below with only the exception message, not the server's reply body.
                var strResult = FunHttpPost.HttpPostToJson(model);
                FunLog.Debug("ApiRequest/ApiSendRequest-结果", strResult);
                ModelResponse response = JsonConvert.DeserializeObject<ModelResponse>(strResult);
                // Here 302 is reported with the local code E002 instead of the server code, and
                // 10009 has no special case.
                if (response.code == "302")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = "E002", Message = response.msg };
                }
                else if (response.code != "200")
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = response.code, Message = response.msg };
                }
                if (response.data == null)
                {
                    response.data = "";
                }
                if (strResult.Contains("qrcode_id") && !model.ApiPath.Contains("/qdjk/fullExteriorInvoke/getFaceImg"))
                {
                    return new ModelResultData<string>() { Success = false, MsgCode = "E003", Message = "电子税务局账号未认证,请认证后重试" };
                }
                return new ModelResultData<string>() { Success = true, Message = response.msg, DataModel = response.data.ToString() };
            }
            catch (Exception ex)
            {
                return new ModelResultData<string>() { Success = false, Message = ex.Message };
            }
        }
    }
}
