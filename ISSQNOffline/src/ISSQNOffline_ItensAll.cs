/*
 * Three classes work on the local OLE DB store over a connection the caller opens, and none of
 * them opens or closes it. _prcReseta deletes rows from a fixed list of tables in its constructor,
 * chosen by opcao: every row, the rows of one prf, or the rows of one prf and cnp pair.
 * _prcInicializa checks in its constructor whether Parametros holds a row for a prf and reports
 * the answer through erro. _pesqItensAll is a search form built on ClassFenteTro.clsConsulta. It
 * lists the ItensAll rows of one prf in a read-only grid and, on a double click, copies the chosen
 * row into three caller text boxes and then disposes itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

using ClassFenteTro;

namespace ISSQNOffline
{
    /// <summary>
    /// All work happens in the constructor, and the instance keeps nothing a caller reads
    /// afterwards.
    /// </summary>
    internal class _prcReseta
    {
        private OleDbCommand Comando;
        private string Declaracao;
        private Comp comp = new Comp();

        /// <summary>
        /// The deletes run one by one with no transaction. An exception stops at the failing
        /// statement and keeps the rows already deleted. A null opcao throws inside the try and
        /// lands in the same catch.
        /// </summary>
        public _prcReseta(OleDbConnection _conexao, string _prf, string _cnpj, string opcao)
        {
            try
            {
                // TUDO empties 14 tables with no filter, including ContribuintesADM and Cidades,
                // which the other two options leave alone.
                if (opcao.Equals("TUDO"))
                {
                    Declaracao = "DELETE FROM Parametros";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM ContribuintesADM";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Cidades";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM TipoDoc";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM ItensAll";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Itens";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Prestadores";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Tomadores";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Formularios";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Conjugados";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecPrestadores";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecConjugadas";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecTomadores";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Nfe";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.ExecuteNonQuery();
                }
                // The three checks are separate ifs, but at most one can match because the strings
                // differ. Any other opcao value deletes nothing. PREF removes the rows whose prf
                // equals _prf from 12 tables, and _cnpj is not read in this branch.
                if (opcao.Equals("PREF"))
                {
                    // OleDb binds parameters by the order they are added, not by their names, so
                    // each command adds them in the order the placeholders appear in the SQL text.
                    Declaracao = "DELETE FROM Parametros WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM TipoDoc WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM ItensAll WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Itens WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Prestadores WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Tomadores WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Formularios WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Conjugados WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecPrestadores WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecConjugadas WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecTomadores WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Nfe WHERE (prf = @prf)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();
                }
                // USER deletes only the rows matching both _prf and _cnpj, in 9 tables.
                // Parametros, TipoDoc and ItensAll keep their rows, and so do the two tables only
                // TUDO clears.
                if (opcao.Equals("USER"))
                {
                    Declaracao = "DELETE FROM Itens WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    // prf is added before cnp because that is the order of the placeholders in the
                    // WHERE clause.
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Prestadores WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Formularios WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Conjugados WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecPrestadores WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecConjugadas WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM DecTomadores WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    Declaracao = "DELETE FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp)";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The exception is shown and not rethrown, so the constructor returns normally
                // even after a partial reset.
                MessageBox.Show(ex.ToString());
            }
        }
    }

    /// <summary>
    /// erro ends false only when Parametros holds at least one row for the given prf.
    /// </summary>
    internal class _prcInicializa
    {
        private bool Erro;
        private OleDbCommand Comando;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private Comp comp = new Comp();
        
        public _prcInicializa(OleDbConnection _conexao, string _prf)
        {
            try
            {
                // Erro starts true, so a missing row and a failed query both leave it true.
                Erro = true;
                Declaracao = "SELECT * FROM Parametros WHERE (prf = @prf)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();

                // Only the first row is read, so extra rows for the same prf change nothing.
                if (Leitura.Read())
                {
                    Erro = false;
                }
                Leitura.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public bool erro
        {
            get
            {
                return Erro;
            }
            set
            {
                Erro = value;
            }
        }
    }

    /// <summary>
    /// clsbtnPesquisar, clsbtnFechar, setEmp and setTit come from the base class clsConsulta.
    /// </summary>
    public class _pesqItensAll : ClassFenteTro.clsConsulta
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
        private Comp comp = new Comp();
        
        /// <summary>
        /// These are the target boxes for DblClick. They stay null with the first constructor, so a
        /// double click then only closes the form.
        /// </summary>
        TextBox cod;
        TextBox nom;
        TextBox alq;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;

        /// <summary>
        /// This constructor gives a browse-only form, because no text boxes are set.
        /// </summary>
        public _pesqItensAll(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        /// <summary>
        /// The three boxes receive grid columns 0, 1 and 2 of the double-clicked row: code,
        /// description and rate, in that order.
        /// </summary>
        public _pesqItensAll(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, TextBox cod, TextBox nom, TextBox alq)
        {
            InitializeComponent();
            this.cod = cod;
            this.nom = nom;
            this.alq = alq;
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        /// <summary>
        /// The header joins code and name with " - ". For example, _cnpj "11" and _cnpjn "Loja"
        /// give "11 - Loja".
        /// </summary>
        private void pesqItensAll_Load(object sender, EventArgs e)
        {
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Pesquisa de Itens de Serviço p/Tomadores");
            dataGridView1.DoubleClick += new EventHandler(DblClick);
            this.Controls.Add(dataGridView1);
            loadData();
        }

        /// <summary>
        /// Each call builds a new DataTable and rebinds the grid, so pressing Pesquisar again
        /// replaces the rows instead of appending to them.
        /// </summary>
        private void loadData()
        {
            int n = 0;
            dt = new DataTable("MyTable");

            // Create columns
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("Código"));
            dt.Columns.Add(new DataColumn("Descricao"));
            dt.Columns.Add(new DataColumn("Alíquota"));

            // The table is bound before it is filled. BeginLoadData and EndLoadData around the
            // loop hold back index and constraint work until all rows are in.
            dataGridView1.DataSource = dt;
            dataGridView1.ReadOnly = true;

            try
            {
                // ORDER BY cod sets the order in which rows are first shown.
                Declaracao = "SELECT * FROM ItensAll WHERE (prf = @prf) ORDER BY cod";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow dr = dt.NewRow();

                    // Every field is stored as text, because the three columns were created
                    // without a data type.
                    dr[0] = Leitura["cod"].ToString();
                    dr[1] = Leitura["nom"].ToString();
                    // alq is converted to a string and passed through comp.DoubleToReal, and the
                    // result is what the grid shows.
                    dr[2] = comp.DoubleToReal(Leitura["alq"].ToString());

                    dt.Rows.Add(dr);
                    n++;
                }
                dt.EndLoadData();
                dataGridView1.AutoResizeColumns();
            }
            catch (Exception ex)
            {
                // Only the message is shown here. Rows added before the error stay in the grid.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                dt.Dispose();
                // The reader is closed even when the loop throws. The null check covers a failure
                // before the first ExecuteReader ever assigned Leitura.
                if (Leitura != null) Leitura.Close();
            }

            dataGridView1.ReadOnly = true;


        }


        /// <summary>
        /// The values are read from the grid's current row, so a column sort picks the row shown.
        /// </summary>
        private void DblClick(object sender, EventArgs e)
        {
            // With the browse-only constructor cod is null, so nothing is copied. CurrentRow is
            // null when the grid has no current row, for example when the list came back empty.
            if (cod != null && dataGridView1.CurrentRow != null)
            {
                cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
                alq.Text = dataGridView1.CurrentRow.Cells[2].Value.ToString();
            }

            // The form disposes itself after every double click, whether or not it copied values,
            // so a caller cannot show the same instance again.
            this.Dispose();
        }

        /// <summary>
        /// This handler is wired in InitializeComponent to the base-class search button, so each
        /// press reloads the grid from the database.
        /// </summary>
        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// components holds only designer-created components. Child controls such as the grid are
        /// disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(..., 0) moves a control to the front, and the last call wins, so the
        /// grid ends in front of both base-class buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // clsbtnPesquisar
            // 
            this.clsbtnPesquisar.Click += new System.EventHandler(this.clsbtnPesquisar_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(7, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(979, 473);
            this.dataGridView1.TabIndex = 51;
            // 
            // _pesqItensAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(992, 567);
            this.Controls.Add(this.dataGridView1);
            this.Name = "_pesqItensAll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.pesqItensAll_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
