/*
 * Request body for the acquirer's pay service; PosProc.MakeRequest fills it, converting total_fee
 * from fen to yuan text.
 */
namespace AldeRen.Data
{
    /// <summary>
    /// 付款
    /// </summary>
    public class TradePayReq : PublicDataReq
    {
        public string dynamic_id { get; set; }
        public string total_fee { get; set; }
        public string terminal_unique_no { get; set; }
        public string cashier_num { get; set; }
        public string goods_detail { get; set; }
    }
}
