namespace PosCommons.Database
{
    using MySqlConnector;
    using System.Configuration;
    using System.Data;

    /// <summary>
    /// The store's MariaDB database, named by the "pos" connection string of the program's config
    /// file. Failures are thrown to the caller.
    /// </summary>
    public class DataBase
    {
        private static MySqlCommand Command(string sql, MySqlParameter[] parameters)
        {
            MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["pos"].ConnectionString);
            connection.Open();
            MySqlCommand command = new MySqlCommand(sql, connection);
            command.Parameters.AddRange(parameters);
            return command;
        }

        /// <summary>
        /// The query's result, or null when it has no rows.
        /// </summary>
        public DataTable GetDataTable(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlCommand command = Command(sql, parameters))
            using (command.Connection)
            {
                DataTable table = new DataTable();
                new MySqlDataAdapter(command).Fill(table);
                return (table.Rows.Count > 0) ? table : null;
            }
        }

        /// <summary>
        /// Runs the statement and returns the number of rows it matched.
        /// </summary>
        public int update(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlCommand command = Command(sql, parameters))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }
    }
}
