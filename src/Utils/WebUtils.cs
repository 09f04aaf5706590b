/*
 * Builds a key=value string from a sorted dictionary in key order; for example {a:1, b:2} gives
 * "a=1&b=2". Values are appended without URL encoding, and an empty dictionary gives an empty
 * string.
 */
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CommonService;

namespace AldeRen.Utils
{
    public class WebUtils
    {
        #region 字符拼接

        /// <summary>
        /// 把数组所有元素，按照"参数=参数值"的模式用"&"字符拼接成字符串
        /// </summary>
        /// <param name="dicArray">排序前的参数数据</param>
        /// <returns>拼接之后的字符串</returns>
        public static string CreateLinkString(SortedDictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();

            //遍历数组内容
            foreach (KeyValuePair<string, string> item in dicArray)
            {
                prestr.Append(item.Key + "=" + item.Value + "&");
            }

            //去掉最后一个&字符
            int nLen = prestr.Length;
            // Removes the trailing & added after the last pair; this step is skipped when nothing
            // was appended.
            if (nLen > 0)
            {
                prestr.Remove(nLen - 1, 1);
            }

            return prestr.ToString();
        }

        #endregion
    }
}
