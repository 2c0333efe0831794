using CommonLib;
using Xunit;

public class SysTextTests
{
    [Fact]
    public void CountsAndEncodesChineseText()
    {
        // Encoding.Default is UTF-8 on .NET: three bytes a Chinese character.
        Assert.Equal(7, sys.getStrLen("a中文"));
        Assert.Equal("%e4%b8%ad%e6%96%87+a", sys.ulEncode("中文 a"));
        Assert.Equal("%d6%d0%ce%c4+a", sys.ulEncode2("中文 a"));
    }

    [Fact]
    public void CutsValuesOutOfAPageAndClearsHtml()
    {
        string page = "<div><span>店铺：</span><b>小店</b>\r\n<b>大店</b></div>"
            + "<span class=\"cSeller\"><a target=\"_blank\" href=\"http://shop.example/1\">one</a></span>";

        Assert.Equal(new[] { "小店", "大店" }, sys.rValue(page, "<b>", "</b>"));
        Assert.Empty(sys.rValue(page, "<i>", "</i>"));
        Assert.Equal(new[] { "1, 2" }, sys.rValue("\"data\" : [[1, 2]]", "[[", "]]"));
        Assert.Equal(new[] { "http://shop.example/1\">" },
            sys.rValue2(page, "<span class=\"cSeller\"><a target=\"_blank\" href=\"", "\">"));
        Assert.Equal("a b c是", sys.clearHtml("<p>a&nbsp;b&#160;<i>c</i>是否</p>"));
    }
}
