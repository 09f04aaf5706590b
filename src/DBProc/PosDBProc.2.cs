using System;
using System.Linq;
using AldeRen.InnerData;
using System.Data;
using CommonService.Utils.Database;
using AldeRen.Data;

namespace AldeRen.DBProc
{
    public class PosDBProc
    {
        /// <summary>
        /// 获取接口参数
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public static bool GetInterfaceParam(P_Innner_Request reqObj,out InterfaceParam paramInfo,out string errMsg)
        {
            bool ret;
            errMsg = "";
            paramInfo = new InterfaceParam();
            IMixContext dbMngInstance = DBManager.GetTransMixInstance(DBConnectionString.TransDB);

            DataTable dt = (DataTable)dbMngInstance.SqlExec("select * from Sp_GetPosInfo('" + EscapeSql(reqObj.StoreId) + "','" + EscapeSql(reqObj.PosId) + "','" + EscapeSql(reqObj.InterfaceId) + "','" + EscapeSql(reqObj.OrderNo) +"')");


            if (dt.Rows.Count > 0)
            {
                paramInfo.Id = Convert.ToInt16(dt.Rows[0]["Id"].ToString());
                paramInfo.Url = dt.Rows[0]["Url"].ToString();
                paramInfo.Name = dt.Rows[0]["Name"].ToString();
                paramInfo.Val1 = dt.Rows[0]["Val1"].ToString();
                paramInfo.Val2 = dt.Rows[0]["Val2"].ToString();
                paramInfo.Val3 = dt.Rows[0]["Val3"].ToString();
                paramInfo.Val4 = dt.Rows[0]["Val4"].ToString();
                paramInfo.Val5 = dt.Rows[0]["Val5"].ToString();
                paramInfo.Appkey = dt.Rows[0]["appkey"].ToString();
                paramInfo.Appsecret = dt.Rows[0]["appsecret"].ToString();

                if (string.IsNullOrEmpty(paramInfo.Appkey))
                {
                    errMsg = "终端配置appkey为空";
                    return false;
                }
                if (string.IsNullOrEmpty(paramInfo.Appsecret))
                {
                    errMsg = "终端配置appsecrte为空";
                    return false;
                }
                if (string.IsNullOrEmpty(paramInfo.Val2))
                {
                    errMsg = "终端号Val2 为空";
                    return false;
                }
                if (string.IsNullOrEmpty(paramInfo.Val3))
                {
                    errMsg = "终端号Val3为空";
                    return false;
                }
                ret = true;
            }
            else
            {
                ret=false;

                errMsg = "未获取到终端参数,请检查是否为终端绑定收钱吧机构,门店号,终端号是否正确，收钱吧平台配置的机构,门店号,终端号是否与示例服务平台保持一致";
            }
            return ret;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
