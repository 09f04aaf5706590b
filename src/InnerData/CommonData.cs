/*
 * Holds the trade type codes that PosProc dispatches on, and turns channel enum values into the
 * channel strings placed in responses.
 */
namespace AldeRen.InnerData
{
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
        /// Returns the upper-case channel name for each listed ChannelType, and an empty string for
        /// any other value.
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
                case ChannelType.CT_YLEWM:
                    return "YLEWM";
                case ChannelType.CT_OTHERS: 
                    return "OTHER";
                default:
                    return "";
            }
        }
    }
}
