/*
 * Unified response returned to the caller as resObj. PosProc.MakeResponse builds a new instance
 * per call. It sets ReturnCode and Status from the acquirer's result_code and copies the merchant,
 * fee and number fields for the trade type. PosDBProc.SavePaymentDetail then reads it to record a
 * SUCCESS result. Every field is a string, fees included.
 */
using Newtonsoft.Json;

namespace AldeRen.InnerData
{
    /// <summary>
    /// 统一返回对象
    /// </summary>
    public class R_Innner_Resp
    {
        #region 通用字段

        /// <summary>
        /// 0：成功
        /// -1：失败
        /// </summary>
        private string returnCode;
        /// <summary>
        /// MakeResponse writes "0" for the five accepted result codes and "-1" for any other code.
        /// "-1" is the only case that fills ReturnMsg.
        /// </summary>
        [JsonProperty(PropertyName = "returnCode")]
        public string ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }

        /// <summary>
        /// Copied from the acquirer's result_msg only when ReturnCode is "-1".
        /// </summary>
        private string returnMsg;
        /// <summary>
        /// 失败返回的错误信息
        /// </summary>
        [JsonProperty(PropertyName = "returnMsg")]
        public string ReturnMsg
        {
            get { return returnMsg; }
            set { returnMsg = value; }
        }

        private string status;
        /// <summary>
        /// 支付状态
        /// 1：成功
        /// 2：待支付
        /// 0：失败
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        private string outTradeNo;
        /// <summary>
        /// 商户订单号,原第三方收银流水
        /// </summary>
        [JsonProperty(PropertyName = "outTradeNo")]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        private string transactionId;
        /// <summary>
        /// 三方流水PayNo
        /// </summary>
        [JsonProperty(PropertyName = "transactionId")]
        public string TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        private string outTradeNo_Old;
        /// <summary>
        /// 原收银订单号
        /// </summary>
        [JsonProperty(PropertyName = "outTradeNo_Old")]
        public string OutTradeNo_Old
        {
            get { return outTradeNo_Old; }
            set { outTradeNo_Old = value; }
        }

        private string transactionId_Old;
        /// <summary>
        /// 原三方流水
        /// </summary>
        [JsonProperty(PropertyName = "transactionId_Old")]
        public string TransactionId_Old
        {
            get { return transactionId_Old; }
            set { transactionId_Old = value; }
        }

        private string orderTime;
        /// <summary>
        /// 交易创建时间
        /// </summary>
        [JsonProperty(PropertyName = "orderTime")]
        public string OrderTime
        {
            get { return orderTime; }
            set { orderTime = value; }
        }

        private string payTime;
        /// <summary>
        /// 交易更新时间
        /// </summary>
        [JsonProperty(PropertyName = "payTime")]
        public string PayTime
        {
            get { return payTime; }
            set { payTime = value; }
        }

        private string merchantId;
        /// <summary>
        /// 商户号
        /// </summary>
        [JsonProperty(PropertyName = "merchantId")]
        public string MerchantId
        {
            get { return merchantId; }
            set { merchantId = value; }
        }

        private string merchantName;
        /// <summary>
        /// 商户名称
        /// </summary>
        [JsonProperty(PropertyName = "merchantName")]
        public string MerchantName
        {
            get { return merchantName; }
            set { merchantName = value; }
        }

        private string actTotalFee;
        /// <summary>
        /// 实际支付金额（分）
        /// </summary>
        [JsonProperty(PropertyName = "actTotalFee")]
        public string ActTotalFee
        {
            get { return actTotalFee; }
            set { actTotalFee = value; }
        }

        private string couponFee;
        /// <summary>
        /// 微信、支付宝优惠金额
        /// </summary>
        [JsonProperty(PropertyName = "couponFee")]
        public string CouponFee
        {
            get { return couponFee; }
            set { couponFee = value; }
        }

        private string couponFee_Shop;
        /// <summary>
        /// o2o优惠金额（分）
        /// </summary>
        [JsonProperty(PropertyName = "couponFee_Shop")]
        public string CouponFee_Shop
        {
            get { return couponFee_Shop; }
            set { couponFee_Shop = value; }
        }
        
       /// <summary>
       /// 渠道商订单号
       /// </summary>
        private string channelTradeNo;
        /// <summary>
        /// Set from trade_no on sale and a successful query; the request-based SavePaymentDetail
        /// saves it as param1.
        /// </summary>
        [JsonProperty(PropertyName = "channelTradeNo")]
        public string ChannelTradeNo
        {
            get { return channelTradeNo; }
            set { channelTradeNo = value; }
        }

        private string channelType;
        /// <summary>
        /// 渠道类型
        /// WECHAT:微信；ALIPAY:支付宝；BANK:银行卡；OTHER:其他
        /// </summary>
        [JsonProperty(PropertyName = "channelType")]
        public string ChannelType
        {
            get { return channelType; }
            set { channelType = value; }
        }
        #endregion
    }

}
