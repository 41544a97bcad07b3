/*
 * Runs one command on a new SQL Server connection and returns each result set it selects as a
 * table of one DataSet.
 */
using System.Data;
using System.Data.SqlClient;

namespace Bhardwaj
{
    /// <summary>
    /// Data access helper: runs one command through SqlClient and returns what it selects.
    /// </summary>
    public static class DBActions
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                command.Parameters.AddRange(commandParameters);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it after reading, so no Open
                // call is needed.
                new SqlDataAdapter(command).Fill(ds);
                return ds;
            }
        }
    }
}
