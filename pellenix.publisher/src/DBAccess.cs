using System;
using System.Data;
using System.Data.SqlClient;


namespace pellenix.publisher
{
	/// <summary>
	/// Static holder for the connection string; it is shared process-wide, so every caller connects
	/// to the last value assigned.
	/// </summary>
	internal static class DBAccessHelper
	{
		private static string s_databaseConnection;

		public static string ConnectionString
		{
			set
			{
				s_databaseConnection = value;
			}
		}

		// Creates a new SQL connection object.
		// A database connection string must have been already set.
		//Throws: ArgumentException: The value of the ConnectionString property contains a keyword not supported by System.Data.SqlClient.SqlConnection
		public static SqlConnection Connect()
		{
			return new SqlConnection(s_databaseConnection);
		}

		// Create an SQL command for executing a stored procedure
		public static SqlCommand CreateStoredProcedure(SqlConnection connection, string name)
		{
			// The command is returned unopened; callers open the connection and must dispose both.
			SqlCommand command = new SqlCommand();
			command.CommandType = CommandType.StoredProcedure;
			command.Connection = connection;

			command.CommandText = name;

			return command;
		}
	}
}
