namespace AldeRen.Data
{
    /// <summary>
    /// 公共参数
    /// </summary>
    public class PublicDataReq
    {
        /// <summary>
        /// 接口版本
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 接口名称
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 商户编号
        /// </summary>
        public string merchant_num { get; set; }
        /// <summary>
        /// 商户外部编号
        /// </summary>
        public string external_num { get; set; }
        /// <summary>
        /// 签名数据，签名机制见文档》签名机制
        /// </summary>
        public string sign { get; set; }       
    }

    /// <summary>
    /// 公用返回参数
    /// </summary>
    public class PublicDataRes
    {
        /// <summary>
        /// 标准接口返回码，在接口没有调通时无本参数返回
        /// </summary>
        public string result_code { get; set; }
        /// <summary>
        /// 标准接口返回码描述
        /// </summary>
        public string result_msg { get; set; }
    }
}
