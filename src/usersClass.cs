/*
 * Reads and writes user rows through the inherited BasicDBClass helpers. Statements built by
 * string concatenation go through exec, while lookups load the shared m_DbCommand with parameters
 * and fill a DataTable through m_DbDataAdapter. Each query method rewrites m_DbCommand's text and
 * parameters and opens and closes m_DbConnection, so calls on one instance must not overlap. Many
 * lookups swallow exceptions and return whatever the table holds, so an empty result can mean
 * either no match or a failed query. Write methods turn exec's count into a bool or pass it
 * straight back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CommonLib
{
public class usersClass : BasicDBClass<UsersTBSturct>
{
public usersClass(string TableName) : base(TableName)
{
}
/// <summary>
/// Reads the user's row and refuses with false when the stored value in the first column read is
/// smaller than price. Example: stored 50 and price 80 gives false with no write; stored 100 and
/// price 30 runs the update. syPrice is set only on the success path, and any exception, such as an
/// unparsable stored value, returns false.
/// </summary>
public bool changePrice(int uid, double price, ref double syPrice)
{
DataTable dt = SelectRecordByID(uid);
double oriPrice;
string sqlStr = "";
DataTable dt2;

try
{
// An unknown uid gives an empty table and a false result without any write.
if (dt.Rows.Count>0)
{
oriPrice = Convert.ToDouble(dt.Rows[0][uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2874)].ToString().Trim());
if (oriPrice < price)
{
return false;
}

sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2888) + price + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2950) + uid;
// exec's result is not inspected, so true follows whenever the re-read below parses.
exec(sqlStr);

// The row is read again after the write so that syPrice reflects what the database now holds.
dt2 = SelectRecordByID(uid);
syPrice = Convert.ToDouble(dt2.Rows[0][uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2974)].ToString().Trim());
return true;
}
return false;

}
catch
{
return false;
}
}
/// <summary>
/// Has no stored-value check and no try block. Any exec result of zero or more counts as success,
/// including zero rows affected, and an unknown uid then reaches Rows[0] on an empty table and
/// throws to the caller.
/// </summary>
public bool changePrice_2(int uid, double p, ref double syPrice)
{
string sqlStr = "";
int ret;
DataTable dt;

sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2988) + p + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3050) + uid;
ret = exec(sqlStr);
if (ret >= 0)
{
dt = SelectRecordByID(uid);
syPrice = Convert.ToDouble(dt.Rows[0][uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3074)].ToString().Trim());
return true;
}
else
{
return false;
}

}
/// <summary>
/// Uses the same success rule as changePrice_2, zero rows included, but reads nothing back.
/// </summary>
public bool changePrice_2_1(int uid, double price)
{
string sqlStr = "";
int ret;

sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3088) + price + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3150) + uid;
ret = exec(sqlStr);
if (ret >= 0)
{
return true;
}
else
{
return false;
}

}
/// <summary>
/// Targets the row by the trimmed, escaped name rather than by id, and accepts any exec result of
/// zero or more.
/// </summary>
public bool changePrice_3(string un, double price)
{
string sqlStr = "";
int ret;

sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3174) + price + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3236) + SqlText.Escape(un.Trim()) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3274);
ret = exec(sqlStr);
if (ret >= 0)
{
return true;
}
else
{
return false;
}

}
/// <summary>
/// Builds a statement from hydj, the escaped qtname and qtjs, and a date one month ahead of now.
/// </summary>
public bool updateQt(int uid, int hydj, string qtname, string qtjs)
{
string sqlStr = "";
int ret;

sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3280) + hydj + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3330) + SqlText.Escape(qtname) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3354) + SqlText.Escape(qtjs) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3376) + DateTime.Now.AddMonths(1).ToString(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3416)) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3458) + uid;
// When hydj is 0, the statement is replaced by one built only from qtname, qtjs and uid, so
// neither hydj nor the date is written.
if (hydj == 0)
{
sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3484) + SqlText.Escape(qtname) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3540) + SqlText.Escape(qtjs) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3562) + uid;
}
ret = exec(sqlStr);
if (ret >= 0)
{
return true;
}
else
{
return false;
}

}
/// <summary>
/// Returns 1 when at least one row changed, 0 when none did, and -1 when the connection could not
/// open or anything threw.
/// </summary>
public int editAdmin(string un, string pur, int stu)
{
int ret = 0;

try
{
m_DbCommand.CommandText = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3616);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3738), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3750)].Value = pur;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3762), SqlDbType.Int);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3774)].Value = stu;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3786), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3796)].Value = un;
if (OpenConnection())
{
if (m_DbCommand.ExecuteNonQuery()>0)
{
ret = 1;
}
else
{
ret = 0;
}

}
else
{
ret = -1;
}
// Close runs even when OpenConnection returned false.
m_DbConnection.Close();


}
catch
{
ret = -1;
}
return ret;
}
/// <summary>
/// Has no try block, so query errors reach the caller. A connection that fails to open gives an
/// empty table.
/// </summary>
public DataTable getAdmin(string userName)
{
DataTable dt = new DataTable();
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3806), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(3994), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4016)].Value = userName;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
return dt;

}
/// <summary>
/// The text is formatted with the table name only and binds no parameters.
/// </summary>
public DataTable getAdmin()
{
DataTable dt = new DataTable();
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4038), m_TableName);
m_DbCommand.Parameters.Clear();
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
return dt;

}
/// <summary>
/// Binds userName to three parameters and pwd to a fourth, then records stu on the matched row.
/// Errors from the fill or from the status write are swallowed, so a filled table can come back
/// even when the status was not saved.
/// </summary>
public DataTable login(string userName, string pwd, string stu)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4202), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4380), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4402)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4424), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4440)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4456), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4466)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4476), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4488)].Value = pwd;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
// The status is written only on a match, and when several rows return, only the id read from the
// first row is used.
if (dt.Rows.Count>0)
{
updateLoginUserStu(stu, Convert.ToInt32(dt.Rows[0][uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4500)].ToString().Trim()));
}

}
catch
{
}
return dt;
}
/// <summary>
/// Runs the same four-parameter lookup as the overload above but writes no status.
/// </summary>
public DataTable login(string userName, string pwd)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4508), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4686), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4708)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4730), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4746)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4762), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4772)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4782), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4794)].Value = pwd;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}

}
catch
{
}
return dt;
}
/// <summary>
/// Binds userName and phone as two parameters and swallows errors, returning the table as filled so
/// far.
/// </summary>
public DataTable search(string userName, string phone)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4806), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4934), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4956)].Value = userName;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4978), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(4994)].Value = phone;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}

}
catch
{
}
return dt;
}
/// <summary>
/// Binds a single value, and errors leave the returned table empty.
/// </summary>
public DataTable search_QQ(string qq)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5010), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5080), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5090)].Value = qq;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}

}
catch
{
}
return dt;
}

/// <summary>
/// Success here needs more than zero affected rows, which is stricter than the changePrice methods,
/// which accept zero.
/// </summary>
public bool updateLoginUserStu(string stu, int id)
{
string sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5100) + SqlText.Escape(stu) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5162) + id;
int ret = exec(sqlStr);
if (ret>0)
{
return true;
}
else
{
return false;
}

}
/// <summary>
/// The pwd string is escaped and concatenated as given, and true needs at least one affected row.
/// </summary>
public bool updatePwd(string pwd, int id)
{
string sqlStr = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5188) + SqlText.Escape(pwd) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5236) + id;
int ret = exec(sqlStr);
if (ret > 0)
{
return true;
}
else
{
return false;
}

}
/// <summary>
/// Binds userName as a single parameter, and errors leave the returned table empty.
/// </summary>
public DataTable search(string userName)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5262), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5356), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5378)].Value = userName;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}

}
catch
{
}
return dt;
}
/// <summary>
/// Builds a filter query in which userName, ww and qt are wrapped with fixed text on both sides,
/// while sj and qq get fixed text only after them. ye1 and ye2 are bound as integers. There is no
/// try block, so errors propagate, and a null dj throws at Trim.
/// </summary>
public DataTable search(string userName, string sj, string qq, string ww, string zt, string dj, int ye1, int ye2, string isLock, string qt)
{
DataTable dt = new DataTable();
m_DbCommand.Parameters.Clear();
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5400), m_TableName);
// The base text must be replaced here, before the zt and dj clauses are appended, or those clauses
// would be lost.
if (isLock != "")
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(5948), m_TableName);
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6534), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6552)].Value = isLock;
}
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6570), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6592)].Value = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6614) + userName + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6620);
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6626), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6636)].Value = sj + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6646);
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6652), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6662)].Value = qq + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6672);
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6678), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6688)].Value = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6698) + ww + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6704);
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6710), SqlDbType.Int);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6722)].Value = ye1;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6734), SqlDbType.Int);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6746)].Value = ye2;
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6758), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6768)].Value = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6778) + qt + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6784);
// The zt clause and its parameter are added only for a non-empty zt.
if (zt != "")
{
m_DbCommand.CommandText += uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6790) + "@zt";
m_DbCommand.Parameters.Add("@zt", SqlDbType.VarChar);
m_DbCommand.Parameters["@zt"].Value = zt;
}
// dj is skipped when it equals a fixed value or is blank.
if (dj != uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6822) && dj.Trim().Length > 0)
{
m_DbCommand.CommandText += uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6830) + "@dj";
m_DbCommand.Parameters.Add("@dj", SqlDbType.VarChar);
m_DbCommand.Parameters["@dj"].Value = dj;
}
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
return dt;
}
public DataTable search_WW(string WW)
{
DataTable dt = new DataTable();

try
{
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6854), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6924), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6934)].Value = WW;
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}

}
catch
{
}
return dt;
}

/// <summary>
/// The query matches loosely on a wrapped WW. Each returned first column is then split on '|' and
/// its trimmed pieces are compared exactly and case-sensitively with WW. Example: a row "abc|abcd"
/// with WW "ab" returns false even though the query returned that row.
/// </summary>
public bool search_WW_2(string WW)
{
DataTable dt = new DataTable();
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(6944), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7022), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7032)].Value = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7042) + WW + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7048);
if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
if (dt.Rows.Count>0)
{
for (int i = 0; i < dt.Rows.Count; i+=1)
{
string[] ww = dt.Rows[i][0].ToString().Split('|');
for (int ii = 0; ii < ww.Length; ii++)
{
if (ww[ii].Trim() == WW)
{
return true;
}
}
}
return false;
}
else
{
return false;
}

}
/// <summary>
/// Prefixes the escaped ww with fixed text before building the statement, and returns exec's raw
/// count.
/// </summary>
public int update_ww(string ww, int id)
{
ww = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7054) + SqlText.Escape(ww);
string sql = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7060) + ww + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7112) + id;
return exec(sql);

}
/// <summary>
/// Rebuilds the '|'-separated allww list without every piece whose trimmed text equals ww, then
/// stores the result for id. Example: allww "a| b |c" with ww "b" drops " b " and leaves "a", a
/// separator, and "c".
/// </summary>
public int delete_ww(string ww, int id, ref string allww)
{
string[] str = allww.Split('|');
string ss = ""; int ii; string sql;
for (ii = 0; ii < str.Length; ii+=1)
{
if (str[ii].Trim() != ww)
{
// The separator is added only once ss holds non-blank text, so leading empty pieces leave no
// separator behind.
if (ss.Trim() != "")
{
ss += uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7138);
}
ss += str[ii].Trim();
}
}
// allww is updated before the write, so the caller sees the new list even if exec fails.
allww = ss;
sql = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7144) + SqlText.Escape(ss) + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7190) + id;
return exec(sql);
}

/// <summary>
/// Counts the rows returned for a start time shifted by sys.FwqSjC minutes and then moved three
/// minutes earlier. Example: at 10:00 with FwqSjC 5, d is 10:05 and startTime is 10:02. The method
/// returns -1 on a connection failure or an exception.
/// </summary>
public int getOnlienSum()
{
try
{
DataTable dt = new DataTable();
DateTime d = DateTime.Now.AddMinutes(sys.FwqSjC);
// The time is formatted as text and bound as VarChar, so the comparison depends on that format
// matching the stored values.
string startTime = d.AddMinutes(-3).ToString(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7216));
m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7258), m_TableName);
m_DbCommand.Parameters.Clear();
m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7354), SqlDbType.VarChar);
m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(7380)].Value = startTime;

if (OpenConnection())
{
m_DbDataAdapter.Fill(dt);
m_DbConnection.Close();
}
else
{
return -1;
}

if (dt.Rows.Count > 0)
{
return dt.Rows.Count;
}

return 0;
}
catch
{
return -1;
}



}

}
}
