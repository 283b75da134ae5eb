// Stand-in for SQL Server, which can't be had here: an ADO.NET provider factory that keeps the
// data in a SQLite file by handing on to Mono.Data.Sqlite, and adds the T-SQL that the project's
// SQL uses: CONVERT(VARCHAR(n), date, 111) gives a yyyy-MM-dd date as yyyy/MM/dd.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        static SqlServerStandInFactory()
        {
            SqliteFunction.RegisterFunction(typeof(VarcharFunction));
            SqliteFunction.RegisterFunction(typeof(ConvertFunction));
        }

        public override DbConnection CreateConnection() { return new SqliteConnection(); }
        public override DbCommand CreateCommand() { return new SqliteCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqliteDataAdapter(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    /// <summary>VARCHAR(n) as the type argument of CONVERT: SQLite reads it as a call.</summary>
    [SqliteFunction(Name = "VARCHAR", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class VarcharFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return "VARCHAR"; }
    }

    /// <summary>CONVERT(type, value, style): style 111 writes a date as yyyy/MM/dd; any other style leaves the text as it is.</summary>
    [SqliteFunction(Name = "CONVERT", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class ConvertFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string value = Convert.ToString(args[1]);
            return Convert.ToString(args[2]) == "111" ? value.Replace('-', '/') : value;
        }
    }
}
