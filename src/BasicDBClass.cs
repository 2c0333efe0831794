using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
using vTTImwcYBIoIpysPCr;

namespace CommonLib
{
    /// <summary>
    /// FileName: BasicDBClass
    /// Description: The database operation class.
    /// </summary>
    public class BasicDBClass<T> : BaseDBI<T>, IDisposable where T : class, new()
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BasicDBClass(string TableName)
        {
            V6JIxhbYYAUYhdXNcc.IoURFetzlVihW();
            this.m_TableName = string.Empty;
            this.m_TableViewName = string.Empty;

            // The name is stored between two fixed fragments. The TableName getter returns this
            // wrapped form and the setter wraps again, so writing back a value just read wraps it
            // twice.
            this.m_TableName = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1312) + TableName + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1318);
            // The adapter's select command is the shared command, so whatever text and parameters
            // were set last drive each Fill below.
            this.m_DbConnection = new SqlConnection(ConnStr.connStr);
            this.m_DbCommand = new SqlCommand();
            this.m_DbCommand.Connection = this.m_DbConnection;
            this.m_DbDataAdapter = new SqlDataAdapter(this.m_DbCommand);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BasicDBClass(string TableName, string TableViewName)
        {
            V6JIxhbYYAUYhdXNcc.IoURFetzlVihW();
            this.m_TableName = string.Empty;
            this.m_TableViewName = string.Empty;
            this.m_TableName = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1324) + TableName + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1330);
            // The view name is wrapped the same way. When set, reads use it, while inserts,
            // updates and deletes keep the table.
            this.m_TableViewName = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1336) + TableViewName + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1342);
            this.m_DbConnection = new SqlConnection(ConnStr.connStr);
            this.m_DbCommand = new SqlCommand();
            this.m_DbCommand.Connection = this.m_DbConnection;
            this.m_DbDataAdapter = new SqlDataAdapter(this.m_DbCommand);
        }

        /// <summary>
        /// Attributes.
        /// </summary>
        protected SqlConnection m_DbConnection;
        /// <summary>
        /// Every operation overwrites this one command's text and parameters, so calls on one
        /// instance must not overlap.
        /// </summary>
        protected SqlCommand m_DbCommand;
        protected SqlDataAdapter m_DbDataAdapter;
        protected string m_TableName;
        protected string m_TableViewName;

        #region Transaction Opration

        /// <summary>
        /// Start SQL transaction.
        /// </summary>
        public void TransactionBegin()
        {
            // Open is called directly, so beginning while the connection is already open throws.
            // Until TransactionCommit or TransactionRollback runs, every operation on this
            // instance runs inside this transaction and leaves the connection open.
            m_DbConnection.Open();

            SqlTransaction trans = m_DbConnection.BeginTransaction();

            m_DbCommand.Transaction = trans;
        }

        /// <summary>
        /// Commit SQL transaction.
        /// </summary>
        public bool TransactionCommit()
        {
            // Without a begun transaction this returns false and leaves the connection alone, so a
            // second call commits nothing.
            if (m_DbCommand.Transaction != null)
            {
                m_DbCommand.Transaction.Commit();
                // The transaction is detached before closing so later operations return to opening
                // and closing the connection per call.
                m_DbCommand.Transaction = null;
                m_DbConnection.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rollback SQL transaction.
        /// </summary>
        public bool TransactionRollback()
        {
            // Returns false and does nothing when no transaction was begun.
            if (m_DbCommand.Transaction != null)
            {
                m_DbCommand.Transaction.Rollback();
                
                m_DbCommand.Transaction = null;
                m_DbConnection.Close();
                return true;            
            }
            return false;
        }

        #endregion;

        /// <summary>
        /// Property: TableName
        /// Date: 2015/8/15
        /// Description: Read the table name.
        /// </summary>
        public string TableName
        {
            get
            {
                return m_TableName;
            }

            set
            {
                m_TableName = uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1348) + value + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1354);
            }
        }
        
        /// <summary>
        /// Function: OpenConnection
        /// Date:2015/8/15
        /// Description: Open connect to database. 
        /// </summary>
        protected bool OpenConnection()
        {
            try
            {
                // A connection already open, as inside a transaction, is left as is.
                if (m_DbConnection.State != ConnectionState.Open)
                {
                    m_DbConnection.Open();
                }
                return true;
            }
            catch
            {
                // Any exception from Open becomes false, so callers learn only that the open
                // failed, not why.
                return false;
            }
        }

        /// <summary>
        /// Function: GetInsertParam
        /// Time: 2015/8/15
        /// Description: Make the SQL insert string and a list of SqlParameter object.
        /// </summary>
        void GetInsertParam(T Record, out string Sql, out SqlParameter[] SqlParameters)
        {
            // Builds one column fragment, one value fragment and one parameter per public field
            // that carries ColumnAttrib, is not a view column and holds a non-null value.
            List<SqlParameter> sqlParamList = new List<SqlParameter>();
            string dbcolumns = "";  //字段
            string values = "";  //数值
            SqlParameters = null;

            Type t = Record.GetType();

            FieldInfo[] fl = t.GetFields();
            foreach (FieldInfo f in fl)  //对每个字段
            {
                object[] faryt = f.GetCustomAttributes(true);

                // Each ColumnAttrib on a field adds its own column and parameter; other attributes
                // are ignored.
                foreach (Attribute attr in faryt)
                {
                    ColumnAttrib dbc = attr as ColumnAttrib;

                    if (dbc != null && dbc.IsViewColumn == false)
                    {
                        // A boxed value-type field is never null, so such fields are always
                        // written, even at a default such as 0. Only reference fields and Nullable
                        // fields holding null are left out.
                        object fv = f.GetValue(Record);

                        // Fields whose column name, upper-cased, equals this fixed name are
                        // skipped. GetQueryParam and MarkUpdateSql apply their own such exclusion.
                        if (fv != null && dbc.ColumnName.ToUpper() != uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1360))
                        {
                            dbcolumns += string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1368), dbc.ColumnName);
                            values += string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1384), dbc.ColumnName);

                            SqlParameter p = new SqlParameter();
                            // The SQL type follows the field's declared type, not the runtime type
                            // of the value.
                            p.SqlDbType = mostCommonSqlType(f.ToString());
                            p.Value = fv;
                            p.ParameterName = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1398), dbc.ColumnName);

                            sqlParamList.Add(p);
                        }
                    }
                }
            }

            if (dbcolumns != "")
            {
                // Drops the single trailing character after the last fragment. An empty list is
                // left as is, so a record with no usable field still yields a statement with empty
                // lists.
                dbcolumns = dbcolumns.Remove(dbcolumns.Length - 1);
            }

            if (values != "")
            {
                values = values.Remove(values.Length - 1);
            }

            Sql = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1410), m_TableName, dbcolumns, values);
            // Never null on return; a record with no usable field gives an empty array.
            SqlParameters = sqlParamList.ToArray();

            // ToArray copied the parameters, so clearing the list leaves the returned array
            // intact.
            sqlParamList.Clear();
        }

        /// <summary>
        /// Function: GetQueryParam
        /// Time: 2015/8/15
        /// Description: Make the SQL query string and a list of SqlParameter object.
        /// </summary>
        void GetQueryParam(T Record, out string Sql, out SqlParameter[] SqlParameters)
        {
            List<SqlParameter> sqlParamList = new List<SqlParameter>();
            string dbcolumns = string.Empty;
            SqlParameters = null;

            Type t = Record.GetType();

            FieldInfo[] fl = t.GetFields();
            foreach (FieldInfo f in fl)  //对每个字段
            {
                object[] faryt = f.GetCustomAttributes(true);

                foreach (Attribute attr in faryt)
                {
                    ColumnAttrib dbc = attr as ColumnAttrib;

                    if (dbc != null && dbc.IsViewColumn == false)
                    {
                        object fv = f.GetValue(Record);

                        if (fv != null && dbc.ColumnName.ToUpper() != uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1490))
                        {
                            string str = f.FieldType.ToString();
                            // This compares the bare type name such as "System.Int32", not the
                            // field string that mostCommonSqlType takes. Fields of these types get
                            // the first fragment format, all others the second.
                            if (str == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1498) || str == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1564) || str == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1592) || str == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1620))
                            {
                                dbcolumns += string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1648), dbc.ColumnName);
                            }
                            else
                            {
                                dbcolumns += string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1686), dbc.ColumnName);
                            }

                            SqlParameter p = new SqlParameter();
                            p.SqlDbType = mostCommonSqlType(f.ToString());
                            p.Value = fv;
                            p.ParameterName = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1724), dbc.ColumnName);

                            sqlParamList.Add(p);
                        }
                    }
                }
            }

            if (dbcolumns != string.Empty)
            {
                // Exactly five trailing characters are cut from the joined fragments. The fragment
                // formats in both branches above and this count must change together.
                dbcolumns = dbcolumns.Remove(dbcolumns.Length - 5);
                Sql = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1736), m_TableViewName == string.Empty ? m_TableName : m_TableViewName, dbcolumns);
                SqlParameters = sqlParamList.ToArray();
            }
            else
            {
                // With no usable field, the query is built from the target name alone and
                // SqlParameters stays null, which SelectRecords allows for.
                Sql = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1794), m_TableViewName == string.Empty ? m_TableName : m_TableViewName);
            }
        }

        /// <summary>
        /// Function: GetTableName()
        /// Date: 2014/3/27.
        /// Description: Get table name.
        /// </summary>
        protected string GetTableName()
        {
            // An empty m_TableViewName means no view; only the two-name constructor sets one.
            return m_TableViewName == string.Empty ? m_TableName : m_TableViewName;
        }

        /// <summary>
        /// 生成 Sql 和 返回参数
        /// </summary>
        /// <param name="Record">要更新的记录</param>
        /// <param name="Condition">SQL的时候的条件</param>
        /// <param name="Sql">传出Sql语句</param>
        /// <param name="SqlParameters">传出参数</param>
        protected void MarkUpdateSql(T Record, string Condition, out string Sql, out SqlParameter[] SqlParameters)
        {
            List<SqlParameter> sqlParamList = new List<SqlParameter>();
            string dbcolumns = string.Empty;
            SqlParameters = null;


            Type t = Record.GetType();

            FieldInfo[] fl = t.GetFields();

            foreach (FieldInfo f in fl)  //对每个字段
            {
                object[] faryt = f.GetCustomAttributes(true);

                foreach (Attribute attr in faryt)
                {
                    ColumnAttrib dbc = attr as ColumnAttrib;

                    if (dbc != null && dbc.IsViewColumn == false)
                    {
                        object fv = f.GetValue(Record);

                        if (fv != null && dbc.ColumnName.ToUpper() != uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1832))
                        {
                            dbcolumns += string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1840), dbc.ColumnName);
                            SqlParameter p = new SqlParameter();
                            p.SqlDbType = mostCommonSqlType(f.ToString());
                            p.Value = fv;
                            p.ParameterName = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1866), dbc.ColumnName);

                            sqlParamList.Add(p);
                        }
                    }
                }
            }

            if (dbcolumns != string.Empty)
            {
                // Drops the single trailing character after the last assignment fragment.
                dbcolumns = dbcolumns.Remove(dbcolumns.Length - 1);

                // Condition goes into the statement text as given, not as a parameter, so callers
                // pass it fully formed.
                Sql = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1878), m_TableName, dbcolumns, Condition);
                SqlParameters = sqlParamList.ToArray();
            }
            else
            {
                // With no usable field, Sql is empty and SqlParameters null; the update methods
                // then skip execution and return false.
                Sql = string.Empty;
            }
        }

        /// <summary>
        /// Get the SqlDbType from the variable type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        SqlDbType mostCommonSqlType(string type)
        {
            // FieldInfo.ToString() gives the field type and name separated by a space, so cutting
            // at the last space keeps the type: "System.Int32 Age" becomes "System.Int32". Any
            // type not matched below falls back to VarChar.
            type = type.Substring(0, type.LastIndexOf(' '));
            if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1938) || type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(1970))
            {
                return SqlDbType.Bit;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2040))
            {
                return SqlDbType.VarChar;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2070) || type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2100))
            {
                return SqlDbType.Float;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2130))
            {
                return SqlDbType.DateTime;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2164) || type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2230) || type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2258) || type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2286))
            {
                return SqlDbType.Int;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2314))
            {
                return SqlDbType.Char;
            }
            else if (type == uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2340))
            {
                return SqlDbType.Decimal;
            }
            else
            {
                return SqlDbType.VarChar;
            }
        }
        #region BaseDBI<T> 接口实现

        /// <summary>
        /// Function: SelectRecords
        /// Time: 2015/2/7.
        /// Description: Query the records of database.
        /// </summary>
        virtual public DataTable SelectRecords(T Record)
        {
            // The result table is named with the wrapped table name, even when rows come from the
            // view.
            DataTable retDataTable = new DataTable(m_TableName);
            string sql;
            SqlParameter[] sp = null;

            GetQueryParam(Record, out sql, out sp);
            
            try
            {
                if (sql != string.Empty)
                {
                    m_DbCommand.CommandText = sql;
                    m_DbCommand.Parameters.Clear();

                    if (sp != null)
                    {
                        m_DbCommand.Parameters.AddRange(sp);
                    }

                    if (OpenConnection() != false)
                    {
                        // FillSchema first gives the table the source's columns and primary key,
                        // so Fill then merges rows sharing a key instead of appending duplicates.
                        m_DbDataAdapter.FillSchema(retDataTable, SchemaType.Mapped);
                        m_DbDataAdapter.Fill(retDataTable);

                        // Inside a transaction the connection must stay open until commit or
                        // rollback, so it is closed only when no transaction is attached. Every
                        // operation below follows the same rule.
                        if (m_DbCommand.Transaction == null)
                        {
                            m_DbConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                // Null marks an exception. An empty table can also mean the connection failed to
                // open.
                return null;
            }

            return retDataTable;
        }

        #endregion;

        /// <summary>
        /// Function: exec_value
        /// Date: 2014/3/27.
        /// Description: Execute the sql directly and return the scalar value.
        /// </summary>
        virtual public int exec_value(string strsql)
        {
            // Returns the first column of the first row as an int, or -1 when the connection
            // cannot be opened or the command throws.
            try
            {
                int retf = 0;
                m_DbCommand.CommandText = strsql;
                m_DbCommand.Parameters.Clear();
                if (OpenConnection() != false)
                {
                    // Convert.ToInt32 turns a null result (no rows) into 0. A DBNull result throws
                    // and ends as -1.
                    retf = Convert.ToInt32(m_DbCommand.ExecuteScalar());
                }
                else
                {
                    retf = -1;
                }
                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
                return retf;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Function: exec
        /// Date: 2014/3/27.
        /// Description: Execute the sql directly.
        /// </summary>
        virtual public int exec(string strsql)
        {
            try
            {
                // Returns 1 if any row was affected, 0 if none, and -1 when the connection cannot
                // be opened or anything throws.
                int retf = 0;
                m_DbCommand.CommandText = strsql;
                m_DbCommand.Parameters.Clear();
                if (OpenConnection() != false)
                {
                    // ExecuteNonQuery reports -1 for statements other than INSERT, UPDATE and
                    // DELETE, so those give 0 here even when they succeed.
                    if (m_DbCommand.ExecuteNonQuery() > 0)
                    {
                        retf = 1;
                    }
                    else
                    {
                        retf = 0;
                    }
                }
                else
                {
                    retf = -1;
                }
                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
                return retf;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Function: execToTable
        /// Date: 2014/3/27.
        /// Description: Query the records of database by the sql directly.
        /// </summary>
        virtual public DataTable execToTable(string sql)
        {
            try
            {
                DataTable retDataTable = new DataTable();
                m_DbCommand.CommandText = sql;
                m_DbCommand.Parameters.Clear();

                if (OpenConnection() != false)
                {
                    // Source keeps the source's column names and ignores the adapter's table
                    // mappings, unlike the Mapped schema used elsewhere.
                    m_DbDataAdapter.FillSchema(retDataTable, SchemaType.Source);
                    m_DbDataAdapter.Fill(retDataTable);

                    if (m_DbCommand.Transaction == null)
                    {
                        m_DbConnection.Close();
                    }
                }
                // An empty table is returned when the connection cannot be opened; null only when
                // something throws.
                return retDataTable;
            }
            catch
            {
                return null;
            }
        }

        #region BaseDBI<T> Methods.

        /// <summary>
        /// Function: InsertRecord
        /// Time: 2015/8/14.
        /// Description: Insert a record to the database.
        /// </summary>
        public bool InsertRecord(T Record)
        {
            bool flag = false;
            string sql;
            SqlParameter[] sp = null;

            GetInsertParam(Record, out sql, out sp);
            if ((sql != string.Empty) && (sp != null))
            {
                m_DbCommand.CommandText = sql;
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.AddRange(sp);

                if (OpenConnection() != false)
                {
                    try
                    {
                        if (m_DbCommand.ExecuteNonQuery() > 0)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    catch
                    {
                    }    
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            if (m_DbCommand.Transaction == null)
            {
                m_DbConnection.Close();
            }

            return flag;
        }

        /// <summary>
        /// Function: InsertRecord
        /// Time: 2015/8/14.
        /// Description: Insert a record to the database and return the generated identity ID.
        /// </summary>
        public bool InsertRecord(T Record, ref int ReturnID)
        {
            bool flag = false;
            string sql;
            SqlParameter[] sp = null;

            GetInsertParam(Record, out sql, out sp);
            if ((sql != string.Empty) && (sp != null))
            {
                // The fixed suffix makes the command yield one scalar, which is read as the new
                // ID, and a result of 0 counts as failure. If the command throws, flag stays false
                // and ReturnID keeps the caller's value.
                m_DbCommand.CommandText = sql + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2410);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.AddRange(sp);

                if (OpenConnection() != false)
                {
                    try
                    {
                        ReturnID = Convert.ToInt32(m_DbCommand.ExecuteScalar());
                        if (ReturnID != 0)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            if (m_DbCommand.Transaction == null)
            {
                m_DbConnection.Close();
            }

            return flag;
        }

        /// <summary>
        /// Function: InsertRecord
        /// Time: 2015/8/14.
        /// Description: Insert a record to the given table and return the generated identity ID.
        /// </summary>
        public bool InsertRecord(T Record, string tabName, ref int ReturnID)
        {

            // The given table is used for this insert only; the instance keeps its own.
            string ownTableName = m_TableName;
            // tabName is used as passed, without the fragments that the constructor and the
            // TableName setter add around a name.
            m_TableName = tabName;

            bool flag = false;
            string sql;
            SqlParameter[] sp = null;

            GetInsertParam(Record, out sql, out sp);
            // The own name is restored before execution, so only the statement text carries the
            // given table.
            m_TableName = ownTableName;
            if ((sql != string.Empty) && (sp != null))
            {
                m_DbCommand.CommandText = sql + uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2480);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.AddRange(sp);

                if (OpenConnection() != false)
                {
                    try
                    {
                        ReturnID = Convert.ToInt32(m_DbCommand.ExecuteScalar());
                        if (ReturnID != 0)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            if (m_DbCommand.Transaction == null)
            {
                m_DbConnection.Close();
            }

            return flag;
        }

        /// <summary>
        /// Function: UpdateRecord
        /// Time: 2015/8/15.
        /// Description: Update a record in database.
        /// </summary>
        public bool UpdateRecord(T Record, string TableName, int ID)
        {
            // The given table is used for this update only; the instance keeps its own.
            string ownTableName = m_TableName;
            // TableName is likewise used as passed, without the fixed fragments.
            m_TableName = TableName;

            bool flag = false;

            try
            {
                string sql;
                SqlParameter[] sp = null;

                // The ID is formatted into the condition text; as an int it carries only digits
                // and a sign.
                MarkUpdateSql(Record, string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2550), ID), out sql, out sp);
                m_TableName = ownTableName;
                if ((sql != string.Empty) && (sp != null))
                {
                    try
                    {
                        m_DbCommand.CommandText = sql;
                        m_DbCommand.Parameters.Clear();
                        m_DbCommand.Parameters.AddRange(sp);

                        // The open result is not checked. On a closed connection ExecuteNonQuery
                        // throws, and the catch below leaves flag false.
                        OpenConnection();
                        if (m_DbCommand.ExecuteNonQuery() > 0)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    catch
                    {
                    }

                }
                else
                {
                    flag = false;
                }

                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }

            return flag;
        }

        /// <summary>
        /// Function: UpdateRecord
        /// Time: 2015/8/15.
        /// Description: Update a record in database.
        /// </summary>
        public bool UpdateRecord(T Record, int ID)
        {
            bool flag = false;
            string sql;
            SqlParameter[] sp = null;

            MarkUpdateSql(Record, string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2566), ID), out sql, out sp);
            try
            {
                if ((sql != string.Empty) && (sp != null))
                {
                    m_DbCommand.CommandText = sql;
                    m_DbCommand.Parameters.Clear();
                    m_DbCommand.Parameters.AddRange(sp);

                    OpenConnection();
                    if (m_DbCommand.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }

                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }

            return flag;
        }

        /// <summary>
        /// Function: Base_UpdateRecord
        /// Time: 2015/8/20.
        /// Description: Update a record.
        /// </summary>
        protected bool Base_UpdateRecord(T Record, string Condition)
        {
            bool flag = false;

            try
            {
                string sql;
                SqlParameter[] sp = null;

                // For subclasses needing a condition other than an ID; it is inserted into the
                // statement text unchanged.
                MarkUpdateSql(Record, Condition, out sql, out sp);
                if ((sql != string.Empty) && (sp != null))
                {
                    m_DbCommand.CommandText = sql;
                    m_DbCommand.Parameters.Clear();
                    m_DbCommand.Parameters.AddRange(sp);

                    OpenConnection();
                    if (m_DbCommand.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }

                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }

            return flag;
        }

        /// <summary>
        /// Function: SelectAllRecords
        /// Time: 2015/8/15.
        /// Description: Query all records in database.
        /// </summary>
        virtual public DataTable SelectAllRecords()
        {
            DataTable retDataTable = new DataTable(m_TableName);
            try
            {
                // Reads from the view when one was given, otherwise from the table.
                m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2582), m_TableViewName == string.Empty ? m_TableName : m_TableViewName);
                m_DbCommand.Parameters.Clear();

                if (OpenConnection() != false)
                {
                    m_DbDataAdapter.FillSchema(retDataTable, SchemaType.Mapped);
                    m_DbDataAdapter.Fill(retDataTable);

                    if (m_DbCommand.Transaction == null)
                    {
                        m_DbConnection.Close();
                    }
                }
            }
            catch
            {
                return null;
            }

            return retDataTable;
        }

        /// <summary>
        /// Function: DeleteRecord
        /// Time: 2015/8/15.
        /// Description: Delete a record in database.
        /// </summary>
        virtual public bool DeleteRecord(int ID)
        {
            bool flag = false;
            try
            {
                // Deletes always target the table, never the view.
                m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2618), m_TableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2678), SqlDbType.Int);
                // The value is set by looking the parameter up by name, so the names at Add and at
                // the indexer must match.
                m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2688)].Value = ID;

                if (OpenConnection() != false)
                {
                    if (m_DbCommand.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }
                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }

            return flag;
        }

        /// <summary>
        /// Function: DeleteRecord
        /// Time: 2015/8/15.
        /// Description: Delete a record in database.
        /// </summary>
        public bool DeleteRecord(int ID, string tableName)
        {
            bool flag = false;
            try
            {
                // tableName is used as passed, without the fixed fragments the constructor adds.
                m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2698), tableName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2758), SqlDbType.Int);
                // The names at Add and at the indexer must match for the value to land on the
                // added parameter.
                m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2768)].Value = ID;

                if (OpenConnection() != false)
                {
                    if (m_DbCommand.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }
                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {

            }

            return flag;
        }

        /// <summary>
        /// Function: SelectRecordByID
        /// Date: 2015/8/15.
        /// Description: Query record  by ID.
        /// </summary>
        virtual public DataTable SelectRecordByID(int ID)
        {
            DataTable retDataTable = new DataTable();
            try
            {
                m_DbCommand.CommandText = string.Format(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2778), m_TableViewName == string.Empty ? m_TableName : m_TableViewName);
                m_DbCommand.Parameters.Clear();
                m_DbCommand.Parameters.Add(uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2840), SqlDbType.Int);
                // The names at Add and at the indexer must match for the value to land on the
                // added parameter.
                m_DbCommand.Parameters[uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(2850)].Value = ID;

                // The open result is ignored here. FillSchema and Fill open a closed connection
                // themselves and close it afterwards, so a failed open surfaces as an exception
                // and returns null.
                OpenConnection();
                m_DbDataAdapter.FillSchema(retDataTable, SchemaType.Mapped);
                m_DbDataAdapter.Fill(retDataTable);

                if (m_DbCommand.Transaction == null)
                {
                    m_DbConnection.Close();
                }
            }
            catch
            {
                return null;
            }

            return retDataTable;
        }

        /// <summary>
        /// Function: Dispose
        /// Time: 2015/8/15
        /// Description: Release the resources.
        /// </summary>
        public void Dispose()
        {
            if (m_DbConnection != null)
            {
                // Closing rolls back a transaction still pending. Nulling each field makes a
                // second Dispose a no-op, but database operations afterwards throw
                // NullReferenceException.
                m_DbConnection.Close();
                m_DbConnection.Dispose();
                m_DbConnection = null;
            }

            if (m_DbCommand != null)
            {
                m_DbCommand.Dispose();
                m_DbCommand = null;
            }

            if (m_DbDataAdapter != null)
            {
                m_DbDataAdapter.Dispose();
                m_DbDataAdapter = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A call through IDisposable, as in a using block, binds to this explicit implementation,
        /// while a direct call on the class runs the public Dispose. The two bodies must be kept
        /// identical.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (m_DbConnection != null)
            {
                m_DbConnection.Close();
                m_DbConnection.Dispose();
                m_DbConnection = null;
            }

            if (m_DbCommand != null)
            {
                m_DbCommand.Dispose();
                m_DbCommand = null;
            }

            if (m_DbDataAdapter != null)
            {
                m_DbDataAdapter.Dispose();
                m_DbDataAdapter = null;
            }

            GC.SuppressFinalize(this);
        }

        #endregion;
    }
}
