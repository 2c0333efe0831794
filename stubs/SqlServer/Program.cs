// STAND-IN for SQL Server, which can't be had here. A small TDS listener on 127.0.0.1 that hands
// each SQL batch on to SQLite through Microsoft.Data.Sqlite, one SQLite connection per client
// connection. It runs the SQL it is sent as it is: no translation of dialects, no canned answers.
// It takes any login, supports no encryption (clients connect with Encrypt=False), and answers
// what it does not serve (RPC and so on) with an error.
//
// Usage: SqlServer PORT DATABASE_FILE
// PORT 0 takes a free port; the first line it prints names the port it listens on.

using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
string connectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
}
