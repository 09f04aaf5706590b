/*
 * Response body of the pay service. PosProc.MakeResponse reads its merchant, time, fee, trace_num,
 * external_num, trade_no, coupon_fee and dynamic_type fields, and converts fees with
 * CommonUtils.StringToMoney.
 */
namespace AldeRen.Data
{
    /// <summary>
    /// 付款响应
    /// </summary>
    public class TradePayRes : PublicDataRes
    {
        public string merchant_num { get; set; }
        public string trace_num { get; set; }
        /// <summary>
        /// MakeResponse maps this code to a channel name: "1", "2" and "6" become WECHAT, ALIPAY
        /// and YLEWM, and any other value is kept unchanged.
        /// </summary>
        public string dynamic_type { get; set; }
        public string trans_status { get; set; }
        public string trans_type { get; set; }
        public string merchant_name { get; set; }
        public string terminal_num { get; set; }
        public string trans_time { get; set; }
        public string trans_amount { get; set; }
        public string total_fee { get; set; }
        public string input_fee { get; set; }
        public string external_num { get; set; }
        public string ali_trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string coupon_fee { get; set; }
        public string discount_fee { get; set; }
    }
}
