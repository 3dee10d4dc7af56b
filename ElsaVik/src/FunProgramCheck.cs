/*
 * Asks the update server for its current program version and returns the reply as a
 * ResultData<ModelProgramVersion>, turning any failure into an unsuccessful result.
 */
using Newtonsoft.Json;
using ZalleTorModel;
using System;

namespace ElsaVik
{
    public class FunProgramCheck
    {
        /// <summary>
        /// 获取服务器版本
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelProgramVersion> GetWebProgramVersion(string requestPath)
        {
            try
            {
                // Sends a POST to requestPath plus "/ProgramUpdate/ApiGetVersion", with the other
                // two arguments empty. The reply body must be JSON in the shape of
                // ResultData<ModelProgramVersion>.
                string postResult = new FunHttpResponse().HttpPost(requestPath + "/ProgramUpdate/ApiGetVersion", "", "");
                return JsonConvert.DeserializeObject<ResultData<ModelProgramVersion>>(postResult);
            }
            catch (Exception ex)
            {
                // Network and parse errors alike are logged and returned as Success = false with
                // the exception text, so the caller never receives the exception.
                FunLog.Error("FunProgramCheck/GetWebProgramVersion", ex.Message);
                return new ResultData<ModelProgramVersion>() { Success = false, Message = ex.Message };
            }
        }
    }
}
