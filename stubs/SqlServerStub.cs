// Stand-in for SQL Server, which these machines lack: a small TDS server on 127.0.0.1 that the
// client's System.Data.SqlClient talks to and that runs each statement on an in-memory SQLite
// database (Mono.Data.Sqlite), translating only the T-SQL that the project's SQL uses.
// Usage: mono SqlServerStub.exe port file.sql ... (the files' batches, split at GO, are run first)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

class SqlServerStub
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    /// <summary>
    /// One in-memory database for the whole process; unlike SQL Server, nothing survives a restart.
    /// </summary>
    static SqliteConnection db = new SqliteConnection("Data Source=:memory:");
    static Dictionary<string, Tuple<string[], string>> procedury = new Dictionary<string, Tuple<string[], string>>(StringComparer.OrdinalIgnoreCase);

    static void Main(string[] args)
    {
        db.Open();
        foreach (string plik in args.Skip(1))
            foreach (string batch in Regex.Split(File.ReadAllText(plik), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim() != "") Run(batch, new Dictionary<string, object>(), null);
        TcpListener l = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        l.Start();
        Console.WriteLine("ready");
        while (true)
        {
            TcpClient c = l.AcceptTcpClient();
            new Thread(() => Serve(c)).Start();
        }
    }

    /// <summary>
    /// Only the constructs below are translated, by regular expressions; any other T-SQL goes to
    /// SQLite unchanged. Dropping the dbo and CDN prefixes puts both schemas into one namespace.
    /// </summary>
    static string NaSqlite(string s)
    {
        s = Regex.Replace(s, @"\[?\b(dbo|CDN)\]?\.", "", I).Replace("[", "").Replace("]", "");
        s = Regex.Replace(s, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
        s = Regex.Replace(s, @"GETDATE\(\)", "datetime('now','localtime')", I);
        s = Regex.Replace(s, @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", I);
        s = Regex.Replace(s, @"CONVERT\(\s*n?varchar\s*,\s*([^()]*?)\)", "CAST($1 AS TEXT)", I);
        return Regex.Replace(s, @"(?<=')\s*\+|\+\s*(?=')", "||");
    }

    static int Run(string sql, Dictionary<string, object> prm, BinaryWriter w)
    {
        // Procedures are kept as text, not compiled. EXEC binds arguments only by position, and
        // literal arguments arrive as strings, unlike SQL Server's typed and named parameters.
        Match m = Regex.Match(sql, @"^\s*CREATE\s+PROC(?:EDURE)?\s+(\S+)(.*?)\bAS\b(.*)$", I);
        if (m.Success)
        {
            procedury[NaSqlite(m.Groups[1].Value)] = Tuple.Create(Regex.Matches(m.Groups[2].Value, @"@\w+").Cast<Match>().Select(p => p.Value).ToArray(), m.Groups[3].Value);
            return 0;
        }
        m = Regex.Match(sql, @"^\s*EXEC(?:UTE)?\s+(\S+)\s*(.*?);?\s*$", I);
        if (m.Success)
        {
            Tuple<string[], string> p = procedury[NaSqlite(m.Groups[1].Value)];
            string[] a = m.Groups[2].Value.Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();
            Dictionary<string, object> wartosci = new Dictionary<string, object>();
            for (int i = 0; i < a.Length; i++) wartosci[p.Item1[i]] = a[i].StartsWith("@") ? prm[a[i]] : a[i].Trim('\'');
            return Run(p.Item2, wartosci, w);
        }
        SqliteCommand cmd = new SqliteCommand(NaSqlite(sql), db);
        foreach (KeyValuePair<string, object> p in prm) cmd.Parameters.AddWithValue(p.Key, p.Value);
        using (SqliteDataReader r = cmd.ExecuteReader())
        {
            do
            {
                if (w != null && r.FieldCount > 0) Result(w, r);
            } while (r.NextResult());
            return r.RecordsAffected;
        }
    }

    // COLMETADATA and ROW tokens of one result set; each column's type is that of its first value.
    static void Result(BinaryWriter w, SqliteDataReader r)
    {
        int n = r.FieldCount;
        Type[] typ = new Type[n];
        for (int i = 0; i < n; i++) typ[i] = r.GetFieldType(i);
        List<object[]> wiersze = new List<object[]>();
        while (r.Read())
        {
            object[] v = new object[n];
            r.GetValues(v);
            wiersze.Add(v);
        }
        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            object v = wiersze.Select(x => x[i]).FirstOrDefault(x => !(x is DBNull));
            // Column types come from the first non-null value, not from a declared type as in SQL
            // Server.
            if (v != null) typ[i] = v.GetType();
            bool duzy = wiersze.Any(x => x[i] is long && ((long)x[i] > int.MaxValue || (long)x[i] < int.MinValue));
            if (typ[i] == typeof(long) || typ[i] == typeof(int) || typ[i] == typeof(short)) typ[i] = duzy ? typeof(long) : typeof(int);
            else if (typ[i] == typeof(float)) typ[i] = typeof(double);
            else if (typ[i] != typeof(double) && typ[i] != typeof(decimal) && typ[i] != typeof(DateTime)) typ[i] = typeof(string);
            w.Write(0);
            w.Write((ushort)1);
            if (typ[i] == typeof(string)) { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(new byte[] { 9, 4, 0xD0, 0, 0x34 }); }
            else if (typ[i] == typeof(decimal)) w.Write(new byte[] { 0x6C, 17, 38, 4 });
            else w.Write(new byte[] { typ[i] == typeof(DateTime) ? (byte)0x6F : typ[i] == typeof(double) ? (byte)0x6D : (byte)0x26, typ[i] == typeof(int) ? (byte)4 : (byte)8 });
            BVarchar(w, r.GetName(i));
        }
        foreach (object[] v in wiersze)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++)
            {
                if (v[i] is DBNull) w.Write(typ[i] == typeof(string) ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
                else if (typ[i] == typeof(string)) { byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v[i])); w.Write((ushort)b.Length); w.Write(b); }
                else if (typ[i] == typeof(int)) { w.Write((byte)4); w.Write(Convert.ToInt32(v[i])); }
                else if (typ[i] == typeof(long)) { w.Write((byte)8); w.Write(Convert.ToInt64(v[i])); }
                else if (typ[i] == typeof(double)) { w.Write((byte)8); w.Write(Convert.ToDouble(v[i])); }
                else if (typ[i] == typeof(decimal))
                {
                    // Decimals are rounded to four decimal places whatever the column's scale,
                    // unlike SQL Server, which keeps the declared scale.
                    decimal d = Math.Round(Convert.ToDecimal(v[i]) * 10000);
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write((ulong)Math.Abs(d));
                    w.Write(0UL);
                }
                else
                {
                    DateTime d = Convert.ToDateTime(v[i]);
                    w.Write((byte)8);
                    w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                }
            }
        }
        Done(w, 0x11, wiersze.Count);
    }

    static void BVarchar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void Done(BinaryWriter w, int status, long ile)
    {
        w.Write((byte)0xFD);
        w.Write((ushort)status);
        w.Write((ushort)0);
        w.Write(ile);
    }

    static void Batch(BinaryWriter w, string sql, Dictionary<string, object> prm)
    {
        try
        {
            // All statements run one at a time under this lock, unlike SQL Server, which runs
            // sessions concurrently.
            lock (db) Done(w, 0x10, Run(sql, prm, w));
        }
        catch (Exception e)
        {
            byte[] b = Encoding.Unicode.GetBytes(e.Message);
            w.Write((byte)0xAA);
            w.Write((ushort)(b.Length + 14));
            // Every error is reported with number 50000 and the SQLite message, not with SQL
            // Server's own error numbers.
            w.Write(50000);
            w.Write(new byte[] { 1, 16 });
            w.Write((ushort)(b.Length / 2));
            w.Write(b);
            w.Write(new byte[] { 0, 0, 1, 0, 0, 0 });
            Done(w, 2, 0);
        }
    }

    // One value of an RPC parameter: int, nvarchar (also PLP), datetime, decimal/numeric or float.
    static object Value(BinaryReader r)
    {
        byte t = r.ReadByte();
        if (t == 0xE7)
        {
            int max = r.ReadUInt16();
            r.ReadBytes(5);
            if (max != 0xFFFF)
            {
                int l = r.ReadUInt16();
                return l == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(l));
            }
            if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
            MemoryStream ms = new MemoryStream();
            for (int c; (c = r.ReadInt32()) > 0;) ms.Write(r.ReadBytes(c), 0, c);
            return Encoding.Unicode.GetString(ms.ToArray());
        }
        r.ReadByte();
        int skala = 0;
        if (t == 0x6C || t == 0x6A)
        {
            r.ReadByte();
            skala = r.ReadByte();
        }
        int n = r.ReadByte();
        if (n == 0) return DBNull.Value;
        byte[] b = r.ReadBytes(n);
        if (t == 0x6F) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
        if (t == 0x6D) return BitConverter.ToDouble(b, 0);
        if (t == 0x6C || t == 0x6A)
        {
            byte[] m = new byte[16];
            Array.Copy(b, 1, m, 0, n - 1);
            return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), b[0] == 0, (byte)skala);
        }
        return n == 8 ? BitConverter.ToInt64(b, 0) : BitConverter.ToInt32(b, 0);
    }

    static bool Fill(Stream s, byte[] b)
    {
        for (int o = 0, n; o < b.Length; o += n)
            if ((n = s.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    static void Serve(TcpClient c)
    {
        Stream s = c.GetStream();
        byte[] h = new byte[8];
        MemoryStream wiadomosc = new MemoryStream();
        while (Fill(s, h))
        {
            byte[] b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(s, b)) break;
            wiadomosc.Write(b, 0, b.Length);
            if ((h[1] & 1) == 0) continue;
            byte[] m = wiadomosc.ToArray();
            wiadomosc.SetLength(0);
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            if (h[0] == 0x12) w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2 });
            else if (h[0] == 0x10)
            {
                // Any login is accepted; the login message is never read, so credentials are not
                // checked as in SQL Server.
                w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0, 0xAD, 18, 0, 1, 0x74, 0, 0, 4 });
                BVarchar(w, "stub");
                w.Write(new byte[] { 15, 0, 0, 0 });
                Done(w, 0, 0);
            }
            else
            {
                BinaryReader r = new BinaryReader(new MemoryStream(m, BitConverter.ToInt32(m, 0), m.Length - BitConverter.ToInt32(m, 0)));
                if (h[0] == 1) Batch(w, Encoding.Unicode.GetString(r.ReadBytes(m.Length)), new Dictionary<string, object>());
                else
                {
                    // sp_executesql: name or ProcID, flags, then @stmt, @params and the values.
                    int nazwa = r.ReadUInt16();
                    r.ReadBytes(nazwa == 0xFFFF ? 2 : nazwa * 2);
                    r.ReadUInt16();
                    List<KeyValuePair<string, object>> p = new List<KeyValuePair<string, object>>();
                    while (r.BaseStream.Position < r.BaseStream.Length)
                    {
                        string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                        r.ReadByte();
                        p.Add(new KeyValuePair<string, object>(name, Value(r)));
                    }
                    Batch(w, (string)p[0].Value, p.Skip(2).ToDictionary(x => x.Key, x => x.Value));
                }
            }
            byte[] d = ((MemoryStream)w.BaseStream).ToArray();
            byte id = 1;
            for (int o = 0, n; o < d.Length; o += n)
            {
                n = Math.Min(4088, d.Length - o);
                s.Write(new byte[] { 4, (byte)(o + n == d.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
                s.Write(d, o, n);
            }
        }
        c.Close();
    }
}
