using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CommonLib;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a stand-in from stubs/ (built beside the tests) on a free port of 127.0.0.1, and stops
/// it on Dispose.
/// </summary>
public class StandIn : IDisposable
{
    readonly Process process;
    public int Port { get; }

    public StandIn(string name, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, name + ".dll"));
        start.ArgumentList.Add("0");
        foreach (string arg in args) start.ArgumentList.Add(arg);
        process = Process.Start(start);
        string line = process.StandardOutput.ReadLine();
        Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}

/// <summary>The SQL Server stand-in on a fresh database, with ConnStr pointed at it.</summary>
public class SqlServerStandIn : IDisposable
{
    readonly string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    readonly StandIn server;

    public SqlServerStandIn()
    {
        server = new StandIn("SqlServer", database);
        ConnStr.connStr = Encrypted($"Data Source=127.0.0.1,{server.Port};User ID=sa;Password=x;Encrypt=False");
    }

    /// <summary>The connection string's stored form: DES-CBC, key and IV from the key text's MD5.</summary>
    static string Encrypted(string plain)
    {
        byte[] key = Encoding.ASCII.GetBytes(Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes("YOUR_DECRYPT_KEY"))).Substring(0, 8));
        using DES des = DES.Create();
        des.Key = key;
        return Convert.ToHexString(des.EncryptCbc(Encoding.UTF8.GetBytes(plain), key));
    }

    public void Dispose()
    {
        server.Dispose();
        File.Delete(database);
    }
}

/// <summary>
/// The web stand-in, with http_proxy pointed at it. .NET reads the proxy setting once a process,
/// so it is set before the first request.
/// </summary>
public class WebStandIn : IDisposable
{
    readonly StandIn server = new StandIn("Web");

    public WebStandIn()
    {
        Environment.SetEnvironmentVariable("http_proxy", $"http://127.0.0.1:{server.Port}");
    }

    public void Dispose()
    {
        server.Dispose();
    }
}
