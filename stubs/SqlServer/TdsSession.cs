// Stand-in for SQL Server: one client connection, speaking TDS to SqlClient and handing statements on to MariaDB.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using MySqlConnector;

    /// <summary>A parameter of an RPC call, with its TDS type as the client sent it.</summary>
    internal class Parameter
    {
        public string Name;
        public bool Output;
        public int Ordinal;
        public byte[] TypeInfo;
        public byte Type;
        public int MaxLength;
        public byte Scale;
        public object Value;
    }

    /// <summary>
    /// Serves one SqlClient connection: pre-login (no encryption), login, SQL batches, RPC calls
    /// (sp_executesql and stored procedures) and transaction manager requests.
    /// </summary>
    internal class TdsSession
    {
        #region Fields
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly Encoding Ansi = Encoding.GetEncoding(28591);
        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly string _mariaDbConnectionString;
        private readonly MemoryStream _out = new MemoryStream();
        private readonly BinaryWriter _w;
        private MySqlConnection _db;
        private string _database = "master";
        private int _packetSize = 4096;
        private long _transaction;
        #endregion

        public TdsSession(TcpClient client, string mariaDbConnectionString)
        {
            _client = client;
            _stream = client.GetStream();
            _mariaDbConnectionString = mariaDbConnectionString;
            _w = new BinaryWriter(_out, Encoding.Unicode);
        }

        #region Messages
        /// <summary>Reads requests and answers each until the client goes.</summary>
        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    _out.SetLength(0);
                    try
                    {
                        switch (type)
                        {
                            case 0x12: _w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 10, 0, 0x06, 0x40, 0, 0, 2, 0, 0 }); break;
                            case 0x10: Login(message); break;
                            case 0x01: Batch(message); break;
                            case 0x03: Rpc(message); break;
                            case 0x0E: TransactionRequest(message); break;
                            // An attention gets only the acknowledging DONE: requests are served
                            // one at a time, so nothing is running to stop, whereas SQL Server
                            // cancels the request in progress.
                            case 0x06: Done(0xFD, 0x20, 0, 0); break;
                            default: return;
                        }
                    }
                    catch (Exception e)
                    {
                        _out.SetLength(0);
                        Error(50000, 16, e.Message);
                        Done(0xFD, 2, 0, 0);
                    }
                    Send();
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                if (_db != null)
                {
                    _db.Dispose();
                }
                _client.Close();
            }
        }

        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream m = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            message = null;
            do
            {
                if (!ReadFully(header))
                {
                    return false;
                }
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body))
                {
                    return false;
                }
                m.Write(body, 0, body.Length);
            }
            while ((header[1] & 1) == 0);
            message = m.ToArray();
            return true;
        }

        private bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = _stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Sends what was written to _out as a tabular result, split into packets.</summary>
        private void Send()
        {
            byte[] data = _out.ToArray();
            int chunk = _packetSize - 8;
            byte id = 1;
            for (int offset = 0; offset < data.Length || offset == 0; offset += chunk)
            {
                int length = Math.Min(chunk, data.Length - offset);
                bool last = offset + length >= data.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                if (last)
                {
                    break;
                }
            }
            _stream.Flush();
        }
        #endregion

        #region Requests
        private void Login(byte[] m)
        {
            // No user name or password is read or checked, so any login succeeds once the MariaDB
            // connection opens, unlike SQL Server, which authenticates the client.
            uint tdsVersion = BitConverter.ToUInt32(m, 4);
            _packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(m, 8)));
            int length = BitConverter.ToUInt16(m, 70);
            if (length > 0)
            {
                // The requested database is only echoed in the environment change; the MariaDB
                // connection stays on its own connection string's database, where SQL Server would
                // switch to the requested one or fail the login.
                _database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), length * 2);
            }
            try
            {
                MySqlConnectionStringBuilder settings = new MySqlConnectionStringBuilder(_mariaDbConnectionString);
                settings.AllowUserVariables = true;
                _db = new MySqlConnection(settings.ConnectionString);
                _db.Open();
            }
            catch (Exception e)
            {
                Error(18456, 14, "Login failed: " + e.Message);
                Done(0xFD, 2, 0, 0);
                return;
            }
            EnvChange(1, _database, "master");
            EnvChange(4, _packetSize.ToString(), "4096");
            BeginToken(0xE3);
            _w.Write((byte)7);
            _w.Write((byte)5);
            _w.Write(Collation);
            _w.Write((byte)0);
            EndToken();
            BeginToken(0xAD);
            _w.Write((byte)1);
            _w.Write(new byte[] { (byte)(tdsVersion >> 24), (byte)(tdsVersion >> 16), (byte)(tdsVersion >> 8), (byte)tdsVersion });
            BVarChar("SQL Server stand-in");
            _w.Write(new byte[] { 10, 0, 0x06, 0x40 });
            EndToken();
            Done(0xFD, 0, 0, 0);
        }

        private void Batch(byte[] m)
        {
            int start = BitConverter.ToInt32(m, 0);
            Execute(Encoding.Unicode.GetString(m, start, m.Length - start), new List<Parameter>(), false);
        }

        private void Rpc(byte[] m)
        {
            int p = BitConverter.ToInt32(m, 0);
            int nameLength = BitConverter.ToUInt16(m, p);
            string procedure;
            if (nameLength == 0xFFFF)
            {
                // Only procedure ID 10 (sp_executesql) is recognised; SQL Server also serves the
                // other numbered system procedures, such as sp_prepare, while here any other ID
                // becomes a name made of '#' and the number.
                procedure = BitConverter.ToUInt16(m, p + 2) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(m, p + 2);
                p += 6;
            }
            else
            {
                procedure = Encoding.Unicode.GetString(m, p + 2, nameLength * 2);
                p += 4 + nameLength * 2;
            }
            List<Parameter> parameters = new List<Parameter>();
            while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
            {
                parameters.Add(ReadParameter(m, ref p));
                parameters[parameters.Count - 1].Ordinal = parameters.Count - 1;
            }
            bool ok;
            if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // The parameter-definition string is skipped, so the types declared there are not
                // used; values are bound by the names they were sent with.
                ok = Execute((string)parameters[0].Value, parameters.GetRange(Math.Min(2, parameters.Count), Math.Max(0, parameters.Count - 2)), true);
            }
            else
            {
                // SQL Server binds arguments by name, MariaDB by position: they go in the procedure's own parameter order,
                // one not sent as NULL. MariaDB takes OUT arguments only as user variables: each output parameter goes in
                // and comes back through one.
                List<string> names = new List<string>();
                int dot = procedure.LastIndexOf('.');
                using (MySqlCommand command = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = IFNULL(@schema, DATABASE()) AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", _db))
                {
                    command.Parameters.AddWithValue("@schema", dot < 0 ? (object)DBNull.Value : procedure.Substring(0, dot));
                    command.Parameters.AddWithValue("@name", procedure.Substring(dot + 1));
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string name = "@" + reader.GetString(0);
                            Parameter sent = parameters.Find(delegate(Parameter p) { return p.Name.Equals(name, StringComparison.OrdinalIgnoreCase); });
                            names.Add(sent == null ? "NULL" : sent.Output ? "@_out" + sent.Ordinal : sent.Name);
                        }
                    }
                }
                foreach (Parameter parameter in parameters)
                {
                    if (parameter.Output)
                    {
                        Scalar("SET @_out" + parameter.Ordinal + " = @value", parameter.Value);
                    }
                }
                ok = Execute("CALL " + procedure + "(" + string.Join(", ", names.ToArray()) + ")", parameters, true);
                foreach (Parameter parameter in parameters)
                {
                    if (ok && parameter.Output)
                    {
                        object value = Scalar("SELECT @_out" + parameter.Ordinal, null);
                        parameter.Value = value is DBNull ? null : value;
                    }
                }
            }
            _w.Write((byte)0x79);
            // The return status is fixed at 0 on success, where SQL Server returns the value the
            // procedure's RETURN gave.
            _w.Write(ok ? 0 : -6);
            foreach (Parameter parameter in parameters)
            {
                if (parameter.Output)
                {
                    _w.Write((byte)0xAC);
                    _w.Write((ushort)parameter.Ordinal);
                    BVarChar(parameter.Name);
                    _w.Write((byte)1);
                    _w.Write(0);
                    _w.Write((ushort)1);
                    _w.Write(parameter.TypeInfo);
                    WriteValue(parameter.Type, parameter.MaxLength, parameter.Scale, parameter.Value);
                }
            }
            Done(0xFE, (ushort)(ok ? 0 : 2), 0, 0);
        }

        /// <summary>Runs one MariaDB statement with an optional @value parameter and returns its first value.</summary>
        private object Scalar(string sql, object value)
        {
            using (MySqlCommand command = new MySqlCommand(sql, _db))
            {
                command.Parameters.AddWithValue("@value", value ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }

        private void TransactionRequest(byte[] m)
        {
            int request = BitConverter.ToUInt16(m, BitConverter.ToInt32(m, 0));
            // Only begin, commit and rollback act; begin ignores the requested isolation level and
            // name, and any other request, such as a savepoint, gets a bare DONE, where SQL Server
            // would carry it out.
            string sql = request == 5 ? "START TRANSACTION" : request == 7 ? "COMMIT" : request == 8 ? "ROLLBACK" : null;
            if (sql != null)
            {
                using (MySqlCommand command = new MySqlCommand(sql, _db))
                {
                    command.ExecuteNonQuery();
                }
                byte[] descriptor = BitConverter.GetBytes(request == 5 ? ++_transaction : _transaction);
                BeginToken(0xE3);
                _w.Write((byte)(request == 5 ? 8 : request == 7 ? 9 : 10));
                _w.Write((byte)(request == 5 ? 8 : 0));
                _w.Write(descriptor, 0, request == 5 ? 8 : 0);
                _w.Write((byte)(request == 5 ? 0 : 8));
                _w.Write(descriptor, 0, request == 5 ? 0 : 8);
                EndToken();
            }
            Done(0xFD, 0, 0, 0);
        }
        #endregion

        #region Statements
        /// <summary>Runs a T-SQL batch statement by statement on MariaDB and writes results, counts or the error.</summary>
        private bool Execute(string tsql, List<Parameter> parameters, bool inProcedure)
        {
            byte doneToken = (byte)(inProcedure ? 0xFF : 0xFD);
            List<Statement> statements = TSqlRewriter.Rewrite(tsql);
            for (int i = 0; i < statements.Count; i++)
            {
                Statement statement = statements[i];
                ushort more = (ushort)(inProcedure || i < statements.Count - 1 ? 1 : 0);
                try
                {
                    using (MySqlCommand command = new MySqlCommand(statement.Sql, _db))
                    {
                        foreach (Parameter parameter in parameters)
                        {
                            command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);
                        }
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            if (statement.Variable != null)
                            {
                                object value = reader.Read() ? reader.GetValue(0) : null;
                                parameters.Find(delegate(Parameter p) { return p.Name.Equals(statement.Variable, StringComparison.OrdinalIgnoreCase); }).Value = value is DBNull ? null : value;
                                Done(doneToken, more, 0, 0);
                            }
                            else if (reader.FieldCount > 0)
                            {
                                Done(doneToken, (ushort)(more | 0x10), 0xC1, WriteResult(reader, statement.Hints));
                            }
                            else
                            {
                                Done(doneToken, (ushort)(more | 0x10), statement.Command, reader.RecordsAffected);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Error(e, statement);
                    Done(doneToken, (ushort)((inProcedure ? 1 : 0) | 2), 0, 0);
                    // The first failing statement ends the whole batch, whereas SQL Server goes on
                    // with later statements after statement-level errors such as key violations.
                    return false;
                }
            }
            if (statements.Count == 0 && !inProcedure)
            {
                Done(0xFD, 0, 0, 0);
            }
            return true;
        }

        /// <summary>Writes COLMETADATA and the rows of a result set; returns the row count.</summary>
        private long WriteResult(MySqlDataReader reader, List<int> hints)
        {
            DataTable schema = reader.GetSchemaTable();
            int count = reader.FieldCount;
            byte[] types = new byte[count];
            int[] lengths = new int[count];
            byte[] scales = new byte[count];
            _w.Write((byte)0x81);
            _w.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                Type type = reader.GetFieldType(i);
                DataRow column = schema.Rows[i];
                int hint = (type == typeof(long) || type == typeof(int)) && string.IsNullOrEmpty(column["BaseColumnName"] as string) && hints.Count > 0 ? hints[0] : -1;
                if (hint >= 0)
                {
                    hints.RemoveAt(0);
                }
                if (type == typeof(bool) || hint == 0)
                {
                    types[i] = 0x68; lengths[i] = 1;
                }
                else if (type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(int) || type == typeof(ushort) || type == typeof(long) || type == typeof(uint))
                {
                    types[i] = 0x26;
                    lengths[i] = hint > 0 ? hint : type == typeof(byte) || type == typeof(sbyte) ? 1 : type == typeof(short) ? 2 : type == typeof(long) || type == typeof(uint) ? 8 : 4;
                }
                else if (type == typeof(decimal) || type == typeof(ulong))
                {
                    types[i] = 0x6A; lengths[i] = 17;
                    scales[i] = column["NumericScale"] is DBNull ? (byte)0 : Convert.ToByte(column["NumericScale"]);
                }
                else if (type == typeof(float) || type == typeof(double))
                {
                    types[i] = 0x6D; lengths[i] = type == typeof(float) ? 4 : 8;
                }
                else if (type == typeof(DateTime))
                {
                    // Every date and time column is sent as datetime, whereas SQL Server sends
                    // date, time and datetime2 columns with their own types.
                    types[i] = 0x6F; lengths[i] = 8;
                }
                else if (type == typeof(Guid))
                {
                    types[i] = 0x24; lengths[i] = 16;
                }
                else
                {
                    // Every other column goes out as nvarchar(max) or varbinary(max), not as the
                    // declared type and length SQL Server would report.
                    types[i] = (byte)(type == typeof(byte[]) ? 0xA5 : 0xE7); lengths[i] = 0xFFFF;
                }
                _w.Write(0);
                _w.Write((ushort)1);
                _w.Write(types[i]);
                if (lengths[i] == 0xFFFF)
                {
                    _w.Write((ushort)0xFFFF);
                    if (types[i] == 0xE7)
                    {
                        _w.Write(Collation);
                    }
                }
                else
                {
                    _w.Write((byte)lengths[i]);
                }
                if (types[i] == 0x6A)
                {
                    // Precision is always 38, where SQL Server reports the column's own precision.
                    _w.Write((byte)38);
                    _w.Write(scales[i]);
                }
                BVarChar(reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                _w.Write((byte)0xD1);
                for (int i = 0; i < count; i++)
                {
                    object value = reader.GetValue(i);
                    WriteValue(types[i], lengths[i], scales[i], value is DBNull ? null : value);
                }
            }
            return rows;
        }
        #endregion

        #region Values
        private Parameter ReadParameter(byte[] m, ref int p)
        {
            Parameter parameter = new Parameter();
            parameter.Name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
            p += 1 + m[p] * 2;
            parameter.Output = (m[p++] & 1) != 0;
            int start = p;
            byte type = parameter.Type = m[p++];
            int length;
            if (type == 0x1F || (type >= 0x30 && type <= 0x3E) || type == 0x7A || type == 0x7F)
            {
                length = type == 0x1F ? 0 : type == 0x30 || type == 0x32 ? 1 : type == 0x34 ? 2 : type == 0x38 || type == 0x3A || type == 0x3B || type == 0x7A ? 4 : 8;
                parameter.MaxLength = length;
                parameter.TypeInfo = new byte[] { type };
            }
            else if (type == 0x24 || type == 0x26 || type == 0x68 || type == 0x6A || type == 0x6C || type == 0x6D || type == 0x6E || type == 0x6F)
            {
                parameter.MaxLength = m[p++];
                if (type == 0x6A || type == 0x6C)
                {
                    parameter.Scale = m[p + 1];
                    p += 2;
                }
                parameter.TypeInfo = Slice(m, start, p - start);
                length = m[p++];
            }
            else if (type == 0x22 || type == 0x23 || type == 0x63)
            {
                parameter.MaxLength = BitConverter.ToInt32(m, p);
                p += type == 0x22 ? 4 : 9;
                parameter.TypeInfo = Slice(m, start, p - start);
                length = BitConverter.ToInt32(m, p);
                p += 4;
            }
            else if (type == 0xA5 || type == 0xA7 || type == 0xAD || type == 0xAF || type == 0xE7 || type == 0xEF)
            {
                parameter.MaxLength = BitConverter.ToUInt16(m, p);
                p += type == 0xA5 || type == 0xAD ? 2 : 7;
                parameter.TypeInfo = Slice(m, start, p - start);
                if (parameter.MaxLength == 0xFFFF)
                {
                    if (BitConverter.ToInt64(m, p) == -1)
                    {
                        p += 8;
                        return parameter;
                    }
                    MemoryStream plp = new MemoryStream();
                    for (p += 8; BitConverter.ToInt32(m, p) > 0; p += 4 + BitConverter.ToInt32(m, p))
                    {
                        plp.Write(m, p + 4, BitConverter.ToInt32(m, p));
                    }
                    p += 4;
                    parameter.Value = Decode(type, plp.ToArray(), 0, (int)plp.Length, 0);
                    return parameter;
                }
                length = BitConverter.ToUInt16(m, p);
                length = length == 0xFFFF ? -1 : length;
                p += 2;
            }
            else
            {
                // Other TDS types, such as date, time and datetime2, are refused here, while SQL
                // Server accepts them.
                throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
            bool isNull = length < 0 || (length == 0 && type != 0xA5 && type != 0xA7 && type != 0xAD && type != 0xAF && type != 0xE7 && type != 0xEF && type != 0x22 && type != 0x23 && type != 0x63);
            if (!isNull)
            {
                parameter.Value = Decode(type, m, p, length, parameter.Scale);
                p += length;
            }
            return parameter;
        }

        private static object Decode(byte type, byte[] b, int offset, int length, byte scale)
        {
            switch (type)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    return length == 1 ? (object)b[offset] : length == 2 ? (object)BitConverter.ToInt16(b, offset) : length == 4 ? (object)BitConverter.ToInt32(b, offset) : BitConverter.ToInt64(b, offset);
                case 0x32: case 0x68:
                    return b[offset] != 0;
                case 0x3B: case 0x3E: case 0x6D:
                    return length == 4 ? (object)BitConverter.ToSingle(b, offset) : BitConverter.ToDouble(b, offset);
                case 0x3C: case 0x7A: case 0x6E:
                    return (length == 4 ? BitConverter.ToInt32(b, offset) : ((long)BitConverter.ToInt32(b, offset) << 32) | BitConverter.ToUInt32(b, offset + 4)) / 10000m;
                case 0x3A: case 0x3D: case 0x6F:
                    DateTime epoch = new DateTime(1900, 1, 1);
                    return length == 4
                        ? epoch.AddDays(BitConverter.ToUInt16(b, offset)).AddMinutes(BitConverter.ToUInt16(b, offset + 2))
                        : epoch.AddDays(BitConverter.ToInt32(b, offset)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, offset + 4) * 10 / 3.0));
                case 0x6A: case 0x6C:
                    byte[] magnitude = new byte[16];
                    Buffer.BlockCopy(b, offset + 1, magnitude, 0, Math.Min(length - 1, 12));
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), b[offset] == 0, scale);
                case 0x24:
                    return new Guid(Slice(b, offset, 16));
                case 0xE7: case 0xEF: case 0x63:
                    return Encoding.Unicode.GetString(b, offset, length);
                case 0xA7: case 0xAF: case 0x23:
                    // Single-byte strings use one fixed encoding whatever collation the client
                    // sent, where SQL Server decodes by the collation's code page.
                    return Ansi.GetString(b, offset, length);
                default:
                    return Slice(b, offset, length);
            }
        }

        /// <summary>Writes a value in the TDS form of the given type (null as that type's null).</summary>
        private void WriteValue(byte type, int maxLength, byte scale, object value)
        {
            bool plp = maxLength == 0xFFFF && type >= 0xA5;
            if (value == null)
            {
                if (plp)
                {
                    _w.Write(-1L);
                }
                else if (type >= 0xA5)
                {
                    _w.Write((ushort)0xFFFF);
                }
                else
                {
                    _w.Write((byte)0);
                }
                return;
            }
            byte[] data;
            switch (type)
            {
                case 0x26:
                    long integer = Convert.ToInt64(value);
                    data = Slice(BitConverter.GetBytes(integer), 0, maxLength);
                    break;
                case 0x68:
                    data = new byte[] { (byte)(Convert.ToBoolean(value) ? 1 : 0) };
                    break;
                case 0x6D:
                    data = maxLength == 4 ? BitConverter.GetBytes(Convert.ToSingle(value)) : BitConverter.GetBytes(Convert.ToDouble(value));
                    break;
                case 0x6F:
                    DateTime time = Convert.ToDateTime(value);
                    long ticks = (long)Math.Round(time.TimeOfDay.Ticks * 3 / 100000.0);
                    data = new byte[8];
                    Buffer.BlockCopy(BitConverter.GetBytes((time.Date - new DateTime(1900, 1, 1)).Days), 0, data, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)ticks), 0, data, 4, 4);
                    break;
                case 0x6A: case 0x6C:
                    decimal number = decimal.Round(Convert.ToDecimal(value), scale) + new decimal(0, 0, 0, false, scale);
                    int[] bits = decimal.GetBits(number);
                    data = new byte[maxLength];
                    data[0] = (byte)(number < 0 ? 0 : 1);
                    for (int i = 0; i < 3 && 4 * i + 1 < maxLength; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(bits[i]), 0, data, 4 * i + 1, 4);
                    }
                    break;
                case 0x6E:
                    long money = (long)decimal.Round(Convert.ToDecimal(value) * 10000m);
                    data = maxLength == 4 ? BitConverter.GetBytes((int)money) : new byte[8];
                    if (maxLength == 8)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes((int)(money >> 32)), 0, data, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes((uint)money), 0, data, 4, 4);
                    }
                    break;
                case 0x24:
                    data = (value is Guid ? (Guid)value : new Guid(value.ToString())).ToByteArray();
                    break;
                case 0xE7: case 0xEF:
                    data = Encoding.Unicode.GetBytes(Convert.ToString(value));
                    break;
                case 0xA7: case 0xAF:
                    data = Ansi.GetBytes(Convert.ToString(value));
                    break;
                case 0xA5: case 0xAD:
                    data = value as byte[] ?? (value is Guid ? ((Guid)value).ToByteArray() : Encoding.UTF8.GetBytes(value.ToString()));
                    break;
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
            if (plp)
            {
                _w.Write((long)data.Length);
                if (data.Length > 0)
                {
                    _w.Write(data.Length);
                    _w.Write(data);
                }
                _w.Write(0);
            }
            else
            {
                if (type >= 0xA5)
                {
                    _w.Write((ushort)data.Length);
                }
                else
                {
                    _w.Write((byte)data.Length);
                }
                _w.Write(data);
            }
        }

        private static byte[] Slice(byte[] b, int offset, int length)
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(b, offset, result, 0, length);
            return result;
        }
        #endregion

        #region Tokens
        private long _tokenStart;

        private void BeginToken(byte token)
        {
            _w.Write(token);
            _tokenStart = _out.Position;
            _w.Write((ushort)0);
        }

        private void EndToken()
        {
            long end = _out.Position;
            _out.Position = _tokenStart;
            _w.Write((ushort)(end - _tokenStart - 2));
            _out.Position = end;
        }

        private void BVarChar(string text)
        {
            _w.Write((byte)text.Length);
            _w.Write(Encoding.Unicode.GetBytes(text));
        }

        private void UsVarChar(string text)
        {
            _w.Write((ushort)text.Length);
            _w.Write(Encoding.Unicode.GetBytes(text));
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            BeginToken(0xE3);
            _w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
            EndToken();
        }

        private void Done(byte token, ushort status, ushort command, long count)
        {
            _w.Write(token);
            _w.Write(status);
            _w.Write(command);
            _w.Write(count);
        }

        private void Error(int number, byte severity, string message)
        {
            BeginToken(0xAA);
            _w.Write(number);
            _w.Write((byte)1);
            _w.Write(severity);
            UsVarChar(message);
            // Server name, procedure name and line number are fixed here, where SQL Server reports
            // the real ones.
            BVarChar("127.0.0.1");
            BVarChar(string.Empty);
            _w.Write(1);
            EndToken();
        }

        /// <summary>Writes a MariaDB error in SQL Server's form: duplicate keys as 2627, foreign keys as 547.</summary>
        private void Error(Exception e, Statement statement)
        {
            MySqlException mariaDb = e as MySqlException;
            int number = mariaDb != null ? mariaDb.Number : 50000;
            Match match = Regex.Match(e.Message, @"^Duplicate entry '(.*)' for key '(.*)'$");
            if (number == 1062 && match.Success)
            {
                // The PRIMARY KEY name is built from the table name and the schema is always dbo,
                // where SQL Server reports the real constraint name and schema; unique indexes get
                // 2627 too, where SQL Server uses 2601.
                bool primary = match.Groups[2].Value == "PRIMARY";
                Error(2627, 14, string.Format("Violation of {0} constraint '{1}'. Cannot insert duplicate key in object 'dbo.{2}'. The duplicate key value is ({3}).",
                    primary ? "PRIMARY KEY" : "UNIQUE KEY", primary ? "PK_" + statement.Table : match.Groups[2].Value, statement.Table, match.Groups[1].Value));
                return;
            }
            match = Regex.Match(e.Message, @"\(`[^`]*`\.`([^`]*)`, CONSTRAINT `([^`]*)` FOREIGN KEY \(`([^`]*)`\) REFERENCES `([^`]*)` \(`([^`]*)`\)");
            if ((number == 1451 || number == 1452) && match.Success)
            {
                bool child = number == 1452;
                Error(547, 16, string.Format("The {0} statement conflicted with the {1} constraint \"{2}\". The conflict occurred in database \"{3}\", table \"dbo.{4}\", column '{5}'.",
                    statement.Verb, child ? "FOREIGN KEY" : "REFERENCE", match.Groups[2].Value, _database,
                    match.Groups[child ? 4 : 1].Value, match.Groups[child ? 5 : 3].Value));
                return;
            }
            // Any other MariaDB error goes out with MariaDB's own error number, not SQL Server's
            // number for the same fault.
            Error(number, 16, e.Message);
        }
        #endregion
    }
}
