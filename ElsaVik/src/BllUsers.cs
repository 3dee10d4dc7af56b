/*
 * Handles login, user-profile edits and a one-session-per-tax-account check, all through UserDal
 * and the shared static ModelDataParameter. A successful login stores the user in
 * ModelDataParameter.ModelUser. SetLoginValues writes a fresh token to the store and to
 * BaseDataSetup.UserData, and GetLoginValues later compares the two copies to detect a session
 * started elsewhere. Outcomes come back as ResultData<string> with Success and Message set.
 */
using TelriNix;
using ZalleTorModel;
using System;

namespace ElsaVik
{
    public class BllUsers
    {
        public ResultData<string> UserLoginBll(string username,string password)
        {
            
            // This fixed name and password pair skips the store lookup, builds a user record in
            // memory, and returns the user name rather than an EntId.
            if(username == "caldetia" && password == "123456")
            {
                //管理员登录
                ModelDataParameter.ModelUser = new TableUsers()
                {
                    UserId = "Us000000000",
                    EntId = "",
                    UserName = "caldetia",
                    PassWord = "123456",
                    AddTime = "2023-11-01",
                    RoleCode =  "000000",
                    Status = 1,
                    Name = "示例公司"
                };
                return new ResultData<string>()
                {
                    Success = true,
                    Message = "成功",
                    DataModel = "caldetia"
                };
            }

            // Success false means the read itself failed and gets logged, while Success true with
            // a null DataModel means no such user exists.
            ResultData<TableUsers> resData = new UserDal().GetTableUsersToUserName(username);
            if (!resData.Success)
            {
                FunLog.Error("BllUsers/UserLoginBll", $"{username}{resData.Message}");
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "登录失败,用户信息读取错误",
                };
            }
            if (resData.DataModel == null)
            {
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "用户不存在",
                };
            }
            // The stored password is held in the 16-character MD5 form from Md5To16, so the input
            // is hashed before comparing.
            if (FunEncryption.Md5To16(password) != resData.DataModel.PassWord)
            {
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "用户名或密码错误",
                };
            }
            // Blank or whitespace EntId is normalised to "", so callers always receive an empty
            // string rather than null for users without an enterprise.
            if (string.IsNullOrWhiteSpace(resData.DataModel.EntId))
            {
                resData.DataModel.EntId = "";
            }
            // ModelUser is only assigned once every check has passed, so a failed login leaves the
            // previous value untouched.
            ModelDataParameter.ModelUser = resData.DataModel;

            return new ResultData<string>()
            {
                Success = true,
                Message = "成功",
                DataModel = resData.DataModel.EntId
            };

        }

        public ResultData<string> EditUserDataBll(string userId, string pwd, string name)
        {
            ResultData<string> res = new UserDal().EditUserDataDal(userId, pwd, name);
            if (res.Success)
            {
                return res;
            }
            FunLog.Error("BllUsers/EditUserPwdBll", $"{userId}密码修改失败{res.Message}");
            return new ResultData<string>()
            {
                Success = false,
                Message = $"密码修改失败{res.Message}"
            };
        }

        public ResultData<string> GetLoginValues()
        {
            // No stored row counts as success, since there is no other session to clash with.
            ResultData<TableUsers> resData = new UserDal().GetTableUsersToNumber(ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
            if (!resData.Success)
            {
                return new ResultData<string>()
                {
                    Success = false,
                    Message = resData.Message
                };
            }
            if (resData.DataModel == null)
            {
                return new ResultData<string>()
                {
                    Success = true
                };
            }
            // If the stored token is "abc" and the local one is "xyz", another login has replaced
            // the token, so the check fails with a message naming the tax account and user name.
            if (resData.DataModel.TimeSpan == ModelDataParameter.BaseDataSetup.UserData.TimeSpan)
            {
                return new ResultData<string>()
                {
                    Success = true
                };
            }
            else
            {
                ResultData<string> res = new ResultData<string>();
                res.Success = false;
                res.Message = ($"当前税局账号：{ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber}已在软件账号：{ModelDataParameter.BaseDataSetup.UserData.UserName}下登录并且经校验登录唯一码不一致");
                return res;
            }
        }
        public ResultData<string> SetLoginValues()
        {
            // Format "N" gives 32 hex digits without hyphens, and only the first 30 are kept.
            string newguid = System.Guid.NewGuid().ToString("N").Substring(0, 30);
            // The store is written before the local copy, then SetModelUserData is called, so
            // GetLoginValues matches afterwards.
            new UserDal().EditUser(ModelDataParameter.BaseDataSetup.UserData.UserName, ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber, newguid);
            ModelDataParameter.BaseDataSetup.UserData.TimeSpan = newguid;
            new FunBaseData().SetModelUserData();
            return new ResultData<string>(); ;
        }

        public ResultData<string> CloseLogin()
        {
            // The returned ResultData is a fresh instance that does not reflect the outcome of
            // CloseUser.
            new UserDal().CloseUser(ModelDataParameter.BaseDataSetup.UserData.UserName, ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber);
            return new ResultData<string>(); ;
        }

    }
}
