/*
 * Test fixtures for the ISSQNOffline program. Banco builds a fresh database file in its own temp
 * folder, opens it with the OleDb connection from the app alias, runs the schema script, and can
 * seed one active taxpayer through Padrao. Servidor starts the web-service substitute as a child
 * process and points the program's setting at it. Tela reaches the private fields and handlers of
 * forms by reflection and answers modal windows automatically. Tests run one at a time for the
 * whole assembly, because Servidor uses a fixed port and the program's settings and
 * Application.OpenForms are shared by the whole process.
 */
extern alias app;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using app::System.Data.OleDb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISSQNOffline.Tests
{
    /// <summary>
    /// Um banco local novo (o esquema de ISSQNOffline) aberto pela conexão do programa.
    /// </summary>
    public class Banco : IDisposable
    {
        /// <summary>
        /// Prefecture code and taxpayer CNPJ that Padrao writes into Parametros, Itens and
        /// Tomadores; tests pass them to form constructors so the forms' filters match the seeded
        /// rows.
        /// </summary>
        public const string Prf = "0001", Cnpj = "11.222.333/0001-81";
        /// <summary>
        /// The repository root, three folders above the test assembly. It is used to find the
        /// schema script and the server executable.
        /// </summary>
        public static readonly string Raiz = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Banco).Assembly.Location), "../../.."));
        /// <summary>
        /// Each instance gets a new folder, so each test has its own database file and Dispose can
        /// remove everything with one recursive delete.
        /// </summary>
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "issqn-" + Guid.NewGuid().ToString("N"));
        public readonly OleDbConnection cn;

        public Banco()
        {
            Directory.CreateDirectory(Pasta);
            // The database file is created empty, and the schema script run after opening creates
            // the tables in it.
            File.WriteAllBytes(Path.Combine(Pasta, "ISSQNOffline.mdb"), new byte[0]);
            cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Pasta, "ISSQNOffline.mdb"));
            cn.Open();
            // The whole script text goes to one command through Sql.
            Sql(File.ReadAllText(Path.Combine(Raiz, "ISSQNOffline/ISSQNOffline.sql")));
        }

        /// <summary>
        /// O contribuinte ativo 11.222.333/0001-81 da prefeitura 0001, com itens, tomadores e cidades.
        /// </summary>
        public Banco Padrao()
        {
            // One Parametros row with adm and ctb set to 'NAO' and pdsc 10, two items (01.01 at
            // rate 2 and 17.01 at rate 5), one tomador and one city. Returning this allows new
            // Banco().Padrao() inside a using statement.
            Sql("INSERT INTO Parametros (prf, prfn, prfset, prfend, prfdecr, usr, usrn, cnpj, cnpjn, usrcep, adm, ctb, pdsc) VALUES " +
                "('0001', 'PREFEITURA DE EXEMPLO', 'FAZENDA', 'RUA A, 1', 'DECRETO 100', 'contribuinte', 'JOSE', '11.222.333/0001-81', 'EMPRESA EXEMPLO LTDA', '01001-000', 'NAO', 'NAO', 10)");
            Sql("INSERT INTO Itens (prf, cnp, cod, nom, ori, alq) VALUES ('0001', '11.222.333/0001-81', '01.01', 'SISTEMAS', 'SIM', 2)");
            Sql("INSERT INTO Itens (prf, cnp, cod, nom, ori, alq) VALUES ('0001', '11.222.333/0001-81', '17.01', 'CONSULTORIA', 'SIM', 5)");
            Sql("INSERT INTO Tomadores (prf, cnp, cod, nom, lgr, num, bai, cidn, est, cep, eml) VALUES " +
                "('0001', '11.222.333/0001-81', '33.444.555/0001-81', 'COMERCIO ALFA LTDA', 'RUA UM', '1', 'CENTRO', 'CAMPINAS', 'SP', '13010-000', 'alfa@exemplo.com.br')");
            Sql("INSERT INTO Cidades (cod, nom, est) VALUES ('0101', 'CAMPINAS', 'SP')");
            return this;
        }

        public void Sql(string sql)
        {
            new OleDbCommand(sql, cn).ExecuteNonQuery();
        }

        /// <summary>
        /// Fills a new DataSet and returns its first table. A statement that returns no result set
        /// leaves Tables empty, and the index then throws.
        /// </summary>
        public DataTable Tabela(string sql)
        {
            DataSet ds = new DataSet();
            new OleDbDataAdapter(sql, cn).Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when there are no rows. For
        /// example, SELECT COUNT(*) on an empty Nfe gives "0", not null.
        /// </summary>
        public string Valor(string sql)
        {
            DataTable dt = Tabela(sql);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        public void Dispose()
        {
            // The connection is closed first so the database file is released before its folder is
            // deleted recursively.
            cn.Close();
            Directory.Delete(Pasta, true);
        }
    }

    /// <summary>
    /// O substituto do servidor da prefeitura, num banco novo, numa porta só dos testes, para a
    /// qual o endereço do programa é apontado.
    /// </summary>
    public class Servidor : IDisposable
    {
        private readonly Process processo;
        /// <summary>
        /// The server's own database file, unique per instance and deleted in Dispose.
        /// </summary>
        private readonly string banco = Path.Combine(Path.GetTempPath(), "wsoffline-" + Guid.NewGuid().ToString("N") + ".db");

        public Servidor()
        {
            // Runs the server executable under mono with port 18090 and the database path as
            // arguments. Standard output is redirected so the constructor can wait on it.
            processo = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Banco.Raiz, "stubs/wsoffline/bin/wsoffline.exe") + "\" 18090 \"" + banco + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line and uses that as the ready signal. A
            // null means the stream ended with no output, which fails the fixture.
            Assert.NotNull(processo.StandardOutput.ReadLine());
            // Points the program's web-service setting at the local port. This setting is
            // process-wide.
            app::ISSQNOffline.Properties.Settings.Default["FGOffline_wsoffline_webservice"] = "http://127.0.0.1:18090/issqn/ws/wsoffline.php";
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process has ended before its database file is
            // deleted.
            processo.Kill();
            processo.WaitForExit();
            File.Delete(banco);
        }
    }

    public static class Tela
    {
        /// <summary>
        /// Instance members of any visibility. Static members are not searched.
        /// </summary>
        private const BindingFlags Todos = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Walks from the runtime type up the base-type chain, so a private field declared in a
        /// base form is found too. Throws MissingFieldException when no type in the chain has the
        /// name; the cast to T throws if the field holds another type.
        /// </summary>
        public static T Campo<T>(object obj, string nome)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nome, Todos);
                if (f != null) return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(nome);
        }

        /// <summary>
        /// Same lookup as Campo, but writes the value. This lets a test set private form state,
        /// such as the path of the file to import.
        /// </summary>
        public static void Poe(object obj, string nome, object valor)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nome, Todos);
                if (f != null) { f.SetValue(obj, valor); return; }
            }
            throw new MissingFieldException(nome);
        }

        /// <summary>
        /// Matches only by name and parameter count, taking the first declared match from the most
        /// derived type upward, so same-arity overloads are not told apart. Exceptions thrown
        /// inside the method arrive wrapped in TargetInvocationException.
        /// </summary>
        public static object Chama(object obj, string nome, params object[] args)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Todos | BindingFlags.DeclaredOnly))
                    if (m.Name == nome && m.GetParameters().Length == args.Length)
                        return m.Invoke(obj, args);
            throw new MissingMethodException(nome);
        }

        /// <summary>
        /// Clica (pelo tratador do evento) como o usuário faria.
        /// </summary>
        public static void Clica(object form, string tratador)
        {
            // The form itself is the sender and EventArgs.Empty the event data, matching the usual
            // (object, EventArgs) handler signature.
            Chama(form, tratador, form, EventArgs.Empty);
        }

        public static DataTable Grade(object form, string nome = "dataGridView1")
        {
            // An unbound grid gives null, and a grid bound to anything other than a DataTable
            // makes the cast throw.
            return (DataTable)Campo<DataGridView>(form, nome).DataSource;
        }

        /// <summary>
        /// Roda a ação respondendo "Sim"/"OK" a cada janela modal que ela abrir (as mensagens
        /// inclusive) e devolve o texto de cada uma.
        /// </summary>
        public static List<string> Modais(Action acao)
        {
            List<string> vistas = new List<string>();
            // Forms already open are recorded, so only windows opened by the action get answered.
            HashSet<Form> antes = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A WinForms timer ticks on the UI thread. It can only fire while the action pumps
            // messages, as a modal loop of ShowDialog or a message box does.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // ToList copies the matches first, because clicking or closing a form changes
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && !antes.Contains(x)).ToList())
                {
                    // Marked as seen before answering, so a later tick does not record the same
                    // window twice.
                    antes.Add(f);
                    // A form with a msgbox_text field contributes that text; any other form
                    // contributes its caption.
                    FieldInfo msg = f.GetType().GetField("msgbox_text", Todos);
                    vistas.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    Button sim = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                    // Without a Yes or OK button the window is closed, which ends a modal dialog
                    // with DialogResult.Cancel.
                    if (sim != null) sim.PerformClick(); else f.Close();
                }
            };
            t.Start();
            try { acao(); }
            finally { t.Stop(); }
            return vistas;
        }

        public static void Mostra(Form f)
        {
            f.Show();
            // Pending messages are processed so that Load handlers and data binding have run
            // before the test reads the form.
            Application.DoEvents();
        }
    }
}
