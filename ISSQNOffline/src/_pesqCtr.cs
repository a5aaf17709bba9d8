/*
 * Read-only form listing the Formularios rows of one prf and cnp in ctr order, one grid row per
 * record across nine columns. Loading the form sets the header and fills the grid, and the search
 * button reloads it from the database. There is no text filter and no selection passed back to a
 * caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public partial class _pesqCtr : ClassFenteTro.clsConsulta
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
        Comp comp = new Comp();

        public _pesqCtr(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        private void _pesqCtr_Load(object sender, EventArgs e)
        {
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Formulários");

            loadData();
        }

        /// <summary>
        /// Replaces the grid's table with a new one on each call, so reloading never duplicates
        /// rows. An error goes to a message box and ends the fill early.
        /// </summary>
        private void loadData()
        {

            dt = new DataTable("MyTable");
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("Controle"));
            dt.Columns.Add(new DataColumn("N.Fiscal"));
            dt.Columns.Add(new DataColumn("Dt.Limite"));
            dt.Columns.Add(new DataColumn("Impresso"));
            dt.Columns.Add(new DataColumn("Entregue"));
            dt.Columns.Add(new DataColumn("Cancelado"));
            dt.Columns.Add(new DataColumn("Anulado"));
            dt.Columns.Add(new DataColumn("Ano Utiliz."));
            dt.Columns.Add(new DataColumn("Mês Utiliz"));
            dataGridView1.DataSource = dt;

            dataGridView1.ReadOnly = true;

            try
            {
                Declaracao = "SELECT * FROM Formularios WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY ctr";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                // prf is added before cnp because OleDb binds parameters by position, matching the
                // order of the markers in the SQL.
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                Leitura = Comando.ExecuteReader();
                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow r = dt.NewRow();
                    // Cells are set by index, so this order must match the order of the column
                    // headers added above.
                    r[0] = Leitura["ctr"].ToString();
                    r[1] = Leitura["nff"].ToString();
                    // Only dtl passes through DateToString. The other columns are shown exactly as
                    // their text.
                    r[2] = comp.DateToString(Leitura["dtl"].ToString());
                    r[3] = Leitura["imp"].ToString();
                    r[4] = Leitura["ent"].ToString();
                    r[5] = Leitura["cnc"].ToString();
                    r[6] = Leitura["nla"].ToString();
                    r[7] = Leitura["ano"].ToString();
                    r[8] = Leitura["mes"].ToString();
                    dt.Rows.Add(r);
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

        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }
    }
}
