/*
 * Calls an external payment gateway for four operations: pay, payment query, refund and refund
 * query. Each public method follows the same steps. It loads gateway settings through
 * PosDBProc.GetInterfaceParam and copies merchant fields into the request. It signs the request's
 * non-empty properties with GetMD5Sign, then posts them with the signature as key/value pairs to
 * the configured Url. Finally it turns the JSON reply into the matching response type. A false
 * return always comes with msg built by ErrorMsg.E2002, and the class keeps no state between
 * calls.
 */
using CommonService;
using CommonService.PubData;
using CommonService.Utils.Common;
using CommonService.Utils.Crypto;
using AldeRen.Data;
using AldeRen.DBProc;
using AldeRen.InnerData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AldeRen.Bussiness
{
    public class PosBussiness
    {
        /// <summary>
        /// Sends a payment request. Returns true only when the post succeeds and the reply parses
        /// into a TradePayRes. On false, res may be null and msg holds the error text.
        /// </summary>
        public static bool TradePay(P_Innner_Request reqObj,TradePayReq req,out TradePayRes res,out MsgInfo msg)
        {
            msg = null;
            string errMsg = string.Empty;
            res = null;
           // Every later step depends on paramInfo, so a lookup failure stops here, with the
           // lookup's own error text as the message.
           bool ret= PosDBProc.GetInterfaceParam(reqObj, out InterfaceParam paramInfo, out errMsg);
            if(!ret)
            {
                msg = ErrorMsg.E2002(errMsg);
                return false;
            }

            // The merchant number comes from Val2 and the terminal unique number from Val3, so the
            // caller's values for these two fields are replaced.
            req.merchant_num = paramInfo.Val2;
            req.terminal_unique_no = paramInfo.Val3;
            SortedDictionary<string, string> reqParam = new SortedDictionary<string, string>();

            // This map is taken before sign is assigned below, so the signature covers the
            // property values as they stand at this point.
            SortedDictionary<string, string> request = CommonUtils.GetPropertyValue<TradePayReq>(req);
            req.sign = GetMD5Sign(request, paramInfo.Appsecret);

            // Empty and null values are left out, the same rule GetMD5Sign applies, so the signed
            // set and the sent set match.
            foreach (var item in request)
            {
                //对为空的值不进行传入
                if (!string.IsNullOrEmpty(item.Value))
                {
                    reqParam.Add(item.Key, item.Value);
                }
            }

            //添加签名值。
            reqParam.Add("sign", req.sign);

            string[] removeJsonFields = new string[] {
                "interfaceId",
                "sktno",
                "tradeType"
            };

            // This JSON is used only for the log entries below and is never sent. The listed names
            // are kept out of it.
            string requestStr = JsonHelper.ToJson(req, true, removeJsonFields);

            string resContent = string.Empty;
            string url = paramInfo.Url;


            // The same occurSeq goes into the log entry written before the post and the one
            // written after it, so the two can be matched.
            string occurSeq = Guid.NewGuid().ToString("N");


            // Logging happens only when Val4 is exactly "1"; any other value, null included, turns
            // it off.
            if (paramInfo.Val4 == "1")//是否需要请求报文
            {
                CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领支付", (url + " 数据：" +
              requestStr), "", "", "", -1,occurSeq);
            }



            // The gateway receives reqParam as form key/value pairs. resContent is passed by ref,
            // and on failure whatever it holds is added to the error message.
            if (NetUtils.PostTransKeyAndValu(url, reqParam,ref resContent))
            {
                if (paramInfo.Val4 == "1")//是否需要请求报文
                {
                    CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领支付", (url + " 数据：" + requestStr), resContent, "", "", 1, occurSeq);

                }



                ret = true;
               // A reply that is not JSON of the expected shape parses to null, and the raw reply
               // text then becomes the error message.
               res = JsonHelper.FromJson<TradePayRes>(resContent, true);
                if (res == null)
                {
                    msg = ErrorMsg.E2002(resContent);
                    return false;
                }

            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + resContent);
                return false;
            }


            return ret;
        }

        /// <summary>
        /// Works like TradePay but sets only merchant_num, since TradeQueryReq has no
        /// terminal_unique_no. The two log entries are written under their own name.
        /// </summary>
        public static bool TradeQuery(P_Innner_Request reqObj, TradeQueryReq req, out TradeQueryRes res, out MsgInfo msg)
        {
            msg = null;
            string errMsg = string.Empty;
            res = null;
            bool ret = PosDBProc.GetInterfaceParam(reqObj, out InterfaceParam paramInfo, out errMsg);
            if (!ret)
            {
                msg = ErrorMsg.E2002(errMsg);
                return false;
            }

            req.merchant_num = paramInfo.Val2;
            SortedDictionary<string, string> reqParam = new SortedDictionary<string, string>();

            SortedDictionary<string, string> request = CommonUtils.GetPropertyValue<TradeQueryReq>(req);
            req.sign = GetMD5Sign(request, paramInfo.Appsecret);

            foreach (var item in request)
            {
                //对为空的值不进行传入
                if (!string.IsNullOrEmpty(item.Value))
                {
                    reqParam.Add(item.Key, item.Value);
                }
            }

            //添加签名值。
            reqParam.Add("sign", req.sign);

            string[] removeJsonFields = new string[] {
                "interfaceId",
                "sktno",
                "tradeType"
            };

            string requestStr = JsonHelper.ToJson(req, true, removeJsonFields);
            string resContent = string.Empty;
            string url = paramInfo.Url;

            string occurSeq = Guid.NewGuid().ToString("N");

            if (paramInfo.Val4 == "1")//是否需要请求报文
            {
                CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领支付查询", (url + " 数据：" +
              requestStr), "", "", "", -1,occurSeq);
            }


            if (NetUtils.PostTransKeyAndValu(url, reqParam, ref resContent))
            {
                if (paramInfo.Val4 == "1")//是否需要请求报文
                {
                    CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领支付查询", (url + " 数据：" + requestStr), resContent, "", "", 1, occurSeq);

                }



                ret = true;
                res = JsonHelper.FromJson<TradeQueryRes>(resContent, true);
                if (res == null)
                {
                    msg = ErrorMsg.E2002(resContent);
                    return false;
                }

            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + resContent);
                return false;
            }


            return ret;
        }
        /// <summary>
        /// Same flow as TradePay for a refund, filling both merchant_num (Val2) and
        /// terminal_unique_no (Val3) before signing.
        /// </summary>
        public static bool TradeRefund(P_Innner_Request reqObj, TradeRefundReq req, out TradeRefundRes res, out MsgInfo msg)
        {
            msg = null;
            string errMsg = string.Empty;
            res = null;
            bool ret = PosDBProc.GetInterfaceParam(reqObj, out InterfaceParam paramInfo, out errMsg);
            if (!ret)
            {
                msg = ErrorMsg.E2002(errMsg);
                return false;
            }

            req.merchant_num = paramInfo.Val2;
            req.terminal_unique_no = paramInfo.Val3;

            SortedDictionary<string, string> reqParam = new SortedDictionary<string, string>();

            SortedDictionary<string, string> request = CommonUtils.GetPropertyValue<TradeRefundReq>(req);
            // The signature must be computed after the Val2/Val3 assignments above, otherwise the
            // gateway would receive values it did not sign.
            req.sign = GetMD5Sign(request, paramInfo.Appsecret);

            foreach (var item in request)
            {
                //对为空的值不进行传入
                if (!string.IsNullOrEmpty(item.Value))
                {
                    reqParam.Add(item.Key, item.Value);
                }
            }

            //添加签名值。
            reqParam.Add("sign", req.sign);
            string[] removeJsonFields = new string[] {
                "interfaceId",
                "sktno",
                "tradeType"
            };

            string requestStr = JsonHelper.ToJson(req, true, removeJsonFields);

            string resContent = string.Empty;
            string url = paramInfo.Url;

            string occurSeq = Guid.NewGuid().ToString("N");

            if (paramInfo.Val4 == "1")//是否需要请求报文
            {
                CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领退货", (url + " 数据：" +
              requestStr), "", "", "", -1, occurSeq);
            }


            if (NetUtils.PostTransKeyAndValu(url, reqParam, ref resContent))
            {
                if (paramInfo.Val4 == "1")//是否需要请求报文
                {
                    CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领退货", (url + " 数据：" + requestStr), resContent, "", "", 1, occurSeq);

                }



                ret = true;
                res = JsonHelper.FromJson<TradeRefundRes>(resContent, true);
                if (res == null)
                {
                    msg = ErrorMsg.E2002(resContent);
                    return false;
                }

            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + resContent);
                return false;
            }


            return ret;
        }

        /// <summary>
        /// Same flow as TradeRefund for a refund query, with its own log name and
        /// TradeRefundQueryRes as the parsed reply.
        /// </summary>
        public static bool TradeRefundQuery(P_Innner_Request reqObj, TradeRefundQueryReq req, out TradeRefundQueryRes res, out MsgInfo msg)
        {
            msg = null;
            string errMsg = string.Empty;
            res = null;
            bool ret = PosDBProc.GetInterfaceParam(reqObj, out InterfaceParam paramInfo, out errMsg);
            if (!ret)
            {
                msg = ErrorMsg.E2002(errMsg);
                return false;
            }

            req.merchant_num = paramInfo.Val2;
            req.terminal_unique_no = paramInfo.Val3;

            SortedDictionary<string, string> reqParam = new SortedDictionary<string, string>();

            SortedDictionary<string, string> request = CommonUtils.GetPropertyValue<TradeRefundQueryReq>(req);
            req.sign = GetMD5Sign(request, paramInfo.Appsecret);

            foreach (var item in request)
            {
                //对为空的值不进行传入
                if (!string.IsNullOrEmpty(item.Value))
                {
                    reqParam.Add(item.Key, item.Value);
                }
            }

            //添加签名值。
            reqParam.Add("sign", req.sign);

            string[] removeJsonFields = new string[] {
                "interfaceId",
                "sktno",
                "tradeType"
            };

            string requestStr = JsonHelper.ToJson(req, true, removeJsonFields);


            string resContent = string.Empty;
            string url = paramInfo.Url;

            string occurSeq = Guid.NewGuid().ToString("N");

            if (paramInfo.Val4 == "1")//是否需要请求报文
            {
                CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领退货查询", (url + " 数据：" +
              requestStr), "", "", "", -1, occurSeq);
            }


            // If the post fails, only the pre-send log entry exists for this occurSeq, because the
            // second entry is written only on success.
            if (NetUtils.PostTransKeyAndValu(url, reqParam, ref resContent))
            {
                if (paramInfo.Val4 == "1")//是否需要请求报文
                {
                    CommonUtils.SaveIntetfaceInfo(reqObj.StoreId, reqObj.OrderNo, reqObj.InterfaceId, "移领退货查询", (url + " 数据：" + requestStr), resContent, "", "", 1, occurSeq);

                }



                ret = true;
                res = JsonHelper.FromJson<TradeRefundQueryRes>(resContent, true);
                if (res == null)
                {
                    msg = ErrorMsg.E2002(resContent);
                    return false;
                }

            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + resContent);
                return false;
            }


            return ret;
        }
        /// <summary>
        /// 获取签名值
        /// </summary>
        /// <param name="paramsMap"></param>
        /// <returns></returns>
        private static string GetMD5Sign(SortedDictionary<string, string> paramsMap, string secret)
        {
            // Builds key=value& pairs in the dictionary's sorted key order and leaves out empty
            // values. The secret comes last, without a trailing &.
            StringBuilder stringBuilder = new StringBuilder();

            foreach (var item in paramsMap)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    stringBuilder.Append(item.Key + "=" + item.Value + "&");
                }
            }
            // Example: {a="1", b="", c="x"} with secret s gives "a=1&c=x&key=s", because b is
            // skipped for being empty.
            stringBuilder.Append("key=" + secret);
            // The secret is replaced with asterisks before logging, so the log shows the signed
            // text without the key.
            LogHelper.Info("签名前:" + stringBuilder.ToString().Replace("key=" + secret, "key=******"), "");
            // The text is hashed as UTF-8 and the hex digest is uppercased, so callers always get
            // an uppercase signature.
            return EncryptUtils.GetMD5(stringBuilder.ToString(), "UTF-8").ToUpper();
          
        }
    }
}
