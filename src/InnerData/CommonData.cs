namespace AldeRen.InnerData
{
    /// <summary>
    /// Internal payment channels. The numbers are this enum's own and are separate from the
    /// platform's dynamic_type codes.
    /// </summary>
    public enum ChannelType
    {
        CT_BANK = 1,
        CT_WX = 2,
        CT_ZFB = 3,
        CT_YLEWM = 4,
        CT_OTHERS = 99
    }

    public class CommonData
    {
        /// <summary>
        /// 交易类型
        /// </summary>
        public const string TRADETYPE_SALE = "SALE";
        public const string TRADETYPE_QUERY = "SALEQUERY";
        public const string TRADETYPE_REFUND = "REFUND";
        public const string TRADETYPE_REFUNDQUERY = "REFUNDQUERY";

        /// <summary>
        /// An enum value without a case returns an empty string.
        /// </summary>
        public static string GetChannelType(ChannelType channelType)
        {
            switch (channelType)
            {
                case ChannelType.CT_BANK: 
                    return "BANK";
                case ChannelType.CT_WX: 
                    return "WECHAT";
                case ChannelType.CT_ZFB: 
                    return "ALIPAY";
                case ChannelType.CT_OTHERS: 
                    return "OTHER";
                default:
                    return "";
            }
        }
    }
}
