/*
 * Shows a read-only grid of rows from the local Prestadores table for the prf and CNPJ given to
 * the constructor. Form load, every change of the search box and the search button all call
 * loadData, which rebuilds the grid from a name LIKE query. A double-click copies the selected
 * row's two cells into the caller's TextBoxes, when the second constructor supplied them, and then
 * disposes the form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassFenteTro;
using ISSQNOffline.wsoffline;

namespace ISSQNOffline
{
    public class _pesqPrs : clsConsulta
    {
        /// <summary>
        /// _prf and _cnpj filter the query in loadData; _cnpjn is only joined to _cnpj for
        /// base.setEmp in pesqPrs_Load.
        /// </summary>
        string _prf;
        string _prfn;
        string _cnpj;
        string _cnpjn;
        OleDbConnection _conexao;
        OleDbCommand Comando;
        OleDbDataReader Leitura;
        string Declaracao;
        DataTable dt;
        /// <summary>
        /// Target boxes for the chosen row; they stay null with the first constructor, so a
        /// double-click there only closes the form.
        /// </summary>
        TextBox cod;
        TextBox nom;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private TextBox txtpesq;
        private Label label2;
        Comp comp = new Comp();

        public _pesqPrs(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;

        }
        public _pesqPrs(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn,TextBox cod,TextBox nom)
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
        /// A new two-column table is bound before the query runs, so a failed query leaves an empty
        /// grid and shows the message instead of throwing. Column 0, headed CNPJ/CPF, is filled
        /// from the cod field, and that is the value DblClick hands back.
        /// </summary>
        private void loadData()
        {
            int nCount = 0;

            dt = new DataTable("MyTable");
            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("CNPJ/CPF"));
            dt.Columns.Add(new DataColumn("R.Social/Nome"));
            dataGridView1.DataSource = dt;
            dataGridView1.ReadOnly = true;

            try
            {

                Declaracao = "SELECT * FROM Prestadores WHERE (nom LIKE @nom) AND (prf = @prf) AND (cnp = @cnp) ORDER BY nom";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                // OleDb binds parameters by position, so the Add order must stay nom, prf, cnp,
                // matching the placeholders in the SQL.
                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));

                // Wraps the text for a contains-match: typing SIL sends %SIL%, and an empty box
                // sends %%, which lists every row with a non-null name for this prf and cnp.
                Comando.Parameters["nom"].Value = "%" + txtpesq.Text + "%";
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                

                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow dr = dt.NewRow();

                    
                    dr[0] = Leitura["cod"].ToString();
                    dr[1] = Leitura["nom"].ToString();
                    dt.Rows.Add(dr);
                    nCount++;

                }
                dt.EndLoadData();
                dataGridView1.AutoResizeColumns();

            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message);

            }
            finally
            {
                dt.Dispose();
                // Closing the reader frees the connection for the next call; the null check covers
                // a failure before the first ExecuteReader ever ran.
                if (Leitura != null) Leitura.Close();
            }

            dataGridView1.ReadOnly = true;

        }

        /// <summary>
        /// Only cod is tested, since the second constructor sets cod and nom together; the form is
        /// disposed whether or not anything was copied.
        /// </summary>
        private void DblClick(object sender, EventArgs e)
        {
            if (cod !=null && dataGridView1.CurrentRow != null)
            {
                cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
            }
            this.Dispose();

        }


        private void pesqPrs_Load(object sender, EventArgs e)
        {
            base.setEmp(_cnpj + " - " + _cnpjn);
            base.setTit("Pesquisa de Prestadores");
            this.dataGridView1.DoubleClick += new EventHandler(DblClick);
            base.Controls.Add(dataGridView1);
            
            loadData();

        }

        /// <summary>
        /// Runs the query on every keystroke, so the grid follows the text as it is typed.
        /// </summary>
        private void txtpesq_TextChanged(object sender, EventArgs e)
        {
            loadData();
        }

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

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.txtpesq = new TextBox();
            this.label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // clsbtnPesquisar
            // 
            this.clsbtnPesquisar.Click += new EventHandler(this.clsbtnPesquisar_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(7, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(979, 467);
            this.dataGridView1.TabIndex = 51;
            // 
            // txtpesq
            // 
            this.txtpesq.CharacterCasing = CharacterCasing.Upper;
            this.txtpesq.Location = new Point(65, 56);
            this.txtpesq.MaxLength = 60;
            this.txtpesq.Name = "txtpesq";
            this.txtpesq.Size = new Size(448, 20);
            this.txtpesq.TabIndex = 1;
            this.txtpesq.TextChanged += new EventHandler(this.txtpesq_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Pesquisar";
            // 
            // _pesqPrs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(992, 567);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtpesq);
            this.Controls.Add(this.dataGridView1);
            this.Name = "_pesqPrs";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.pesqPrs_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.txtpesq, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
