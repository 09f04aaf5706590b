namespace AldeRen.Data
{
    /// <summary>
    /// Reply to TradeRefund. The fee fields are strings in fen, so refund_fee "500" means 5.00
    /// yuan. refund_amount has no unit in its comment and sits beside refund_fee.
    /// </summary>
    public class TradeRefundRes:PublicDataRes
    {
        /// <summary>
        /// 商户编号
        /// </summary>
        public string merchant_num { get; set; }
        /// <summary>
        /// 终端流水号
        /// </summary>
        public string trace_num { get; set; }
        /// <summary>
        /// 退款交易平台交易流水
        /// </summary>
        public string refund_id { get; set; }
        /// <summary>
        /// 动态码类型
        /// </summary>
        public string dynamic_type { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string trans_type { get; set; }
        /// <summary>
        /// 特约商户名称
        /// </summary>
        public string merchant_name { get; set; }
        /// <summary>
        /// 终端机具号
        /// </summary>
        public string terminal_num { get; set; }
        /// <summary>
        /// 交易卡号
        /// </summary>
        public string trans_card_num { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string trans_time { get; set; }
        /// <summary>
        /// 原交易金额(除以 100 后可查看到元的金
        ///额，货币单位：人民币)
        /// </summary>
        public string trans_amount { get; set; }
        /// <summary>
        /// 原交易订单折扣前总金额(除以 100 后可查
        ///看到元的金额，货币单位：人民币)
        /// </summary>
        public string total_fee { get; set; }
        /// <summary>
        /// 原交易订单买家用户实付金额(除以 100
        ///后可查看到元的金额，货币单位：人民币)
        /// </summary>
        public string input_fee { get; set; }
        /// <summary>
        /// 原交易订单买家优惠金额(除以 100 后可查
        ///看到元的金额，货币单位：人民币)
        /// </summary>
        public string coupon_fee { get; set; }
        /// <summary>
        /// 退款金额(除以 100 后可查看到元的金
        ///额，货币单位：人民币)
        /// </summary>
        public string refund_fee { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public string refund_amount { get; set; }
        /// <summary>
        /// 商户外部编号
        /// </summary>
        public string external_num { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string check_code { get; set; }
    }
}
