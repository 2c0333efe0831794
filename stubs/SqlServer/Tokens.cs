// STAND-IN for SQL Server (see Program.cs): the TDS tokens of its answers. Layouts from [MS-TDS].

using System.Buffers.Binary;
using System.Globalization;
using System.Text;
using SQLitePCL;

enum ColumnType { Int, BigInt, Float, NVarChar, DateTime, Bit }

class Tokens
{
    public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
    public const ushort CurCmdSelect = 0xC1;
    const byte ColMetadataToken = 0x81, ErrorToken = 0xAA, LoginAckToken = 0xAD, RowToken = 0xD1,
        EnvChangeToken = 0xE3, DoneToken = 0xFD;
    const byte IntN = 0x26, FltN = 0x6D, BitN = 0x68, DateTimeN = 0x6F, NVarCharType = 0xE7;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // Latin1_General_CI_AS
    static readonly DateTime DateTimeBase = new DateTime(1900, 1, 1);

    readonly MemoryStream buffer = new MemoryStream();
    readonly BinaryWriter w;
    long lastDone = -1;

    public Tokens()
    {
        w = new BinaryWriter(buffer, Encoding.Unicode);
    }

    /// <summary>SQL Server's type for a column: from SQLite's declared type, else from the value.</summary>
    public static ColumnType TypeOf(string declared, int valueType)
    {
        string d = (declared ?? "").ToUpperInvariant();
        if (d.Contains("BIGINT")) return ColumnType.BigInt;
        if (d.Contains("INT")) return ColumnType.Int;
        if (d.Contains("BIT") || d.Contains("BOOL")) return ColumnType.Bit;
        if (d.Contains("DATE") || d.Contains("TIME")) return ColumnType.DateTime;
        if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB") || d.Contains("NUMERIC") || d.Contains("DECIMAL") || d.Contains("MONEY")) return ColumnType.Float;
        if (d.Length > 0) return ColumnType.NVarChar;
        return valueType == raw.SQLITE_INTEGER ? ColumnType.BigInt : valueType == raw.SQLITE_FLOAT ? ColumnType.Float : ColumnType.NVarChar;
    }

    public static byte[] BVarChar(string s)
    {
        // A name is at most 128 characters long (SQLite names an expression's column by its text).
        s = s.Length > 128 ? s.Substring(0, 128) : s;
        byte[] text = Encoding.Unicode.GetBytes(s);
        byte[] result = new byte[text.Length + 1];
        result[0] = (byte)s.Length;
        text.CopyTo(result, 1);
        return result;
    }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write(EnvChangeToken);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    public void LoginAck()
    {
        byte[] name = BVarChar("SQLite TDS stand-in");
        w.Write(LoginAckToken);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
    }

    public void Done(int status, ushort curCmd, long count)
    {
        lastDone = buffer.Position;
        w.Write(DoneToken);
        w.Write((ushort)status);
        w.Write(curCmd);
        w.Write(count);
    }

    /// <summary>An error of class 16 and the DONE that ends the answer.</summary>
    public void Error(string message)
    {
        byte[] server = BVarChar("sqlite");
        w.Write(ErrorToken);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + server.Length + 1 + 4));
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write(server);
        w.Write((byte)0);
        w.Write(1);
        Done(DoneError, 0, 0);
    }

    public void ColMetadata(string[] names, ColumnType[] types)
    {
        w.Write(ColMetadataToken);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0);                 // user type
            w.Write((ushort)0x0001);    // nullable
            switch (types[i])
            {
                case ColumnType.Int: w.Write(IntN); w.Write((byte)4); break;
                case ColumnType.BigInt: w.Write(IntN); w.Write((byte)8); break;
                case ColumnType.Float: w.Write(FltN); w.Write((byte)8); break;
                case ColumnType.Bit: w.Write(BitN); w.Write((byte)1); break;
                case ColumnType.DateTime: w.Write(DateTimeN); w.Write((byte)8); break;
                default:
                    // nvarchar(max)
                    w.Write(NVarCharType);
                    w.Write((ushort)0xFFFF);
                    w.Write(Collation);
                    break;
            }
            w.Write(BVarChar(names[i]));
        }
    }

    public void Row(sqlite3_stmt stmt, ColumnType[] types)
    {
        w.Write(RowToken);
        for (int i = 0; i < types.Length; i++)
        {
            bool isNull = raw.sqlite3_column_type(stmt, i) == raw.SQLITE_NULL;
            switch (types[i])
            {
                case ColumnType.NVarChar:
                    if (isNull)
                    {
                        w.Write(ulong.MaxValue);
                        break;
                    }
                    // PLP: total length, one chunk, terminator
                    byte[] text = Encoding.Unicode.GetBytes(raw.sqlite3_column_text(stmt, i).utf8_to_string());
                    w.Write((ulong)text.Length);
                    if (text.Length > 0)
                    {
                        w.Write(text.Length);
                        w.Write(text);
                    }
                    w.Write(0);
                    break;
                case ColumnType.Int when !isNull:
                    w.Write((byte)4);
                    w.Write(checked((int)raw.sqlite3_column_int64(stmt, i)));
                    break;
                case ColumnType.BigInt when !isNull:
                    w.Write((byte)8);
                    w.Write(raw.sqlite3_column_int64(stmt, i));
                    break;
                case ColumnType.Float when !isNull:
                    w.Write((byte)8);
                    w.Write(raw.sqlite3_column_double(stmt, i));
                    break;
                case ColumnType.Bit when !isNull:
                    w.Write((byte)1);
                    w.Write((byte)(raw.sqlite3_column_int64(stmt, i) != 0 ? 1 : 0));
                    break;
                case ColumnType.DateTime when !isNull:
                    DateTime value = DateTime.Parse(raw.sqlite3_column_text(stmt, i).utf8_to_string(), CultureInfo.InvariantCulture);
                    w.Write((byte)8);
                    w.Write((value.Date - DateTimeBase).Days);
                    w.Write((uint)Math.Round(value.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    w.Write((byte)0);
                    break;
            }
        }
    }

    /// <summary>The answer's bytes; its last DONE says that nothing more follows.</summary>
    public byte[] Finish()
    {
        if (lastDone < 0)
        {
            Done(0, 0, 0);
        }
        w.Flush();
        byte[] result = buffer.ToArray();
        result[lastDone + 1] &= unchecked((byte)~DoneMore);
        return result;
    }
}
