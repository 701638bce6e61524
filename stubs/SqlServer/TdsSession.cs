// Stand-in for Microsoft SQL Server (its TDS endpoint): one client connection of
// System.Data.SqlClient, whose SQL is handed to MariaDB through MySqlConnector.
//
// Understood: PRELOGIN (answered ENCRYPT_NOT_SUP: no TLS), LOGIN7 (the client's user and password log
// in to MariaDB, whose server and port come from App.config; the database is the client's Initial Catalog), SQL
// batches, RPC requests (sp_executesql with its parameters bound as MySqlConnector parameters, and
// stored procedures by name), transaction manager requests (begin, commit, rollback) and ATTENTION.
// Sent back: COLMETADATA/ROW (int, bigint, smallint, bit, float, real, decimal, nvarchar, varbinary,
// datetime, and NULLs), DONE/DONEINPROC/DONEPROC with row counts, RETURNSTATUS, RETURNVALUE, and
// MariaDB errors as ERROR tokens (so SqlException carries MariaDB's message and error number).
//
// SQL Server dialect translated here (the only translations):
//   SCOPE_IDENTITY() and @@IDENTITY  ->  LAST_INSERT_ID()
// Stored procedures: parameters are matched by name without '@' (@requestID -> requestID). MariaDB
// procedures have no return value: an OUT parameter named RETURN_VALUE is sent as the return status
// (a SqlParameter with ParameterDirection.ReturnValue receives it); without one the status is 0.
namespace SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using MySqlConnector;

    class TdsSession
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransactionManager = 0x0E,
            Login7 = 0x10, PreLogin = 0x12;
        const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const ushort CurCmdSelect = 0xC1;

        // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpClient m_client;
        readonly Stream m_stream;
        readonly string m_mariaDb;
        readonly Writer m_out = new Writer();
        MySqlConnection m_db;
        int m_packetSize = 4096;
        long m_transactionId;
        bool m_inTransaction;

        public TdsSession(TcpClient client, string mariaDb)
        {
            m_client = client;
            m_client.NoDelay = true;
            m_stream = client.GetStream();
            m_mariaDb = mariaDb;
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] payload;
                while (ReadMessage(out type, out status, out payload))
                {
                    Handle(type, status, payload);
                    Send();
                }
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception ex)
            {
                Console.WriteLine("TDS session ended: " + ex);
            }
            finally
            {
                if (m_db != null)
                    m_db.Dispose();
                m_client.Close();
            }
        }

        void Handle(byte type, byte status, byte[] payload)
        {
            // A pooled SqlConnection taken again asks for a reset: an open transaction ends.
            if ((status & 0x08) != 0 && m_inTransaction)
            {
                m_inTransaction = false;
                Execute("ROLLBACK");
            }

            var r = new Reader(payload);
            switch (type)
            {
                case PreLogin:
                    PreLoginAnswer();
                    break;
                case Login7:
                    Login(payload);
                    break;
                case SqlBatch:
                    r.SkipAllHeaders();
                    Batch(r.Unicode((payload.Length - r.Pos) / 2));
                    break;
                case Rpc:
                    r.SkipAllHeaders();
                    RpcRequests(r);
                    break;
                case TransactionManager:
                    r.SkipAllHeaders();
                    Transaction(r);
                    break;
                case Attention:
                    // The request is only acknowledged. Each request runs to its end before the
                    // next message is read, so nothing is left to cancel, while SQL Server stops
                    // the batch that is still running.
                    Done(TokenDone, DoneAttention, 0, 0);
                    break;
                default:
                    // Bulk load data and the other message types SQL Server accepts get this error
                    // here.
                    Error(50000, "TDS packet type " + type + " is not supported by the SQL Server stand-in");
                    Done(TokenDone, DoneError, 0, 0);
                    break;
            }
        }

        // ---- PRELOGIN and LOGIN7 ----

        void PreLoginAnswer()
        {
            // options: VERSION (6 bytes), ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT (0 = ok), MARS (off)
            const int start = 4 * 5 + 1;
            int[] lengths = { 6, 1, 1, 1 };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            int offset = start;
            for (int i = 0; i < tokens.Length; i++)
            {
                m_out.Byte(tokens[i]);
                m_out.UShortBE(offset);
                m_out.UShortBE(lengths[i]);
                offset += lengths[i];
            }
            m_out.Byte(0xFF);
            m_out.Bytes(new byte[] { 11, 0, 0, 0, 0, 0 });
            // SQL Server would offer encryption here, at least for the login. With this answer,
            // LOGIN7, password included, crosses the socket unencrypted, and a client that demands
            // encryption cannot connect.
            m_out.Byte(0x02);
            m_out.Byte(0x00);
            m_out.Byte(0x00);
        }

        void Login(byte[] login)
        {
            int requestedPacketSize = BitConverter.ToInt32(login, 8);
            string database = LoginString(login, 68);
            // LOGIN7 sends the password with each byte's nibbles swapped and XORed with 0xA5
            byte[] password = new byte[BitConverter.ToUInt16(login, 46) * 2];
            Array.Copy(login, BitConverter.ToUInt16(login, 44), password, 0, password.Length);
            for (int i = 0; i < password.Length; i++)
            {
                int b = password[i] ^ 0xA5;
                password[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            try
            {
                var builder = new MySqlConnectionStringBuilder(m_mariaDb)
                {
                    UserID = LoginString(login, 40),
                    Password = Encoding.Unicode.GetString(password),
                    AllowUserVariables = true,
                    GuidFormat = MySqlGuidFormat.None,
                    ConvertZeroDateTime = true,
                    Pooling = false,
                };
                if (database.Length > 0)
                    builder.Database = database;
                m_db = new MySqlConnection(builder.ConnectionString);
                m_db.Open();
                Execute("SET SESSION sql_mode = CONCAT_WS(',', NULLIF(@@SESSION.sql_mode, ''), 'MSSQL')");
            }
            catch (Exception ex)
            {
                m_db = null;
                // SQL Server's message for 18456 is only "Login failed for user '<name>'."; here
                // MariaDB's reason follows instead.
                Error(18456, "Login failed: " + ex.Message);
                Done(TokenDone, DoneError, 0, 0);
                return;
            }

            int packetSize = Math.Max(512, Math.Min(32767, requestedPacketSize == 0 ? 4096 : requestedPacketSize));
            EnvChange(1, database.Length > 0 ? database : "master", "master");
            var collation = new Writer();
            collation.Byte(7);
            collation.Byte(Collation.Length);
            collation.Bytes(Collation);
            collation.Byte(0);
            Token(0xE3, collation);
            EnvChange(2, "us_english", "");

            var ack = new Writer();
            ack.Byte(1);
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("Microsoft SQL Server");
            ack.Bytes(new byte[] { 11, 0, 0, 0 });
            Token(0xAD, ack);

            EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            Done(TokenDone, DoneFinal, 0, 0);
            Send();
            m_packetSize = packetSize;
        }

        static string LoginString(byte[] login, int at)
        {
            int offset = BitConverter.ToUInt16(login, at);
            int length = BitConverter.ToUInt16(login, at + 2);
            return Encoding.Unicode.GetString(login, offset, length * 2);
        }

        // ---- requests ----

        void Batch(string sql)
        {
            try
            {
                long affected = Query(sql, new List<Param>(), TokenDone);
                // The rows changed by all of the batch's statements go into this one DONE, where
                // SQL Server sends a DONE with its own count for each statement.
                Done(TokenDone, affected >= 0 ? DoneCount : DoneFinal, 0, Math.Max(0, affected));
            }
            catch (Exception ex)
            {
                Error(ex);
                Done(TokenDone, DoneError, 0, 0);
            }
        }

        void RpcRequests(Reader r)
        {
            while (!r.End)
            {
                int nameLength = r.UShort();
                string name = nameLength == 0xFFFF ? ProcById(r.UShort()) : r.Unicode(nameLength);
                r.UShort(); // option flags
                var parameters = new List<Param>();
                while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                    parameters.Add(r.Param());
                if (!r.End)
                    r.Byte(); // batch separator: another RPC follows
                ushort more = r.End ? DoneFinal : DoneMore;

                int returnStatus = 0;
                try
                {
                    if (ProcName(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        // @stmt, then optionally @params (the declarations), then the values
                        string sql = (string)parameters[0].Value;
                        // No RETURNVALUE token is sent for output parameters of sp_executesql, so
                        // the client receives no value for them, unlike SQL Server, which returns
                        // what the statement assigned.
                        var values = parameters.Skip(parameters.Count > 1 && !parameters[1].Name.StartsWith("@stmt", StringComparison.OrdinalIgnoreCase)
                            && (parameters[1].Name.Equals("@params", StringComparison.OrdinalIgnoreCase) || parameters[1].Name == "") ? 2 : 1).ToList();
                        long affected = Query(sql, values, TokenDoneInProc);
                        if (affected >= 0)
                            Done(TokenDoneInProc, DoneMore | DoneCount, 0, affected);
                    }
                    else
                        returnStatus = CallProcedure(ProcName(name), parameters);

                    m_out.Byte(0x79);
                    m_out.Int(returnStatus);
                    Done(TokenDoneProc, more, 0, 0);
                }
                catch (Exception ex)
                {
                    Error(ex);
                    Done(TokenDoneProc, (ushort)(DoneError | more), 0, 0);
                }
            }
        }

        static string ProcById(int id)
        {
            // Only id 10 (sp_executesql) is known. The other ids, such as sp_prepare and
            // sp_execute, which SQL Server runs itself, become a '#' name that no procedure has,
            // so the call fails.
            return id == 10 ? "sp_executesql" : "#" + id;
        }

        static string ProcName(string name)
        {
            return name.Split('.').Last().Trim('[', ']', '`', '"');
        }

        int CallProcedure(string name, List<Param> given)
        {
            // the procedure's parameters in order: name, IN / OUT / INOUT
            var declared = new List<KeyValuePair<string, string>>();
            using (var cmd = new MySqlCommand(
                "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() "
                + "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", m_db))
            {
                cmd.Parameters.AddWithValue("@name", name);
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        declared.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            }

            var byPosition = new Param[declared.Count];
            for (int i = 0; i < given.Count; i++)
            {
                string bare = given[i].Name.TrimStart('@');
                int at = bare.Length == 0 ? i : declared.FindIndex(d => d.Key.Equals(bare, StringComparison.OrdinalIgnoreCase));
                if (at < 0 || at >= declared.Count)
                    throw new InvalidOperationException(string.Format("Procedure or function '{0}' has no parameter named '{1}'.", name, given[i].Name));
                byPosition[at] = given[i];
            }

            var sql = new StringBuilder();
            var arguments = new List<string>();
            var bound = new List<Param>();
            var outputs = new List<int>();
            for (int k = 0; k < declared.Count; k++)
            {
                Param p = byPosition[k];
                if (p != null)
                    bound.Add(new Param { Name = "@__in" + k, Value = p.Value });
                if (declared[k].Value == "IN")
                {
                    // A declared IN parameter the client didn't send is passed as NULL, where SQL
                    // Server uses the parameter's default or fails with error 201.
                    arguments.Add(p != null ? "@__in" + k : "NULL");
                    continue;
                }
                sql.AppendFormat("SET @__out{0} = {1};\n", k, p != null && declared[k].Value == "INOUT" ? "@__in" + k : "NULL");
                arguments.Add("@__out" + k);
                outputs.Add(k);
            }
            sql.AppendFormat("CALL `{0}`({1})", name, string.Join(", ", arguments));

            long affected = Query(sql.ToString(), bound, TokenDoneInProc);
            if (affected >= 0)
                Done(TokenDoneInProc, DoneMore | DoneCount, 0, affected);
            if (outputs.Count == 0)
                return 0;

            int returnStatus = 0;
            using (var cmd = new MySqlCommand("SELECT " + string.Join(", ", outputs.Select(k => "@__out" + k)), m_db))
            using (var reader = cmd.ExecuteReader())
            {
                reader.Read();
                for (int i = 0; i < outputs.Count; i++)
                {
                    int k = outputs[i];
                    object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    Param p = byPosition[k];
                    if (declared[k].Key.Equals("RETURN_VALUE", StringComparison.OrdinalIgnoreCase))
                        returnStatus = value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    else if (p != null && p.Output)
                    {
                        var type = p.Type.ForOutput();
                        m_out.Byte(0xAC);
                        m_out.UShort(given.IndexOf(p));
                        m_out.BVarChar(p.Name);
                        m_out.Byte(0x01);
                        m_out.Int(0);
                        m_out.UShort(0x0001);
                        type.WriteInfo(m_out);
                        type.WriteValue(m_out, value);
                    }
                }
            }
            return returnStatus;
        }

        void Transaction(Reader r)
        {
            int request = r.UShort();
            try
            {
                switch (request)
                {
                    case 5: // begin
                        // TDS level 5 is SNAPSHOT, which MariaDB lacks. Here it runs as
                        // SERIALIZABLE, with locking reads instead of the row versions SQL Server
                        // reads from.
                        string[] levels = { null, "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "SERIALIZABLE" };
                        int level = r.Byte();
                        if (level > 0 && level < levels.Length)
                            Execute("SET TRANSACTION ISOLATION LEVEL " + levels[level]);
                        Execute("START TRANSACTION");
                        m_inTransaction = true;
                        TransactionChange(8, ++m_transactionId, true);
                        break;
                    case 7: // commit
                    case 8: // rollback
                        Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                        m_inTransaction = false;
                        TransactionChange(request == 7 ? 9 : 10, m_transactionId, false);
                        break;
                    default:
                        // Save points, distributed transactions and the other requests SQL Server
                        // handles end in this error here.
                        throw new NotSupportedException("transaction manager request " + request + " is not supported by the SQL Server stand-in");
                }
                Done(TokenDone, DoneFinal, 0, 0);
            }
            catch (Exception ex)
            {
                Error(ex);
                Done(TokenDone, DoneError, 0, 0);
            }
        }

        // ---- MariaDB ----

        static readonly Regex Identity = new Regex(@"SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase);

        /// <summary>Runs the SQL, writes its result sets; gives the rows it changed (-1: none reported).</summary>
        long Query(string sql, List<Param> parameters, byte doneToken)
        {
            if (string.IsNullOrWhiteSpace(sql))
                return -1;
            // After a multi-row INSERT, LAST_INSERT_ID() gives the first generated id, while SQL
            // Server's SCOPE_IDENTITY() gives the last.
            using (var cmd = new MySqlCommand(Identity.Replace(sql, "LAST_INSERT_ID()"), m_db))
            {
                cmd.CommandTimeout = 0;
                foreach (var p in parameters)
                    cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
                try
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                                ResultSet(reader, doneToken);
                        }
                        while (reader.NextResult());
                        return reader.RecordsAffected;
                    }
                }
                catch (MySqlException ex) when (ex.ErrorCode == MySqlErrorCode.EmptyQuery)
                {
                    return -1; // only comments
                }
            }
        }

        void Execute(string sql)
        {
            using (var cmd = new MySqlCommand(sql, m_db))
                cmd.ExecuteNonQuery();
        }

        void ResultSet(MySqlDataReader reader, byte doneToken)
        {
            var schema = reader.GetColumnSchema();
            var types = new TypeInfo[reader.FieldCount];
            m_out.Byte(0x81);
            m_out.UShort(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                bool bit = schema[i].DataTypeName == "BIT" && schema[i].ColumnSize == 1;
                types[i] = TypeInfo.ForColumn(bit ? typeof(bool) : reader.GetFieldType(i), schema[i].ColumnSize, schema[i].NumericScale);
                m_out.Int(0);
                // Every column is flagged nullable, where SQL Server clears the flag for NOT NULL
                // columns.
                m_out.UShort(0x0009); // nullable, updateable unknown
                types[i].WriteInfo(m_out);
                m_out.BVarChar(reader.GetName(i));
            }
            long rows = 0;
            while (reader.Read())
            {
                var row = new Writer(); // whole rows only, should a value fail
                row.Byte(0xD1);
                for (int i = 0; i < types.Length; i++)
                    types[i].WriteValue(row, reader.IsDBNull(i) ? null : reader.GetValue(i));
                m_out.Bytes(row.ToArray());
                rows++;
            }
            Done(doneToken, DoneMore | DoneCount, CurCmdSelect, rows);
        }

        // ---- tokens ----

        void Done(byte token, ushort status, ushort curCmd, long rows)
        {
            m_out.Byte(token);
            m_out.UShort(status);
            m_out.UShort(curCmd);
            m_out.Long(rows);
        }

        void Error(Exception ex)
        {
            var mysql = ex as MySqlException;
            // The number is MariaDB's, not SQL Server's: a duplicate key gives 1062 here rather
            // than 2627, so code testing SqlException.Number sees a different value.
            Error(mysql != null ? mysql.Number : 50000, ex.Message);
        }

        void Error(int number, string message)
        {
            var w = new Writer();
            w.Int(number);
            w.Byte(1);  // state
            w.Byte(16); // class: an error the user can correct
            w.UShort(message.Length);
            w.Bytes(Encoding.Unicode.GetBytes(message));
            w.BVarChar("SqlServer stand-in");
            w.BVarChar("");
            // The line number is always 1, where SQL Server gives the line of the batch that
            // failed.
            w.Int(1);
            Token(0xAA, w);
        }

        void EnvChange(int type, string newValue, string oldValue)
        {
            var w = new Writer();
            w.Byte(type);
            w.BVarChar(newValue);
            w.BVarChar(oldValue);
            Token(0xE3, w);
        }

        void TransactionChange(int type, long id, bool isNew)
        {
            var w = new Writer();
            w.Byte(type);
            for (int i = 0; i < 2; i++)
            {
                if (isNew == (i == 0))
                {
                    w.Byte(8);
                    w.Long(id);
                }
                else
                    w.Byte(0);
            }
            Token(0xE3, w);
        }

        void Token(byte token, Writer body)
        {
            m_out.Byte(token);
            m_out.UShort(body.Length);
            m_out.Bytes(body.ToArray());
        }

        // ---- packets ----

        bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            var data = new MemoryStream();
            var header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header, 8))
                {
                    payload = null;
                    return false;
                }
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                var body = new byte[length - 8];
                if (!ReadFully(body, body.Length))
                {
                    payload = null;
                    return false;
                }
                data.Write(body, 0, body.Length);
            }
            while ((status & 0x01) == 0);
            payload = data.ToArray();
            return true;
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = m_stream.Read(buffer, done, count - done);
                if (n <= 0)
                    return false;
                done += n;
            }
            return true;
        }

        void Send()
        {
            byte[] data = m_out.ToArray();
            m_out.Clear();
            if (data.Length == 0)
                return;
            int chunk = m_packetSize - 8;
            byte packetId = 1;
            var packets = new MemoryStream();
            for (int at = 0; at < data.Length; at += chunk)
            {
                int length = Math.Min(chunk, data.Length - at);
                bool last = at + length >= data.Length;
                // The SPID bytes stay zero, where SQL Server puts the session's id.
                var header = new byte[] { Reply, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 };
                packets.Write(header, 0, 8);
                packets.Write(data, at, length);
            }
            m_stream.Write(packets.GetBuffer(), 0, (int)packets.Length);
            m_stream.Flush();
        }
    }

    /// <summary>A parameter of an RPC request.</summary>
    class Param
    {
        public string Name;
        public bool Output;
        public TypeInfo Type;
        public object Value;
    }

    /// <summary>TDS TYPE_INFO of a column or parameter, and how its values are written.</summary>
    class TypeInfo
    {
        public byte Type;
        public int Size;
        public byte Precision, Scale;

        public const int Max = 0xFFFF;

        public static TypeInfo ForColumn(Type clr, int? columnSize, int? numericScale)
        {
            if (clr == typeof(bool))
                return new TypeInfo { Type = 0x68, Size = 1 };
            if (clr == typeof(sbyte) || clr == typeof(byte) || clr == typeof(short))
                return new TypeInfo { Type = 0x26, Size = 2 };
            if (clr == typeof(ushort) || clr == typeof(int))
                return new TypeInfo { Type = 0x26, Size = 4 };
            if (clr == typeof(uint) || clr == typeof(long) || clr == typeof(ulong))
                return new TypeInfo { Type = 0x26, Size = 8 };
            if (clr == typeof(float))
                return new TypeInfo { Type = 0x6D, Size = 4 };
            if (clr == typeof(double))
                return new TypeInfo { Type = 0x6D, Size = 8 };
            // Precision is always 38 here, where SQL Server sends the column's declared precision.
            if (clr == typeof(decimal))
                return new TypeInfo { Type = 0x6C, Size = 17, Precision = 38, Scale = (byte)Math.Min(30, numericScale ?? 0) };
            if (clr == typeof(DateTime))
                return new TypeInfo { Type = 0x6F, Size = 8 };
            if (clr == typeof(byte[]))
                return new TypeInfo { Type = 0xA5, Size = Max };
            int size = columnSize ?? 0;
            return new TypeInfo { Type = 0xE7, Size = size > 0 && size <= 4000 ? size * 2 : Max };
        }

        /// <summary>The type an output parameter's value goes back in: the one the client declared.</summary>
        public TypeInfo ForOutput()
        {
            switch (Type)
            {
                case 0x30: return new TypeInfo { Type = 0x26, Size = 1 };
                case 0x34: return new TypeInfo { Type = 0x26, Size = 2 };
                case 0x38: return new TypeInfo { Type = 0x26, Size = 4 };
                case 0x7F: return new TypeInfo { Type = 0x26, Size = 8 };
                case 0x26: return new TypeInfo { Type = 0x26, Size = Size };
                case 0x32: case 0x68: return new TypeInfo { Type = 0x68, Size = 1 };
                case 0x3B: return new TypeInfo { Type = 0x6D, Size = 4 };
                case 0x3E: return new TypeInfo { Type = 0x6D, Size = 8 };
                case 0x6D: return new TypeInfo { Type = 0x6D, Size = Size };
                case 0x3D: case 0x3A: case 0x6F: case 0x28: case 0x2A: return new TypeInfo { Type = 0x6F, Size = 8 };
                case 0x6A: case 0x6C: return new TypeInfo { Type = 0x6C, Size = 17, Precision = Precision, Scale = Scale };
                case 0xA5: case 0xAD: case 0x22: return new TypeInfo { Type = 0xA5, Size = Max };
                case 0xE7: case 0xEF: return new TypeInfo { Type = 0xE7, Size = Size };
                default: return new TypeInfo { Type = 0xE7, Size = Max };
            }
        }

        public void WriteInfo(Writer w)
        {
            w.Byte(Type);
            switch (Type)
            {
                case 0x6C:
                    w.Byte(Size);
                    w.Byte(Precision);
                    w.Byte(Scale);
                    break;
                case 0xE7:
                    w.UShort(Size);
                    w.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                    break;
                case 0xA5:
                    w.UShort(Size);
                    break;
                default:
                    w.Byte(Size);
                    break;
            }
        }

        public void WriteValue(Writer w, object value)
        {
            var inv = CultureInfo.InvariantCulture;
            if (Type == 0xE7 || Type == 0xA5)
            {
                byte[] bytes = value == null ? null
                    : value is byte[] ? (byte[])value
                    : Encoding.Unicode.GetBytes(value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", inv) : Convert.ToString(value, inv));
                if (Size == Max)
                {
                    if (bytes == null)
                        w.Long(-1);
                    else
                    {
                        w.Long(bytes.Length);
                        if (bytes.Length > 0)
                        {
                            w.Int(bytes.Length);
                            w.Bytes(bytes);
                        }
                        w.Int(0);
                    }
                }
                else if (bytes == null)
                    w.UShort(0xFFFF);
                else
                {
                    int length = Math.Min(bytes.Length, Size);
                    w.UShort(length);
                    w.Bytes(bytes, length);
                }
                return;
            }
            if (value == null)
            {
                w.Byte(0);
                return;
            }
            w.Byte(Size);
            switch (Type)
            {
                case 0x26:
                    if (Size == 1) w.Byte(Convert.ToByte(value, inv));
                    else if (Size == 2) w.UShort((ushort)Convert.ToInt16(value, inv));
                    else if (Size == 4) w.Int(Convert.ToInt32(value, inv));
                    else w.Long(Convert.ToInt64(value, inv));
                    break;
                case 0x68:
                    w.Byte(Convert.ToBoolean(value, inv) ? 1 : 0);
                    break;
                case 0x6D:
                    if (Size == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(value, inv)));
                    else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value, inv)));
                    break;
                case 0x6F:
                    var date = new SqlDateTime(Convert.ToDateTime(value, inv));
                    w.Int(date.DayTicks);
                    w.Int(date.TimeTicks);
                    break;
                case 0x6C:
                    var number = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(value, inv)), Precision, Scale);
                    w.Byte(number.IsPositive ? 1 : 0);
                    foreach (int part in number.Data)
                        w.Int(part);
                    break;
            }
        }
    }

    /// <summary>Reads a request's payload (little-endian).</summary>
    class Reader
    {
        readonly byte[] m_data;
        public int Pos;

        public Reader(byte[] data)
        {
            m_data = data;
        }

        public bool End { get { return Pos >= m_data.Length; } }
        public int Peek() { return m_data[Pos]; }
        public int Byte() { return m_data[Pos++]; }
        public int UShort() { Pos += 2; return BitConverter.ToUInt16(m_data, Pos - 2); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(m_data, Pos - 4); }
        public byte[] Bytes(int count) { var b = new byte[count]; Array.Copy(m_data, Pos, b, 0, count); Pos += count; return b; }
        public string Unicode(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(m_data, Pos - chars * 2, chars * 2); }

        public void SkipAllHeaders()
        {
            int total = BitConverter.ToInt32(m_data, 0);
            if (total >= 4 && total <= m_data.Length)
                Pos = total;
        }

        public Param Param()
        {
            var p = new Param { Name = Unicode(Byte()) };
            p.Output = (Byte() & 0x01) != 0;
            var t = p.Type = new TypeInfo { Type = (byte)Byte() };
            switch (t.Type)
            {
                case 0x1F: // NULL
                    break;
                case 0x30: case 0x32: t.Size = 1; p.Value = Fixed(t.Type, 1); break;
                case 0x34: t.Size = 2; p.Value = Fixed(t.Type, 2); break;
                case 0x38: case 0x3B: case 0x3A: case 0x7A: t.Size = 4; p.Value = Fixed(t.Type, 4); break;
                case 0x7F: case 0x3E: case 0x3D: case 0x3C: t.Size = 8; p.Value = Fixed(t.Type, 8); break;
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                    t.Size = Byte();
                    p.Value = Fixed(t.Type, Byte());
                    break;
                case 0x6A: case 0x6C:
                    t.Size = Byte();
                    t.Precision = (byte)Byte();
                    t.Scale = (byte)Byte();
                    int length = Byte();
                    if (length > 0)
                    {
                        bool positive = Byte() == 1;
                        var parts = new int[4];
                        for (int i = 0; i < (length - 1) / 4; i++)
                            parts[i] = Int();
                        p.Value = new SqlDecimal(t.Precision, t.Scale, positive, parts).Value;
                    }
                    break;
                case 0x28: // date
                    if (Byte() > 0)
                        p.Value = new DateTime(1, 1, 1).AddDays(UInt(3));
                    break;
                case 0x29: case 0x2A: case 0x2B: // time, datetime2, datetimeoffset
                    t.Scale = (byte)Byte();
                    int total = Byte();
                    if (total > 0)
                    {
                        int timeLength = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long ticks = UInt(timeLength) * (long)Math.Pow(10, 7 - t.Scale);
                        if (t.Type == 0x29)
                            p.Value = new TimeSpan(ticks);
                        else
                            p.Value = new DateTime(1, 1, 1).AddDays(UInt(3)).AddTicks(ticks);
                        if (t.Type == 0x2B)
                            Pos += 2; // offset: the value is kept in UTC
                    }
                    break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    t.Size = UShort();
                    bool text = t.Type != 0xA5 && t.Type != 0xAD;
                    if (text)
                        Pos += 5; // collation
                    byte[] bytes;
                    if (t.Size == TypeInfo.Max)
                        bytes = Plp();
                    else
                    {
                        int n = UShort();
                        bytes = n == 0xFFFF ? null : Bytes(n);
                    }
                    p.Value = bytes == null || !text ? (object)bytes : Decode(t.Type, bytes);
                    break;
                case 0x63: case 0x23: case 0x22: // ntext, text, image
                    t.Size = Int();
                    if (t.Type != 0x22)
                        Pos += 5;
                    int count = Int();
                    if (count >= 0)
                        p.Value = t.Type == 0x22 ? (object)Bytes(count) : Decode(t.Type, Bytes(count));
                    break;
                case 0xF1: // xml
                    if (Byte() != 0)
                    {
                        Unicode(Byte());
                        Unicode(Byte());
                        Unicode(UShort());
                    }
                    byte[] xml = Plp();
                    p.Value = xml == null ? null : Encoding.Unicode.GetString(xml);
                    break;
                default:
                    // Table-valued parameters, sql_variant and CLR types, which SQL Server
                    // accepts, are refused here.
                    throw new NotSupportedException(string.Format("TDS type 0x{0:X2} is not supported by the SQL Server stand-in", t.Type));
            }
            return p;
        }

        static string Decode(int type, byte[] bytes)
        {
            // varchar, char and text bytes are read as UTF-8 here, while SQL Server reads them in
            // the code page of their collation.
            return type == 0xE7 || type == 0xEF || type == 0x63 ? Encoding.Unicode.GetString(bytes) : Encoding.UTF8.GetString(bytes);
        }

        long UInt(int bytes)
        {
            long value = 0;
            for (int i = 0; i < bytes; i++)
                value |= (long)m_data[Pos++] << (8 * i);
            return value;
        }

        byte[] Plp()
        {
            Pos += 8;
            if (BitConverter.ToUInt64(m_data, Pos - 8) == ulong.MaxValue)
                return null;
            var data = new MemoryStream();
            for (int chunk = Int(); chunk > 0; chunk = Int())
                data.Write(Bytes(chunk), 0, chunk);
            return data.ToArray();
        }

        object Fixed(int type, int length)
        {
            if (length == 0)
                return null;
            switch (type)
            {
                case 0x30: case 0x38: case 0x34: case 0x7F: case 0x26:
                    long v = (long)UInt(length);
                    return length == 1 ? (object)(byte)v : length == 2 ? (object)(short)v : length == 4 ? (object)(int)v : v;
                case 0x32: case 0x68:
                    return Byte() != 0;
                case 0x3B: return BitConverter.ToSingle(Bytes(4), 0);
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                case 0x6D: return length == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                case 0x3D: case 0x3A: case 0x6F:
                    if (length == 4)
                        return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                    int days = Int();
                    return new SqlDateTime(days, Int()).Value;
                case 0x3C: case 0x7A: case 0x6E:
                    if (length == 4)
                        return Int() / 10000m;
                    long high = Int();
                    return ((high << 32) | (uint)Int()) / 10000m;
                case 0x24:
                    return new Guid(Bytes(16)).ToString();
                default:
                    return Bytes(length);
            }
        }
    }

    /// <summary>Builds a reply (little-endian).</summary>
    class Writer
    {
        readonly MemoryStream m_data = new MemoryStream();

        public int Length { get { return (int)m_data.Length; } }
        public byte[] ToArray() { return m_data.ToArray(); }
        public void Clear() { m_data.SetLength(0); }
        public void Byte(int b) { m_data.WriteByte((byte)b); }
        public void Bytes(byte[] b) { m_data.Write(b, 0, b.Length); }
        public void Bytes(byte[] b, int count) { m_data.Write(b, 0, count); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void UShortBE(int v) { Byte(v >> 8); Byte(v); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }

        public void BVarChar(string s)
        {
            if (s.Length > 255)
                s = s.Substring(0, 255);
            Byte(s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }
    }
}
