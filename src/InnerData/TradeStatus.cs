namespace AldeRen.InnerData
{
    /// <summary>
    /// 交易状态
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// 交易失败
        /// </summary>
        TS_FAILED = 0,
        /// <summary>
        /// 交易成功
        /// </summary>
        TS_SUCCESS = 1,
        /// <summary>
        /// 交易待查询
        /// </summary>
        TS_NEEDQUERY,
        /// <summary>
        /// 交易状态未知
        /// </summary>
        TS_UNKNOWN
    }
}
