// STAND-IN for the outside web pages that sys reads, which can't be reached here: the address
// page (1212.ip138.com and 2010.ip138.com /ic.asp), the seller search (ww.taobao.com/search.php),
// the shop page that it links to (ww.taobao.com/ecurl.php) and the purchase widget
// (v.taobao.com/widget.html). A small HTTP server on 127.0.0.1 that
// serves them when http_proxy points at it: requests then arrive in absolute form with the real
// host. Each answer is computed from the request: the address page shows the address the request
// came from, and the seller pages look the name up in sellers.txt beside this program. Any other
// host or path gets 404.
//
// Usage: Web PORT    (PORT 0 takes a free port; the first line it prints names the port)

using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var sellers = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "sellers.txt"))
    .Where(line => !line.StartsWith('#') && line.Trim() != "")
    .Select(line => line.Split('\t'))
    .ToDictionary(fields => fields[0]);

var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)) { IsBackground = true }.Start();
}

void Serve(TcpClient client)
{
    using (client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            var from = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
            (int status, string charset, string body) = requestLine.Length == 3 && Uri.TryCreate(requestLine[1], UriKind.Absolute, out Uri url)
                ? Page(url, from)
                : (400, "utf-8", "bad request");
            byte[] content = Encoding.GetEncoding(charset).GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\n"
                + $"Content-Type: text/html; charset={charset}\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(head);
            stream.Write(content);
        }
        catch (IOException)
        {
        }
    }
}

(int, string, string) Page(Uri url, IPAddress from)
{
    var query = HttpUtility.ParseQueryString(url.Query);
    switch (url.Host + url.AbsolutePath)
    {
        case "1212.ip138.com/ic.asp":
        case "2010.ip138.com/ic.asp":
            return (200, "gb2312", $"<html><head><title>您的IP地址</title></head><body>您的IP地址是：<center>[{from}]</center></body></html>");
        case "ww.taobao.com/search.php":
            return (200, "utf-8", SearchPage(query["keyword"] ?? ""));
        case "ww.taobao.com/ecurl.php":
            return (200, "utf-8", $"{{\"apps\":[{{\"appName\":\"ecUrl\",http://shop.example/{query["nick"]}\",\"seqNo\":1}}]}}");
        case "v.taobao.com/widget.html":
            return (200, "utf-8", sellers.TryGetValue(query["alt"] ?? "", out string[] seller)
                ? $"<div class=\"widget\"><p class=\"buy\">私密铺请砸<strong>{seller[4]}</strong>次</p></div>"
                : "<div class=\"widget\"><p>很抱歉，没有找到该旺旺的店铺。</p></div>");
        default:
            return (404, "utf-8", "not found");
    }
}

string SearchPage(string name)
{
    if (!sellers.TryGetValue(name, out string[] seller))
    {
        return "<html><body><p>没有找到相关的旺旺。</p></body></html>";
    }
    if (seller[5] == "offline")
    {
        return $"<html><body><p>{seller[0]}：阿里旺旺离线</p></body></html>";
    }
    // The age is given in years (Title) or, failing that, in months (ChinaTime).
    string age = seller[3].EndsWith('年')
        ? $"\"Title\":\"{seller[3].TrimEnd('年')}\",\"Descript\":\"\""
        : $"\"Title\":null,\"ChinaTime\":\"{seller[3].Replace("个月", "")}\",\"Age\":\"\"";
    return $"<html><body><span class=\"grade\">{seller[1]}</span><script>var shop = {{\"SellerNick\":\"{seller[0]}\",{age},"
        + $"\"dpmz\":\"{seller[2]}\",\"link\":\"http://shop.example/{seller[0]}\","
        + $"\"ecLink\":\"http://ww.taobao.com/ecurl.php?nick={HttpUtility.UrlEncode(seller[0])}\",\"APurE\":\"\"}};</script></body></html>";
}
