/*
 * Reads per-interface settings from the POS_INTERFACE table and records completed scan-to-pay
 * results through CommonProc.SavePayment_o2o. GetInterfaceParam narrows the lookup by interface
 * ID, and optionally by till number and store, then builds an InterfaceParam from the first
 * matching row. Both SavePaymentDetail overloads copy request and response fields into a
 * P_PosO2OPay and R_PosO2OPay pair, turn fee strings into integers and pass them to the shared
 * save routine. PosProc.MakeResponse calls the request-based overload after a SUCCESS result.
 */
using AldeRen.Data;
using AldeRen.InnerData;
using System;
using System.Text;
using System.Data;
using CommonService.Utils.Db;
using CommonService;
using CommonService.PubData;
using CommonService.CommonProc;

namespace AldeRen.DBProc
{
    public class PosDBProc
    {
        /// <summary>
        /// Returns true with res filled from the first matching row. Returns false with msg set
        /// when no row matches or any step throws, and res stays null on every false path. Example:
        /// InterfaceId "11", Sktno "003" and an empty StoreId give WHERE ID=:ID AND (VAL1=:SKTNO OR
        /// VAL1=:SKTNO1).
        /// </summary>
        public static bool GetInterfaceParam(P_Innner_Request reqObj, out InterfaceParam res, out string msg)
        {
            msg = string.Empty;
            res = null;
            StringBuilder sql = new StringBuilder();
            try
            {
                // int.Parse throws on an empty or non-numeric ID, and the catch turns that into a
                // false result. The parsed value only feeds res.Id; the query binds the original
                // string.
                int innerInterfaceId = int.Parse(reqObj.InterfaceId);
                sql.Append("select ID,NAME,APPKEY,APPSECRET,URL,VAL1,VAL2,VAL3,VAL4,VAL5 from POS_INTERFACE WHERE ID=:ID ");
                if (!string.IsNullOrEmpty(reqObj.Sktno))
                {
                    // SKTNO1 and FDBH1 are bound to -1 below, so a row whose VAL1 or FDBH is -1
                    // matches any till or store and acts as a shared default.
                    sql.Append(" AND (VAL1=:SKTNO OR VAL1=:SKTNO1) ");
                }
                if (!string.IsNullOrEmpty(reqObj.StoreId))
                {
                    sql.Append(" AND (FDBH=:FDBH OR FDBH=:FDBH1) ");
                }
                // The anonymous object supplies every named parameter even when its clause was not
                // appended. A filter is applied only when its request value is non-empty.
                object sqlParam = new { ID = reqObj.InterfaceId, SKTNO = reqObj.Sktno, SKTNO1 = -1, FDBH = reqObj.StoreId, FDBH1 = -1 };
                DataTable dt = DbHelper.SelectAll(sql.ToString(), sqlParam);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The query has no ORDER BY, so when a specific row and a -1 default row both
                    // match, the database decides which one comes first.
                    res = new InterfaceParam();
                    res.Id = innerInterfaceId;
                    res.Name = DbUtils.GetString(dt.Rows[0]["NAME"]);
                    res.Url = DbUtils.GetString(dt.Rows[0]["URL"]);
                    res.Appkey = DbUtils.GetString(dt.Rows[0]["APPKEY"]);
                    res.Appsecret = DbUtils.GetString(dt.Rows[0]["APPSECRET"]);
                    res.Val1 = DbUtils.GetString(dt.Rows[0]["VAL1"]);
                    res.Val2 = DbUtils.GetString(dt.Rows[0]["VAL2"]);
                    res.Val3 = DbUtils.GetString(dt.Rows[0]["VAL3"]);
                    res.Val4 = DbUtils.GetString(dt.Rows[0]["VAL4"]);
                    res.Val5 = DbUtils.GetString(dt.Rows[0]["VAL5"]);
                }
                else
                {
                    msg = "此接口参数未定义";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                msg = "查询接口参数异常:" + ex.Message;
                LogHelper.Info(msg + ":" + ex.Message, "");
                return false;
            }
        }

        /// <summary>
        /// 保存付款数据
        /// </summary>
        /// <param name="req"></param>
        /// <param name="res"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SavePaymentDetail(P_Innner_Request req, R_Innner_Resp res, out MsgInfo msgInfo)
        {
            msgInfo = null;
            // An empty SkfsType is replaced with the CS_POSSZT code, and this change is written
            // back into the caller's request object.
            if (string.IsNullOrEmpty(req.SkfsType))
            {
                req.SkfsType = ((int)CommonSkfs.CS_POSSZT).ToString();
            }
            P_PosO2OPay param = new P_PosO2OPay();
            param.Orderno = req.OrderNo;
            param.PayCode = req.Skfs;
            param.PayType = req.SkfsType;
            param.PosId = req.Sktno;
            param.ReceiptNo = req.Jlbh;
            param.AppType = req.TradeType;
            param.BuyerCode = req.BuyerCode;
            // Each call gets a fresh 32-character hex GUID; format "N" has no hyphens.
            param.Guid = System.Guid.NewGuid().ToString("N");

            R_PosO2OPay payResult = new R_PosO2OPay();
            // ActTotalFee must be integer text. int.Parse throws on empty or decimal input, and
            // nothing in this method catches it, so the exception reaches the caller.
            payResult.actTotalFee = int.Parse(res.ActTotalFee);
            payResult.transactionId = res.TransactionId;
            payResult.outTradeNo = res.OutTradeNo;
            // Both coupon amounts start at 0 and are overwritten only when the response carries a
            // value.
            payResult.couponFee = 0;
            payResult.couponFee_Shop = 0;
            payResult.outRefundNo = req.RefundNo;
            payResult.param1 = res.ChannelTradeNo;

            if (!string.IsNullOrEmpty(res.CouponFee))
            {
                payResult.couponFee = int.Parse(res.CouponFee);
            }
            if (!string.IsNullOrEmpty(res.CouponFee_Shop))
            {
                payResult.couponFee_Shop = int.Parse(res.CouponFee_Shop);
            }

            bool saved = CommonProc.SavePayment_o2o(param, payResult, ref msgInfo);
            if (!saved)
            {
                LogHelper.Info("SavePayment_o2o失败：" + req.OrderNo + ":" + msgInfo, "");
                msgInfo = null;
            }
            return saved;
        }


        /// <summary>
        /// 保存付款数据(更换生成order)
        /// </summary>
        /// <param name="res"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SavePaymentDetail(string tradeType, string channelType, string payCode, string sktno, string jlbh, string orderNo, R_Innner_Resp res, out MsgInfo msgInfo)
        {
            msgInfo = null;
            P_PosO2OPay param = new P_PosO2OPay();
            param.Orderno = orderNo;
            param.PayCode = payCode;
            param.PayType = "";
            param.PosId = sktno;
            param.ReceiptNo = jlbh;
            param.AppType = tradeType;
            param.BuyerCode = channelType;
            param.Guid = System.Guid.NewGuid().ToString("N");

            R_PosO2OPay payResult = new R_PosO2OPay();
            payResult.actTotalFee = int.Parse(res.ActTotalFee);
            payResult.couponFee = string.IsNullOrEmpty(res.CouponFee) ? 0 : int.Parse(res.CouponFee);
            payResult.couponFee_Shop = string.IsNullOrEmpty(res.CouponFee_Shop) ? 0 : int.Parse(res.CouponFee_Shop);
            payResult.transactionId = res.TransactionId;
            payResult.outTradeNo = res.OutTradeNo;
            bool saved = CommonProc.SavePayment_o2o(param, payResult, ref msgInfo);
            if (!saved)
            {
                LogHelper.Info("SavePayment_o2o失败：" + orderNo + ":" + msgInfo, "");
                msgInfo = null;
            }
            return saved;
        }
    }
}
