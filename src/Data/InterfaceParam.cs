/*
 * Holds one gateway configuration record loaded for a call: address, credentials and five spare
 * string slots. PosBussiness uses Url as the post target and Appsecret as the signing secret. Val2
 * and Val3 become the merchant number and terminal unique number, and Val4 set to "1" switches on
 * request logging.
 */
namespace AldeRen.Data
{
    /// <summary>
    /// Every field is private and reached through a plain get/set property with no checks, so null
    /// or empty values pass through unchanged.
    /// </summary>
    public class InterfaceParam
    {
        /// <summary>
        /// ID值
        /// </summary>
        private int id;
        /// <summary>
        /// 调用或交易名称
        /// </summary>
        private string name;

        /// <summary>
        /// 网关地址
        /// </summary>
        private string url;
        /// <summary>
        /// 应用ID
        /// </summary>
        private string appkey;
        /// <summary>
        /// 应用密钥
        /// </summary>
        private string appsecret;

        /// <summary>
        /// 备用字段val1
        /// </summary>
        private string val1;
        /// <summary>
        /// 备用字段val2
        /// </summary>
        private string val2;
        /// <summary>
        /// 备用字段val3
        /// </summary>
        private string val3;
        /// <summary>
        /// 备用字段val4
        /// </summary>
        private string val4;
        /// <summary>
        /// 备用字段val5
        /// </summary>
        private string val5;

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Used as-is as the post address, with no format check here.
        /// </summary>
        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }
        public string Appkey
        {
            get
            {
                return this.appkey;
            }
            set
            {
                this.appkey = value;
            }
        }
        /// <summary>
        /// Appended to the signing string as key=...; any change here changes every signature sent.
        /// </summary>
        public string Appsecret
        {
            get
            {
                return this.appsecret;
            }
            set
            {
                this.appsecret = value;
            }
        }
        public string Val1
        {
            get
            {
                return this.val1;
            }
            set
            {
                this.val1 = value;
            }
        }
        /// <summary>
        /// Copied into merchant_num on every request before signing.
        /// </summary>
        public string Val2
        {
            get
            {
                return this.val2;
            }
            set
            {
                this.val2 = value;
            }
        }
        /// <summary>
        /// Copied into terminal_unique_no by pay, refund and refund query. Query does not use it.
        /// </summary>
        public string Val3
        {
            get
            {
                return this.val3;
            }
            set
            {
                this.val3 = value;
            }
        }
        /// <summary>
        /// Compared with "1" by ordinal string equality, so "1 " or "01" leave logging off.
        /// </summary>
        public string Val4
        {
            get
            {
                return this.val4;
            }
            set
            {
                this.val4 = value;
            }
        }
        public string Val5
        {
            get
            {
                return this.val5;
            }
            set
            {
                this.val5 = value;
            }
        }
    }
}
