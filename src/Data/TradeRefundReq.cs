namespace AldeRen.Data
{
    /// <summary>
    /// 退款请求
    /// </summary>
    public class TradeRefundReq:PublicDataReq
    {
        /// <summary>
        /// 退款商户订单号
        /// </summary>
        public string refund_external_num { get; set; }   
        /// <summary>
        /// 原交易终端流水号
        /// </summary>
        public string trace_num { get; set; }   
        /// <summary>
        /// 原交易平台交易流水
        /// </summary>
        public string refund_trade_no { get; set; }   
        /// <summary>
        /// 退款金额
        /// </summary>
        public string refund_amount { get; set; }   
        /// <summary>
        /// 终端唯一号
        /// </summary>
        public string terminal_unique_no { get; set; }
    }
}
