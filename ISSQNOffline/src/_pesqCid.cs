/*
 * Lookup form that lists cities from the Cidades table whose name contains the search text. On a
 * double-click it copies the chosen row's code, name and UF into text boxes handed in by the
 * caller. Load sets the header, hooks the double-click and fills the grid. Every edit of txtpesq
 * and every click of the search button rebuild the grid with a new query. Without cod the form
 * only lists, and est is filled only by the constructor that takes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public partial class _pesqCid : ClassFenteTro.clsConsulta
    {

        private string _prf;
        private string _prfn;
        private string _cnpj;
        private string _cnpjn;
        private OleDbConnection _conexao;
        private OleDbCommand Comando;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private DataTable dt;

        /// <summary>
        /// These are the caller's boxes that receive the chosen row. They are null when the form is
        /// built with the five-argument constructor, and then a double-click does nothing.
        /// </summary>
        private TextBox cod;
        private TextBox nom;
        private TextBox est;

        Comp comp = new Comp();

        public _pesqCid(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, TextBox cod, TextBox nom)
        {
            InitializeComponent();
            this.cod = cod;
            this.nom = nom;
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        public _pesqCid(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }
        
        public _pesqCid(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, TextBox cod, TextBox nom, TextBox est)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
            this.cod = cod;
            this.nom = nom;
            this.est = est;
        }

        /// <summary>
        /// Builds a fresh three-column table, binds it to the grid and fills it from the query, so
        /// the grid shows only the latest search. An error is shown in a message box and leaves the
        /// grid with whatever rows were read before it.
        /// </summary>
        private void loadData()
        {

            int totLinhas = 0;
            dt = new DataTable("MyTable");
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("Código"));
            dt.Columns.Add(new DataColumn("Nome"));
            dt.Columns.Add(new DataColumn("UF"));
            dataGridView1.DataSource = dt;

            dataGridView1.ReadOnly = true;

            try
            {

                Declaracao = "SELECT * FROM Cidades WHERE (nom LIKE @nom) ORDER BY nom";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                // Wrapping the text in % gives a contains match. Empty text becomes "%%", which
                // lists every city. For example, typing "SAO" matches any name with SAO anywhere
                // in it.
                Comando.Parameters["nom"].Value = "%" + txtpesq.Text + "%";
                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow r = dt.NewRow();
                    r[0] = Leitura["cod"].ToString();
                    r[1] = Leitura["nom"].ToString();
                    r[2] = Leitura["est"].ToString();
                    dt.Rows.Add(r);
                    totLinhas++;
                }
                dt.EndLoadData();
                dataGridView1.AutoResizeColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                dt.Dispose();
                if (Leitura != null) Leitura.Close();
            }

            dataGridView1.ReadOnly = true;
        }

        /// <summary>
        /// The grid's current row, as shown after any column sort, gives the values; columns 0, 1
        /// and 2 are code, name and UF. Whenever cod is set, nom must be too.
        /// </summary>
        private void DblClick(object sender, EventArgs e)
        {
            if (cod != null && dataGridView1.CurrentRow != null)
            {
                cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
                if (est != null)
                { 
                    est.Text = dataGridView1.CurrentRow.Cells[2].Value.ToString(); 
                }
            }
        }

        /// <summary>
        /// The grid's double-click is hooked here once, on load, so a double-click fills the boxes
        /// a single time.
        /// </summary>
        private void pesqCid_Load(object sender, EventArgs e)
        {
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Cidades");
            
            dataGridView1.DoubleClick += new EventHandler(DblClick);
            
            this.Controls.Add(dataGridView1);

            loadData();
        }

        /// <summary>
        /// Each keystroke reruns the query against the database, so the list follows the text as it
        /// is typed.
        /// </summary>
        private void txtpesq_TextChanged(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// The search button repeats the same query with the current text, which picks up any
        /// changes in Cidades since the last fill.
        /// </summary>
        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }


    }
}
