namespace AldeRen.Data
{
    /// <summary>
    /// 交易查询及交易关闭的请求
    /// </summary>
    public class TradeQueryReq:PublicDataReq
    {
        /// <summary>
        /// 终端流水号，与其它交易接口上送的终端流水号一致
        /// </summary>
        public string trace_num { get; set; }  
    }
}
