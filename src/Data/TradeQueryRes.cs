namespace AldeRen.Data
{
    /// <summary>
    /// 交易查询及交易关闭的响应
    /// </summary>
    public class TradeQueryRes:PublicDataRes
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
        /// 交易状态
        /// </summary>
        public string trans_status { get; set; }  
        /// <summary>
        /// 交易金额(交易原金额，除以100后可查看到元的金额，货币单位：人民币)
        /// </summary>
        public string total_fee  { get; set; }  
        /// <summary>
        /// 用户实付金额（除以100后可查看到元的金额，货币单位：人民币）
        /// </summary>
        public string input_fee  { get; set; }  
        /// <summary>
        /// 特约商户名称
        /// </summary>
        public string merchant_name  { get; set; }  
        /// <summary>
        /// 终端机具号
        /// </summary>
        public string terminal_num  { get; set; }  
        /// <summary>
        /// 商户外部编号
        /// </summary>
        public string external_num  { get; set; }  
        /// <summary>
        /// 收银员号
        /// </summary>
        public string cashier_num  { get; set; }  
        /// <summary>
        /// 动态码类型
        /// </summary>
        public string dynamic_type  { get; set; }  
        /// <summary>
        /// 交易类型
        /// </summary>
        public string trans_type  { get; set; }  
        /// <summary>
        /// 交易金额
        /// </summary>
        public string trans_amount  { get; set; }  
        /// <summary>
        /// 交易卡号
        /// </summary>
        public string trans_card_num  { get; set; }  
        /// <summary>
        /// 交易创建时间
        /// </summary>
        public string trans_begin  { get; set; }  
        /// <summary>
        /// 交易付款时间
        /// </summary>
        public string trans_time  { get; set; }  
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no  { get; set; }  
        /// <summary>
        /// 系统订单号
        /// </summary>
        public string trade_no  { get; set; }  
        /// <summary>
        /// 用户标识
        /// </summary>
        public string out_transaction_id { get; set; }  
        
    }
}
