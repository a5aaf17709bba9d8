/*
 * A search form over the ContribuintesADM rows of one prf, matching the typed text anywhere in the
 * name. The grid is refilled when the form loads, on every change to the search box and when the
 * search button is clicked. Double-clicking a row does one of two things. When the form was given
 * two text boxes, the row's code and name are copied into them. Otherwise the row is written into
 * Parametros as the active taxpayer through _retAtivado. The connection is never opened or closed
 * here, so it must arrive open.
 */
using ClassFenteTro;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    public partial class _pesqAdm : clsConsulta
    {
        /// <summary>
        /// _prf scopes both the search and the activation, while _cnpj and _cnpjn only label the
        /// header.
        /// </summary>
        string _prf, _prfn, _cnpj, _cnpjn;

        private OleDbConnection _conexao;
        private OleDbCommand Comando;
        private OleDbDataReader Leitura;

        private string Declaracao;
        private DataTable dt;
        /// <summary>
        /// These are the target boxes for the picked row. They stay null under the first
        /// constructor, and DblClick treats that as the signal to activate the row instead.
        /// </summary>
        private System.Windows.Forms.TextBox cod;
        private System.Windows.Forms.TextBox nom;
        Comp comp = new Comp();
        public _pesqAdm(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();

            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        public _pesqAdm(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, System.Windows.Forms.TextBox cod, System.Windows.Forms.TextBox nom)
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

        /// <summary>
        /// Each call builds and binds a fresh two-column table before querying. Because of that,
        /// the grid shows its headers even when the query fails or finds nothing.
        /// </summary>
        private void loadData()
        {
            int nRow = 0;

            dt = new DataTable("MyTable");
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("CNPJ/CPF"));
            dt.Columns.Add(new DataColumn("R.Social/Nome"));
            dataGridView1.DataSource = dt;
            dataGridView1.ReadOnly = true;

            try
            {
                Declaracao = "SELECT    * "
                           + "FROM      ContribuintesADM "
                           + "WHERE     (nom LIKE @nom) "
                           + "AND       (prf = @prf) "
                           + "ORDER BY  nom";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                // Wrapping the text in % matches it anywhere in nom. An empty box yields "%%",
                // which lists every row for the prf.
                Comando.Parameters["nom"].Value = "%" + txtpesq.Text + "%";
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();
                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow drContribuinte = dt.NewRow();
                    // The first column is labelled CNPJ/CPF but holds cod. DblClick reads it back
                    // as Cells[0].
                    drContribuinte[0] = Leitura["cod"].ToString();
                    drContribuinte[1] = Leitura["nom"].ToString();
                    dt.Rows.Add(drContribuinte);
                    nRow++;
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
                // The reader is closed whether the query succeeded or failed. Without this, a
                // reader could still be open on the shared connection when the next keystroke
                // reruns the search.
                if (Leitura != null) Leitura.Close();
            }
            dataGridView1.ReadOnly = true;
        }

        private void DblClick(object sender, EventArgs e)
        {
            // A null cod means the form came from the first constructor, which selects activation.
            // With no current row (an empty grid) nothing is picked.
            if (cod != null && dataGridView1.CurrentRow != null)
            {
                cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
            }
            else if (dataGridView1.CurrentRow != null)
            {
                new _retAtivado(_conexao).mAtivarContribuinte(_conexao, _prf, dataGridView1.CurrentRow.Cells[0].Value.ToString(), dataGridView1.CurrentRow.Cells[1].Value.ToString());
            }
            // The form is disposed after every double-click, including when no row was current and
            // nothing was picked.
            this.Dispose();
        }

        private void pesqPrs_Load(object sender, EventArgs e)
        {
            this.setEmp(_cnpj + " - " + _cnpjn);
            this.setTit("Pesquisa de Contribuintes");
            // The double-click handler is attached at load time rather than in the designer.
            this.dataGridView1.DoubleClick += new System.EventHandler(this.DblClick);
            this.Controls.Add(this.dataGridView1);
            loadData();
        }
        /// <summary>
        /// Each keystroke triggers a full requery against the database.
        /// </summary>
        private void txtpesq_TextChanged(object sender, EventArgs e)
        {
            loadData();
        }
        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }
    }
}
