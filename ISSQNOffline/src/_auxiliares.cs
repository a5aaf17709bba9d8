/*
 * Three helpers move data between a local OLE DB database and a web service proxy.
 * _envDecTomadores selects pending DecTomadores rows for one prf, and also for one cnp unless the
 * admin flag is "SIM". It sends each row to the service, deletes the rows the service accepts and
 * writes the reply text into err for the rows it rejects. _pesqTom is a search form over Tomadores
 * that reloads its grid on each keystroke or button click, and when given two text boxes it copies
 * the double-clicked row into them. _retUsuario fetches user records from the service and replaces
 * the matching Parametros rows. The work runs in constructors and form events, and callers read
 * the outcome afterwards through pEnviados, pErros and erro.
 */
using System;
using System.Drawing;  

using System.Windows.Forms; 

using System.Data.OleDb;
using System.Collections;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web.Services;

using System.Data;
using ISSQNOffline.wsoffline;

namespace ISSQNOffline
{
    /// <summary>
    /// All work happens in the constructor, so build one instance per send and then read pEnviados,
    /// pErros and erro. The connection must already be open, because ExecuteReader is called on it
    /// directly. If it is closed, the resulting exception lands in pErros.
    /// </summary>
    class _envDecTomadores
    {
        /// <summary>
        /// Comando runs the selection. Comando2 is rebuilt for each row to delete or update that
        /// row while Leitura is still open on the same connection.
        /// </summary>
        OleDbCommand Comando, Comando2;
        OleDbDataReader Leitura;
        string Declaracao, Declaracao2;
        /// <summary>
        /// Holds the service reply for the current row. It is cast to EnvDecTomadores[] and only
        /// element 0 is read.
        /// </summary>
        Array ret;
        /// <summary>
        /// Index 0 counts rows the service accepted and that were then deleted locally.
        /// </summary>
        public int[] pEnviados
        {
            get { return _enviados; }
            set { _enviados = value; }
        }
        /// <summary>
        /// Collects, in order, the okk text of each rejected row and the full ToString of any
        /// exception.
        /// </summary>
        public ArrayList pErros
        {
            get { return _erros; }
        }

        public bool erro
        {
            
            get
            {
                return _erro;
            }
            set
            {
                _erro = value;
            }
        }

        /// <summary>
        /// Supplies the password sent with every row (pPwd) and the DateToString and DoubleToDolar
        /// conversions applied to date and amount columns before sending.
        /// </summary>
        Comp comp = new Comp();
        ArrayList _erros = new ArrayList();
        int[] _enviados = new int[2];
        string[] _ativo = new string[]{"","",""};
        bool _erro;
        /// <summary>
        /// The comparison with "SIM" is case-sensitive: only that exact text widens the selection
        /// to every cnp under _prf, and any other value restricts it to _cnpj. A null _adm throws
        /// here, and the catch below reports it.
        /// </summary>
        public _envDecTomadores(OleDbConnection _conexao,
                            webservice wsmj, 
                            string _prf, 
                            string _cnpj,
                            string _adm)
        {
            try
            {
                if (_adm.Equals("SIM"))
                {
                    // Rows go out in ctr order, so the service receives them in that sequence
                    // within one run.
                    Declaracao = "SELECT * FROM DecTomadores WHERE (prf = @prf) ORDER BY ctr";
                    Comando = new OleDbCommand( Declaracao, _conexao);

                    // OleDb binds parameters by position, not by name, so the Add calls must
                    // follow the order of the @ markers in the SQL text.
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar)); 

                    Comando.Parameters["prf"].Value = _prf;

                    Leitura = Comando.ExecuteReader();
                }
                else
                {

                    Declaracao = "SELECT * FROM DecTomadores WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY ctr";
                    Comando = new OleDbCommand( Declaracao, _conexao);

                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar)); 
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar)); 

                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;

                    Leitura = Comando.ExecuteReader();
                    
                }



                // Each row makes one synchronous service call before the next row is read. DBNull
                // columns become empty strings through ToString.
                while (Leitura.Read())
                {         
                 // Arguments are positional: comp.pPwd sits third, between cnp and ano. Date and
                 // amount columns pass through comp, and all other columns are sent as raw text.
                 ret = wsmj.EnvDecTomadores(
                                               Leitura["prf"].ToString(),         
                                               Leitura["cnp"].ToString(),         
                                               comp.pPwd,
                                               Leitura["ano"].ToString(),         
                                               Leitura["mes"].ToString(),         
                                               Leitura["cnpj"].ToString(),        
                                               Leitura["tip"].ToString(),         
                                               Leitura["ctr"].ToString(),         
                                               Leitura["dia"].ToString(),         
                                               comp.DateToString(Leitura["dat"].ToString()),        
                                               Leitura["ret"].ToString(),         
                                               comp.DoubleToDolar(Leitura["val"].ToString()),       
                                               comp.DoubleToDolar(Leitura["valtrib"].ToString()),   
                                               comp.DoubleToDolar(Leitura["iss"].ToString()),       
                                               comp.DoubleToDolar(Leitura["benef"].ToString()),     
                                               comp.DoubleToDolar(Leitura["issret"].ToString()),    
                                               comp.DoubleToDolar(Leitura["ded"].ToString()),          
                                               Leitura["obs"].ToString(),         
                                               comp.DoubleToDolar(Leitura["aliq1"].ToString()),       
                                               comp.DoubleToDolar(Leitura["aliq2"].ToString()),       
                                               comp.DoubleToDolar(Leitura["aliq3"].ToString()),       
                                               comp.DoubleToDolar(Leitura["val1"].ToString()),        
                                               comp.DoubleToDolar(Leitura["val2"].ToString()),       
                                               comp.DoubleToDolar(Leitura["val3"].ToString()),        
                                               Leitura["ativ1"].ToString(),
                                               Leitura["ativ2"].ToString(),
                                               Leitura["ativ3"].ToString(),
                                               comp.DateToString(Leitura["dte"].ToString()),
                                               Leitura["item1"].ToString(),
                                               Leitura["item2"].ToString(),
                                               Leitura["item3"].ToString(),
                                               Leitura["cid1"].ToString(),
                                               Leitura["cid2"].ToString(),
                                               Leitura["cid3"].ToString(),
                                               Leitura["cidn1"].ToString(),
                                               Leitura["cidn2"].ToString(),
                                               Leitura["cidn3"].ToString(),
                                               Leitura["locr1"].ToString(),
                                               Leitura["locr2"].ToString(),
                                               Leitura["locr3"].ToString(),
                                               comp.DoubleToDolar(Leitura["per"].ToString()));                    


                    // Only the exact text "OK" counts as acceptance, and any other okk text is
                    // treated as a rejection message. An empty reply array throws
                    // IndexOutOfRangeException here, which the catch turns into an error entry and
                    // which ends the loop.
                    if (((EnvDecTomadores[])ret)[0].okk.ToString().Equals("OK"))
                    {

                        // The seven key columns identify the row just sent, with values taken from
                        // the current reader row. Any other row sharing all seven values is
                        // deleted along with it.
                        Declaracao2 = "DELETE FROM DecTomadores " +
                              "   WHERE   (prf = @prf) " +
                              "     AND            (cnp = @cnp) " +
                              "     AND            (ano = @ano) " +
                              "     AND            (mes = @mes) " +
                              "     AND            (cnpj = @cnpj) "+
                              "     AND            (tip = @tip) "+
                              "     AND            (ctr = @ctr)";

                        Comando2 = new OleDbCommand( Declaracao2, _conexao);

                        // The Add order below must match the @ markers: prf, cnp, ano, mes, cnpj,
                        // tip, ctr.
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ano", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("mes", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("tip", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));

                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ano"].Value = Leitura["ano"].ToString();
                        Comando2.Parameters["mes"].Value = Leitura["mes"].ToString();
                        Comando2.Parameters["cnpj"].Value = Leitura["cnpj"].ToString();
                        Comando2.Parameters["tip"].Value = Leitura["tip"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();

                        Comando2.ExecuteNonQuery();
                        // The count rises only after the delete succeeds. If the delete throws,
                        // the service has already accepted the row, but it is neither counted nor
                        // removed, and the loop stops.
                        _enviados[0]++;

                    }
                    else
                    {
                        // A rejected row stays in the table, so the next run sends it again. The
                        // service's reply is kept in its err column until then.
                        Declaracao2 = "UPDATE DecTomadores " +
                                          "    SET     err = @err " +
                                          "    WHERE   (prf = @prf) " +
                                          "      AND            (cnp = @cnp) " +
                                          "      AND            (ano = @ano) " +
                                          "      AND           (mes = @mes) " +
                                          "      AND           (cnpj = @cnpj) "+
                                          "      AND           (tip = @tip) "+
                                          "      AND           (ctr = @ctr)";

                        Comando2 = new OleDbCommand( Declaracao2, _conexao);

                        Comando2.Parameters.Clear();
                        // err is added first because SET comes before WHERE in the SQL text.
                        // Moving it would shift every bound value by one position.
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ano", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("mes", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("tip", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));

                        Comando2.Parameters["err"].Value = ((EnvDecTomadores[])ret)[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ano"].Value = Leitura["ano"].ToString();
                        Comando2.Parameters["mes"].Value = Leitura["mes"].ToString();
                        Comando2.Parameters["cnpj"].Value = Leitura["cnpj"].ToString();
                        Comando2.Parameters["tip"].Value = Leitura["tip"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();

                        Comando2.ExecuteNonQuery();

                        _erros.Add(((EnvDecTomadores[])ret)[0].okk.ToString());
                        // erro is set for rejections, and also by the catch below.
                        _erro = true;
                    }          
                          
                }

                Leitura.Close();
                
            }
            catch (Exception ex)
            {
                // An exception ends the loop and sets erro. Rows already handled stay deleted or
                // updated, and the rest wait for the next run. The reader is closed.
                if (Leitura != null) Leitura.Close();
                _erros.Add(ex.ToString());
                _erro = true;
            }
            
        }
    } 


    /// <summary>
    /// A search form over Tomadores, limited to one prf and one cnp. The close button,
    /// clsbtnPesquisar, setEmp and setTit come from clsConsulta.
    /// </summary>
    public class _pesqTom : ClassFenteTro.clsConsulta
    {
        Comp comp = new Comp();


        string _prf;
        string _prfn;

        /// <summary>
        /// _cnpj filters every query, and together with _cnpjn it forms the header text "_cnpj -
        /// _cnpjn".
        /// </summary>
        string _cnpj;
        string _cnpjn;

        OleDbConnection _conexao;
        OleDbCommand Comando; OleDbDataReader Leitura; string Declaracao;
        DataTable dt;


        /// <summary>
        /// These receive the selected row's first and second cells. With the five-argument
        /// constructor they stay null, and DblClick then only closes the form.
        /// </summary>
        TextBox cod;
        TextBox nom;

        /// <summary>
        /// Use this constructor when the form should return a choice into the caller's two text
        /// boxes.
        /// </summary>
        public _pesqTom(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj,string _cnpjn, TextBox cod,TextBox nom)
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
        /// Browse-only constructor: double-clicking closes the form without copying anything.
        /// </summary>
        public _pesqTom(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();


 
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;

            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }  
        /// <summary>
        /// Rebuilds the table from scratch on each call, so rows from earlier searches never
        /// accumulate. The grid is bound before the fill, and BeginLoadData/EndLoadData hold back
        /// change handling while the rows are added.
        /// </summary>
        private void loadData()
        {
            int Count = 0;

            dt = new DataTable("MyTable");
            dt.Columns.Clear();

            // DblClick reads cells by index 0 and 1, so this column order must stay as it is.
            dt.Columns.Add(new DataColumn("CNPJ/CPF"));
            dt.Columns.Add(new DataColumn("R.Social/Nome"));

            


            dataGridView1.DataSource = dt;
            dataGridView1.ReadOnly = true;




            try
            {

                // Matching is on nom only, with % on both sides. Example: typing "SIL" binds
                // "%SIL%", which matches any name containing SIL. An empty box binds "%%" and
                // lists every tomador for this prf and cnp.
                Declaracao = "SELECT * FROM Tomadores WHERE (nom LIKE @nom) AND (prf = @prf) AND (cnp = @cnp) ORDER BY nom";
                Comando = new OleDbCommand( Declaracao, _conexao);

                Comando.Parameters.Clear();

                // The positional order nom, prf, cnp must match the three @ markers in the SQL
                // text.
                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));

                Comando.Parameters["nom"].Value = "%" + txtpesq.Text + "%";
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;

                Leitura = Comando.ExecuteReader();

                dt.BeginLoadData();
                while (Leitura.Read())
                {
                    DataRow dr = dt.NewRow();

                    // The first grid column is filled from cod, under the header "CNPJ/CPF".
                    dr[0] = Leitura["cod"].ToString();
                    dr[1] = Leitura["nom"].ToString();

                    dt.Rows.Add(dr);
                    Count++;
                }
                dt.EndLoadData();

                dataGridView1.AutoResizeColumns();
            }
            catch (Exception Erro) { MessageBox.Show(Erro.Message); }
            finally { dt.Dispose(); if (Leitura != null) Leitura.Close(); }


            dataGridView1.ReadOnly = true;
        }
        /// <summary>
        /// A double-click anywhere in the grid uses CurrentRow. The null check covers an empty
        /// grid. The form is disposed whether or not values were copied.
        /// </summary>
        void DblClick(object sender, EventArgs e)
        {
            if (cod != null && dataGridView1.CurrentRow != null)
            {
                // The values are read from the grid's row, so they follow any column sort.
                cod.Text = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                nom.Text = dataGridView1.CurrentRow.Cells[1].Value.ToString();
            }
            this.Dispose();

        }


        /// <summary>
        /// Runs once when the form opens. It sets the header, attaches the double-click handler and
        /// does a first load with the empty search box, so the full list appears at once.
        /// </summary>
        private void pesqTom_Load(object sender, EventArgs e)
        {
            setEmp (_cnpj + " - " + _cnpjn);
            setTit ("Pesquisa de Tomadores");

            dataGridView1.DoubleClick += new System.EventHandler(this.DblClick);
            Controls.Add(dataGridView1);

 

            loadData();

           
        }

        /// <summary>
        /// Each keystroke reruns the whole query. MaxLength is 60, so the bound pattern has at most
        /// 62 characters.
        /// </summary>
        private void txtpesq_TextChanged(object sender, EventArgs e)
        {
            loadData();
        }

        private void clsbtnPesquisar_Click(object sender, EventArgs e)
        {
            loadData();
        }


        /// <summary>
        /// Stays null here, so Dispose only passes through to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, search box and label, and wires the inherited clsbtnPesquisar click. It
        /// then brings each control to the front with SetChildIndex. It runs before the
        /// constructor's fields are set, which is harmless because no query runs until Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtpesq = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.dataGridView1.Location = new System.Drawing.Point(8, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(978, 467);
            this.dataGridView1.TabIndex = 51;
            // 
            // txtpesq
            // 
            this.txtpesq.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtpesq.Location = new System.Drawing.Point(65, 56);
            this.txtpesq.MaxLength = 60;
            this.txtpesq.Name = "txtpesq";
            this.txtpesq.Size = new System.Drawing.Size(448, 20);
            this.txtpesq.TabIndex = 1;
            this.txtpesq.TextChanged += new System.EventHandler(this.txtpesq_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Pesquisar";
            // 
            // _pesqTom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(992, 567);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtpesq);
            this.Controls.Add(this.dataGridView1);
            this.Name = "_pesqTom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.pesqTom_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.txtpesq, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtpesq;
        private System.Windows.Forms.Label label2;
    }

    /// <summary>
    /// Fetches user records from the service and stores them in Parametros. Work runs in the
    /// constructor, and the outcome is read through erro, pErros and pEnviados[1], which counts the
    /// inserted records.
    /// </summary>
    class _retUsuario
    {

        OleDbCommand Comando;
        string Declaracao;

        /// <summary>
        /// Starts true and is cleared after each successful insert. False after construction means
        /// at least one record was written, not that all were.
        /// </summary>
        bool _erro;
        int Count;
        Array ret;

        public int[] pEnviados
        {
            get { return _enviados; }
            set { _enviados = value; }
        }
        public ArrayList pErros
        {
            get { return _erros; }
        }

        public bool erro
        {

            get
            {
                return _erro;
            }
            set
            {
                _erro = value;
            }
        }

        Comp comp = new Comp();
        ArrayList _erros = new ArrayList();
        int[] _enviados = new int[2];

        /// <summary>
        /// txtUsr and txtSnh are passed unchanged to RetUsers. The connection must already be open
        /// for the commands below.
        /// </summary>
        public _retUsuario(OleDbConnection _conexao,
                            webservice wsmj, string txtUsr, string txtSnh)
        {
            try
            {
                // Set first so that an empty reply, a null reply, or a failure before the first
                // insert all leave erro true.
                _erro = true;

                ret = wsmj.RetUsers(txtUsr, txtSnh);

                // For this one-dimensional array GetLength(0) equals Length. A null reply throws
                // here and is caught below, with erro still true.
                if (ret.GetLength(0) > 0)
                {
                    // Count advances only at the end of the body, so an exception skips it and
                    // leaves the loop. Example with three records where the second insert fails:
                    // record 1 is stored, record 2's old rows are already deleted, record 3 is
                    // untouched, pEnviados[1] = 1, erro is false and pErros holds one entry.
                    for (Count = 0; Count != ret.Length;)
                    {


                        // Delete-then-insert replaces rather than updates. When two records share
                        // a prf, only the later one remains.
                        Declaracao = "DELETE FROM Parametros WHERE (prf = @prf)";

                        Comando = new OleDbCommand( Declaracao, _conexao);

                        Comando.Parameters.Clear();
                        Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando.Parameters["prf"].Value = ((RegUsers[])ret)[Count].prf.ToString(); ;
                        Comando.ExecuteNonQuery();



                        // The column list uses prfset, prfend and out, while the markers are
                        // @prfs, @prfe and @out. Binding is positional, so the 32 markers must
                        // keep the same order as the 32 columns and as the Add calls below.
                        Declaracao = "INSERT INTO Parametros ( " +
                                    "prf " +
                                    ",prfn" +
                                    ",prfc" +
                                    ",prfset" +
                                    ",prfend" +
                                    ",prfdecr" +
                                    ",usr" +
                                    ",usrn" +
                                    ",cnpj" +
                                    ",cnpjn" +
                                    ",usrie" +
                                    ",usrim" +
                                    ",usrlgr" +
                                    ",usrnum" +
                                    ",usrcpl" +
                                    ",usrbai" +
                                    ",usrcid" +
                                    ",usrest" +
                                    ",usrcep" +
                                    ",adm" +
                                    ",sna" +
                                    ",ccv" +
                                    ",tra" +
                                    ",mtg" +
                                    ",loc" +
                                    ",prs" +
                                    ",out" +
                                    ",ctb" +
                                    ",fin"+
                                    ",aut"+
                                    ",nfe"+
                                    ",pdsc"+
                                    ")" +
                        " VALUES( " +
                                    "@prf " +
                                    ",@prfn" +
                                    ",@prfc" +
                                    ",@prfs" +
                                    ",@prfe" +
                                    ",@prfdecr" +
                                    ",@usr" +
                                    ",@usrn" +
                                    ",@cnpj" +
                                    ",@cnpjn" +
                                    ",@usrie" +
                                    ",@usrim" +
                                    ",@usrlgr" +
                                    ",@usrnum" +
                                    ",@usrcpl" +
                                    ",@usrbai" +
                                    ",@usrcid" +
                                    ",@usrest" +
                                    ",@usrcep" +
                                    ",@adm" +
                                    ",@sna" +
                                    ",@ccv" +
                                    ",@tra" +
                                    ",@mtg" +
                                    ",@loc" +
                                    ",@prs" +
                                    ",@out" +
                                    ",@ctb" +
                                    ",@fin"+
                                    ",@aut"+
                                    ",@nfe"+
                                    ",@pdsc"+
                                                   ")";


                        Comando = new OleDbCommand( Declaracao, _conexao);

                        Comando.Parameters.Clear();
                        Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prfn", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prfc", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prfs", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prfe", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prfdecr", OleDbType.VarChar));

                        Comando.Parameters.Add(new OleDbParameter("usr", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrn", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrie", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrim", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrlgr", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrnum", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrcpl", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrbai", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrcid", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrest", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("usrcep", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("adm", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("sna", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("ccv", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("tra", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("mtg", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("prs", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("out", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("ctb", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("fin", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("aut", OleDbType.VarChar));
                        Comando.Parameters.Add(new OleDbParameter("nfe", OleDbType.VarChar));
                        // pdsc is the only parameter not typed VarChar. Its value comes from
                        // comp.ToDecimal.
                        Comando.Parameters.Add(new OleDbParameter("pdsc", OleDbType.Double));


                        Comando.Parameters["prf"].Value = ((RegUsers[])ret)[Count].prf.ToString();
                        Comando.Parameters["prfn"].Value = ((RegUsers[])ret)[Count].prfn.ToString();
                        Comando.Parameters["prfc"].Value = ((RegUsers[])ret)[Count].prfc.ToString();
                        Comando.Parameters["prfs"].Value = ((RegUsers[])ret)[Count].prfs.ToString();
                        Comando.Parameters["prfe"].Value = ((RegUsers[])ret)[Count].prfe.ToString();
                        Comando.Parameters["prfdecr"].Value = ((RegUsers[])ret)[Count].prfdecr.ToString();



                        Comando.Parameters["usr"].Value = ((RegUsers[])ret)[Count].usr.ToString();
                        Comando.Parameters["usrn"].Value = ((RegUsers[])ret)[Count].usrn.ToString();
                        Comando.Parameters["cnpj"].Value = ((RegUsers[])ret)[Count].cnpj.ToString();
                        Comando.Parameters["cnpjn"].Value = ((RegUsers[])ret)[Count].cnpjn.ToString();
                        Comando.Parameters["usrie"].Value = ((RegUsers[])ret)[Count].usrie.ToString();
                        Comando.Parameters["usrim"].Value = ((RegUsers[])ret)[Count].usrim.ToString();
                        Comando.Parameters["usrlgr"].Value = ((RegUsers[])ret)[Count].usrlgr.ToString();
                        Comando.Parameters["usrnum"].Value = ((RegUsers[])ret)[Count].usrnum.ToString();
                        Comando.Parameters["usrcpl"].Value = ((RegUsers[])ret)[Count].usrcpl.ToString();
                        Comando.Parameters["usrbai"].Value = ((RegUsers[])ret)[Count].usrbai.ToString();
                        Comando.Parameters["usrcid"].Value = ((RegUsers[])ret)[Count].usrcid.ToString();
                        Comando.Parameters["usrest"].Value = ((RegUsers[])ret)[Count].usrest.ToString();
                        Comando.Parameters["usrcep"].Value = ((RegUsers[])ret)[Count].usrcep.ToString();

                        Comando.Parameters["adm"].Value = ((RegUsers[])ret)[Count].adm.ToString();
                        // The sna column is filled from the record's ss field, and out (below)
                        // from ott: the reply type and the table use different names for these
                        // two.
                        Comando.Parameters["sna"].Value = ((RegUsers[])ret)[Count].ss.ToString();

                        Comando.Parameters["ccv"].Value = ((RegUsers[])ret)[Count].ccv.ToString();
                        Comando.Parameters["tra"].Value = ((RegUsers[])ret)[Count].tra.ToString();
                        Comando.Parameters["mtg"].Value = ((RegUsers[])ret)[Count].mtg.ToString();
                        Comando.Parameters["loc"].Value = ((RegUsers[])ret)[Count].loc.ToString();
                        Comando.Parameters["prs"].Value = ((RegUsers[])ret)[Count].prs.ToString();
                        Comando.Parameters["out"].Value = ((RegUsers[])ret)[Count].ott.ToString();
                        Comando.Parameters["ctb"].Value = ((RegUsers[])ret)[Count].ctb.ToString();
                        Comando.Parameters["fin"].Value = ((RegUsers[])ret)[Count].fin.ToString();

                        Comando.Parameters["aut"].Value = ((RegUsers[])ret)[Count].aut.ToString();
                        Comando.Parameters["nfe"].Value = ((RegUsers[])ret)[Count].nfe.ToString();
                        Comando.Parameters["pdsc"].Value = comp.ToDecimal(((RegUsers[])ret)[Count].pdsc.ToString());
                        


                        Comando.ExecuteNonQuery();
                        
                        // Cleared and counted only after ExecuteNonQuery returns, so a failed
                        // insert is neither counted nor clears the flag.
                        _erro = false;
                        _enviados[1]++;
                        Count++;

                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception text is recorded here. erro is left as it was: true if no
                // insert succeeded, false otherwise.
                _erros.Add(ex.ToString());
            }
        }

    } 
}
