using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using CommonLib;
using Xunit;

public class DatabaseTests : IClassFixture<SqlServerStandIn>
{
    public DatabaseTests(SqlServerStandIn server)
    {
        // ConnStr is read when a table class is made, so each test makes its own.
    }

    [Fact]
    public void ExecRunsStatements()
    {
        using var users = new usersClass("users");
        Assert.Equal(0, users.exec("create table users (id int, name nvarchar(20), price float)"));
        Assert.Equal(1, users.exec("insert into users values (1, '张三', 1.5), (2, 'li', null)"));
        Assert.Equal(0, users.exec("update users set price = 2 where id = 99"));
        Assert.Equal(-1, users.exec("insert into nosuch values (1)"));
    }

    [Fact]
    public void ExecValueGivesTheFirstCell()
    {
        using var tasks = new TasksClass("tasks");
        tasks.exec("create table tasks (id int); insert into tasks values (1), (2), (3)");
        Assert.Equal(3, tasks.exec_value("select count(*) from tasks"));
        Assert.Equal(-1, tasks.exec_value("select count(*) from nosuch"));
    }

    [Fact]
    public void ExecToTableGivesColumnsTypesAndRows()
    {
        using var infos = new infosClass("infos");
        infos.exec("create table infos (id int, title nvarchar(50), score float, added datetime, shown bit)");
        infos.exec("insert into infos values (1, '公告', 2.5, '2024-05-06 07:08:09', 1), (2, 'b', null, null, 0)");

        DataTable table = infos.execToTable("select * from infos order by id");

        var columns = table.Columns.Cast<DataColumn>();
        Assert.Equal(new[] { "id", "title", "score", "added", "shown" }, columns.Select(c => c.ColumnName));
        Assert.Equal(new[] { typeof(int), typeof(string), typeof(double), typeof(DateTime), typeof(bool) }, columns.Select(c => c.DataType));
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal(new object[] { 1, "公告", 2.5, new DateTime(2024, 5, 6, 7, 8, 9), true }, table.Rows[0].ItemArray);
        Assert.Equal(DBNull.Value, table.Rows[1]["score"]);
        Assert.Null(infos.execToTable("select * from nosuch"));
    }

    [Fact]
    public async Task DownTaskServesConcurrentCallersOnOneInstanceOneAtATime()
    {
        // The callers share the instance's command and connection. Each finds no task (its SQL
        // comes from the string store) and gives null after three tries 500 ms apart, so two
        // calls that do not overlap take at least 3 s together.
        using var tasks = new TasksClass("tasks");
        var clock = Stopwatch.StartNew();
        DataTable[] found = await Task.WhenAll(
            Task.Run(() => tasks.downTask("127.0.0.1", "a", 1)),
            Task.Run(() => tasks.downTask("127.0.0.1", "b", 2))).WaitAsync(TimeSpan.FromSeconds(30));
        Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(2.9));
        Assert.All(found, Assert.Null);
    }

    [Fact]
    public void RecordQueriesGiveNullWhenTheQueryFails()
    {
        // Their SQL comes from the string store, which the stand-in leaves empty, so the query
        // fails: that reads as null, not as an empty table of no matching records.
        using var users = new usersClass("users");
        Assert.Null(users.SelectAllRecords());
        Assert.Null(users.SelectRecordByID(1));
    }

    [Fact]
    public void InsertAndUpdateIntoAnotherTableKeepTheInstancesTable()
    {
        using var users = new usersClass("users");
        int id = 0;
        users.InsertRecord(new UsersTBSturct(), "users_log", ref id);
        Assert.Equal("users", users.TableName);
        users.UpdateRecord(new UsersTBSturct(), "users_log", 1);
        Assert.Equal("users", users.TableName);
    }

    [Fact]
    public void TransactionsBeginCommitAndRollBack()
    {
        using var messages = new messagesClass("messages");
        Assert.False(messages.TransactionCommit());
        messages.exec("create table messages (id int)");
        messages.TransactionBegin();
        // exec, exec_value and execToTable run inside the transaction and leave it open.
        Assert.Equal(1, messages.exec("insert into messages values (1)"));
        Assert.Equal(1, messages.exec_value("select count(*) from messages"));
        Assert.Single(messages.execToTable("select * from messages").Rows);
        Assert.True(messages.TransactionCommit());
        // The same instance begins its next transaction straight away.
        messages.TransactionBegin();
        Assert.Equal(1, messages.exec("insert into messages values (2)"));
        Assert.True(messages.TransactionRollback());
        Assert.False(messages.TransactionRollback());
        Assert.Equal(1, messages.exec_value("select count(*) from messages"));
    }
}
