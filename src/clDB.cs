#region

using System;
using System.Collections.Generic;
using System.Threading;
using Mono.Data.Sqlite;

#endregion

namespace Plnnr
{
    /// <summary>
    /// The agenda's SQLite database, Plnnr.db in the working directory. Each call opens its own
    /// connection: the reads run on background threads and may overlap. Each read raises its row
    /// event once a row, with the row's values, then its end event.
    /// </summary>
    public class clDB
    {
        private const string ConnectionString = "Data Source=Plnnr.db";

        public enum tablesName
        {
            Nomi,
            Personale
        }

        /// <summary>The current table's columns, (name, declared type) in table order.</summary>
        public List<KeyValuePair<string, string>> Fields { get; private set; }

        public event EventHandler<object[]> RowNomeRead;
        public event EventHandler<object[]> RowPersonaleRead;
        public event EventHandler<object[]> RowAppuntamentoRead;
        public event EventHandler EndNomeRead;
        public event EventHandler EndPersonaleRead;
        public event EventHandler EndAppuntamentoRead;

        /// <summary>Creates the file and each missing table, and keeps existing rows.</summary>
        public void createDataBase()
        {
            execute("CREATE TABLE IF NOT EXISTS Nomi (id INTEGER PRIMARY KEY AUTOINCREMENT, Nome TEXT, Attivo BOOLEAN);" +
                    "CREATE TABLE IF NOT EXISTS Personale (id INTEGER PRIMARY KEY AUTOINCREMENT, Nome TEXT, Colore INTEGER, Ordine INTEGER);" +
                    "CREATE TABLE IF NOT EXISTS Appuntamenti (id INTEGER PRIMARY KEY AUTOINCREMENT, idPersonale INTEGER, Personale TEXT, " +
                    "idNomi INTEGER, Nomi TEXT, Dalle DATETIME, Alle DATETIME, Colore INTEGER, Trattamento TEXT)");
        }

        public void Set(tablesName table)
        {
            var fields = new List<KeyValuePair<string, string>>();
            read("PRAGMA table_info(" + table + ")",
                row => fields.Add(new KeyValuePair<string, string>(row[1].ToString(), row[2].ToString())));
            Fields = fields;
        }

        /// <summary>Every column of each client whose Nome contains filtro, or of all when it is empty.</summary>
        public void readNomi_async(string filtro)
        {
            readAsync("SELECT * FROM Nomi WHERE @p0 = '' OR instr(Nome, @p0) > 0",
                row => RowNomeRead?.Invoke(this, row), () => EndNomeRead?.Invoke(this, EventArgs.Empty), filtro);
        }

        public void readPersonale_async()
        {
            readAsync("SELECT id, Nome, Colore FROM Personale ORDER BY Ordine",
                row => RowPersonaleRead?.Invoke(this, row), () => EndPersonaleRead?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>The appointments that start on any day from dal to al, both days whole.</summary>
        public void readAppuntamenti_async(string filtro, DateTime dal, DateTime al)
        {
            readAsync("SELECT id, idPersonale, Personale, idNomi, Nomi, Dalle, Alle, Colore, Trattamento FROM Appuntamenti " +
                      "WHERE Dalle >= @p0 AND Dalle < @p1 AND (@p2 = '' OR instr(Nomi, @p2) > 0)",
                row => RowAppuntamentoRead?.Invoke(this, row), () => EndAppuntamentoRead?.Invoke(this, EventArgs.Empty),
                dal.Date, al.Date.AddDays(1), filtro);
        }

        /// <summary>
        /// An id of "0" is a row with no id yet, which the database numbers. The times come as text
        /// in the current culture and are stored as dates. Returns the row's id.
        /// </summary>
        public long insertAppuntamento(string id, int idPersonale, string personale, int idNomi, string nomi,
            string dalle, string alle, int colore, string trattamento)
        {
            return (long) scalar("INSERT INTO Appuntamenti (id, idPersonale, Personale, idNomi, Nomi, Dalle, Alle, Colore, Trattamento) " +
                                 "VALUES (NULLIF(@p0, 0), @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); SELECT last_insert_rowid()",
                Convert.ToInt64(id), idPersonale, personale, idNomi, nomi, DateTime.Parse(dalle), DateTime.Parse(alle),
                colore, trattamento);
        }

        public bool updateAppuntamento(int id, int idPersonale, string personale, int idNomi, string nomi,
            DateTime dalle, DateTime alle, int colore, string trattamento)
        {
            return execute("UPDATE Appuntamenti SET idPersonale = @p1, Personale = @p2, idNomi = @p3, Nomi = @p4, " +
                           "Dalle = @p5, Alle = @p6, Colore = @p7, Trattamento = @p8 WHERE id = @p0",
                id, idPersonale, personale, idNomi, nomi, dalle, alle, colore, trattamento) == 1;
        }

        public bool deleteAppuntamento(long id)
        {
            return execute("DELETE FROM Appuntamenti WHERE id = @p0", id) == 1;
        }

        /// <summary>ordine is the new member's place in the list. Returns the member's id.</summary>
        public long insertPersonale(int ordine, string nome, int colore)
        {
            return (long) scalar("INSERT INTO Personale (Nome, Colore, Ordine) VALUES (@p0, @p1, @p2); SELECT last_insert_rowid()",
                nome, colore, ordine);
        }

        public bool updatePersonale(int id, string nome, int colore)
        {
            return execute("UPDATE Personale SET Nome = @p1, Colore = @p2 WHERE id = @p0", id, nome, colore) == 1;
        }

        public bool deletePersonale(int id)
        {
            return execute("DELETE FROM Personale WHERE id = @p0", id) == 1;
        }

        private static SqliteCommand command(SqliteConnection connection, string sql, object[] values)
        {
            var cmd = new SqliteCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        private static SqliteConnection open()
        {
            var connection = new SqliteConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        private static int execute(string sql, params object[] values)
        {
            using (var connection = open())
            using (var cmd = command(connection, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private static object scalar(string sql, params object[] values)
        {
            using (var connection = open())
            using (var cmd = command(connection, sql, values))
            {
                return cmd.ExecuteScalar();
            }
        }

        private static void read(string sql, Action<object[]> row, params object[] values)
        {
            using (var connection = open())
            using (var cmd = command(connection, sql, values))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var rowValues = new object[reader.FieldCount];
                    reader.GetValues(rowValues);
                    row(rowValues);
                }
            }
        }

        private static void readAsync(string sql, Action<object[]> row, Action end, params object[] values)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                read(sql, row, values);
                end();
            });
        }
    }
}
