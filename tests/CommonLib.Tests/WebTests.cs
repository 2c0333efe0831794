using CommonLib;
using Xunit;

public class WebTests : IClassFixture<WebStandIn>
{
    public WebTests(WebStandIn web)
    {
    }

    [Fact]
    public void GetIPGivesTheCallingAddress()
    {
        Assert.Equal("127.0.0.1", sys.getIP());
    }

    [Fact]
    public void GetUrlGivesThePageOrNull()
    {
        // The address page is served in GB2312 and decoded by its charset.
        Assert.Contains("您的IP地址是：<center>[127.0.0.1]</center>", sys.getUrl("http://1212.ip138.com/ic.asp"));
        Assert.Null(sys.getUrl("http://v.taobao.com/nosuch.html"));
    }

    [Fact]
    public void GetWwStuGivesTheSellersState()
    {
        // The third field comes from the shop page that the search page links to.
        Assert.Equal("淘宝金牌@小李的店@http://shop.example/xiaoli@xiaoli@3年", sys.getWwStu("xiaoli"));
        Assert.Equal("淘宝消保@王五杂货铺@http://shop.example/wangwu@wangwu@8个月", sys.getWwStu(" wangwu "));
        Assert.Equal("旺旺离线", sys.getWwStu("zhaoliu"));
        Assert.Equal("去匿名查看@@@@", sys.getWwStu("nobody"));
    }

    [Fact]
    public void GetWwBuyNumGivesThePurchaseCount()
    {
        Assert.Equal(120, sys.getWwBuyNum("xiaoli"));
        Assert.Equal(36, sys.getWwBuyNum("老王 & 小张"));
        Assert.Equal(-2, sys.getWwBuyNum("nobody"));
    }
}
