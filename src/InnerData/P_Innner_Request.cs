/*
 * Carries the internal scan-to-pay request, deserialized from JSON through the camel-case names in
 * the JsonProperty attributes. PosProc.General fills it, and MakeRequest copies its fields into
 * the acquirer request for the chosen trade type. MakeResponse and PosDBProc read it again to echo
 * order numbers and record the payment.
 */
using Newtonsoft.Json;

namespace AldeRen.InnerData
{
    public partial class P_Innner_Request
    {
        /// <summary>
        /// PosProc.General sets this to "11" when it is empty. GetInterfaceParam needs it to parse
        /// as an integer.
        /// </summary>
        private string interfaceId;
        /// <summary>
        /// 接口ID
        /// </summary>
        [JsonProperty(PropertyName = "interfaceId")]
        public string InterfaceId
        {
            get { return interfaceId; }
            set { interfaceId = value; }
        }

        /// <summary>
        /// Compared case-sensitively with the CommonData TRADETYPE_ constants; General rejects any
        /// other value.
        /// </summary>
        private string tradeType;
        /// <summary>
        /// 交易类型
        /// </summary>
        [JsonProperty(PropertyName = "tradeType")]
        public string TradeType
        {
            get { return tradeType; }
            set { tradeType = value; }
        }

        /// <summary>
        /// Also filters POS_INTERFACE on VAL1 in GetInterfaceParam, and becomes PosId when the
        /// payment is saved.
        /// </summary>
        private string sktno;
        /// <summary>
        /// 收款机号
        /// </summary>
        [JsonProperty(PropertyName = "sktno")]
        public string Sktno
        {
            get { return sktno; }
            set { sktno = value; }
        }

        private string jlbh;
        /// <summary>
        /// 交易流水号
        /// </summary>
        [JsonProperty(PropertyName = "jlbh")]
        public string Jlbh
        {
            get { return jlbh; }
            set { jlbh = value; }
        }
        private string orderNo;
        /// <summary>
        /// o2o订单号
        /// </summary>
        [JsonProperty(PropertyName = "orderNo")]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        /// <summary>
        /// Sent as cashier_num on sale requests only.
        /// </summary>
        private string operator1;
        /// <summary>
        /// 收银员
        /// </summary>
        [JsonProperty(PropertyName = "operator1")]
        public string Operator1
        {
            get { return operator1; }
            set { operator1 = value; }
        }

        /// <summary>
        /// Sent as external_num for sale and query, and as refund_external_num for refund and
        /// refund query. On refunds it therefore identifies the refund itself, not the original
        /// sale.
        /// </summary>
        private string outTradeNo;
        /// <summary>
        /// 商户订单号，原第三方收银流水，和o2o服务器交易流水号有时不一致
        /// </summary>
        [JsonProperty(PropertyName = "outTradeNo")]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        /// <summary>
        /// Sent as trace_num on query. On refund query it is sent as refund_id and holds the refund
        /// number returned by the refund call.
        /// </summary>
        private string transactionId;
        /// <summary>
        /// 三方流水
        /// </summary>
        [JsonProperty(PropertyName = "transactionId")]
        public string TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        /// <summary>
        /// Saved as outRefundNo by the request-based SavePaymentDetail.
        /// </summary>
        private string refundNo;
        /// <summary>
        /// o2o退款编号
        /// </summary>
        [JsonProperty(PropertyName = "refundNo")]
        public string RefundNo
        {
            get { return refundNo; }
            set { refundNo = value; }
        }

        /// <summary>
        /// Sent as external_num on refund. It is also used when refund responses carry no
        /// external_num.
        /// </summary>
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

        /// <summary>
        /// Sent as trace_num on refund and echoed back in the response.
        /// </summary>
        private string transactionId_Old;
        /// <summary>
        /// 原交易流水
        /// </summary>
        [JsonProperty(PropertyName = "transactionId_Old")]
        public string TransactionId_Old
        {
            get { return transactionId_Old; }
            set { transactionId_Old = value; }
        }
        /// <summary>
        /// 原支付订单号
        /// </summary>
        private string channelTradeNo;
        [JsonProperty(PropertyName = "channelTradeNo")]
        public string ChannelTradeNo
        {
            get { return channelTradeNo; }
            set { channelTradeNo = value; }
        }

        private string totalFee;
        /// <summary>
        /// 收款金额（分）
        /// </summary>
        [JsonProperty(PropertyName = "totalFee")]
        public string TotalFee
        {
            get { return totalFee; }
            set { totalFee = value; }
        }

        /// <summary>
        /// Sent as dynamic_id on sale, and saved as BuyerCode by the request-based
        /// SavePaymentDetail.
        /// </summary>
        private string buyerCode;
        /// <summary>
        /// 客户付钱出示的码
        /// </summary>
        [JsonProperty(PropertyName = "buyerCode")]
        public string BuyerCode
        {
            get { return buyerCode; }
            set { buyerCode = value; }
        }

        /// <summary>
        /// Sent as goods_detail on sale.
        /// </summary>
        private string attach;
        /// <summary>
        /// 商品描述
        /// </summary>
        [JsonProperty(PropertyName = "attach")]
        public string Attach
        {
            get { return attach; }
            set { attach = value; }
        }

        /// <summary>
        /// Filters POS_INTERFACE on FDBH when non-empty.
        /// </summary>
        private string storeId;
        /// <summary>
        /// 店铺ID
        /// </summary>
        [JsonProperty(PropertyName = "storeId")]
        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }

        /// <summary>
        /// Saved as PayCode.
        /// </summary>
        private string skfs;
        /// <summary>
        /// 收款方式（支付方式）
        /// </summary>
        [JsonProperty(PropertyName = "skfs")]
        public string Skfs
        {
            get { return skfs; }
            set { skfs = value; }
        }

        /// <summary>
        /// SavePaymentDetail fills this with the CS_POSSZT code when it is empty.
        /// </summary>
        private string skfsType;
        /// <summary>
        /// 收款方式类型
        /// </summary>
        [JsonProperty(PropertyName = "skfsType")]
        public string SkfsType
        {
            get { return skfsType; }
            set { skfsType = value; }
        }
    }
}
