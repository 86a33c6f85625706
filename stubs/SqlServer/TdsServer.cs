// Stand-in for Microsoft SQL Server, the clinic's database server, which can't be had on these
// machines. It speaks enough of the TDS protocol for System.Data.SqlClient and keeps each catalog in
// a SQLite file, so the SQL it runs is SQLite's.
namespace SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Mono.Data.Sqlite;

    /// <summary>
    /// Listens on the loopback address, accepts one SQL login and serves the catalogs it was given.
    /// Each connection gets a thread and a SQLite connection of its own, so a transaction belongs to
    /// one connection as it does on SQL Server.
    /// </summary>
    public class TdsServer
    {
        /// <summary>
        /// Replies are always split at this size; the packet size the client asks for at login is
        /// not read, whereas SQL Server would agree on one and confirm it with an environment
        /// change.
        /// </summary>
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly TcpListener _listener;
        private readonly string _user;
        private readonly string _password;
        private readonly Dictionary<string, string> _catalogs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly string _defaultCatalog;
        private long _lastTransaction;

        /// <summary>
        /// A catalog given as "Name=script.sql" runs that script when its SQLite file is created,
        /// which is how a new database gets its tables.
        /// </summary>
        public TdsServer(int port, string dataFolder, string user, string password, IEnumerable<string> catalogs)
        {
            // Only the loopback address is served, so unlike SQL Server no other machine can
            // connect.
            _listener = new TcpListener(IPAddress.Loopback, port);
            _user = user;
            _password = password;
            Directory.CreateDirectory(dataFolder);
            foreach (var catalog in catalogs)
            {
                var parts = catalog.Split(new[] { '=' }, 2);
                var file = Path.Combine(dataFolder, parts[0] + ".db");
                var isNew = !File.Exists(file);
                _catalogs[parts[0]] = file;
                using (var db = Open(file))
                {
                    if (isNew && parts.Length > 1)
                    {
                        using (var cmd = new SqliteCommand(File.ReadAllText(parts[1]), db))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            _defaultCatalog = _catalogs.Keys.FirstOrDefault();
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
            }
        }

        private static SqliteConnection Open(string file)
        {
            var db = new SqliteConnection("Data Source=" + file);
            db.Open();
            return db;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            SqliteConnection db = null;
            long transaction = 0;
            try
            {
                var stream = client.GetStream();
                byte type;
                byte[] message;
                while ((message = ReadMessage(stream, out type)) != null)
                {
                    var reply = new Reply();
                    switch (type)
                    {
                        case 18:
                            reply.PreLogin();
                            break;
                        case 16:
                            db = Login(message, reply);
                            break;
                        case 1:
                            var headers = BitConverter.ToInt32(message, 0);
                            Execute(db, Encoding.Unicode.GetString(message, headers, message.Length - headers), new SqliteParameter[0], reply);
                            break;
                        case 3:
                            CallProcedure(db, message, reply);
                            break;
                        case 14:
                            Transaction(db, message, reply, ref transaction);
                            break;
                        // An attention is answered with a done-attention token at once; requests
                        // run one after another on the connection's thread, so unlike SQL Server
                        // there is never a running batch to cancel.
                        case 6:
                            reply.Done(0x20, 0, 0);
                            break;
                    }
                    Send(stream, reply.ToArray());
                    // A refused login ends the connection, as SQL Server does.
                    if (type == 16 && db == null)
                    {
                        break;
                    }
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
                if (db != null)
                {
                    db.Dispose();
                }
                client.Close();
                lock (_clients)
                {
                    _clients.Remove(client);
                }
            }
        }

        private SqliteConnection Login(byte[] message, Reply reply)
        {
            // Every login is judged only by these user name and password fields; the SSPI data
            // that a Windows login sends is never read, whereas SQL Server would authenticate the
            // Windows account.
            var user = LoginField(message, 40);
            var password = new string(LoginField(message, 44).Select(c => (char)(Unscramble((byte)c) | Unscramble((byte)(c >> 8)) << 8)).ToArray());
            var catalog = LoginField(message, 68);
            // An empty database field falls back to the first catalog given on the command line,
            // not to a default database kept per login as on SQL Server.
            if (catalog.Length == 0)
            {
                catalog = _defaultCatalog;
            }
            if (user != _user || password != _password)
            {
                reply.Error(18456, 14, "Login failed for user '" + user + "'.");
            }
            else if (!_catalogs.ContainsKey(catalog))
            {
                reply.Error(4060, 11, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.");
            }
            else
            {
                // The collation is the only environment change sent; SQL Server also reports the
                // database, language and packet size at login.
                reply.EnvChange(7, Collation, new byte[0]);
                reply.LoginAck();
                reply.Done(0, 0, 0);
                return Open(_catalogs[catalog]);
            }
            reply.Done(0x02, 0, 0);
            return null;
        }

        /// <summary>
        /// LOGIN7 keeps each text as an offset and a length in characters at a fixed place.
        /// </summary>
        private static string LoginField(byte[] message, int at)
        {
            return Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, at), BitConverter.ToUInt16(message, at + 2) * 2);
        }

        /// <summary>
        /// The client sends each password byte with its nibbles swapped and XORed with 0xA5.
        /// </summary>
        private static int Unscramble(byte b)
        {
            b ^= 0xA5;
            return (b << 4 & 0xF0) | (b >> 4);
        }

        /// <summary>
        /// sp_executesql is the only procedure there is: its first parameter is the statement, the
        /// second the declarations, and the rest the @ parameters the statement uses.
        /// </summary>
        private void CallProcedure(SqliteConnection db, byte[] message, Reply reply)
        {
            var pos = BitConverter.ToInt32(message, 0);
            var nameLength = BitConverter.ToUInt16(message, pos);
            pos += 2;
            var name = "sp_executesql";
            if (nameLength == 0xFFFF)
            {
                name = BitConverter.ToUInt16(message, pos) == 10 ? name : "#" + BitConverter.ToUInt16(message, pos);
                pos += 2;
            }
            else
            {
                name = Encoding.Unicode.GetString(message, pos, nameLength * 2);
                pos += nameLength * 2;
            }
            pos += 2;
            var parameters = new List<SqliteParameter>();
            while (pos < message.Length)
            {
                var parameterName = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
                pos += 1 + message[pos] * 2 + 1;
                parameters.Add(new SqliteParameter(parameterName, ReadValue(message, ref pos)));
            }
            if (!name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0)
            {
                reply.Error(2812, 16, "Could not find stored procedure '" + name + "'.");
                reply.Done(0x02, 0, 0);
                return;
            }
            // Unlike SQL Server, the batch ends with a plain done token and no return status, and
            // output parameters are never sent back.
            Execute(db, (string)parameters[0].Value, parameters.Skip(2), reply);
        }

        /// <summary>
        /// Only nvarchar, ntext, intn, bitn and floatn parameters are read; others, such as
        /// datetime, decimal or varbinary, throw here, though SQL Server accepts them.
        /// </summary>
        private static object ReadValue(byte[] m, ref int pos)
        {
            var type = m[pos++];
            switch (type)
            {
                case 0xE7:
                    var maxLength = BitConverter.ToUInt16(m, pos);
                    pos += 2 + Collation.Length;
                    if (maxLength == 0xFFFF)
                    {
                        return ReadPlp(m, ref pos);
                    }
                    var length = BitConverter.ToUInt16(m, pos);
                    pos += 2;
                    return length == 0xFFFF ? null : Text(m, ref pos, length);
                case 0x63:
                    pos += 4 + Collation.Length;
                    var textLength = BitConverter.ToInt32(m, pos);
                    pos += 4;
                    return textLength < 0 ? null : Text(m, ref pos, textLength);
                case 0x26:
                case 0x68:
                case 0x6D:
                    var size = m[pos + 1];
                    pos += 2 + size;
                    switch (size)
                    {
                        case 0:
                            return null;
                        case 1:
                            return m[pos - 1];
                        case 2:
                            return BitConverter.ToInt16(m, pos - 2);
                        case 4:
                            return type == 0x6D ? (object)BitConverter.ToSingle(m, pos - 4) : BitConverter.ToInt32(m, pos - 4);
                        default:
                            return type == 0x6D ? (object)BitConverter.ToDouble(m, pos - 8) : BitConverter.ToInt64(m, pos - 8);
                    }
                default:
                    throw new NotSupportedException("Parameters of TDS type 0x" + type.ToString("X2") + " are not supported.");
            }
        }

        private static string Text(byte[] m, ref int pos, int length)
        {
            pos += length;
            return Encoding.Unicode.GetString(m, pos - length, length);
        }

        /// <summary>
        /// A value of unlimited length comes as a total length and then chunks ending with an empty
        /// one.
        /// </summary>
        private static string ReadPlp(byte[] m, ref int pos)
        {
            var total = BitConverter.ToUInt64(m, pos);
            pos += 8;
            if (total == ulong.MaxValue)
            {
                return null;
            }
            var text = new StringBuilder();
            int chunk;
            while ((chunk = BitConverter.ToInt32(m, pos)) > 0)
            {
                pos += 4;
                text.Append(Text(m, ref pos, chunk));
            }
            pos += 4;
            return text.ToString();
        }

        /// <summary>
        /// Begin, commit and rollback requests; each transaction gets a descriptor of its own, which
        /// the connection keeps until it ends.
        /// </summary>
        private void Transaction(SqliteConnection db, byte[] message, Reply reply, ref long transaction)
        {
            var request = BitConverter.ToUInt16(message, BitConverter.ToInt32(message, 0));
            // Only begin, commit and rollback run SQL; any other request, such as a save point,
            // runs nothing and still answers done without error, and the isolation level sent with
            // a begin is not applied.
            var sql = request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : request == 8 ? "ROLLBACK" : null;
            try
            {
                if (sql != null)
                {
                    using (var cmd = new SqliteCommand(sql, db))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                if (request == 5)
                {
                    transaction = Interlocked.Increment(ref _lastTransaction);
                    reply.EnvChange(8, BitConverter.GetBytes(transaction), new byte[0]);
                }
                else if (request == 7 || request == 8)
                {
                    reply.EnvChange((byte)(request + 2), new byte[0], BitConverter.GetBytes(transaction));
                }
                reply.Done(0, 0, 0);
            }
            catch (SqliteException ex)
            {
                reply.Error(3902, 16, ex.Message);
                reply.Done(0x02, 0, 0);
            }
        }

        /// <summary>
        /// Runs a batch, sending each result set with column types guessed from its values, and
        /// ends with the count of rows the batch changed.
        /// </summary>
        private static void Execute(SqliteConnection db, string sql, IEnumerable<SqliteParameter> parameters, Reply reply)
        {
            try
            {
                var before = TotalChanges(db);
                using (var cmd = new SqliteCommand(sql, db))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    using (var reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                SendResult(reader, reply);
                            }
                        }
                        while (reader.NextResult());
                    }
                }
                // SQLite's own change count is stale after DDL, so the total before and after is
                // compared; DDL reports no count, as on SQL Server.
                var changes = TotalChanges(db) - before;
                var counted = changes > 0 || Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase);
                reply.Done(counted ? 0x10 : 0, 0, changes);
            }
            catch (SqliteException ex)
            {
                reply.Error(ErrorNumber(ex.Message), 16, ex.Message);
                reply.Done(0x02, 0, 0);
            }
        }

        private static long TotalChanges(SqliteConnection db)
        {
            using (var cmd = new SqliteCommand("SELECT total_changes()", db))
            {
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// The SQL Server error numbers that match SQLite's most common failures.
        /// </summary>
        private static int ErrorNumber(string message)
        {
            return message.Contains("no such table") ? 208
                : message.Contains("no such column") ? 207
                : message.Contains("already exists") ? 2714
                : message.Contains("UNIQUE constraint") ? 2627
                : message.Contains("syntax error") ? 102
                : 50000;
        }

        private static void SendResult(SqliteDataReader reader, Reply reply)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row.Select(v => v is DBNull ? null : v).ToArray());
            }
            reply.Token(0x81).UShort(reader.FieldCount);
            var types = new char[reader.FieldCount];
            for (var i = 0; i < reader.FieldCount; i++)
            {
                // Types come from the values returned, not from declared column types as on SQL
                // Server: an empty or all-null column becomes nvarchar, values 1 and 2.5 give
                // float, and one value of 3000000000 turns an int column into bigint, so one query
                // can report different types for different data.
                var values = rows.Select(r => r[i]).Where(v => v != null).ToList();
                // i: int, l: bigint, f: float, s: nvarchar(4000), m: nvarchar(max)
                types[i] = values.Count == 0 ? 's'
                    : values.All(v => v is long || v is int || v is short || v is byte || v is bool) ? (values.All(v => Math.Abs(Convert.ToInt64(v)) <= int.MaxValue) ? 'i' : 'l')
                    : values.All(v => v is double || v is float || v is decimal || v is long || v is int) ? 'f'
                    : values.Any(v => Convert.ToString(v, CultureInfo.InvariantCulture).Length > 4000) ? 'm' : 's';
                reply.UShort(0).UShort(0).UShort(1);
                switch (types[i])
                {
                    case 'i':
                    case 'l':
                        reply.Token(0x26).Token(types[i] == 'i' ? (byte)4 : (byte)8);
                        break;
                    case 'f':
                        reply.Token(0x6D).Token(8);
                        break;
                    default:
                        reply.Token(0xE7).UShort(types[i] == 'm' ? 0xFFFF : 8000).Bytes(Collation);
                        break;
                }
                reply.BVarChar(reader.GetName(i));
            }
            foreach (var row in rows)
            {
                reply.Token(0xD1);
                for (var i = 0; i < row.Length; i++)
                {
                    reply.Value(types[i], row[i]);
                }
            }
            reply.Done(0x11, 0xC1, rows.Count);
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var payload = new MemoryStream();
            var header = new byte[8];
            do
            {
                type = 0;
                if (!ReadFully(stream, header))
                {
                    return null;
                }
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body))
                {
                    return null;
                }
                payload.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return payload.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            var read = 0;
            while (read < buffer.Length)
            {
                var n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        /// <summary>
        /// Replies go out as type 4 packets, the last one marked as the end of the message.
        /// </summary>
        private static void Send(Stream stream, byte[] data)
        {
            var id = 1;
            var pos = 0;
            do
            {
                var length = Math.Min(PacketSize - 8, data.Length - pos);
                var last = pos + length == data.Length;
                var total = length + 8;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)(total >> 8), (byte)total, 0, 0, (byte)id++, 0 }, 0, 8);
                stream.Write(data, pos, length);
                pos += length;
            }
            while (pos < data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Builds the tokens of one reply, little-endian as TDS wants them.
        /// </summary>
        private class Reply
        {
            private readonly MemoryStream _data = new MemoryStream();

            public byte[] ToArray()
            {
                return _data.ToArray();
            }

            public Reply Bytes(byte[] bytes)
            {
                _data.Write(bytes, 0, bytes.Length);
                return this;
            }

            public Reply Token(byte b)
            {
                _data.WriteByte(b);
                return this;
            }

            public Reply UShort(int value)
            {
                return Bytes(BitConverter.GetBytes((ushort)value));
            }

            public Reply BVarChar(string text)
            {
                return Token((byte)text.Length).Bytes(Encoding.Unicode.GetBytes(text));
            }

            /// <summary>
            /// VERSION, ENCRYPTION (2: not supported, so the client does not try TLS), INSTOPT,
            /// THREADID and MARS, with offsets and lengths big-endian.
            /// </summary>
            public void PreLogin()
            {
                Bytes(new byte[]
                {
                    0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                    15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0
                });
            }

            public void LoginAck()
            {
                const string name = "Microsoft SQL Server";
                Token(0xAD).UShort(1 + 4 + 1 + name.Length * 2 + 4).Token(1).Bytes(new byte[] { 0x74, 0, 0, 4 });
                BVarChar(name).Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                Token(0xE3).UShort(3 + newValue.Length + oldValue.Length).Token(type);
                Token((byte)newValue.Length).Bytes(newValue).Token((byte)oldValue.Length).Bytes(oldValue);
            }

            public void Error(int number, byte severity, string message)
            {
                const string server = "SqlServerStandIn";
                Token(0xAA).UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
                Bytes(BitConverter.GetBytes(number)).Token(1).Token(severity);
                UShort(message.Length).Bytes(Encoding.Unicode.GetBytes(message));
                BVarChar(server).BVarChar("").Bytes(BitConverter.GetBytes(1));
            }

            public void Done(int status, int command, long rows)
            {
                Token(0xFD).UShort(status).UShort(command).Bytes(BitConverter.GetBytes(rows));
            }

            public void Value(char type, object value)
            {
                switch (type)
                {
                    case 'i':
                        Token((byte)(value == null ? 0 : 4)).Bytes(value == null ? new byte[0] : BitConverter.GetBytes(Convert.ToInt32(value)));
                        break;
                    case 'l':
                        Token((byte)(value == null ? 0 : 8)).Bytes(value == null ? new byte[0] : BitConverter.GetBytes(Convert.ToInt64(value)));
                        break;
                    case 'f':
                        Token((byte)(value == null ? 0 : 8)).Bytes(value == null ? new byte[0] : BitConverter.GetBytes(Convert.ToDouble(value)));
                        break;
                    case 'm':
                        if (value == null)
                        {
                            Bytes(BitConverter.GetBytes(ulong.MaxValue));
                            break;
                        }
                        var plp = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        Bytes(BitConverter.GetBytes((ulong)plp.Length));
                        if (plp.Length > 0)
                        {
                            Bytes(BitConverter.GetBytes(plp.Length)).Bytes(plp);
                        }
                        Bytes(new byte[4]);
                        break;
                    default:
                        var text = value == null ? null : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        UShort(text == null ? 0xFFFF : text.Length).Bytes(text ?? new byte[0]);
                        break;
                }
            }
        }
    }
}
