// The library's start: one short example that calls CommonLib as a caller would. example/run.sh
// starts the stand-ins, hands this program the encrypted connection string of the SQL Server
// stand-in, and points http_proxy at the web stand-in.

using System;
using System.Data;
using CommonLib;

ConnStr.connStr = args[0];
using (var users = new usersClass("users"))
{
    Console.WriteLine($"exec (create table): {users.exec("create table users (id int, name nvarchar(20), price float)")}");
    Console.WriteLine($"exec (insert two rows): {users.exec("insert into users values (1, '张三', 9.5), (2, '李四', 12)")}");
    Console.WriteLine($"exec_value (count): {users.exec_value("select count(*) from users")}");
    DataTable table = users.execToTable("select * from users order by id");
    foreach (DataRow row in table.Rows)
    {
        Console.WriteLine($"execToTable: {string.Join(", ", row.ItemArray)}");
    }
    users.TransactionBegin();
    Console.WriteLine($"TransactionBegin, TransactionCommit: {users.TransactionCommit()}");
}
Console.WriteLine($"getIP: {sys.getIP()}");
Console.WriteLine($"getWwStu(xiaoli): {sys.getWwStu("xiaoli")}");
Console.WriteLine($"getWwBuyNum(xiaoli): {sys.getWwBuyNum("xiaoli")}");
Console.WriteLine($"ulEncode2(中文): {sys.ulEncode2("中文")}");
