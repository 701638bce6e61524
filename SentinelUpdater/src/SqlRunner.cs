namespace SentinelUpdater
{
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    /// <summary>
    /// Run list of sql scripts
    /// </summary>
    public class SqlRunner
    {
        #region Fields

        /// <summary>
        /// List of sql scripts
        /// </summary>
        private readonly string[] m_lines;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlRunner"/> class. 
        /// </summary>
        /// <param name="paths">List of sql scripts</param>
        public SqlRunner(IEnumerable<string> paths)
        {
            // Every file is read and split before anything runs, so an unreadable path throws here
            // and no statement is executed.
            var lines = new List<string>();

            // read files
            foreach (string p in paths)
            {
                using (var reader = new StreamReader(p))
                {
                    // Batches are cut on "\nGO" because ADO.NET does not understand the GO
                    // separator. Any text after GO on the same line stays at the start of the next
                    // batch.
                    lines.AddRange(reader.ReadToEnd().Split(
                        new[] { "\nGO" },
                        System.StringSplitOptions.RemoveEmptyEntries));
                }
            }

            m_lines = lines.ToArray();
        }

        #region Public methods

        /// <summary>
        /// Execute query with IDbCommand
        /// </summary>
        /// <param name="cmd">IDbCommand for executing</param>
        public void Execute(IDbCommand cmd)
        {
            foreach (var l in m_lines)
            {
                // Batches run in file order and then split order on the same command. The first
                // one that throws stops the rest, and the ones already run are not rolled back.
                cmd.CommandText = l;
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
