/*
 * Keeps one shared SqlConnection, built from the "Optima" connection string, plus the operator
 * from AppSettings and an append-only text log. The connection is created once per process and is
 * not opened here, so PolaczSql must run before any command uses remoteConn: ADO.NET throws on a
 * closed connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace DokumentLibrary
{
    // The connection to the database that holds Optima and the source system's views, and the
    // operator, both from the host's settings.
    public class Erp
    {
        public static Erp ERP = new Erp();
        public static SqlConnection remoteConn = new SqlConnection(ConfigurationManager.ConnectionStrings["Optima"]?.ConnectionString);

        public class Operator
        {
            public string Akronim;
            public int Id;
        }

        public Operator getOperator()
        {
            // A missing OperatorId key gives null, which Convert.ToInt32 turns into 0; a
            // non-numeric value throws FormatException.
            return new Operator { Akronim = ConfigurationManager.AppSettings["Operator"], Id = Convert.ToInt32(ConfigurationManager.AppSettings["OperatorId"]) };
        }

        public void PolaczSql()
        {
            // Opens only when the state is not Open, so repeated calls do nothing while the
            // connection stays open.
            if (remoteConn.State != ConnectionState.Open) remoteConn.Open();
        }
    }

    public static class Log
    {
        public static void LogAdd(string tekst)
        {
            // Without a LogFile key, the log goes to DokumentLibrary.log in the current directory.
            // Each call appends one line with a local timestamp in front.
            File.AppendAllText(ConfigurationManager.AppSettings["LogFile"] ?? "DokumentLibrary.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + tekst + Environment.NewLine);
        }
    }
}
