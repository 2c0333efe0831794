/*
 * Provides one data-access class per database table, each built on a generic base that supplies a
 * shared command, connection and data adapter, an OpenConnection check, an exec method for
 * statements, and the table name. Most read methods follow one sequence: set the command text from
 * stored text formatted with the table name, clear and rebind parameters, open the connection,
 * fill a fresh DataTable and close the connection. Every call on an instance overwrites the same
 * command text and parameter list, so calls on one instance must not interleave; downTask locks
 * for this reason. Write methods build statement text by concatenation, pass string pieces through
 * SqlText.Escape, and hand the result to exec, and PostTask treats a result below zero as a
 * failure to retry. Several readers catch every exception and return whatever was filled, usually
 * an empty table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace CommonLib
{
    /// <summary>
    /// Helper for methods that embed caller strings inside quoted SQL literals instead of binding
    /// parameters.
    /// </summary>
    internal static class SqlText
    {
        public static string Escape(string value)
        {
            // Doubles every single quote so the value stays inside its literal, so it's becomes
            // it''s, and null becomes the empty string rather than throwing.
            return value == null ? "" : value.Replace("'", "''");
        }
    }

    //消息表
    public class messagesClass : BasicDBClass<messageTBSturct>
    {
        public messagesClass(string TableName) : base(TableName)
        {
        }

        /// <summary>
        /// Returns the rows matching fType, bound as a VarChar parameter; on any exception the
        /// table comes back as filled so far, normally empty.
        /// </summary>
        public System.Data.DataTable search(string fType)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                // string.Format puts m_TableName in place of {0}, so the same stored query shape
                // serves whatever table name the constructor received.
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7426), m_TableName);
                // The command is shared by every method of the instance, so parameters left over
                // from an earlier call would otherwise be sent again.
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(7542), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(7558)].Value = fType;
                // When OpenConnection returns false nothing is filled, and the caller gets an
                // empty table that looks the same as a query with no matching rows.
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
        /// <summary>
        /// Unfiltered variant: no parameters are bound, and errors also yield an empty table.
        /// </summary>
        public System.Data.DataTable search()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7574), m_TableName);
                m_DbCommand.Parameters.Clear();
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
    }

    
    /// <summary>
    /// Unlike most readers in this file, these methods have no try/catch, so database exceptions
    /// reach the caller.
    /// </summary>
    public class hydjClass : BasicDBClass<hydjTBSturct>
    {
        public hydjClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Runs a fixed query over the table and returns all rows it yields, or an empty table if
        /// the connection cannot be opened.
        /// </summary>
        public System.Data.DataTable getHydj()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7662), m_TableName);
            m_DbCommand.Parameters.Clear();
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
        public System.Data.DataTable getHydj2()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7730), m_TableName);
            m_DbCommand.Parameters.Clear();
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
        /// <summary>
        /// The value is trimmed before binding, so surrounding spaces do not affect the match; a
        /// null argument throws at Trim before any database work.
        /// </summary>
        public System.Data.DataTable getHydj(string hydj)
        {
            hydj = hydj.Trim();
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7806), m_TableName);
            m_DbCommand.Parameters.Clear();
            m_DbCommand.Parameters.Add("@hydj", SqlDbType.VarChar);
            m_DbCommand.Parameters["@hydj"].Value = hydj;
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
        /// <summary>
        /// Same pattern as getHydj with a different stored query; the result shape depends on that
        /// query, not on this code.
        /// </summary>
        public System.Data.DataTable getPrice()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7874), m_TableName);
            m_DbCommand.Parameters.Clear();
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
    }
    //任务
    public class TasksClass : BasicDBClass<TaskTBSturct>
    {
        public TasksClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Takes the time from the first cell of the first result row. If the connection does not
        /// open, the table is empty and Rows[0] throws, and the catch then returns the local clock
        /// instead, as it also does when the cell cannot be converted.
        /// </summary>
        public DateTime getSysTime()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(7958), m_TableName);
                m_DbCommand.Parameters.Clear();
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
                // Conversion goes through the cell's string form, so it depends on
                // Convert.ToDateTime parsing that text under the current culture.
                return Convert.ToDateTime(DT.Rows[0][0].ToString());
            }
            catch
            {
                return System.DateTime.Now;
            }
        }
        /// <summary>
        /// Binds userId as Int, stu with a stored suffix appended, and rq as given, then returns
        /// the matching rows or an empty table on any failure.
        /// </summary>
        public System.Data.DataTable getMyTask(int userId, string stu, string rq)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(8064), m_TableName);
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(8416), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(8934), SqlDbType.Int);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(8952)].Value = userId;
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(8970), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(8982)].Value = stu + ProtectedStrings.Table.Get(8994);
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(9000), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(9010)].Value = rq;
                if (OpenConnection())
                {
                    // The inner try keeps Close running even when Fill throws.
                    try
                    {
                        m_DbDataAdapter.Fill(DT);
                    }
                    catch
                    {

                    }
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
        /// <summary>
        /// ww is bound with a stored suffix appended, so the query sees a longer value than the
        /// caller passed.
        /// </summary>
        public System.Data.DataTable getTask(string ww)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(9020), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(9130), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(9140)].Value = ww + ProtectedStrings.Table.Get(9150);
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
        /// <summary>
        /// rq is escaped and placed between two stored fragments, and exec's result is passed
        /// straight back to the caller.
        /// </summary>
        public int delTask(string rq)
        {
            string strsql = ProtectedStrings.Table.Get(9156) + SqlText.Escape(rq) + ProtectedStrings.Table.Get(9220);
            return exec(strsql);
        }
        /// <summary>
        /// Chooses the status statement from stu: 2 and 1 select their own statements, and any
        /// other value keeps the default built on the next line. Each statement is tried up to
        /// three times while exec returns a negative value.
        /// </summary>
        public int PostTask(int taskId, int stu)
        {
            int runflag = -1;
            string strsql = ProtectedStrings.Table.Get(9226) + taskId;

            if (stu == 2)//播放成功
            {
                strsql = ProtectedStrings.Table.Get(9304) + taskId;
            }
            else if (stu == 1)//下载成功
            {
                strsql = ProtectedStrings.Table.Get(9398) + taskId;
            }
            runflag = exec(strsql);

            // Retry only while the previous attempt reported failure; for example -1 then 1 stops
            // after the second try with 1.
            if (runflag < 0)
            {
                runflag = exec(strsql);
            }
            if (runflag < 0)
            {
                runflag = exec(strsql);
            }

            // The second statement runs either way, but a status update that failed all three
            // tries is what the caller sees.
            int stuFlag = runflag;
            strsql = ProtectedStrings.Table.Get(9524) + taskId;
            runflag = exec(strsql);
            if (runflag < 0)
            {
                runflag = exec(strsql);
            }
            if (runflag < 0)
            {
                runflag = exec(strsql);
            }
            // Example: the status update returns -1 on all three tries and the second statement
            // returns 1; the caller receives -1.
            if (stuFlag < 0)
            {
                runflag = stuFlag;
            }

            return runflag;
        }
        /// <summary>
        /// rq is bound unchanged as a single VarChar parameter; errors give an empty table.
        /// </summary>
        public System.Data.DataTable getDelTask(string rq)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(9626), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(9750), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(9760)].Value = rq;
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
        /// <summary>
        /// rq is bound with a stored suffix appended.
        /// </summary>
        public System.Data.DataTable getDaySendTask(string rq)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(9770), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(9880), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(9890)].Value = rq + ProtectedStrings.Table.Get(9900);
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
        /// <summary>
        /// Returns a non-empty table on success, or null when the connection cannot be opened or
        /// when three attempts yield no rows.
        /// </summary>
        public System.Data.DataTable downTask(string ip, string temStr, int uid)
        {
            // The lock makes concurrent callers on the same instance run one at a time: they share
            // the command and the connection.
            lock (this)
            {
                int cnt = 0;
                string strsql = "";
                System.Data.DataTable DT = new System.Data.DataTable();
                strsql = ProtectedStrings.Table.Get(9906);
                // A preliminary statement runs first, and its result is ignored.
                exec(strsql);
                // The date arithmetic below uses this time, which is the database time or, if that
                // read fails, the local clock.
                DateTime dd = getSysTime();

                // Up to three attempts, with a 500 ms pause after each attempt that yields no rows
                // or throws.
                while (cnt < 3)
                {
                    try
                    {
                        // The key changes on each attempt because cnt is appended; uid 42 with
                        // temStr abc gives 42abc0, then 42abc1, then 42abc2.
                        string rq = SqlText.Escape(uid + temStr + cnt);
                        strsql = ProtectedStrings.Table.Get(10072) + dd.ToString(ProtectedStrings.Table.Get(10214)) + ProtectedStrings.Table.Get(10256) + dd.AddDays(-1).ToString(ProtectedStrings.Table.Get(10294)) + ProtectedStrings.Table.Get(10336) + uid + ProtectedStrings.Table.Get(10368) + SqlText.Escape(ip) + ProtectedStrings.Table.Get(10470) + System.DateTime.Now.ToString(ProtectedStrings.Table.Get(10506)) + ProtectedStrings.Table.Get(10548);
                        strsql = ProtectedStrings.Table.Get(10602) + dd.ToString(ProtectedStrings.Table.Get(10772)) + ProtectedStrings.Table.Get(10814) + dd.AddDays(-1).ToString(ProtectedStrings.Table.Get(10852)) + ProtectedStrings.Table.Get(10894) + uid + ProtectedStrings.Table.Get(10926) + SqlText.Escape(ip) + ProtectedStrings.Table.Get(11028) + dd.ToString(ProtectedStrings.Table.Get(11064)) + ProtectedStrings.Table.Get(11106);
                        // This is the statement that runs. It embeds dd, the key, dd minus one
                        // day, uid, the escaped ip and dd minus three hours; the text assigned on
                        // the two lines before is replaced here.
                        strsql = ProtectedStrings.Table.Get(11172) + dd.ToString(ProtectedStrings.Table.Get(11258)) + ProtectedStrings.Table.Get(11300) + rq + ProtectedStrings.Table.Get(11324) + dd.ToString(ProtectedStrings.Table.Get(11520)) + ProtectedStrings.Table.Get(11562) + dd.AddDays(-1).ToString(ProtectedStrings.Table.Get(11600)) + ProtectedStrings.Table.Get(11642) + uid + ProtectedStrings.Table.Get(11674) + SqlText.Escape(ip) + ProtectedStrings.Table.Get(11776) + dd.AddHours(-3).ToString(ProtectedStrings.Table.Get(11812)) + ProtectedStrings.Table.Get(11854);
                        int runflag = exec(strsql);
                        // Reads back the rows tagged with this attempt's key, so rows written
                        // under an earlier attempt's key are not returned.
                        strsql = ProtectedStrings.Table.Get(11922) + rq + ProtectedStrings.Table.Get(11996);
                        m_DbCommand.CommandText = strsql;
                        m_DbCommand.Parameters.Clear();

                        if (OpenConnection())
                        {
                            try
                            {
                                m_DbDataAdapter.Fill(DT);
                            }
                            catch
                            {

                            }
                            m_DbConnection.Close();
                            // DT is reused across attempts, but the method returns as soon as it
                            // holds rows, so every retry starts from an empty table.
                            if (DT != null && DT.Rows.Count > 0)
                            {
                                return DT;
                            }
                        }
                        else
                        {
                            // A failed open ends the call at once with null and no retry, while an
                            // exception falls through to the catch and retries.
                            return null;
                        }
                    }
                    catch
                    {

                    }
                    cnt++;
                    System.Threading.Thread.Sleep(500);
                }
                return null;
            }
        }
    }

    public class TaskLogClass : BasicDBClass<TaskLogTBSturct>
    {
        public TaskLogClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Returns the rows for one taskId bound as Int, or an empty table on any failure.
        /// </summary>
        public System.Data.DataTable getTaskLog(int taskId)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12020), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(12136), SqlDbType.Int);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(12154)].Value = taskId;
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {


            }
            return DT;
        }
        /// <summary>
        /// Returns false only when a matching row exists and its time column is later than the
        /// start of today; no row, a failed open or any exception gives true.
        /// </summary>
        public bool getTaskLog(string ip, string ww)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12172), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(12326), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(12336)].Value = ww;
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(12346), SqlDbType.VarChar);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(12356)].Value = ip;
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
                if (DT != null && DT.Rows.Count > 0)
                {
                    // Minutes since midnight. At 14:30:20, mins is 870, and Now minus 870 minutes
                    // is 00:00:20 today, which is the cutoff compared below.
                    int mins = System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute;
                    DateTime dd = Convert.ToDateTime(DT.Rows[0][ProtectedStrings.Table.Get(12366)].ToString().Trim());
                    if (dd > System.DateTime.Now.AddMinutes(-mins))
                    {
                        return false;
                    }
                }
            }
            catch
            {

            }
            return true;
        }
    }
    /// <summary>
    /// Typed on the task-log row structure but reads its own table name; it has only one
    /// unparameterized reader.
    /// </summary>
    public class lmClass : BasicDBClass<TaskLogTBSturct>
    {
        public lmClass(string TableName) : base(TableName)
        {
        }
        public System.Data.DataTable getAllLm()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12394), m_TableName);
                m_DbCommand.Parameters.Clear();
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
    }

    public class SuggestClass : BasicDBClass<SuggestTBSturct>
    {
        public SuggestClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Unfiltered read with no exception handling; errors reach the caller.
        /// </summary>
        public System.Data.DataTable getAll()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12480), m_TableName);
            m_DbCommand.Parameters.Clear();
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
        /// <summary>
        /// stu is escaped and id is appended as a number; exec's result is discarded, so the caller
        /// cannot tell whether any row changed.
        /// </summary>
        public void updateStu(string stu, int id)
        {
            string strsql = ProtectedStrings.Table.Get(12548) + SqlText.Escape(stu) + ProtectedStrings.Table.Get(12600) + id;
            exec(strsql);
        }
        /// <summary>
        /// Builds the command in parts: a base query, an extra fragment only when stu is 1 or 2,
        /// then a closing fragment that is always appended. Any other stu adds no middle fragment.
        /// </summary>
        public System.Data.DataTable getAll(string type, int stu)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12626), m_TableName);
            m_DbCommand.Parameters.Clear();
            m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(12812), SqlDbType.VarChar);
            // type is bound with a stored suffix appended, so it is matched on its extended value.
            m_DbCommand.Parameters[ProtectedStrings.Table.Get(12826)].Value = type + ProtectedStrings.Table.Get(12840);
            if (stu == 1)
            {
                m_DbCommand.CommandText += ProtectedStrings.Table.Get(12846);
            }
            else if (stu == 2)
            {
                m_DbCommand.CommandText += ProtectedStrings.Table.Get(12874);
            }
            m_DbCommand.CommandText += ProtectedStrings.Table.Get(12900);
            if (OpenConnection())
            {
                m_DbDataAdapter.Fill(DT);
                m_DbConnection.Close();
            }
            return DT;
        }
    }
    public class infosClass : BasicDBClass<infosTBSturct>
    {
        public infosClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// uid is joined into the format text before string.Format runs; an int's digits contain no
        /// braces, so only {0} is replaced by the table name.
        /// </summary>
        public System.Data.DataTable getNoRead(int uid)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(12954) + uid + ProtectedStrings.Table.Get(13036), m_TableName);
            m_DbCommand.Parameters.Clear();
            try
            {
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
                return DT;
            }
            catch
            {
                // Exceptions give null here, while a failed open gives an empty table, so callers
                // must check for both.
                return null;
            }
        }
        /// <summary>
        /// Executes through the adapter and returns whatever rows the statement produces, bound
        /// with id as Int; an empty table on failure.
        /// </summary>
        public System.Data.DataTable updateStu(int id)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(13070), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(13148), SqlDbType.Int);
                m_DbCommand.Parameters[ProtectedStrings.Table.Get(13158)].Value = id;
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
    }
    public class sysConfigClass : BasicDBClass<sysConfigTBSturct>
    {
        public sysConfigClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Returns every row the stored config query yields, or an empty table on any failure.
        /// </summary>
        public System.Data.DataTable getConfig()
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(13190), m_TableName);
                m_DbCommand.Parameters.Clear();
                if (OpenConnection())
                {
                    m_DbDataAdapter.Fill(DT);
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }
            return DT;
        }
    }

    public class MyWordsClass : BasicDBClass<MyWordsTBSturct>
    {
        public MyWordsClass(string TableName) : base(TableName)
        {
        }
        /// <summary>
        /// Binds userId as Int and the two strings rq and rq2 unchanged. Fill errors are swallowed,
        /// but errors before the fill, such as from OpenConnection, reach the caller.
        /// </summary>
        public System.Data.DataTable getMyTask(int userId, string rq, string rq2)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            m_DbCommand.CommandText = string.Format(ProtectedStrings.Table.Get(13314), m_TableName);
            m_DbCommand.Parameters.Clear();
            m_DbCommand.Parameters.Add(ProtectedStrings.Table.Get(13594), SqlDbType.Int);
            m_DbCommand.Parameters[ProtectedStrings.Table.Get(13612)].Value = userId;
            m_DbCommand.Parameters.Add("@rq", SqlDbType.VarChar);
            m_DbCommand.Parameters["@rq"].Value = rq;
            m_DbCommand.Parameters.Add("@rq2", SqlDbType.VarChar);
            m_DbCommand.Parameters["@rq2"].Value = rq2;
            if (OpenConnection())
            {
                try
                {
                    m_DbDataAdapter.Fill(DT);
                }
                catch
                {

                }
                m_DbConnection.Close();
            }
            return DT;
        }
    }
}
