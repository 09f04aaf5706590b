namespace AldeRen.InnerData
{
    /// <summary>
    /// 内层请求
    /// </summary>
    public class P_Innner_Request
    {
        /// <summary>
        /// 机构号
        /// </summary>
        public string OrgId { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string PosId { get; set; }
        /// <summary>
        /// 支付单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 调支付的接口ID
        /// </summary>
        public string InterfaceId { get; set; }

        /// <summary>
        /// 收钱吧品牌ID
        /// </summary>
        public string BrandId { get; set; }
    }
}
