// Substituto do provedor Jet OLE DB (System.Data.OleDb), que não existe fora do Windows e cujo
// equivalente no Mono lança NotImplementedException. Traz só os membros que o programa chama e
// repassa o trabalho ao SQLite (Mono.Data.Sqlite) sobre o arquivo indicado em Data Source.
// Mantém o que os chamadores esperam do OleDb sobre o Jet: parâmetros ligados pela posição,
// datas como datas OLE (DateTime.MinValue vira 30/12/1899), texto convertido para Double pela
// cultura corrente, coluna inexistente lança exceção e um leitor aberto não impede gravações.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { VarChar, LongVarChar, Double, Date }

    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        /// <summary>
        /// Só Data Source é lido: Provider e a senha do Jet não se aplicam ao SQLite.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            string arquivo = "";
            foreach (string parte in connectionString.Split(';'))
            {
                string[] par = parte.Split(new char[] { '=' }, 2);
                if (par.Length == 2 && par[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    arquivo = par[1].Trim().Replace('\\', '/');
            }
            sqlite = new SqliteConnection("Data Source=" + arquivo + ";Version=3;FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open() { sqlite.Open(); }

        public void Close() { sqlite.Close(); }

        public void Dispose() { sqlite.Dispose(); }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite) { this.sqlite = sqlite; }

        public void Commit() { sqlite.Commit(); }

        public void Rollback() { sqlite.Rollback(); }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value;

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        /// <summary>
        /// O valor como o Jet o guardaria: data OLE (a menor é 30/12/1899) e número pela cultura
        /// corrente quando vem como texto.
        /// </summary>
        internal object ValorJet()
        {
            if (Value == null || Value == DBNull.Value) return DBNull.Value;
            if (OleDbType == OleDbType.Date)
            {
                DateTime d = Convert.ToDateTime(Value, CultureInfo.CurrentCulture);
                return d < new DateTime(1899, 12, 30) ? new DateTime(1899, 12, 30) : d;
            }
            if (OleDbType == OleDbType.Double)
                return Convert.ToDouble(Value, CultureInfo.CurrentCulture);
            return Value.ToString();
        }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> lista = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            lista.Add(value);
            return value;
        }

        public void Clear() { lista.Clear(); }

        public OleDbParameter this[string name]
        {
            get
            {
                OleDbParameter p = lista.Find(x => x.ParameterName == name);
                if (p == null) throw new IndexOutOfRangeException("Parâmetro " + name + " não existe.");
                return p;
            }
        }
    }

    public class OleDbCommand
    {
        public string CommandText;
        public CommandType CommandType = CommandType.Text;
        public OleDbConnection Connection;
        public OleDbTransaction Transaction;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        /// <summary>
        /// Troca o n-ésimo @nome do texto (fora de aspas) por @pn e lhe dá o n-ésimo parâmetro.
        /// </summary>
        private SqliteCommand Prepara()
        {
            SqliteCommand cmd = Connection.sqlite.CreateCommand();
            if (Transaction != null) cmd.Transaction = Transaction.sqlite;
            StringBuilder sql = new StringBuilder();
            string s = CommandText;
            int n = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'')
                {
                    int fim = s.IndexOf('\'', i + 1);
                    if (fim < 0) fim = s.Length - 1;
                    sql.Append(s, i, fim - i + 1);
                    i = fim;
                }
                else if (s[i] == '@')
                {
                    int j = i + 1;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                    if (n >= Parameters.lista.Count) throw new OleDbException("Nenhum valor para o parâmetro " + s.Substring(i, j - i) + ".", null);
                    sql.Append("@p" + n);
                    cmd.Parameters.Add(new SqliteParameter("@p" + n, Parameters.lista[n].ValorJet()));
                    n++;
                    i = j - 1;
                }
                else
                    sql.Append(s[i]);
            }
            cmd.CommandText = sql.ToString();
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Prepara())
                    return cmd.ExecuteNonQuery();
            }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }

        /// <summary>
        /// O resultado é lido por inteiro, assim o leitor não prende a conexão.
        /// </summary>
        internal DataTable Executa(string nome)
        {
            try
            {
                DataTable dt = new DataTable(nome);
                using (SqliteCommand cmd = Prepara())
                using (SqliteDataReader rd = cmd.ExecuteReader())
                {
                    for (int i = 0; i < rd.FieldCount; i++)
                    {
                        // Nome repetido ganha um número, como no DataAdapter (cod, cod1).
                        string coluna = rd.GetName(i);
                        for (int k = 1; dt.Columns.Contains(coluna); k++) coluna = rd.GetName(i) + k;
                        dt.Columns.Add(coluna, rd.GetFieldType(i) ?? typeof(object));
                    }
                    object[] valores = new object[rd.FieldCount];
                    while (rd.Read())
                    {
                        rd.GetValues(valores);
                        dt.Rows.Add(valores);
                    }
                }
                return dt;
            }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Executa("Table"));
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private DataTable dt;
        private int atual = -1;

        internal OleDbDataReader(DataTable dt) { this.dt = dt; }

        public bool Read() { return ++atual < dt.Rows.Count; }

        public object this[string name]
        {
            get
            {
                if (!dt.Columns.Contains(name)) throw new IndexOutOfRangeException(name);
                return dt.Rows[atual][name];
            }
        }

        public void Close() { }

        public void Dispose() { }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand cmd;

        public OleDbDataAdapter(OleDbCommand selectCommand) { cmd = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            cmd = new OleDbCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet) { return Fill(dataSet, "Table"); }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable dt = cmd.Executa(srcTable);
            dataSet.Tables.Add(dt);
            return dt.Rows.Count;
        }
    }
}
