/*
 * Lookup form that lists the Itens rows of one prf and cnp in cod order. When built with target
 * boxes, it copies the double-clicked row's code, description and rate into them and then closes
 * itself. The header is set in the constructor. Loading hooks the double-click and fills the grid,
 * and the search button reloads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public partial class _pesqItens : ClassFenteTro.clsConsulta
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
        /// These are the caller's boxes for the chosen item. All three are set by the
        /// eight-argument constructor and stay null with the five-argument one.
        /// </summary>
        private TextBox cod;
        private TextBox nom;
        private TextBox alq;

        Comp comp = new Comp();

        public _pesqItens(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Itens de Serviço");
        }

        public _pesqItens(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, TextBox cod, TextBox nom, TextBox alq)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
            this.cod = cod;
            this.nom = nom;
            this.alq = alq;
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Itens de Serviço");
        }

        private void _pesqItens_Load(object sender, EventArgs e)
        {
            dataGridView1.DoubleClick += new EventHandler(DblClick);
            this.Controls.Add(dataGridView1);

            loadData();
        }

        /// <summary>
        /// Rebuilds and rebinds the table on every call, so a reload shows only the current rows.
        /// An error goes to a message box.
        /// </summary>
        private void loadData()
        {

            int totLinhas = 0;
            dt = new DataTable("MyTable");
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("Código"));
            dt.Columns.Add(new DataColumn("Descricao"));
            dt.Columns.Add(new DataColumn("Alíquota"));
            dataGridView1.DataSource = dt;

            dataGridView1.ReadOnly = true;

            try
            {

                Declaracao = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY cod";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                // prf then cnp, in the order of the markers, since OleDb matches parameters by
                // position.
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow r = dt.NewRow();
                    r[0] = Leitura["cod"].ToString();
                    r[1] = Leitura["nom"].ToString();
                    // alq is shown after DoubleToReal, and that displayed text is what the
                    // double-click copies into the alq box.
                    r[2] = comp.DoubleToReal(Leitura["alq"].ToString());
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
        /// Copies the current row, as displayed, into the caller's boxes when they were given, then
        /// disposes the form whether or not anything was copied. With the five-argument
        /// constructor, a double-click just closes the form.
        /// </summary>
        private void DblClick(object sender, EventArgs e)
        {
                if (cod != null && dataGridView1.CurrentRow != null)
                {
                    cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                    nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
                    alq.Text = dataGridView1.CurrentRow.Cells[2].Value.ToString();
                }
            this.Dispose();
        }

        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }

    }
}
