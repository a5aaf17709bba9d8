/*
 * A Windows Forms search window lists the Conjugados rows for one prf and cnp pair in a read-only
 * grid. The constructor stores the open connection and four strings. Load sends header text to
 * setEmp and setTit, then calls loadData, and the search button calls loadData again. Each run
 * binds a new ten-column table to the grid and fills it from a parameterized OleDb query ordered
 * by ser, then ctr.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ClassFenteTro;

namespace ISSQNOffline
{
    public class _pesqCnj : clsConsulta
    {

        private Comp                    comp = new Comp();

        /// <summary>
        /// Only _prf and _cnpj filter the query, and _cnpj with _cnpjn forms the header text.
        /// </summary>
        private string                  _prf, _prfn, _cnpj, _cnpjn;
        private OleDbConnection         _conexao;

        private OleDbCommand            Comando;
        private OleDbDataReader         Leitura;

        private string                  Declaracao;

        private DataTable               dt;

        private IContainer              components;
        private DataGridView            dataGridView1;

        public _pesqCnj(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();

            this._conexao   = _conexao;
            this._prf       = _prf;
            this._prfn      = _prfn;
            this._cnpj      = _cnpj;
            this._cnpjn     = _cnpjn;
        }

        private void _pesqCnj_Load(object sender, EventArgs e)
        {
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Formulários Conjugados");

            loadData();
        }

        private void loadData()
        {
            // Each call builds a new table, so a repeated search replaces the grid contents
            // instead of appending to them.
            dt = new DataTable("MyTable");

            dt.Columns.Clear();

            dt.Columns.Add(new DataColumn("Série"));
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
                Declaracao = "SELECT * FROM Conjugados WHERE (prf = @prf) AND (cnp = @cnp) " +
                             "ORDER BY ser, ctr";
                Comando    = new OleDbCommand(Declaracao, _conexao);

                Comando.Parameters.Clear();
                // OleDb binds parameters by position, so these must be added in the same order as
                // prf and cnp appear in the WHERE clause.
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;

                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();

                while (Leitura.Read())
                {
                    DataRow data = dt.NewRow();

                    // Cells are filled by index, so this order must match the Columns.Add order
                    // above.
                    data[0] = Leitura["ser"].ToString();
                    data[1] = Leitura["ctr"].ToString();
                    data[2] = Leitura["nff"].ToString();
                    // A null dtl becomes an empty string through ToString before comp.DateToString
                    // receives it.
                    data[3] = comp.DateToString(Leitura["dtl"].ToString());
                    data[4] = Leitura["imp"].ToString();
                    data[5] = Leitura["ent"].ToString();
                    data[6] = Leitura["cnc"].ToString();
                    data[7] = Leitura["nla"].ToString();
                    data[8] = Leitura["ano"].ToString();
                    data[9] = Leitura["mes"].ToString();

                    dt.Rows.Add(data);
                }

                dt.EndLoadData();

                dataGridView1.AutoResizeColumns();

            }
            catch (Exception Erro)
            {
                // The table is bound before the query runs, so rows read before a failure stay
                // visible.
                MessageBox.Show(Erro.Message);
            }
            finally
            {
                dt.Dispose();
                if (Leitura != null) Leitura.Close();
            }

            dataGridView1.ReadOnly = true;
        }

        /// <summary>
        /// The search reuses the values from the constructor, since nothing on this form changes
        /// them.
        /// </summary>
        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex call moves a control to the front, so the grid ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();

            this.clsbtnPesquisar.Click += new EventHandler(this.clsbtnPesquisar_Click);

            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(6, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(980, 473);
            this.dataGridView1.TabIndex = 51;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(992, 567);
            this.Controls.Add(this.dataGridView1);
            this.Name = "_pesqCnj";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this._pesqCnj_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
