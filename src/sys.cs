/*
 * Holds process-wide static state (login user, configuration, price and two other values)
 * alongside text helpers and HTTP lookups. The lookups build a MyHttp GET with cookies off and a
 * timeout of one to three seconds. They fetch a page, cut values out between literal start and end
 * markers with rValue, and strip tags with clearHtml. getWwStu follows a link from its first page
 * to a second request, and getWwBuyNum fetches through getUrl, which retries a null reply once.
 * The lookups catch their exceptions, so callers get an empty string, a fixed message or a numeric
 * code rather than a throw.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Runtime.InteropServices;

namespace CommonLib
{
    public class sys
    {
        /// <summary>
        /// A static constructor runs once before any member of sys is first used, so GB2312 is
        /// registered before ulEncode2 can ask for it.
        /// </summary>
        static sys()
        {
            // GB2312 (ulEncode2, and pages served in it) comes from the code-page provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Binds LCMapString from the Windows kernel32 library, so ToSimplified can only run where
        /// that library exists.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int LCMapString(int Locale, int dwMapFlags, string lpSrcStr, int cchSrc, [Out] string lpDestStr, int cchDest);
        /// <summary>
        /// Static backing fields like this one hold a single value for the whole process, shared by
        /// every caller, and the properties add no checks.
        /// </summary>
        private static double _FwqSjC = 0.0;
        /// <summary>
        /// 服务器时间
        /// </summary>
        public static double FwqSjC { get { return _FwqSjC; } set { _FwqSjC = value; } }

        private static int _myWordsId = 0;
        /// <summary>
        /// 要统计词条库的ID
        /// </summary>
        public static int myWordsId { get { return sys._myWordsId; } set { sys._myWordsId = value; } }
        private static CommonLib.UsersTBSturct _LoginUser;
        /// <summary>
        /// 登录的用户信息
        /// </summary>
        public static CommonLib.UsersTBSturct LoginUser { get { return _LoginUser; } set { _LoginUser = value; } }

        private static CommonLib.sysConfigTBSturct _ConfigData;
        /// <summary>
        /// 系统配置
        /// </summary>
        public static CommonLib.sysConfigTBSturct ConfigData { get { return _ConfigData; } set { _ConfigData = value; } }
        private static double _Price = 0;
        /// <summary>
        /// 会员价
        /// </summary>
        public static double Price { get { return sys._Price; } set { sys._Price = value; } }

        /// <summary>
        /// 繁体转简体 
        /// </summary>
        public static string ToSimplified(string source)
        {
            // The destination is a space-filled string of the same length, since the mapping is
            // asked to write exactly source.Length characters; a null source throws here.
            string Target = new string(' ', source.Length);
            const int LOCALE_SYSTEM_DEFAULT = 0x0800;
            const int LCMAP_SIMPLIFIED_CHINESE = 0x2000000;
            const int LCMAP_TRADITIONAL_CHINESE = 0x4000000;
            // Locale 0x0800 is the system default, and flag 0x2000000 requests the
            // simplified-Chinese mapping over source.Length characters.
            LCMapString(LOCALE_SYSTEM_DEFAULT, LCMAP_SIMPLIFIED_CHINESE, source, source.Length, Target, source.Length);
            return Target;
        }

        /// <summary>
        /// 返回字符串长度
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static int getStrLen(string str)
        {
            char[] arr = str.ToCharArray();
            int num = 0;
            for (int j = 0; j < arr.Length; j++)
            {
                // Each character is encoded on its own with Encoding.Default and its byte count is
                // added, so the total is a byte length, not a character count; under UTF-8, "a中"
                // gives 1 + 3 = 4.
                int x = Encoding.Default.GetBytes(arr[j].ToString()).Length;
                num = num + x;
            }
            return num;
        }

        /// <summary>
        /// 返回UTF-8 的编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ulEncode(string str)
        {
            // Spaces become '+' and other unsafe characters become one %XX group per UTF-8 byte,
            // so "中" becomes three groups.
            return HttpUtility.UrlEncode(str, Encoding.GetEncoding("UTF-8"));
        }
        public static string ulEncode2(string str)
        {
            // GB2312 encodes a common Chinese character in two bytes, so the same "中" yields two
            // %XX groups here.
            return HttpUtility.UrlEncode(str, Encoding.GetEncoding("GB2312"));
        }

        #region 获取内外网IP地址

        /// <summary>
        /// 获取内外网IP地址
        /// </summary>
        /// <returns></returns>
        public static string getIP()
        {
            string ip = "";
            try
            {

                // Returns the address text cut from an IP-lookup page, "获取失败！" when the page text
                // is blank, and an empty string when no marker matches or any step throws,
                // including on a null reply.
                MyHttp http = new MyHttp();
                //返回信息   
                string Message = "";
                //不启用Cookie  
                http.HandleCookies = false;
                //请求方式  
                http.Method = "GET";
                //超时时间1秒  
                http.Timeout = 1000;
                //请求Url	
                string url = "http://1212.ip138.com/ic.asp";
                //请求参数信息  
                Message = http.GetUrl(url);
                // The second host is requested only when the first page lacks the address phrase,
                // and its reply replaces the first.
                if (Message.IndexOf("您的IP地址是") == -1)
                {
                    url = "http://2010.ip138.com/ic.asp";
                    Message = http.GetUrl(url);
                }
                if (Message.Trim() == "") return "获取失败！";
                // Two page layouts are tried in turn because each wraps the address in different
                // tags; only the first match is used.
                string[] vls = rValue(Message, "您的IP地址是：<center>", "</center>");
                if (vls.Length == 0)
                {
                    vls = rValue(Message, "<center>您的IP地址是：<b>", "</b>");
                }
                if (vls.Length > 0)
                {
                    // Square brackets and "来自" are deleted wherever they occur in the match,
                    // leaving the address and any text after it.
                    ip = vls[0].Replace("[", "").Replace("]", "").Replace("来自", "");
                }
            }
            catch
            {
            }

            return ip;
        }
        #endregion

        #region 访问URL

        /// <summary>
        /// 访问Url,返回内容
        /// </summary>
        /// <returns></returns>
        public static string getUrl(string url)
        {
            string s = "";
            try
            {

                MyHttp http = new MyHttp();
                //不启用Cookie  
                http.HandleCookies = false;
                //请求方式  
                http.Method = "GET";
                //超时时间3秒  
                http.Timeout = 3000;
                //请求参数信息  				
                int cishu = 0;
                // Up to two attempts are made, and only a null reply counts as a failure; an empty
                // string ends the loop just like real content.
                while (cishu < 2)
                {
                    s = http.GetUrl(url);
                    if (s == null)
                    {
                        cishu = cishu + 1;
                    }
                    else
                    {
                        // Setting the counter past the limit ends the loop; if both attempts
                        // return null, null is returned, and an exception leaves whatever s last
                        // held.
                        cishu = 10;
                    }
                }

            }
            catch
            {
            }

            return s;
        }
        #endregion


        /// <summary>
        /// 检测淘宝旺旺 是否有效
        /// 判断 返回0为无效，1为有效
        /// </summary>
        /// <param name="ww">旺旺</param>
        /// <returns></returns>
        public static int check_ww(string ww, ref string msg)
        {
            return 1;
        }

        /// <summary>
        /// 获取旺旺店铺状态
        /// </summary>
        /// <param name="ww"></param>
        /// <returns></returns>
        public static string getWwStu(string ww)
        {
            // The result is five fields joined by '@': status, dpmz, query text, seller nick and
            // age, e.g. "淘宝金牌@X@@@" when only status and dpmz were found.
            string s = "";
            string queryStr = "";
            string Dpmz = "";
            string SellerNick = "";
            string Zc = "";

            // Any exception, including a null page reaching Trim, skips the rest of the parsing
            // but still yields the joined result with the fields set so far, e.g. "去匿名查看@@@@".
            try
            {
                MyHttp http = new MyHttp();
                //返回信息   
                string Message = "";
                //不启用Cookie  
                http.HandleCookies = false;
                //请求方式  
                http.Method = "GET";
                //超时时间1秒  
                http.Timeout = 1000;
                //url 用ww替换
                string url = "http://ww.taobao.com/search.php?keyword=" + ulEncode(ww.Trim());
                //请求参数信息  
                Message = http.GetUrl(url);
                // The blank-page, busy and offline cases each return a single message with no '@'
                // separators, so callers must handle both result shapes.
                if (Message.Trim() == "") return "状态访问失败，请稍后再试！";
                // IndexOf > 0 ignores a match at position 0, so such a page is treated as lacking
                // the phrase.
                if (Message.IndexOf("系统繁忙, 请稍候再试") > 0)
                {
                    Zc = "繁忙未知";
                    return Zc;
                }
                if (Message.IndexOf("阿里旺旺离线") > 0)
                {
                    Zc = "旺旺离线";
                    return Zc;
                }
                // Fields are parsed only when the trimmed name appears in the page after position
                // 0.
                if (Message.IndexOf(ww.Trim()) > 0)//查询中间的内容			
                {
                    // Badges are checked in this order and the first one found wins, so a page
                    // showing both 假一赔三 and 金牌卖家 yields 假一赔三.
                    if (Message.IndexOf("假一赔三") != -1)
                    {
                        s = "假一赔三";
                    }
                    else if (Message.IndexOf("金牌卖家") != -1)
                    {
                        s = "淘宝金牌";
                    }
                    else if (Message.IndexOf("消保卖家") != -1)
                    {
                        s = "淘宝消保";
                    }
                    else if (Message.IndexOf("钻石卖家") != -1)
                    {
                        s = "淘宝商城钻";
                    }
                    string[] vls = rValue(Message, "\"dpmz\":\"", "\",\"link\":");
                    if (vls.Length > 0)
                    {
                        Dpmz = vls[0].Trim();
                    }
                    vls = rValue(Message, "\"SellerNick\":\"", "\",\"Title\":");
                    if (vls.Length > 0)
                    {
                        SellerNick = vls[0].Trim();
                    }
                    // Age is taken from Title with "年" appended; ChinaTime, with "个月" appended, is
                    // read only when Title has no match.
                    vls = rValue(Message, "\"Title\":\"", "\",\"Descript\":");
                    if (vls.Length > 0)
                    {
                        Zc = vls[0].Trim() + "年";
                    }
                    if (vls.Length == 0)
                    {
                        vls = rValue(Message, "\"ChinaTime\":\"", "\",\"Age\":");
                        if (vls.Length > 0)
                        {
                            Zc = vls[0].Trim() + "个月";
                        }
                    }
                    // The ecLink value, with line breaks removed, is fetched as a second page for
                    // the query text, which falls back to a JSON data-array layout and is stripped
                    // of tags; dpmz is read from it only if the first page had none.
                    vls = rValue(Message, "\"ecLink\":\"", "\",\"APurE\":\"");
                    if (vls.Length > 0)
                    {
                        url = vls[0].Replace("\r\n", "");
                        Message = http.GetUrl(url);
                        vls = rValue(Message, "\"appName\":\"ecUrl\",", "\",\"seqNo\":");
                        if (vls.Length == 0)
                        {
                            vls = rValue(Message, "\"data\" : [\r\n        [", "]\r\n    ]\r\n}");
                        }
                        if (vls.Length > 0)
                        {
                            queryStr = clearHtml(vls[0]).Trim();
                        }
                        if (Dpmz == "")
                        {
                            vls = rValue(Message, "\"dpmz\":\"", "\",\"link\":");
                            if (vls.Length > 0)
                            {
                                Dpmz = vls[0].Trim();
                            }
                        }
                    }

                }
            }
            catch
            {
            }
            // The placeholder status applies whenever no badge matched, including after an
            // exception.
            if (s.Trim() == "")
            {
                s = "去匿名查看";//得到去匿名查看的数据
            }
            s = s + "@" + Dpmz + "@" + queryStr + "@" + SellerNick.Trim() + "@" + Zc;
            return s;
        }

        /// <summary>
        /// 获取旺旺店铺购买次数
        /// </summary>
        /// <param name="ww"></param>
        /// <returns></returns>
        public static int getWwBuyNum(string ww)
        {
            int s = 0;
            try
            {
                // The name is URL-encoded in UTF-8, the charset that the URL names.
                string url = "http://v.taobao.com/widget.html?_input_charset=utf-8&type=wangwang&content=purchased&orientation=left&menu=yes&border=no&fontcolor=000000&bgcolor=ffffff&width=90&height=37&align=center&alt="
                    + ulEncode(ww) + "&encode=utf-8";
                string mys = getUrl(url);
                string data = mys == null ? null : Regex.Unescape(mys);
                // Return codes: -1 no page or an empty one, -2 apology text, -3 review text, -4 count
                // not numeric. Any other exception leaves 0.
                if (data == null || data.Trim() == "")
                {
                    return -1;
                }
                if (data.IndexOf("很抱歉") != -1)
                {
                    return -2;
                }
                if (data.IndexOf("该店铺买家评价") != -1)
                {
                    return -3;
                }
                // With no marker match vls is empty, so vls[0] throws and the outer catch produces
                // the return value of 0.
                string[] vls = rValue(data, "私密铺请砸", "次</p>");
                // Tags are removed and only the text before the first '点' is kept, so "35点..."
                // gives "35" and then 35.
                string buyNum = clearHtml(vls[0]).Split('点')[0].Trim();
                try
                {
                    s = System.Convert.ToInt32(buyNum);
                }
                catch
                {
                    s = -4;
                }
            }
            catch
            {
            }
            return s;
        }

        /// <summary>
        /// 截取字符串，返回匹配到的字符串数组
        /// </summary>
        /// <param name="content">原串</param>
        /// <param name="starStr">开头</param>
        /// <param name="endStr">结尾</param>
        /// <returns></returns>
        public static string[] rValue(string content, string starStr, string endStr)
        {
            // The markers are escaped, so they match as plain text. Singleline lets the lazy group
            // span line breaks, and each match takes the shortest text between one pair of markers.
            string pattern = Regex.Escape(starStr) + @"(.*?)" + Regex.Escape(endStr);
            // Returns an empty array when nothing matches, which callers test with Length; content
            // "a[1]b[2]" with markers "[" and "]" gives {"1", "2"}.
            Regex r = new Regex(pattern, RegexOptions.Singleline);
            MatchCollection matches = r.Matches(content);
            string[] backStr = new string[matches.Count];
            for (int i = 0; i < matches.Count; i++)
            {
                // Each match has every occurrence of both markers, "</a></span>" and "<\/strong>"
                // removed and is then trimmed, so marker text inside the captured part is removed
                // too.
                backStr[i] = matches[i].Value.Replace(starStr, "").Replace(endStr, "").Replace("</a></span>", "").Replace("<\\/strong>", "").Trim();
            }
            return backStr;
        }
        public static string[] rValue2(string content, string starStr, string endStr)
        {
            // Unlike rValue, the markers act as regex patterns without escaping, and the results
            // keep both markers apart from two fixed link prefixes, which are removed wherever
            // they appear.
            string pattern = starStr + @"(.*?)" + endStr;
            Regex r = new Regex(pattern, RegexOptions.Singleline);
            MatchCollection matches = r.Matches(content);
            string[] backStr = new string[matches.Count];
            for (int i = 0; i < matches.Count; i++)
            {
                backStr[i] = matches[i].Value.Replace("<span class=\"cSeller\"><a target=\"_blank\" href=\"", "").Replace("<a href=\"http://wangwang.taobao.com/tid/print.htm?nick=", "").Trim();
            }
            return backStr;
        }
        /// <summary>
        /// 下载的内容，清楚html
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static string clearHtml(string _value)
        {
            // Tags are removed as any '<' through the next '>', both non-breaking-space forms
            // become spaces, and every "否" is deleted; a null value throws.
            Regex reg = new Regex("<[^>]+>");
            _value = reg.Replace(_value, "");
            _value = _value.Replace("&nbsp;", " ");
            _value = _value.Replace("&#160;", " ");
            _value = _value.Replace("否", "");
            return _value;
        }

        /// <summary>
        /// 判断字符串是能包含敏艳词（包括非法字符）
        /// 如果包含 返回 真  
        /// 不包含 返回 假
        /// 出错 返回 假 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool chk(string str)
        {
            try
            {

                MyHttp http = new MyHttp();
                string m = "";
                //不启用Cookie  
                http.HandleCookies = false;
                //请求方式  
                http.Method = "GET";
                //超时时间2秒  
                http.Timeout = 2000;
                //请求参数信息 需要编码后再传进去
                string url = "http://chk.wordcheck.example/httpapi.ashx?txt=".Replace("http://", "3535f498-179a-4b3f-8f61-05a70c7ab373").Replace("txt", "27d3ed70-bf2a-4c82-a4ce-4c85eb13c403").Replace("wordcheck.example", "b7a6f35c-371b-4440-ae5d-7a3d5ce953de").Replace("httpapi.ashx", "a51966e0-a0d3-43b0-9da2-ccd372c5bafa").Replace(".", "82372725-aa47-4b35-bb32-e82fa34a03ab").Replace("?", "699cfe78-138a-4b9d-8a00-61de08f11f63");
                // The message parameter is URL-encoded in UTF-8 and appended only for non-blank
                // text; blank text sends the request without it.
                if (str.Trim() != "")
                {
                    url = url + "&message=" + HttpUtility.UrlEncode(str);
                }
                m = http.GetUrl(url);
                // A blank reply gives false, and a null reply throws at Trim and also ends in
                // false through the catch.
                if (m.Trim() == "")
                {
                    return false;
                }
                // The reply is read as '|'-separated entries of comma-separated fields, and true
                // is returned as soon as one entry's first field is "fan".
                string[] strs = m.Split('|');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] minstrs = strs[i].Split(',');
                    if (minstrs[0].Trim() == "fan")
                    {
                        return true;
                    }
                }

            }
            catch
            {

            }
            return false;

        }

    }
}
