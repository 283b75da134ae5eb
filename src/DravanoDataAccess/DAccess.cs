using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DravanoDataAccess
{
    /// <summary>
    /// The data-access class of the pages. It runs SQL against the connection string "dbconnection"
    /// of Web.config through the provider that the same entry names. Environment variables in the
    /// connection string (%CAM_DB%) are expanded, so the start script chooses the database file.
    /// </summary>
    public class DAccess
    {
        #region Connection
        // Read once: the settings stand for the application's life (a change of Web.config restarts it).
        static readonly ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["dbconnection"];
        static readonly DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
        static readonly string connectionString = Environment.ExpandEnvironmentVariables(setting.ConnectionString);

        DbCommand CreateCommand(DbConnection con, string sql, Dictionary<string, object> parameters, string type)
        {
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = (CommandType)Enum.Parse(typeof(CommandType), type);
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    DbParameter param = cmd.CreateParameter();
                    param.ParameterName = parameter.Key;
                    param.Value = parameter.Value ?? DBNull.Value;
                    cmd.Parameters.Add(param);
                }
            }
            return cmd;
        }

        DbConnection Open()
        {
            DbConnection con = factory.CreateConnection();
            con.ConnectionString = connectionString;
            con.Open();
            return con;
        }
        #endregion

        #region Select
        public DataSet select_method_wo_parameter(string sql, string type)
        {
            return select_method(sql, null, type);
        }

        /// <summary>Runs a select whose values come as parameters (@name to value).</summary>
        public DataSet select_method(string sql, Dictionary<string, object> parameters, string type)
        {
            DataSet ds = new DataSet();
            using (DbConnection con = Open())
            {
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = CreateCommand(con, sql, parameters, type);
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>The first cell of the first row as a string, "" when there is none.</summary>
        public string GetFunctionv(string sql)
        {
            DataSet ds = select_method_wo_parameter(sql, "Text");
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToString(ds.Tables[0].Rows[0][0]);
            return "";
        }
        #endregion

        #region Update
        /// <summary>Runs an insert, update or delete whose values come as parameters; returns the rows it touched.</summary>
        public int update_method(string sql, Dictionary<string, object> parameters, string type)
        {
            using (DbConnection con = Open())
            {
                return CreateCommand(con, sql, parameters, type).ExecuteNonQuery();
            }
        }
        #endregion
    }
}
