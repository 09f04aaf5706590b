/*
 * Entry point for the scan-to-pay POS interface. General converts the incoming object into a
 * P_Innner_Request, defaults the interface ID and dispatches on TradeType to one of four handlers.
 * Each handler runs the same three steps: MakeRequest builds the acquirer request class, the
 * matching PosBussiness call sends it, and MakeResponse turns the reply into an R_Innner_Resp.
 * MakeResponse also saves the payment when the result code is SUCCESS. MakeRequest and
 * MakeResponse branch on TradeType again, so each handler works only with requests of its own
 * trade type.
 */
using CommonService;
using CommonService.PubData;
using CommonService.Utils.Common;
using System;
using AldeRen.InnerData;
using AldeRen.DBProc;
using AldeRen.Bussiness;
using AldeRen.Data;

namespace AldeRen.Proc
{
    public class PosProc
    {
        /// <summary>
        /// 总处理方法
        /// </summary>
        public static bool General(object reqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            P_Innner_Request _Innner_Request = null;
            try
            {
                // Serializing and then deserializing maps reqObj onto P_Innner_Request by its JSON
                // property names. Any exception becomes an E2001 error.
                _Innner_Request = JsonHelper.FromJson<P_Innner_Request>(JsonHelper.ToJson(reqObj));
            }
            catch (Exception)
            {
                msgInfo = ErrorMsg.E2001("入参转化失败");
                return false;
            }

            if (string.IsNullOrEmpty(_Innner_Request.InterfaceId))
            {
                // An empty interface ID falls back to "11", which GetInterfaceParam parses as the
                // POS_INTERFACE row ID.
                _Innner_Request.InterfaceId = "11";
            }
           
            string tradeType = _Innner_Request.TradeType;
            if (string.IsNullOrEmpty(tradeType))
            {
                msgInfo = ErrorMsg.E2001("交易类型错误");
                return false;
            }

            // Equals is ordinal and case-sensitive, so "sale" falls through to the
            // unsupported-type error.
            if (tradeType.Equals(CommonData.TRADETYPE_SALE))
            {
                return Func_SALE(_Innner_Request, out resObj, out msgInfo);
            }
            else if (tradeType.Equals(CommonData.TRADETYPE_QUERY))
            {
                return Func_QUERY(_Innner_Request, out resObj, out msgInfo);
            }
            else if (tradeType.Equals(CommonData.TRADETYPE_REFUND))
            {
                return Func_REFUND(_Innner_Request, out resObj, out msgInfo);
            }
            else if (tradeType.Equals(CommonData.TRADETYPE_REFUNDQUERY))
            {
                return Func_REFUNDQUERY(_Innner_Request, out resObj, out msgInfo);
            }
            else
            {
                msgInfo = ErrorMsg.E2001("不支持此交易类型");
                return false;
            }
            
        }

        #region 方法

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="innerReqObj"></param>
        /// <param name="resObj"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool Func_SALE(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            // The return value of this call is ignored, and the business call below overwrites its
            // msgInfo.
            MakeRequest(innerReqObj, out object tradeReqTemp, out msgInfo);
            // The cast holds because MakeRequest picks the class by TradeType. With another known
            // type the cast throws InvalidCastException, and with an unknown type tradeReq is
            // null.
            TradePayReq tradeReq = (TradePayReq)tradeReqTemp;

            TradePayRes tradeRes;
            bool flag = PosBussiness.TradePay(innerReqObj, tradeReq, out tradeRes, out msgInfo);
            if (flag)
            {
                // This msgInfo replaces the one from the business call, because MakeResponse
                // resets it to null before any save step.
                MakeResponse(innerReqObj, tradeRes, out R_Innner_Resp _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }

            return flag;
        }
        /// <summary>
        /// 扫码支付查询
        /// </summary>
        /// <param name="innerReqObj"></param>
        /// <param name="resObj"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool Func_QUERY(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            MakeRequest(innerReqObj, out object tradeReqTemp, out msgInfo);
            TradeQueryReq tradeReq = (TradeQueryReq)tradeReqTemp;

            TradeQueryRes tradeRes;
            bool flag = PosBussiness.TradeQuery(innerReqObj, tradeReq, out tradeRes, out msgInfo);
            if (flag)
            {
                MakeResponse(innerReqObj, tradeRes, out R_Innner_Resp _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }
            return flag;
        }
        /// <summary>
        /// 扫码支付退款
        /// </summary>
        /// <param name="innerReqObj"></param>
        /// <param name="resObj"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool Func_REFUND(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            MakeRequest(innerReqObj, out object tradeReqTemp, out msgInfo);
            TradeRefundReq tradeReq = (TradeRefundReq)tradeReqTemp;

            TradeRefundRes tradeRes;
            bool flag = PosBussiness.TradeRefund(innerReqObj, tradeReq, out tradeRes, out msgInfo);
            if (flag)
            {
                MakeResponse(innerReqObj, tradeRes, out R_Innner_Resp _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }

            return flag;
        }

        /// <summary>
        /// 扫码支付退款查询
        /// </summary>
        /// <param name="innerReqObj"></param>
        /// <param name="resObj"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool Func_REFUNDQUERY(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            MakeRequest(innerReqObj, out object tradeReqTemp, out msgInfo);
            TradeRefundQueryReq tradeReq = (TradeRefundQueryReq)tradeReqTemp;

            TradeRefundQueryRes tradeRes;
            bool flag = PosBussiness.TradeRefundQuery(innerReqObj, tradeReq, out tradeRes, out msgInfo);
            if (flag)
            {
                MakeResponse(innerReqObj, tradeRes, out R_Innner_Resp _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }

            return flag;
        }
        #endregion

        #region 私有方法
       /// <summary>
       /// 给支付平台的请求赋值 
       /// </summary>
       /// <param name="reqObj"></param>
        /// <param name="tradeReq"></param>
       /// <param name="msgInfo"></param>
       /// <returns></returns>
        private static bool MakeRequest(P_Innner_Request reqObj, out object tradeReq, out MsgInfo msgInfo)
        {
            tradeReq = null;
            msgInfo = null;

            if (reqObj.TradeType.Equals(CommonData.TRADETYPE_SALE))
            {
                TradePayReq payReq = new TradePayReq();
                payReq.version = "2.0";//版本
                payReq.service = "unipay.acquire.createandpay";//服务名称
                payReq.dynamic_id = reqObj.BuyerCode;//付款码
                payReq.external_num = reqObj.OutTradeNo;//外部订单号
                payReq.goods_detail = reqObj.Attach;//商品描述
                // Converts fen to yuan: int.Parse("1234") / 100m gives 12.34m, sent as "12.34".
                // Decimal division keeps exact cents, and a non-integer TotalFee throws
                // FormatException out of the handler.
                payReq.total_fee = (int.Parse(reqObj.TotalFee) / 100m).ToString();//支付总金额
                payReq.cashier_num = reqObj.Operator1;
                tradeReq = payReq;
            }
            else if (reqObj.TradeType.Equals(CommonData.TRADETYPE_QUERY))
            {
                TradeQueryReq queryReq = new TradeQueryReq();
                queryReq.version = "2.0";//版本
                queryReq.service = "unipay.acquire.query";//服务名称
                queryReq.external_num = reqObj.OutTradeNo;
                queryReq.trace_num = reqObj.TransactionId;
                tradeReq = queryReq;
            }
            else if (reqObj.TradeType.Equals(CommonData.TRADETYPE_REFUND))
            {
                TradeRefundReq refundReq = new TradeRefundReq();
                refundReq.version = "2.0";//版本
                refundReq.service = "unipay.acquire.refund";//服务名称
                // A refund points back to the original sale through its trace and external
                // numbers, while the new OutTradeNo becomes the refund's own external number.
                refundReq.trace_num = reqObj.TransactionId_Old;
                refundReq.external_num = reqObj.OutTradeNo_Old;
                refundReq.refund_external_num = reqObj.OutTradeNo;
                refundReq.refund_amount = (int.Parse(reqObj.TotalFee) / 100m).ToString();
                tradeReq = refundReq;
            }
            else if (reqObj.TradeType.Equals(CommonData.TRADETYPE_REFUNDQUERY))
            {
                TradeRefundQueryReq refundQueryReq = new TradeRefundQueryReq();
                refundQueryReq.version = "2.0";//版本
                refundQueryReq.service = "unipay.acquire.queryrefund";//服务名称
                refundQueryReq.refund_id = reqObj.TransactionId;//此处为退款接口返回的退款交易单号
                refundQueryReq.refund_external_num = reqObj.OutTradeNo;
                tradeReq = refundQueryReq;
            }

            return true;
        }

        /// <summary>
        /// 给_Innner_Resp赋值 
        /// </summary>
        /// <param name="_Innner_Request"></param>
        /// <param name="resObj"></param>
        /// <param name="_Innner_Resp"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        private static bool MakeResponse(P_Innner_Request _Innner_Request, object resObj, out R_Innner_Resp _Innner_Resp, out MsgInfo msgInfo)
        {
            msgInfo = null;
            _Innner_Resp = new R_Innner_Resp();
            PublicDataRes tradeRes = (PublicDataRes)resObj;
            // Spaces are removed before every comparison, so " SUCCESS " and "SUC CESS" both count
            // as SUCCESS. The comparison is otherwise case-sensitive.
            if (tradeRes.result_code.Replace(" ", "") != "SUCCESS" && tradeRes.result_code.Replace(" ", "") != "PAYING" && tradeRes.result_code.Replace(" ", "") != "REFUNDING" && tradeRes.result_code.Replace(" ", "") != "UNKONW" && tradeRes.result_code.Replace(" ", "") != "REFUND")
            {
                _Innner_Resp.Status = ((int)MessageStatus.MS_ERROR).ToString();
                _Innner_Resp.ReturnCode = "-1";
                _Innner_Resp.ReturnMsg = tradeRes.result_msg;
                return true;
            }
            else
            {
                _Innner_Resp.ReturnCode = "0";
                // The request's numbers are copied first, so they are present even when the branch
                // below fills nothing, such as a query that is still paying.
                _Innner_Resp.OutTradeNo = _Innner_Request.OutTradeNo;
                _Innner_Resp.OutTradeNo_Old = _Innner_Request.OutTradeNo_Old;
                _Innner_Resp.TransactionId_Old = _Innner_Request.TransactionId_Old;

                // SUCCESS and REFUND keep the success status; the three in-progress codes switch
                // it to wait.
                _Innner_Resp.Status = ((int)MessageStatus.MS_SUCCESS).ToString();

                if (tradeRes.result_code.Replace(" ", "") == "PAYING" || tradeRes.result_code.Replace(" ", "") == "REFUNDING" || tradeRes.result_code.Replace(" ", "") == "UNKONW")
                {
                    _Innner_Resp.Status = ((int)MessageStatus.MS_WAIT).ToString();
                }

                string tradeType = _Innner_Request.TradeType;
                string dynamicType = "";
                if (tradeType.Equals(CommonData.TRADETYPE_SALE))
                {
                    TradePayRes tradeRes_Sale = (TradePayRes)resObj;
                    _Innner_Resp.MerchantId = tradeRes_Sale.merchant_num;
                    _Innner_Resp.MerchantName = tradeRes_Sale.merchant_name;
                    _Innner_Resp.PayTime = tradeRes_Sale.trans_time;
                    // The fee text is converted by CommonUtils.StringToMoney, and
                    // SavePaymentDetail later parses the result with int.Parse.
                    _Innner_Resp.ActTotalFee = CommonUtils.StringToMoney(tradeRes_Sale.total_fee).ToString();
                    // When the acquirer omits external_num, the request's OutTradeNo is written
                    // into the response object and then copied, so the request's number is kept.
                    if (string.IsNullOrEmpty(tradeRes_Sale.external_num))
                    {
                        tradeRes_Sale.external_num = _Innner_Request.OutTradeNo;
                    }

                    _Innner_Resp.OutTradeNo = tradeRes_Sale.external_num;
                    _Innner_Resp.TransactionId = tradeRes_Sale.trace_num;

                    _Innner_Resp.CouponFee_Shop = CommonUtils.StringToMoney(tradeRes_Sale.coupon_fee).ToString();
                    _Innner_Resp.ChannelTradeNo = tradeRes_Sale.trade_no;
                    dynamicType = tradeRes_Sale.dynamic_type;
                }
                else if (tradeType.Equals(CommonData.TRADETYPE_QUERY))
                {
                    // Query details are copied only on SUCCESS; PAYING or UNKONW leave the wait
                    // status and the echoed numbers.
                    if (tradeRes.result_code.Replace(" ", "") == "SUCCESS")
                    {
                        TradeQueryRes tradeRes_Query = (TradeQueryRes)resObj;
                        _Innner_Resp.MerchantId = tradeRes_Query.merchant_num;
                        _Innner_Resp.MerchantName = tradeRes_Query.merchant_name;
                        _Innner_Resp.PayTime = tradeRes_Query.trans_time;
                        _Innner_Resp.ActTotalFee = CommonUtils.StringToMoney(tradeRes_Query.total_fee).ToString();
                        if (string.IsNullOrEmpty(tradeRes_Query.external_num))
                        {
                            tradeRes_Query.external_num = _Innner_Request.OutTradeNo;
                        }
                        _Innner_Resp.OutTradeNo = tradeRes_Query.external_num;
                        _Innner_Resp.TransactionId = tradeRes_Query.trace_num;
                        _Innner_Resp.ChannelTradeNo = tradeRes_Query.trade_no;
                        _Innner_Resp.Status = ((int)MessageStatus.MS_SUCCESS).ToString();
                        dynamicType = tradeRes_Query.dynamic_type;
                    }
                }
                else if (tradeType.Equals(CommonData.TRADETYPE_REFUND))
                {
                    TradeRefundRes tradeRes_Refund = (TradeRefundRes)resObj;
                    _Innner_Resp.MerchantId = tradeRes_Refund.merchant_num;
                    _Innner_Resp.MerchantName = tradeRes_Refund.merchant_name;
                    _Innner_Resp.PayTime = tradeRes_Refund.trans_time;
                    // For a refund, ActTotalFee carries the refunded amount rather than the sale
                    // total, and TransactionId carries refund_id.
                    _Innner_Resp.ActTotalFee = CommonUtils.StringToMoney(tradeRes_Refund.refund_amount).ToString();
                    _Innner_Resp.TransactionId = tradeRes_Refund.refund_id;
                    if (string.IsNullOrEmpty(tradeRes_Refund.external_num))
                    {
                        // Refund responses fall back to the original sale's number, because
                        // external_num there identifies the sale being refunded.
                        tradeRes_Refund.external_num = _Innner_Request.OutTradeNo_Old;
                    }
                    _Innner_Resp.OutTradeNo_Old = tradeRes_Refund.external_num;
                    _Innner_Resp.TransactionId_Old = tradeRes_Refund.trace_num;
                    dynamicType = tradeRes_Refund.dynamic_type;
                }
                else if (tradeType.Equals(CommonData.TRADETYPE_REFUNDQUERY))
                {
                    TradeRefundQueryRes tradeRes_RefundQuery = (TradeRefundQueryRes)resObj;
                    _Innner_Resp.MerchantId = tradeRes_RefundQuery.merchant_num;
                    _Innner_Resp.MerchantName = tradeRes_RefundQuery.merchant_name;
                    _Innner_Resp.PayTime = tradeRes_RefundQuery.trans_time;
                    _Innner_Resp.ActTotalFee = CommonUtils.StringToMoney(tradeRes_RefundQuery.total_fee).ToString();
                    _Innner_Resp.TransactionId = tradeRes_RefundQuery.refund_id;
                    if (string.IsNullOrEmpty(tradeRes_RefundQuery.external_num))
                    {
                        tradeRes_RefundQuery.external_num = _Innner_Request.OutTradeNo_Old;
                    }
                    _Innner_Resp.OutTradeNo_Old = tradeRes_RefundQuery.external_num;
                    _Innner_Resp.TransactionId_Old = tradeRes_RefundQuery.trace_num;
                    dynamicType = tradeRes_RefundQuery.dynamic_type;
                }

                // Maps the acquirer's dynamic_type codes to channel names: "1" gives WECHAT, "2"
                // ALIPAY and "6" YLEWM. Any other non-empty code is stored as is, and an empty
                // code leaves ChannelType null.
                if (!string.IsNullOrEmpty(dynamicType))
                {
                    if (dynamicType.Equals("1"))
                    {
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_WX);
                    }
                    else if (dynamicType.Equals("2"))
                    {
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_ZFB);
                    }
                    else if (dynamicType.Equals("6"))
                    {
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_YLEWM);
                    }
                    else
                    {
                        _Innner_Resp.ChannelType = dynamicType;
                    }
                }

                // Only SUCCESS is saved, for all four trade types; REFUND and the in-progress
                // codes are not recorded. Exceptions from the save, such as int.Parse on a
                // non-integer ActTotalFee, are logged and swallowed so the response still returns.
                // The save's boolean result is not used.
                try
                {
                    if (tradeRes.result_code.Replace(" ", "") == "SUCCESS")
                    {
                        PosDBProc.SavePaymentDetail(_Innner_Request, _Innner_Resp, out msgInfo);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Info("写表失败：" + ex.Message, "");
                }
                
                return true;

            }
           
        }
        #endregion
       
    }
}
