// STAND-IN for SQL Server (see Program.cs): one client connection, its TDS messages and the
// SQLite connection that runs them. Layouts from [MS-TDS].

using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

class Session
{
    const byte SqlBatch = 0x01, Login7 = 0x10, PreLogin = 0x12, TransactionManager = 0x0E, Reply = 0x04;
    const ushort TmBegin = 5, TmCommit = 7, TmRollback = 8;

    // What SqlDataAdapter.FillSchema wraps around its query: answer column metadata only.
    static readonly Regex FmtOnly = new Regex(
        @"^\s*SET FMTONLY OFF; SET NO_BROWSETABLE ON; SET FMTONLY ON;(.*) SET FMTONLY OFF; SET NO_BROWSETABLE OFF;\s*$",
        RegexOptions.Singleline);
    static readonly Regex CountedStatement = new Regex(@"^\s*(INSERT|UPDATE|DELETE|REPLACE)\b", RegexOptions.IgnoreCase);

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly SqliteConnection sqlite;
    int packetSize = 4096;
    long transactionId;

    public Session(TcpClient client, string connectionString)
    {
        this.client = client;
        stream = client.GetStream();
        sqlite = new SqliteConnection(connectionString);
    }

    sqlite3 Db => sqlite.Handle;

    public void Run()
    {
        using (client)
        using (sqlite)
        {
            try
            {
                sqlite.Open();
                raw.sqlite3_busy_timeout(Db, 5000);
                while (ReadMessage(out byte type, out bool reset, out byte[] body))
                {
                    if (reset && raw.sqlite3_get_autocommit(Db) == 0)
                    {
                        raw.sqlite3_exec(Db, "ROLLBACK");
                    }
                    Send(Answer(type, body));
                }
            }
            catch (IOException)
            {
            }
        }
    }

    byte[] Answer(byte type, byte[] body)
    {
        var w = new Tokens();
        switch (type)
        {
            case PreLogin:
                // VERSION and ENCRYPTION = 0x02 (not supported), then the terminator.
                return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 };
            case Login7:
                int oldSize = packetSize;
                packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(8)), 512, 32767);
                w.EnvChange(4, Tokens.BVarChar(packetSize.ToString()), Tokens.BVarChar(oldSize.ToString()));
                // The default collation: the client needs it to send text parameters.
                w.EnvChange(7, new byte[] { 5 }.Concat(Tokens.Collation).ToArray(), new byte[] { 0 });
                w.LoginAck();
                w.Done(0, 0, 0);
                break;
            case SqlBatch:
            case TransactionManager:
                // Both start with a block of request headers, led by its total length.
                int headers = BinaryPrimitives.ReadInt32LittleEndian(body);
                if (type == SqlBatch)
                {
                    RunBatch(Encoding.Unicode.GetString(body, headers, body.Length - headers), w);
                }
                else
                {
                    RunTransactionRequest(BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(headers)), w);
                }
                break;
            default:
                w.Error($"request type 0x{type:X2} is not served");
                break;
        }
        return w.Finish();
    }

    void RunTransactionRequest(ushort request, Tokens w)
    {
        string sql = request switch { TmBegin => "BEGIN", TmCommit => "COMMIT", TmRollback => "ROLLBACK", _ => null };
        if (sql == null)
        {
            w.Error($"transaction request {request} is not served");
        }
        else if (raw.sqlite3_exec(Db, sql) != raw.SQLITE_OK)
        {
            w.Error(raw.sqlite3_errmsg(Db).utf8_to_string());
        }
        else
        {
            byte[] descriptor = new byte[9];
            descriptor[0] = 8;
            if (request == TmBegin)
            {
                transactionId++;
            }
            BinaryPrimitives.WriteInt64LittleEndian(descriptor.AsSpan(1), transactionId);
            byte[] none = { 0 };
            // 8: begun (new descriptor), 9: committed, 10: rolled back (old descriptor).
            w.EnvChange(request == TmBegin ? (byte)8 : request == TmCommit ? (byte)9 : (byte)10,
                request == TmBegin ? descriptor : none, request == TmBegin ? none : descriptor);
            w.Done(0, 0, 0);
        }
    }

    void RunBatch(string sql, Tokens w)
    {
        Match fmtOnly = FmtOnly.Match(sql);
        if (!fmtOnly.Success)
        {
            RunStatements(sql, false, w);
            return;
        }
        // The statements run inside a savepoint that is rolled back, so no data changes.
        raw.sqlite3_exec(Db, "SAVEPOINT fmtonly");
        try
        {
            RunStatements(fmtOnly.Groups[1].Value, true, w);
        }
        finally
        {
            raw.sqlite3_exec(Db, "ROLLBACK TO fmtonly; RELEASE fmtonly");
        }
    }

    void RunStatements(string sql, bool metadataOnly, Tokens w)
    {
        while (!string.IsNullOrWhiteSpace(sql))
        {
            if (raw.sqlite3_prepare_v2(Db, sql, out sqlite3_stmt stmt, out sql) != raw.SQLITE_OK)
            {
                w.Error(raw.sqlite3_errmsg(Db).utf8_to_string());
                return;
            }
            using (stmt)
            {
                if (stmt.IsInvalid)
                {
                    continue;
                }
                try
                {
                    if (!RunStatement(stmt, metadataOnly, w))
                    {
                        return;
                    }
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                    w.Error(e.Message);
                    return;
                }
            }
        }
    }

    bool RunStatement(sqlite3_stmt stmt, bool metadataOnly, Tokens w)
    {
        int columns = raw.sqlite3_column_count(stmt);
        int rc = raw.sqlite3_step(stmt);
        if (rc != raw.SQLITE_ROW && rc != raw.SQLITE_DONE)
        {
            w.Error(raw.sqlite3_errmsg(Db).utf8_to_string());
            return false;
        }
        if (columns == 0)
        {
            // DML gives its count; DDL and the like give none, as SQL Server does.
            bool counted = !metadataOnly && CountedStatement.IsMatch(raw.sqlite3_sql(stmt).utf8_to_string());
            w.Done(Tokens.DoneMore | (counted ? Tokens.DoneCount : 0), 0, counted ? raw.sqlite3_changes(Db) : 0);
            return true;
        }
        var types = new ColumnType[columns];
        var names = new string[columns];
        for (int i = 0; i < columns; i++)
        {
            names[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
            types[i] = Tokens.TypeOf(raw.sqlite3_column_decltype(stmt, i).utf8_to_string(),
                rc == raw.SQLITE_ROW ? raw.sqlite3_column_type(stmt, i) : raw.SQLITE_NULL);
        }
        w.ColMetadata(names, types);
        long rows = 0;
        while (!metadataOnly && rc == raw.SQLITE_ROW)
        {
            w.Row(stmt, types);
            rows++;
            rc = raw.sqlite3_step(stmt);
        }
        if (rc != raw.SQLITE_ROW && rc != raw.SQLITE_DONE)
        {
            w.Error(raw.sqlite3_errmsg(Db).utf8_to_string());
            return false;
        }
        w.Done(Tokens.DoneMore | (metadataOnly ? 0 : Tokens.DoneCount), Tokens.CurCmdSelect, rows);
        return true;
    }

    bool ReadMessage(out byte type, out bool reset, out byte[] body)
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        reset = false;
        body = null;
        for (bool first = true; ; first = false)
        {
            if (!ReadExactly(header))
            {
                return false;
            }
            type = header[0];
            reset |= first && (header[1] & 0x08) != 0;
            byte[] data = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(data))
            {
                return false;
            }
            message.Write(data);
            if ((header[1] & 0x01) != 0)
            {
                body = message.ToArray();
                return true;
            }
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        try
        {
            stream.ReadExactly(buffer);
            return true;
        }
        catch (EndOfStreamException)
        {
            return false;
        }
    }

    void Send(byte[] payload)
    {
        int chunk = packetSize - 8;
        byte packetId = 1;
        for (int offset = 0; offset == 0 || offset < payload.Length; offset += chunk)
        {
            int length = Math.Min(chunk, payload.Length - offset);
            byte[] packet = new byte[length + 8];
            packet[0] = Reply;
            packet[1] = (byte)(offset + length >= payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, length);
            stream.Write(packet);
        }
    }
}
