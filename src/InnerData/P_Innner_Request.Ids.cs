namespace AldeRen.InnerData
{
    /// <summary>
    /// 内层请求
    /// </summary>
    public partial class P_Innner_Request
    {
        /// <summary>
        /// 机构号
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string PosId { get; set; }

        /// <summary>
        /// 收钱吧品牌ID
        /// </summary>
        public string BrandId { get; set; }
    }
}
