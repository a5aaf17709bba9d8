/*
 * Windows Forms entry screen for records of the Nfe table, scoped to the _prf and _cnpj pair given
 * to the constructor. loadData fills the combo boxes and a read-only grid that lists the pair's
 * Nfe rows. Double-clicking a grid row copies its control number into txtctr, calls load to fill
 * the form from that one record, and then puts the base clsDados into alter mode. tomador fills
 * the address and contact fields from Tomadores by the code in txtcnpj, and limpa resets the
 * record's fields. All queries share Declaracao, Comando and Leitura, so each call replaces what
 * the previous query left there.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using MskTextBox;
using MskComboBox;
using ClassFenteTro;
using TorvaNo;

namespace ISSQNOffline
{
    public partial class _frmNFe : clsDados
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// _prf and _cnpj are bound to the prf and cnp parameters of the Nfe, Tomadores and Itens
        /// lookups, and _prf alone keys the Parametros lookup; all four strings are set once, in
        /// the constructor.
        /// </summary>
        private String _prf;
        private String _prfn;
        private String _cnpj;
        private String _cnpjn;
        /// <summary>
        /// Connection supplied by the caller. Every command here runs on it, and it is passed on to
        /// the comp helpers; nothing in this form opens or closes it.
        /// </summary>
        private OleDbConnection _conexao;
        /// <summary>
        /// Comando and Leitura are reused by every query method. Each method assigns a new command
        /// and reader, so a method must finish with its reader before another one runs.
        /// </summary>
        private OleDbCommand Comando;
        private OleDbDataReader Leitura;

        /// <summary>
        /// SQL text of the most recent query, overwritten by each lookup.
        /// </summary>
        private String Declaracao;

        /// <summary>
        /// Helper used for combo data, date and money text conversions, reading control values and
        /// clearing controls.
        /// </summary>
        private Comp comp = new Comp();

        // Objetos GRID
        private System.Data.DataTable dt;

        #region Controles

        #region Visuais

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private MskComboBox.MskComboBox cmbret;
        /// <summary>
        /// Control number of the record; load uses it as the third key (ctr) next to prf and cnp.
        /// </summary>
        private MskTextBox.MskUpper txtctr;
        private MskTextBox.MskData txtdat;
        private System.Windows.Forms.Label txtout;
        private MskTextBox.MskUpper txtcnpj;
        private MskTextBox.MskUpper txtcnpjn;
        private MskTextBox.MskUpper txtaliq1;
        private MskTextBox.MskValor txtval1;
        private MskTextBox.MskValor txtiss1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private MskTextBox.MskValor txtiss2;
        private MskTextBox.MskValor txtval2;
        private MskTextBox.MskValor txtaliq2;
        private MskTextBox.MskValor txtiss3;
        private MskTextBox.MskValor txtval3;
        private MskTextBox.MskValor txtaliq3;
        private MskTextBox.MskValor txtval;
        private System.Windows.Forms.Label label12;
        private MskTextBox.MskValor txtvaltrib;
        private System.Windows.Forms.Label label17;
        private MskTextBox.MskValor txtiss;
        private System.Windows.Forms.Label label18;
        private MskTextBox.MskValor txtissret;
        private System.Windows.Forms.Label label20;
        private MskTextBox.MskValor txtissrec;
        private System.Windows.Forms.Label label22;
        private MskTextBox.MskValor txterr;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button pscnpj;
        private MskTextBox.MskUpper txtim;
        private System.Windows.Forms.Label label13;
        private MskTextBox.MskUpper txtie;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private MskTextBox.MskUpper txtcpl;
        private System.Windows.Forms.Label label24;
        private MskTextBox.MskUpper txtbai;
        private System.Windows.Forms.Label label25;
        private MskTextBox.MskUpper txtnum;
        private System.Windows.Forms.Label label26;
        private MskTextBox.MskUpper txtlgr;
        private System.Windows.Forms.Label label31;
        private MskTextBox.MskUpper txtmail;
        private System.Windows.Forms.Label label27;
        private MskTextBox.MskUpper txtcid;
        private MskComboBox.MskComboBox cmbest;
        private System.Windows.Forms.Label label28;
        private MskTextBox.MskCep txtcep;
        private System.Windows.Forms.Label label29;
        private MskTextBox.MskUpper txtfon;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txttxt;
        private System.Windows.Forms.Label label33;
        /// <summary>
        /// The f1 to f6 fields form six groups of number, date and value, loaded with the same date
        /// and money conversions.
        /// </summary>
        private MskTextBox.MskUpper txtf1n;
        private MskTextBox.MskData txtf1d;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private MskTextBox.MskValor txtf1v;
        private System.Windows.Forms.Label label36;
        private MskTextBox.MskValor txtf2v;
        private MskTextBox.MskData txtf2d;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private MskTextBox.MskUpper txtf2n;
        private System.Windows.Forms.Label label39;
        private MskTextBox.MskValor txtf3v;
        private MskTextBox.MskData txtf3d;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private MskTextBox.MskUpper txtf3n;
        private MskTextBox.MskValor txtf6v;
        private MskTextBox.MskData txtf6d;
        private MskTextBox.MskUpper txtf6n;
        private MskTextBox.MskValor txtf5v;
        private MskTextBox.MskData txtf5d;
        private MskTextBox.MskUpper txtf5n;
        private MskTextBox.MskValor txtf4v;
        private MskTextBox.MskData txtf4d;
        private MskTextBox.MskUpper txtf4n;
        private System.Windows.Forms.Label label42;
        private MskTextBox.MskValor txtdesci;
        private System.Windows.Forms.Label label43;
        private MskTextBox.MskValor txtdesco;
        private System.Windows.Forms.Label label44;
        private MskTextBox.MskValor txtbpis;
        private MskTextBox.MskValor txtapis;
        private MskTextBox.MskValor txtpis;
        private MskTextBox.MskValor txtcofins;
        private MskTextBox.MskValor txtacofins;
        private System.Windows.Forms.Label label45;
        private MskTextBox.MskValor txtbcofins;
        private MskTextBox.MskValor txtcsll;
        private MskTextBox.MskValor txtacsll;
        private System.Windows.Forms.Label label46;
        private MskTextBox.MskValor txtbcsll;
        private MskTextBox.MskValor txtinss;
        private MskTextBox.MskValor txtainss;
        private System.Windows.Forms.Label label47;
        private MskTextBox.MskValor txtbinss;
        private MskTextBox.MskValor txtirrf;
        private MskTextBox.MskValor txtairrf;
        private System.Windows.Forms.Label label48;
        private MskTextBox.MskValor txtbirrf;
        private System.Windows.Forms.Label label49;
        private MskTextBox.MskValor txtvpg;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Button psloc;
        private MskTextBox.MskUpper txtlocn;
        private System.Windows.Forms.Label label15;
        private MskTextBox.MskUpper txtloc;
        private MskTextBox.MskUpper txtlocr1;
        private MskTextBox.MskUpper txtlocr2;
        private MskTextBox.MskUpper txtlocr3;
        /// <summary>
        /// Each of the three service lines has an item combo plus activity, rate, place, value and
        /// ISS fields, with matching suffix 1, 2 or 3.
        /// </summary>
        private MskTextBox.MskUpper txtativ3;
        private MskTextBox.MskUpper txtativ2;
        private MskTextBox.MskUpper txtativ1;
        private System.Windows.Forms.Label label7;
        private MskComboBox.MskComboBox cmbitem1;
        private MskComboBox.MskComboBox cmbitem2;
        private MskComboBox.MskComboBox cmbitem3;
        private System.Windows.Forms.Label label16;
        private MskTextBox.MskValor txtper;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnReciboProv;
        private System.Windows.Forms.Label label21;
        private MskTextBox.MskValor txttret;
        #endregion
        #endregion

        #region Construtores

        /// <summary>
        /// Stores the connection and keys, sets the base into its cancel state, then decides
        /// whether btnReciboProv is enabled.
        /// </summary>
        public _frmNFe(OleDbConnection _conexao, String _prf, String _prfn, String _cnpj, String _cnpjn)
        {
            // Must run first: habilitaBtnRP below writes to btnReciboProv, which only exists once
            // the designer code has created the controls.
            InitializeComponent();

            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;

            base.setCancelar();
            // Runs after _conexao and _prf are assigned, because the Parametros query depends on
            // both.
            habilitaBtnRP();
        }

        #endregion

        #region Comportamentos
        // Das funções da classe mãe: "clsDados"

        // Carga dos métodos:
        private void loadData()
        {
            // ValueMember is "key", so load's cmbret.SelectedValue = ret matches the stored text
            // against the key column, not the displayed value.
            cmbret.ValueMember   = "key";
            cmbret.DisplayMember = "value";
            cmbret.DataSource = comp.aCombo(comp.SN());

            // The state combo is keyed the same way; load and tomador both select by the stored
            // est string.
            cmbest.ValueMember   = "key";
            cmbest.DisplayMember = "value";
            cmbest.DataSource = comp.aCombo(comp.UF());
            // All three item combos get the same populaItem call, so they offer the same list of
            // codes from Itens.
            comp.populaItem(_conexao, _prf, _cnpj, cmbitem1, "Itens", "cod", "cod", "");
            comp.populaItem(_conexao, _prf, _cnpj, cmbitem2, "Itens", "cod", "cod", "");
            comp.populaItem(_conexao, _prf, _cnpj, cmbitem3, "Itens", "cod", "cod", "");

            // A new table is built on each call, with six untyped columns holding text that is
            // already formatted for display.
            dt = new DataTable("MyTable");

            dt.Columns.Clear();
            dt.Columns.Add(new DataColumn("Controle"));
            dt.Columns.Add(new DataColumn("Data"));
            dt.Columns.Add(new DataColumn("Valor"));
            dt.Columns.Add(new DataColumn("Tomador"));
            dt.Columns.Add(new DataColumn("Descrição"));
            dt.Columns.Add(new DataColumn("Inconsistências"));

            // The grid is bound before rows are added. Rows added later show up through the
            // binding, and ReadOnly stops edits in the cells.
            dataGridView1.DataSource = dt;
            dataGridView1.ReadOnly = true;

            try
            {
                // Lists the six grid columns. ORDER BY 1 sorts by the first selected column, ctr,
                // using the column's type in the database.
                Declaracao = " " +
                " SELECT " +
                "     ctr, " +
                "     dat, " +
                "     val, " +
                "     cnpj, " +
                "     cnpjn, " +
                "     err " +
                " FROM " +
                "     Nfe " +
                " WHERE " +
                "     (prf = @prf) AND (cnp = @cnp) " +
                " ORDER BY 1";

                // The OLE DB provider binds parameters by position. The Add order must follow the
                // placeholder order in the SQL (prf, then cnp); the names only serve the indexer
                // lookups below. The other queries in this form follow the same rule.
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;

                Leitura = Comando.ExecuteReader();

                // BeginLoadData suspends notifications, index upkeep and constraints while the
                // rows go in; the EndLoadData call after the loop turns them back on.
                dt.BeginLoadData();

                while (Leitura.Read())
                {
                    DataRow row = dt.NewRow();

                    row[0] = Leitura["ctr"].ToString();
                    // Date and value are converted by comp before display, so the grid cells hold
                    // text and not DateTime or numeric values.
                    row[1] = comp.DateToString(Leitura["dat"].ToString());
                    row[2] = comp.DoubleToReal(Leitura["val"].ToString());
                    row[3] = Leitura["cnpj"].ToString();
                    row[4] = Leitura["cnpjn"].ToString();
                    // The err column fills the "Inconsistências" column.
                    row[5] = Leitura["err"].ToString();

                    dt.Rows.Add(row);
                }

                dt.EndLoadData();

                // Resized only after every row is in, so the widths fit the loaded content.
                dataGridView1.AutoResizeColumns();

            }
            catch (Exception e)
            {
                // A failure part way through leaves any rows already added in the grid. Only the
                // message is shown, and no exception reaches the caller.
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Dispose runs even when the load fails, but the grid is still bound to dt and
                // goes on showing its rows. The reader is closed on every path.
                dt.Dispose();
                if (Leitura != null) Leitura.Close();
            }
        }

        /// <summary>
        /// Loads the double-clicked record. Any exception in the try, such as touching CurrentRow
        /// when the grid has no current row, ends in the "Não selecionado!" message.
        /// </summary>
        private void DblClick(object sender, EventArgs e)
        {
            try
            {
                // The test reads the grid's current row, so it follows any column sort.
                if (dataGridView1.CurrentRow.Cells[0].Value.ToString() != "")
                {
                    // Takes the control number from the same current row, by its index, and hands
                    // it to load through txtctr.
                    txtctr.Text = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString();
                    load();
                    // Runs whether or not load found a matching record, because load's return
                    // value is not checked here.
                    base.setAlterar();
                }
            }
            catch
            {
                MessageBox.Show("Não selecionado!");
            }
        }

        /// <summary>
        /// Returns true only when a row matches prf, cnp and the ctr read from txtctr. In that case
        /// every field from the row is copied onto the form. On a missing row it returns false and
        /// leaves the form unchanged. An exception shows its message and returns false; any fields
        /// already set keep their new values.
        /// </summary>
        private Boolean load()
        {
            Boolean flag = false;

            try
            {
                // SELECT * is read by column name, so column order in the table does not matter.
                // Every name read below must exist, though, or the indexer throws and the
                // remaining fields are left as they were.
                Declaracao = "SELECT * FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                Comando.Parameters["ctr"].Value = comp.get(txtctr);

                Leitura = Comando.ExecuteReader();


                if (Leitura.Read())
                {
                    // Plain text columns are copied as is. DBNull columns come through as empty
                    // strings because ToString is used.
                    txtctr.Text = Leitura["ctr"].ToString();
                    txtcnpj.Text = Leitura["cnpj"].ToString();
                    txtcnpjn.Text = Leitura["cnpjn"].ToString();
                    txtie.Text = Leitura["ie"].ToString();
                    txtim.Text = Leitura["im"].ToString();
                    txtlgr.Text = Leitura["lgr"].ToString();
                    txtnum.Text = Leitura["num"].ToString();
                    txtcpl.Text = Leitura["cpl"].ToString();
                    txtbai.Text = Leitura["bai"].ToString();
                    txtcid.Text = Leitura["cid"].ToString();
                    cmbest.SelectedValue = Leitura["est"].ToString();
                    txtcep.Text = Leitura["cep"].ToString();
                    txtfon.Text = Leitura["fon"].ToString();
                    txtmail.Text = Leitura["mail"].ToString();

                    // Dates pass through DateToString and money or rate columns through
                    // DoubleToReal, the same conversions the grid uses.
                    txtdat.Text = comp.DateToString(Leitura["dat"].ToString());
                    txtf1n.Text = Leitura["f1n"].ToString();
                    txtf1d.Text = comp.DateToString(Leitura["f1d"].ToString());
                    txtf1v.Text = comp.DoubleToReal(Leitura["f1v"].ToString());
                    txtf2n.Text = Leitura["f2n"].ToString();
                    txtf2d.Text = comp.DateToString(Leitura["f2d"].ToString());
                    txtf2v.Text = comp.DoubleToReal(Leitura["f2v"].ToString());
                    txtf3n.Text = Leitura["f3n"].ToString();
                    txtf3d.Text = comp.DateToString(Leitura["f3d"].ToString());
                    txtf3v.Text = comp.DoubleToReal(Leitura["f3v"].ToString());
                    txtf4n.Text = Leitura["f4n"].ToString();
                    txtf4d.Text = comp.DateToString(Leitura["f4d"].ToString());
                    txtf4v.Text = comp.DoubleToReal(Leitura["f4v"].ToString());
                    txtf5n.Text = Leitura["f5n"].ToString();
                    txtf5d.Text = comp.DateToString(Leitura["f5d"].ToString());
                    txtf5v.Text = comp.DoubleToReal(Leitura["f5v"].ToString());
                    txtf6n.Text = Leitura["f6n"].ToString();
                    txtf6d.Text = comp.DateToString(Leitura["f6d"].ToString());
                    txtf6v.Text = comp.DoubleToReal(Leitura["f6v"].ToString());
                    txtloc.Text = Leitura["loc"].ToString();
                    // Must follow the txtloc assignment, since getCid reads the code in txtloc to
                    // fill the name in txtlocn.
                    comp.getCid(_conexao, txtloc, txtlocn);

                    // The item combos are selected before the getItem calls below, which read the
                    // chosen item from each combo.
                    cmbret.SelectedValue = Leitura["ret"].ToString();
                    cmbitem1.SelectedValue = Leitura["item1"].ToString();
                    cmbitem2.SelectedValue = Leitura["item2"].ToString();
                    cmbitem3.SelectedValue = Leitura["item3"].ToString();
                    // Fills activity, rate and place of service of each line from the item chosen
                    // in its combo.
                    comp.getItem(_conexao, _prf, _cnpj, cmbitem1, txtativ1, txtaliq1, txtlocr1);
                    comp.getItem(_conexao, _prf, _cnpj, cmbitem2, txtativ2, txtaliq2, txtlocr2);
                    comp.getItem(_conexao, _prf, _cnpj, cmbitem3, txtativ3, txtaliq3, txtlocr3);
                    // Runs after getItem, so the rate saved in the record replaces the rate
                    // getItem just put in each line. The form shows the stored rate, not the
                    // item's current one.
                    txtaliq1.Text = comp.DoubleToReal(Leitura["aliq1"].ToString());
                    txtaliq2.Text = comp.DoubleToReal(Leitura["aliq2"].ToString());
                    txtaliq3.Text = comp.DoubleToReal(Leitura["aliq3"].ToString());
                    txtval1.Text = comp.DoubleToReal(Leitura["val1"].ToString());
                    txtval2.Text = comp.DoubleToReal(Leitura["val2"].ToString());
                    txtval3.Text = comp.DoubleToReal(Leitura["val3"].ToString());
                    txtiss1.Text = comp.DoubleToReal(Leitura["iss1"].ToString());
                    txtiss2.Text = comp.DoubleToReal(Leitura["iss2"].ToString());
                    txtiss3.Text = comp.DoubleToReal(Leitura["iss3"].ToString());
                    txttxt.Text = Leitura["txt"].ToString();
                    txtval.Text = comp.DoubleToReal(Leitura["val"].ToString());
                    txtvaltrib.Text = comp.DoubleToReal(Leitura["valtrib"].ToString());
                    txtiss.Text = comp.DoubleToReal(Leitura["iss"].ToString());
                    txtissret.Text = comp.DoubleToReal(Leitura["issret"].ToString());
                    txtdesci.Text = comp.DoubleToReal(Leitura["desci"].ToString());
                    txtdesco.Text = comp.DoubleToReal(Leitura["desco"].ToString());
                    txtbinss.Text = comp.DoubleToReal(Leitura["binss"].ToString());
                    txtbirrf.Text = comp.DoubleToReal(Leitura["birrf"].ToString());
                    txtbcsll.Text = comp.DoubleToReal(Leitura["bcsll"].ToString());
                    txtbpis.Text = comp.DoubleToReal(Leitura["bpis"].ToString());
                    txtbcofins.Text = comp.DoubleToReal(Leitura["bcofins"].ToString());
                    txtainss.Text = comp.DoubleToReal(Leitura["ainss"].ToString());
                    txtairrf.Text = comp.DoubleToReal(Leitura["airrf"].ToString());
                    txtacsll.Text = comp.DoubleToReal(Leitura["acsll"].ToString());
                    txtapis.Text = comp.DoubleToReal(Leitura["apis"].ToString());
                    txtacofins.Text = comp.DoubleToReal(Leitura["acofins"].ToString());
                    txtinss.Text = comp.DoubleToReal(Leitura["inss"].ToString());
                    txtirrf.Text = comp.DoubleToReal(Leitura["irrf"].ToString());
                    txtcsll.Text = comp.DoubleToReal(Leitura["csll"].ToString());
                    txtpis.Text = comp.DoubleToReal(Leitura["pis"].ToString());
                    txtcofins.Text = comp.DoubleToReal(Leitura["cofins"].ToString());
                    txtper.Text = comp.DoubleToReal(Leitura["per"].ToString());
                    txttret.Text = comp.DoubleToReal(Leitura["tret"].ToString());
                    txtvpg.Text = comp.DoubleToReal(Leitura["vpg"].ToString());
                    txterr.Text = Leitura["err"].ToString();

                    // Set only after the last field is copied, so an exception while filling
                    // leaves the result false.
                    flag = true;
                }

                // Closed only on the success path, after the single row has been read.
                Leitura.Close();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return flag;
        }

        /// <summary>
        /// Disables btnReciboProv, then enables it only when the first Parametros row for _prf has
        /// a non-blank prfdecr. For example, prfdecr "   " trims to "" and keeps it disabled, and a
        /// DBNull value does the same because its ToString is empty. If there is no row, or the
        /// query fails, the button stays disabled.
        /// </summary>
        private void habilitaBtnRP()
        {
            try
            {
                btnReciboProv.Enabled = false;
                Declaracao = "SELECT * FROM Parametros WHERE (prf = @prf)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;

                Leitura = Comando.ExecuteReader();
                // Short-circuit order matters: the column is read only after Read has confirmed a
                // row exists.
                if (Leitura.Read() && Leitura["prfdecr"].ToString().Trim() != "")
                {
                    btnReciboProv.Enabled = true;
                }
                Leitura.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Looks up Tomadores by cod, using the text in txtcnpj. When a row is found it overwrites
        /// the address, registration, phone and mail fields. When none is found the fields are left
        /// as they were. Errors show a message and nothing else.
        /// </summary>
        private void tomador()
        {
            try
            {
                Declaracao = "SELECT * FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                // comp.get(txtcnpj) supplies the code, so the lookup key is whatever that helper
                // returns for the CNPJ box.
                Comando.Parameters["cod"].Value = comp.get(txtcnpj);

                Leitura = Comando.ExecuteReader();

                if (Leitura.Read())
                {
                    txtlgr.Text = Leitura["lgr"].ToString();
                    txtnum.Text = Leitura["num"].ToString();
                    txtcpl.Text = Leitura["cpl"].ToString();
                    txtbai.Text = Leitura["bai"].ToString();
                    // Selects by key in the state combo, as load does.
                    cmbest.SelectedValue = Leitura["est"].ToString();
                    txtcep.Text = Leitura["cep"].ToString();
                    txtfon.Text = Leitura["fon"].ToString();
                    txtie.Text = Leitura["ie"].ToString();
                    txtim.Text = Leitura["im"].ToString();
                    // Column names differ from Nfe here: mail comes from eml and the city from
                    // cidn, while load reads mail and cid.
                    txtmail.Text = Leitura["eml"].ToString();
                    // txtcnpjn is not touched by this lookup; it keeps whatever it held before.
                    txtcid.Text = Leitura["cidn"].ToString();
                }
                Leitura.Close();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Resets the record fields through comp.limpa: the key, the tomador and address block, the
        /// f1 to f6 groups, the service lines, the totals, the withholdings and the error text. It
        /// does not touch the grid or btnReciboProv.
        /// </summary>
        private void limpa()
        {
            // txtctr is cleared as well, so after limpa load has no control number to look up
            // until one is entered or picked in the grid.
            comp.limpa(txtctr);
            comp.limpa(txtcnpj);
            comp.limpa(txtcnpjn);
            comp.limpa(txtie);
            comp.limpa(txtim);
            comp.limpa(txtlgr);
            comp.limpa(txtnum);
            comp.limpa(txtcpl);
            comp.limpa(txtbai);
            comp.limpa(txtcid);
            comp.limpa(cmbest);
            comp.limpa(txtcep);
            comp.limpa(txtfon);
            comp.limpa(txtmail);

            comp.limpa(txtdat);
            comp.limpa(txtf1n);
            comp.limpa(txtf1d);
            comp.limpa(txtf1v);
            comp.limpa(txtf2n);
            comp.limpa(txtf2d);
            comp.limpa(txtf2v);
            comp.limpa(txtf3n);
            comp.limpa(txtf3d);
            comp.limpa(txtf3v);
            comp.limpa(txtf4n);
            comp.limpa(txtf4d);
            comp.limpa(txtf4v);
            comp.limpa(txtf5n);
            comp.limpa(txtf5d);
            comp.limpa(txtf5v);
            comp.limpa(txtf6n);
            comp.limpa(txtf6d);
            comp.limpa(txtf6v);

            // Combos are cleared through the same comp.limpa helper as the text boxes.
            comp.limpa(cmbret);
            comp.limpa(cmbitem1);
            comp.limpa(cmbitem2);
            comp.limpa(cmbitem3);
            comp.limpa(txtativ1);
            comp.limpa(txtaliq1);
            comp.limpa(txtlocr1);
            comp.limpa(txtativ2);
            comp.limpa(txtaliq2);
            comp.limpa(txtlocr2);
            comp.limpa(txtativ3);
            comp.limpa(txtaliq3);
            comp.limpa(txtlocr3);
            comp.limpa(txtval1);
            comp.limpa(txtval2);
            comp.limpa(txtval3);
            comp.limpa(txtiss1);
            comp.limpa(txtiss2);
            comp.limpa(txtiss3);
            comp.limpa(txtloc);
            // txtlocn is cleared with txtloc, because getCid only fills it when load runs.
            comp.limpa(txtlocn);
            comp.limpa(txttxt);
            comp.limpa(txtval);
            comp.limpa(txtvaltrib);
            comp.limpa(txtiss);
            comp.limpa(txtissret);

            comp.limpa(txtdesci);
            comp.limpa(txtdesco);
            comp.limpa(txtbinss);
            comp.limpa(txtbirrf);
            comp.limpa(txtbcsll);
            comp.limpa(txtbpis);
            comp.limpa(txtbcofins);
            comp.limpa(txtainss);
            comp.limpa(txtairrf);
            comp.limpa(txtacsll);
            comp.limpa(txtapis);
            comp.limpa(txtacofins);
            comp.limpa(txtinss);
            comp.limpa(txtirrf);
            comp.limpa(txtcsll);
            comp.limpa(txtpis);
            comp.limpa(txtcofins);
            comp.limpa(txttret);

            // Clears the error text last, after the tax and total fields.
            comp.limpa(txterr);
        }
        #endregion
    }
}
