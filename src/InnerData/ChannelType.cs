/*
 * Channel kinds numbered from 1, each tagged with an uppercase code through its Description
 * attribute.
 */
using System.ComponentModel;

namespace AldeRen.InnerData
{
    public enum ChannelType
    {
        [Description("WECHAT")]
        CT_WX = 1,
        [Description("ALIPAY")]
        CT_ZFB,
        [Description("YLEWM")]
        CT_YLEWM,
        [Description("BANK")]
        CT_BANK,
        [Description("OTHER")]
        CT_OTHERS
    }
}
