/*
 * User lookups and login binding on TableUsers. EditUser first unbinds a TaxTel from whichever
 * user holds it and then binds it to the named user, so a number normally belongs to one logged-in
 * account. CloseUser unbinds it only when the user name and the number both match. Every method
 * turns exceptions into Success false with the message.
 */
using ZalleTorModel;
using SqlSugar;
using System;
using System.Linq;

namespace TelriNix
{
    public class UserDal : SqlSugarHelper
    {
        /// <summary>
        /// 通过用户名查询用户
        /// </summary>
        public ResultData<TableUsers> GetTableUsersToUserName(string username)
        {
            try
            {
                // Users with Status 0 are skipped; if none matches, First gives null and the
                // result is still Success true.
                TableUsers tableUsers = Db.Queryable<TableUsers>().Where(a => a.UserName == username && a.Status != 0).First();

                return new ResultData<TableUsers>() { Success = true, DataModel = tableUsers };

            }
            catch (Exception e)
            {

                return new ResultData<TableUsers>() { Success = false, Message = e.Message };
            }




        }

        /// <summary>
        /// 修改用户
        /// </summary>
        public ResultData<string> EditUserDataDal(string userId, string pwd, string name)
        {
            try
            {
                // The password is stored exactly as passed. When no row changes, for example with
                // an unknown userId, the result is Success false with an empty message.
                var flag = Db.Updateable<TableUsers>().Where(a => a.UserId == userId).SetColumns(a => new TableUsers() { PassWord = pwd, Name = name }).ExecuteCommandHasChange();

                return new ResultData<string>() { Success = flag, Message = "" };

            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        public ResultData<TableUsers> GetTableUsersToNumber(string TaxTel)
        {
            try
            {
                // Only a user currently marked LoginStatus "Y" with this number is found.
                TableUsers tableUsers = Db.Queryable<TableUsers>().Where(a => a.TaxTel == TaxTel && a.LoginStatus == "Y").First();

                return new ResultData<TableUsers>() { Success = true, DataModel = tableUsers };

            }
            catch (Exception e)
            {

                return new ResultData<TableUsers>() { Success = false, Message = e.Message };
            }




        }

        public ResultData<string> EditUser(string UserName, string TaxTel, string TimeSpan)
        {
            try
            {
                // This clears the earlier holder first; if the same user already holds the number,
                // it is cleared here and set again on the next line.
                var flag1 = Db.Updateable<TableUsers>().Where(a => a.TaxTel == TaxTel).SetColumns(a => new TableUsers() { TaxTel = "", TimeSpan = "", LoginStatus = "N" }).ExecuteCommandHasChange();
                var flag = Db.Updateable<TableUsers>().Where(a => a.UserName == UserName).SetColumns(a => new TableUsers() { TaxTel = TaxTel, TimeSpan = TimeSpan, LoginStatus = "Y" }).ExecuteCommandHasChange();


                // Success comes from the second update alone, so having no earlier holder does not
                // fail the call.
                return new ResultData<string>() { Success = flag, Message = "" };

            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        public ResultData<string> CloseUser(string UserName, string TaxTel)
        {
            try
            {
                // Requiring both values to match means a stale session cannot log out a user who
                // has since rebound the number.
                var flag = Db.Updateable<TableUsers>().Where(a => a.TaxTel == TaxTel && a.UserName == UserName).SetColumns(a => new TableUsers() { TaxTel = "", TimeSpan = "", LoginStatus = "N" }).ExecuteCommandHasChange();


                return new ResultData<string>() { Success = flag, Message = "" };

            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }




    }
}
