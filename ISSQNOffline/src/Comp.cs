using System;
using System.Data;
using System.Globalization;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using MskComboBox;

/*Classe de Componentes Globais*/

namespace ISSQNOffline
{
    class Comp
    {
        /// <summary>
        /// Returned by pPwd through def, so a null here would read as an empty string; no other
        /// member of the class reads it.
        /// </summary>
        private string _pwd = "PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Connection string for the Jet 4.0 OLE DB provider, opening a password-protected .mdb by
        /// a relative path. The file is therefore resolved against the process's current directory,
        /// not the executable's folder. pConn hands the string out unchanged.
        /// </summary>
        private string _conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\ISSQNOffline.mdb;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";

        /// <summary>
        /// Command text, command and reader used only by getCnpjAtivo; every other query method
        /// works with its own locals, so these three fields carry no state between the other calls.
        /// </summary>
        string Declaracao;
        OleDbCommand Comando;
        OleDbDataReader Leitura;

        /// <summary>
        /// Values of the active parameter row, filled by getCnpjAtivo. They stay empty strings
        /// until that call finds a row, and the properties below expose them.
        /// </summary>
        string _prf="", _prfn="";
        string _cnpj="", _cnpjn="";
        string _adm = "", _usr = "", _usrn="";
        string _ctb = "";

        public string pPrf
        {
            // Each of these getters passes its field through def with an empty default, which only
            // turns a null into ""; any non-empty value comes back exactly as stored.
            get { return def(_prf,""); }
        }

        public string pPrfn
        {
            get { return def(_prfn, ""); }
        }

        public string pCnpj
        {
            get { return def(_cnpj, ""); }
        }

        public string pCnpjn
        {
            get { return def(_cnpjn, ""); }
        }

        public string pUsr
        {
            get { return def(_usr, ""); }
        }

        public string pUsrn
        {
            get { return def(_usrn, ""); }
        }

        public string pAdm
        {
            get { return def(_adm, ""); }
        }

        public string pCtb
        {
            get { return def(_ctb, ""); }
        }
        public string pPwd
        {
            get { return def(_pwd, ""); }
        }
        public string pConn
        {
            // Unlike the other properties this one does not go through def; the field is set by
            // its initializer.
            get { return _conn; }
        }
        public void getCnpjAtivo(OleDbConnection _conexao)
        {
            try
            {
                // Parametros is read without a WHERE clause and only the first row the reader
                // yields is kept. If the table has no rows, every field keeps its previous value,
                // which is empty on a new instance.
                Declaracao = "SELECT * FROM Parametros";
                Comando = new OleDbCommand(Declaracao, _conexao);
                // ExecuteReader needs the connection to be open already. If it is not, the
                // exception is caught below and only shown as a message.
                Leitura = Comando.ExecuteReader();
                if (Leitura.Read())
                {
                    _prf = Leitura["prf"].ToString();
                    _prfn = Leitura["prfn"].ToString();
                    _cnpj = Leitura["cnpj"].ToString();
                    _cnpjn = Leitura["cnpjn"].ToString();
                    _adm = Leitura["adm"].ToString();
                    _ctb = Leitura["ctb"].ToString();
                    _usr = Leitura["usr"].ToString();
                    _usrn = Leitura["usrn"].ToString();
                }
                // The reader is closed before returning, so the next command the caller runs on
                // the same connection is not blocked by an open reader.
                Leitura.Close();
            }
            catch (Exception vErro)
            {
                // Errors are shown to the user and swallowed, and the caller gets no return value
                // to test. If a column is missing, the fields read before it are already
                // overwritten while the rest keep their old values.
                MessageBox.Show(vErro.Message);
            }
        }


        public void limpa(TextBox obj)
        {
            // The limpa overloads for text-like controls empty the text; the ComboBox overload
            // below works on the selection instead.
            obj.Clear();
        }
        public void limpa(MskTextBox.MskData obj)
        {
            obj.Clear();
        }
        public void limpa(MskTextBox.MskValor obj)
        {
            obj.Clear();
        }
        public void limpa(MskTextBox.MskCep obj)
        {
            obj.Clear();
        }
        /// <summary>
        /// The check and the assignment both use the integer 0 as an item value, not as a list
        /// index, and nothing changes unless that value is found.
        /// </summary>
        public void limpa(ComboBox obj)
        {
            // Only an item that is in the list is selected, as on .NET (Mono would select the first).
            if (obj.Items.Contains(0)) obj.SelectedItem = 0;
        }
        public void habilita(TextBox obj)
        {
            // Text-style controls are unlocked through ReadOnly rather than Enabled, so while
            // locked they can still take focus and let their text be selected and copied. ComboBox
            // and Button have no such mode and are toggled through Enabled.
            obj.ReadOnly = false;
        }
        public void habilita(MskTextBox.MskData obj)
        {
            obj.ReadOnly = false;
        }
        public void habilita(MskTextBox.MskValor obj)
        {
            obj.ReadOnly = false;
        }
        public void habilita(MskTextBox.MskCep obj)
        {
            obj.ReadOnly = false;
        }

        public void habilita(ComboBox obj)
        {
            obj.Enabled = true;
        }
        public void habilita(Button obj)
        {
            obj.Enabled = true;
        }
        public void desabilita(TextBox obj)
        {
            // desabilita mirrors habilita: ReadOnly for the text controls, Enabled for ComboBox
            // and Button, so every pair of calls restores the same property it changed.
            obj.ReadOnly = true;
        }
        public void desabilita(Button obj)
        {
            obj.Enabled = false;
        }

        public void desabilita(MskTextBox.MskData obj)
        {
            obj.ReadOnly = true;
        }
        public void desabilita(MskTextBox.MskValor obj)
        {
            obj.ReadOnly = true;
        }
        public void desabilita(MskTextBox.MskCep obj)
        {
            obj.ReadOnly = true;
        }

        public void desabilita(ComboBox obj)
        {
            obj.Enabled = false;
        }
        public void autoscr(ListBox lstMsg,string msg)
        {
            // Appends a line and, once more than five lines exist, scrolls so that the newest five
            // are in view. With 8 items TopIndex becomes 8 - 5 = 3, showing items 3 to 7.
            lstMsg.Items.Add(msg);
            // Refresh repaints at once, so each message appears even while the caller keeps the UI
            // thread busy with a long operation.
            lstMsg.Refresh();
            if (lstMsg.Items.Count > 5)
            {
                lstMsg.TopIndex = lstMsg.Items.Count - 5;
            }

        }

        public string reais(string x)
        {
            // Turns a dot-decimal string into comma form for display. Null or blank input becomes
            // "0", and "12.50" becomes "12,50".
            if (x == null) x = "";
            if (x.Trim().Length == 0)
                x = "0";
            // The dot is escaped so the pattern matches a literal period rather than any
            // character; every period in the string is replaced, not just the first.
            x = Regex.Replace(x, "\\.", ",");
            return x;
        }
        public decimal ToDecimal(string x)
        {
            // Parses with the dot as decimal separator and the comma as thousands separator in
            // groups of three, so "1,234.56" gives 1234.56. ConvertToDecimal turns any failure
            // into 0, so a caller cannot tell "0" from unreadable input.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";
            provider.NumberGroupSeparator = ",";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDecimal(x, provider);
        }
        public double ToDouble(string x)
        {
            // Same separator rules as ToDecimal, producing a double; unreadable input also yields
            // 0.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";
            provider.NumberGroupSeparator = ",";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDouble(x, provider);
        }

        public string zeroesq(string val, int max)
        {
            // Prepends zeros until the trimmed length reaches max, so ("7", 4) gives "0007". A
            // string already at or over max comes back unchanged and is never cut. Null counts as
            // empty, so (null, 2) gives "00".
            if (val == null) val = "";
            while (val.Trim().Length < max)
                val = "0" + val;
            return (val);
        }

        public void populaItem(OleDbConnection _conexao, string _prf, string _cnpj, ComboBox cb, string table, string cod, string nom, string def)
        {
            // Fills a ComboBox from the code and name columns of any table. Rows are filtered by
            // prf and, when _cnpj is not null, also by cnp. An empty row is then appended, and the
            // row whose code equals def is preselected; iloc counts row positions during that
            // search.
            int iloc = 0;

            try
            {
                string sql="";
                // A null _cnpj drops the cnp condition entirely; an empty string keeps it and only
                // matches rows whose cnp is empty.
                if(_cnpj==null)
                    sql = "SELECT DISTINCT " + nom + "," + cod + " FROM " + table +
                                                   " WHERE (prf = @prf) ORDER BY " + nom;
                else
                    sql = "SELECT DISTINCT " + nom + "," + cod + " FROM " + table +
                                                   " WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY " + nom;

                // Table and column names are joined into the SQL text, while prf and cnp are
                // passed as parameters. OLE DB binds parameters by position, not by name, so they
                // must be added in the same order as their markers appear in the text.
                OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                // A null prefix is sent as an empty string, so the query still runs and matches
                // rows whose prf is empty.
                cmd.Parameters["prf"].Value = _prf ?? "";
                if (_cnpj != null)
                {
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters["cnp"].Value = _cnpj;
                }
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                // The blank row is added after the ordered rows, so it sits at the end of the list
                // and gives the user an empty choice.
                DataRow branco = dt.NewRow();
                branco[cod] = "";
                branco[nom] = "";
                dt.Rows.Add(branco);
                cb.DataSource = dt;
                cb.DisplayMember = nom;
                cb.ValueMember = cod;
                // Walks the rows in the same order the ComboBox shows them, with iloc counting
                // positions. Each match sets SelectedIndex, so if several rows share the code the
                // last one wins. A def of "" selects the blank row or a later row with an empty
                // code. With no match, the selection stays where data binding left it.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr[cod].ToString().Equals(def)) cb.SelectedIndex=iloc;
                    iloc = iloc + 1;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
        }


        public bool checkPdsc(OleDbConnection _conexao, string _prf, string _cnpj, TextBox t)
        {
            // Returns false when no Parametros row exists for prf and cnpj, or when the amount in
            // t is above that row's pdsc. Both values are read in comma-decimal form, so "15,5"
            // against a pdsc of "10,0" gives false, while an amount equal to pdsc passes. If the
            // query throws, the message is shown and k is still true.
            bool k = true;

            try
            {
                string sql = "SELECT * FROM Parametros WHERE (prf = @prf AND cnpj = @cnpj) ";
                OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                cmd.Parameters["prf"].Value = _prf;
                cmd.Parameters["cnpj"].Value = _cnpj;

                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (RealToDouble(get(t)) > RealToDouble(dr["pdsc"].ToString()))
                        k = false;
                }
                else
                    k = false; 
                dr.Close();
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

         
        public bool getCtr(OleDbConnection _conexao, string _prf, string _cnpj, string _ctr)
        {
            // Checks a form control number in Formularios for the prf/cnp pair. An empty _ctr
            // skips the query and the method returns true.
            string ss = "";

            try
            {
                if (!_ctr.Equals(""))
                {
                    string sql = "SELECT * FROM Formularios WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cnp"].Value = _cnpj;
                    cmd.Parameters["ctr"].Value = _ctr;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // The three checks run in order and each one overwrites ss, so a row that
                        // is both cancelled and already used reports "já foi utilizado". A row
                        // passes only when cnc and nla are not "SIM" and ano is empty.
                        if (dr["cnc"].ToString().Equals("SIM")) ss = "Formulário cancelado!";
                        if (dr["nla"].ToString().Equals("SIM")) ss = "Formulário anulado!";
                        if (!dr["ano"].ToString().Equals("")) ss = "Formulário já foi utilizado!";
                    }
                    else
                        ss = "Formulário não cadastrado!";
                    dr.Close();
                }
            }
            catch (Exception vErr)
            {
                // An exception leaves ss empty, so after showing its message the method still
                // returns true.
                MessageBox.Show(vErr.Message);
            }

            // The collected text is shown once here and makes the result false; an empty ss means
            // the number may be used.
            if (ss.Equals(""))
                return true;
            else
            {
                MessageBox.Show(ss);
                return false;
            }
        }

        public bool getCnj(OleDbConnection _conexao, string _prf, string _cnpj, string ser, string ctr)
        {
            // Applies the same three checks as getCtr, in the same overwrite order, to Conjugados,
            // using the series ser as an extra key. An empty ctr returns true without a query.
            string ss = "";

            try
            {
                if (!ctr.Equals(""))
                {
                    string sql = "SELECT * FROM Conjugados WHERE (prf = @prf) AND (cnp = @cnp) AND (ser = @ser) AND (ctr = @ctr)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("ser", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cnp"].Value = _cnpj;
                    cmd.Parameters["ser"].Value = ser;
                    cmd.Parameters["ctr"].Value = ctr;

                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        if (dr["cnc"].ToString().Equals("SIM")) ss = "Formulário cancelado!";
                        if (dr["nla"].ToString().Equals("SIM")) ss = "Formulário anulado!";
                        if (!dr["ano"].ToString().Equals("")) ss = "Formulário já foi utilizado!";
                    }
                    else
                        ss = "Formulário não cadastrado!";
                    dr.Close();
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }

            if (ss.Equals(""))
                return true;
            else
            {
                MessageBox.Show(ss);
                return false;
            }
        }

        public bool getRetencao(OleDbConnection _conexao, string _prf, string _cnpj)
        {
            // Returns true as soon as the prf/cnp pair has at least one Itens row whose ori is
            // 'NAO'. No such row, or a failed query, gives false.
            bool ss = false;
            try
            {
                string sql = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp) AND (ori = 'NAO')";
                OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                cmd.Parameters["prf"].Value = _prf;
                cmd.Parameters["cnp"].Value = _cnpj;

                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ss=true;
                }
                dr.Close();
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return ss;
        }

        public bool getTomador(OleDbConnection _conexao, string _prf, string _cnpj, TextBox cod, TextBox nom)
        {
            // Looks up a client by the CPF/CNPJ typed in cod and fills nom with its name. An empty
            // cod returns false and touches neither box.
            bool k = false;

            try
            {
                if (!cod.Text.Equals(""))
                {
                    // mskcnpjcpf rewrites cod.Text into its punctuated form before the query, so
                    // the lookup matches codes stored with the mask. If the digit count is not 11
                    // or 14, mskcnpjcpf has already shown its message, both boxes are cleared and
                    // true is returned.
                    if (mskcnpjcpf(cod))
                    {
                        string sql = "SELECT * FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                        OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        cmd.Parameters["prf"].Value = _prf;
                        cmd.Parameters["cnp"].Value = _cnpj;
                        cmd.Parameters["cod"].Value = cod.Text;
                        OleDbDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            nom.Text = dr["nom"].ToString();
                            k = true;
                        }
                        else
                        {
                            // An unknown code clears both boxes and returns false, which tells the
                            // caller to keep the user on the field.
                            cod.Text = "";
                            nom.Text = "";
                        }
                        dr.Close();
                    }
                    else
                    {
                        cod.Text = "";
                        nom.Text = "";
                        k = true;
                    }
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        public bool getPrestador(OleDbConnection _conexao, string _prf, string _cnpj, TextBox cod, TextBox nom)
        {
            // Same flow as getTomador, against Prestadores. An empty code returns false and leaves
            // both boxes as they are. A bad digit count clears both and returns true. A found code
            // fills the name and returns true; an unknown code clears both and returns false.
            bool k = false;

            try
            {
                if (!cod.Text.Equals(""))
                {
                    if (mskcnpjcpf(cod))
                    {
                        string sql = "SELECT * FROM Prestadores WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                        OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        cmd.Parameters["prf"].Value = _prf;
                        cmd.Parameters["cnp"].Value = _cnpj;
                        cmd.Parameters["cod"].Value = cod.Text;
                        OleDbDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            nom.Text = dr["nom"].ToString();
                            k = true;
                        }
                        else
                        {
                            cod.Text = "";
                            nom.Text = "";
                        }
                        dr.Close();
                    }
                    else
                    {
                        cod.Text = "";
                        nom.Text = "";
                        k = true;
                    }
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        //Tabela de Itens para Prestador de Serviço
        public bool getItem(OleDbConnection _conexao, string _prf, string _cnpj, TextBox item, TextBox descr, TextBox aliq, 
                                                TextBox cid, TextBox cidn, TextBox orig)
        {
            // Normalizes the typed service item code, then loads its description, rate and origin
            // from Itens for the prf/cnp pair. Blank input clears all six boxes and returns true;
            // an unknown code clears them and returns false.
            bool k = false;

            try
            {
                if (item.Text.Trim().Length > 0)
                {
                    // Keeps only the digits, left-pads them to four and inserts a dot after the
                    // first two. "5" becomes "00.05", and "1401" or "14.01" becomes "14.01".
                    // Digits past the fourth are dropped, so "12345" gives "12.34".
                    item.Text = zeroesq(FiltraNumeros(item.Text), 4);
                    item.Text = item.Text.Substring(0, 2) + "." + item.Text.Substring(2, 2);
                    string sql = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cnp"].Value = _cnpj;
                    cmd.Parameters["cod"].Value = item.Text;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        descr.Text = dr["nom"].ToString();
                        aliq.Text  = dr["alq"].ToString();
                        orig.Text  = dr["ori"].ToString();
                        // An empty city code defaults to "0000" with the label LOCAL***, the same
                        // pair getCid produces for code 0000. A city the user has already entered
                        // is kept.
                        if (cid.Text.Equals(""))
                        {
                            cid.Text="0000";
                            cidn.Text="LOCAL***";
                        }
                        k = true;
                    }
                    else
                    {
                        item.Text = "";
                        descr.Text = "";
                        aliq.Text = "";
                        orig.Text = "";
                        cid.Text = "";
                        cidn.Text = "";
                    }
                    dr.Close();
                }
                else
                {
                    item.Text = "";
                    descr.Text = "";
                    aliq.Text = "";
                    orig.Text = "";
                    cid.Text = "";
                    cidn.Text = "";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        //Tabela geral de itens unica da prefeitura
        public bool getItemAll(OleDbConnection _conexao, string _prf, TextBox item, TextBox descr, TextBox aliq,
                                                TextBox cid, TextBox cidn, TextBox orig)
        {
            // Same normalization and outcomes as the TextBox getItem, but reads ItensAll and
            // filters by prf only, with no cnp condition.
            bool k = false;

            try
            {
                if (item.Text.Trim().Length > 0)
                {
                    item.Text = zeroesq(FiltraNumeros(item.Text), 4);
                    item.Text = item.Text.Substring(0, 2) + "." + item.Text.Substring(2, 2);
                    string sql = "SELECT * FROM ItensAll WHERE (prf = @prf) AND (cod = @cod)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cod"].Value = item.Text;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        descr.Text = dr["nom"].ToString();
                        aliq.Text = dr["alq"].ToString();
                        orig.Text = dr["ori"].ToString();
                        if (cid.Text.Equals(""))
                        {
                            cid.Text = "0000";
                            cidn.Text = "LOCAL***";
                        }
                        k = true;
                    }
                    else
                    {
                        item.Text = "";
                        descr.Text = "";
                        aliq.Text = "";
                        orig.Text = "";
                        cid.Text = "";
                        cidn.Text = "";
                    }
                    dr.Close();
                }
                else
                {
                    item.Text = "";
                    descr.Text = "";
                    aliq.Text = "";
                    orig.Text = "";
                    cid.Text = "";
                    cidn.Text = "";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        

        //Chamado pelo Lote Individual Nfe
        public bool getItem(OleDbConnection _conexao, string _prf, string _cnpj, ComboBox item, TextBox descr, TextBox aliq,TextBox orig)
        {
            // Uses the combo's SelectedValue as the item code exactly as it is, without the digit
            // normalization of the TextBox overload. With no selection the three boxes are cleared
            // and true is returned.
            bool k = false;

            try
            {
                    if (item.SelectedValue != null)
                    {
                        string sql = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                        OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        cmd.Parameters["prf"].Value = _prf;
                        cmd.Parameters["cnp"].Value = _cnpj;
                        cmd.Parameters["cod"].Value = item.SelectedValue.ToString();
                        OleDbDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            descr.Text = dr["nom"].ToString();
                            aliq.Text  = dr["alq"].ToString();
                            orig.Text  = dr["ori"].ToString();
                            k = true;
                        }
                        else
                        {
                            descr.Text = "";
                            aliq.Text = "";
                            orig.Text = "";
                        }
                        dr.Close();
                    }
                    else
                    {
                        descr.Text = "";
                        aliq.Text = "";
                        orig.Text = "";
                        k = true;
                    }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        //Chamado pelo Lote Sistema
        public bool getItem(OleDbConnection _conexao, string _prf, string _cnpj, string item, TextBox descr, TextBox aliq, TextBox orig)
        {
            // Same outcomes as the ComboBox overload, with the code passed as a string;
            // whitespace-only input counts as empty. A null item throws at Trim, which is caught,
            // shown, and gives false.
            bool k = false;

            try
            {
                if (item.Trim() != "")
                {
                    string sql = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cnp"].Value = _cnpj;
                    cmd.Parameters["cod"].Value = item;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        descr.Text = dr["nom"].ToString();
                        aliq.Text = dr["alq"].ToString();
                        orig.Text  = dr["ori"].ToString();
                        k = true;
                    }
                    else
                    {
                        descr.Text = "";
                        aliq.Text = "";
                        orig.Text = "";
                    }
                    dr.Close();
                }
                else
                {
                    descr.Text = "";
                    aliq.Text = "";
                    orig.Text = "";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        //Chamado em comboboxes
        public bool getItem(OleDbConnection _conexao, string _prf, string _cnpj, TextBox item, TextBox orig)
        {
            // Non-blank text in item triggers a read of Itens for the prf/cnp pair. The first row
            // returned supplies the code written back into item and the origin written into orig.
            bool k = false;

            try
            {
                if (item.Text.Trim() != "")
                {
                    string sql = "SELECT * FROM Itens WHERE (prf = @prf) AND (cnp = @cnp)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cnp"].Value = _cnpj;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        item.Text = dr["cod"].ToString();
                        orig.Text = dr["ori"].ToString();
                        k = true;
                    }
                    else
                    {
                        item.Text = "";
                        orig.Text = "";
                    }
                    dr.Close();
                }
                else
                {
                    item.Text = "";
                    orig.Text = "";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }
        //Chamado pelo Lote Individual Nfe
        public bool getItemAll(OleDbConnection _conexao, string _prf, ComboBox item, TextBox descr, TextBox aliq, TextBox orig)
        {
            // Looks up the selected code in ItensAll by prf only. A null selection clears the
            // three boxes and returns true; an unknown code clears them and returns false.
            bool k = false;

            try
            {
                if (item.SelectedValue != null)
                {
                    string sql = "SELECT * FROM ItensAll WHERE (prf = @prf) AND (cod = @cod)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                    cmd.Parameters["prf"].Value = _prf;
                    cmd.Parameters["cod"].Value = item.SelectedValue.ToString();
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        descr.Text = dr["nom"].ToString();
                        aliq.Text = dr["alq"].ToString();
                        orig.Text = dr["ori"].ToString();
                        k = true;
                    }
                    else
                    {
                        descr.Text = "";
                        aliq.Text = "";
                        orig.Text = "";
                    }
                    dr.Close();
                }
                else
                {
                    descr.Text = "";
                    aliq.Text = "";
                    orig.Text = "";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        public bool getCid(OleDbConnection _conexao,TextBox item,TextBox cod, TextBox nom,TextBox est)
        {
            // Resolves a four-digit city code in cod to its name and, when est is given, its
            // state. item acts as a gate: a null item counts as filled, while an item box with
            // empty text clears cod, nom and est and returns true.
            bool k = false;
            string item_cod = "";
            
            // "99999" only makes item_cod non-empty so that the lookup branch runs; the value
            // itself is not used anywhere else.
            if (item == null)
                item_cod = "99999";
            else
                item_cod = item.Text;

            try
            {
                if(item_cod.Length>0)
                    {
                    // Normalizes the code to four digits, so "12" becomes "0012". A blank cod also
                    // pads to "0000", and that code means local: nom gets LOCAL***, est is
                    // cleared, true is returned and no query runs.
                    cod.Text = zeroesq(FiltraNumeros(cod.Text), 4);
                    if (cod.Text != "0000")
                    {
                        string sql = "SELECT * FROM Cidades WHERE (cod = @cod)";
                        OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        cmd.Parameters["cod"].Value = cod.Text;
                        OleDbDataReader dr = cmd.ExecuteReader();
                        // An unknown code returns false and leaves nom and est holding whatever
                        // they already had.
                        if (dr.Read())
                        {
                            nom.Text = dr["nom"].ToString();
                            if (est != null)
                                est.Text = dr["est"].ToString();
                            k = true;
                        }
                        dr.Close();
                    }
                    else
                    {
                        nom.Text = "LOCAL***";
                        if (est != null)
                            est.Text = "";
                        k = true;
                    }
                }
                else
                {
                    cod.Text="";
                    nom.Text = "";
                    if (est != null)
                        est.Text = "";
                        k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        public bool getCid(OleDbConnection _conexao, TextBox cod, TextBox nom)
        {
            bool k = false;
            
            try
            {
                // Uses the same normalization and local rule as the five-argument overload. A
                // found city writes name and state into the single nom box as "name/state". An
                // unknown code returns false and leaves nom unchanged.
                cod.Text = zeroesq(FiltraNumeros(cod.Text), 4);
                if (cod.Text != "0000")
                {
                    string sql = "SELECT * FROM Cidades WHERE (cod = @cod)";
                    OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                    cmd.Parameters["cod"].Value = cod.Text;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        nom.Text = dr["nom"].ToString()+"/"+dr["est"].ToString();
                        k = true;
                    }
                    dr.Close();
                }
                else
                {
                    nom.Text = "LOCAL***";
                    k = true;
                }
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return k;
        }

        public void newNfe(OleDbConnection _conexao, string _prf, string _cnpj, TextBox cod)
        {
            // Proposes the next control number: MAX(ctr) for the prf/cnp pair plus one,
            // zero-padded to eight digits and written into cod.
            int k = 0;

            try
            {
                string sql = "SELECT MAX(ctr) AS ctr FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp)";
                OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                cmd.Parameters["prf"].Value = _prf;
                cmd.Parameters["cnp"].Value = _cnpj;
                OleDbDataReader dr = cmd.ExecuteReader();
                // An aggregate query always returns one row. With no matching Nfe rows, MAX is
                // NULL, ToString gives "", def turns that into "0", and the result is "00000001".
                // A maximum of "00000041" gives "00000042".
                if (dr.Read())
                {
                    // Convert.ToInt32 throws if ctr is not an integer string or does not fit in an
                    // int. In that case the catch shows the message and cod keeps its old text.
                    k = Convert.ToInt32(def(dr["ctr"].ToString(), "0"));
                    k++;
                    cod.Text = zeroesq(k, 8);
                }
                dr.Close();
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
            }
            return;
        }

        public string newNfe(OleDbConnection _conexao, string _prf, string _cnpj)
        {
            // Performs the same computation and returns the number. It returns "" when the read or
            // the conversion fails, since both the normal path and the catch return m.
            int k = 0;
            string m = "";

            try
            {
                string sql = "SELECT MAX(ctr) AS ctr FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp)";
                OleDbCommand cmd = new OleDbCommand(sql, _conexao);
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                cmd.Parameters["prf"].Value = _prf;
                cmd.Parameters["cnp"].Value = _cnpj;
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    k = Convert.ToInt32(def(dr["ctr"].ToString(), "0"));
                    k++;
                    m = zeroesq(k, 8);
                }
                dr.Close();
                return m;
            }
            catch (Exception vErr)
            {
                MessageBox.Show(vErr.Message);
                return m;
            }
        }
        /*Substring sem gerar erro em caso de tamanho insuficiente*/
        public string Substring(string var, int len)
        {
            // Trims first, then cuts to at most len characters, so ("  abcdef ", 3) gives "abc".
            // Shorter strings come back trimmed. A null var throws here, unlike substr at the end
            // of the class.
            if (var.Trim().Length > len)
                return var.Trim().Substring(0, len);
            else
                return var.Trim();
        }

        public string[,] SN()
        {
            // Code/label tables: column 0 holds the stored code and column 1 the text shown to the
            // user. aCombo turns each row into a list entry.
            string[,] m = new string[,]{
                                    {"SIM","Sim"},
                                    {"NAO","Não"},
                                };
            return m;
        }

        public string[,] TipoTrib()
        {
            string[,] m = new string[,]{
                                    {"TRIBUTADO","Tributado"},
                                };
            return m;
        }

        public string[,] FJ()
        {
            string[,] m = new string[,]{
                                    {"F","Física"},
                                    {"J","Jurídica"},
                                };
            return m;
        }

        public string[,] UF()
        {
            // Lists the 27 two-letter state codes, each with a label identical to its code.
            string[,] m = new string[,]{
                                    {"AC","AC"},{"AL","AL"},{"AM","AM"},{"AP","AP"},
                                    {"BA","BA"},{"CE","CE"},{"DF","DF"},{"ES","ES"},
                                    {"GO","GO"},{"MA","MA"},{"MG","MG"},{"MS","MS"},
                                    {"MT","MT"},{"PA","PA"},{"PB","PB"},{"PE","PE"},
                                    {"PI","PI"},{"PR","PR"},{"RJ","RJ"},{"RN","RN"},
                                    {"RO","RO"},{"RR","RR"},{"RS","RS"},{"SC","SC"},
                                    {"SE","SE"},{"SP","SP"},{"TO","TO"}
                                };
            return m;
        }

        public string[,] Meses()
        {
            // Lists the twelve months as two-digit strings, the same form validaMes and MonthStr
            // produce.
            string[,] m = new string[,]{
                                    {"01","01"},{"02","02"},{"03","03"},{"04","04"},
                                    {"05","05"},{"06","06"},{"07","07"},{"08","08"},
                                    {"09","09"},{"10","10"},{"11","11"},{"12","12"}
                                };
            return m;
        }


        public List<KeyValuePair<string, string>> aCombo(string[,] var)
        {
            // Builds one KeyValuePair per row of the array, with the Key from column 0 and the
            // Value from column 1, in row order. SN() gives ("SIM","Sim") and then ("NAO","Não").
            // Any further columns are ignored.
            List<KeyValuePair<string, string>> aCombo = new List<KeyValuePair<string, string>>();

            for (int i = 0; i < var.GetLength(0); i++)
                aCombo.Add(new KeyValuePair<string, string>(var[i, 0], var[i, 1]));

            return aCombo;
        }


        /*Gera número randômico */
        public string RandomNumber(int min, int max)
        {
            // The upper bound of Next is exclusive, so (1, 10) returns a value from "1" to "9".
            // Next throws if max is below min.
            Random random = new Random();
            return random.Next(min, max).ToString();
        }

        public string FiltraNumeros(string var)
        {
            // Keeps only the characters that appear in valido, in their original order, so
            // "12.345-6/7" gives "1234567". A null var throws at var.Length.
            string valido = "0123456789";
            string cTemp = "";
            string cRet = "";

            int iTam = var.Length;
            for (int k = 0; k < iTam; k++)
            {
                cTemp = var.Substring(k,1);
                if (valido.LastIndexOf(cTemp) >=0)
                    cRet = cRet + cTemp;
            }
            return cRet;
        }

        public string FiltraLetras(string var)
        {
            // Uses the same scan but keeps only unaccented ASCII letters. Digits, spaces,
            // punctuation and accented letters are dropped, so "Ação 1" gives "Ao".
            string valido = "ABCDEFGHIJKLMNOPQRSTUVXYWZabcdefghijklmnopqrstuvxywz";
            string cTemp = "";
            string cRet = "";

            int iTam = var.Length;
            for (int k = 0; k < iTam; k++)
            {
                cTemp = var.Substring(k, 1);
                if (valido.LastIndexOf(cTemp) >= 0)
                    cRet = cRet + cTemp;
            }
            return cRet;
        }

        public string Codifica(string senha)
        {
            // Substitutes characters using two key strings: each character is found in chave1 and
            // replaced by the character at the same position in chave2. Characters missing from
            // chave1, such as spaces or accented letters, are dropped, so the output can be
            // shorter than the input.
            string chave1 = "0123456789!@#$%^&*()_+QWERTYUIOPASDFGHJKL:;ZXCVBNM?qwertyuiopasdfghjklzxcvbnm";
            string chave2 = "GHJBNM?qwiopasdfghertyujklnm0123zxcvb45WERT9!@#678$KL:;ZXCV%^&*()_+QYUIOPASDF";
            string txt = "";

            int iTam = senha.Trim().Length;

            for (int i = 0; i < iTam; i++)
            {
                // LastIndexOf returns the last position when a character occurs more than once in
                // the key.
                int ind = chave1.LastIndexOf(senha.Substring(i, 1));
                if (ind >= 0) txt = txt + chave2.Substring(ind, 1);
            }
            return txt;
        }

        public string Decodifica(string senha)
        {
            // Runs the same positional lookup as Codifica with the two keys swapped: each
            // character is found in chave2 and replaced by the one at that position in chave1.
            string chave2 = "GHJBNM?qwiopasdfghertyujklnm0123zxcvb45WERT9!@#678$KL:;ZXCV%^&*()_+QYUIOPASDF";
            string chave1 = "0123456789!@#$%^&*()_+QWERTYUIOPASDFGHJKL:;ZXCVBNM?qwertyuiopasdfghjklzxcvbnm";
            string txt = "";

            int iTam = senha.Trim().Length;

            for (int i = 0; i < iTam; i++)
            {
                int ind = chave2.LastIndexOf(senha.Substring(i, 1));
                if (ind >= 0) txt = txt + chave1.Substring(ind, 1);
            }
            return txt;
        }

        private static string GetExceptionType(Exception ex)
        {
            // Keeps only the text after the last dot of the full type name, so
            // System.IO.IOException becomes IOException.
            string str = ex.GetType().ToString();
            return str.Substring(str.LastIndexOf('.') + 1);
        }

        private static decimal ConvertToDecimal(string numericStr, IFormatProvider provider)
        {
            // Any exception from the conversion, whether a format error or an overflow, is
            // swallowed and 0 is returned. A null string also gives 0, because Convert maps null
            // to zero.
            decimal num;
            num = 0M;
            try
            {
                num = Convert.ToDecimal(numericStr, provider);
            }
            catch (Exception)
            {
            }
            return num;
        }

        private static double ConvertToDouble(string numericStr, IFormatProvider provider)
        {
            // Uses the same rules as ConvertToDecimal: failures and null give 0.
            double num = 0;
            try
            {
                num = Convert.ToDouble(numericStr, provider);
            }
            catch (Exception)
            {
            }
            return num;
        }

        public string date_ansi(string data)
        {
            // Slices fixed positions of a dd/mm/yyyy string into yyyy-mm-dd. The separators are
            // not checked, and a string shorter than ten characters throws
            // ArgumentOutOfRangeException to the caller.
            string dia = data.Substring(0, 2);
            string mes = data.Substring(3, 2);
            string ano = data.Substring(6, 4);
            return ano + "-" + mes + "-" + dia;
        }

        public string date_port(string data)
        {
            // Performs the reverse slice, yyyy-mm-dd to dd/mm/yyyy, using the same fixed positions
            // and with no catch.
            string ano = data.Substring(0, 4);
            string mes = data.Substring(5, 2);
            string dia = data.Substring(8, 2);
            return dia + "/" + mes + "/" + ano;
        }

        public bool validaMes(TextBox s)
        {
            // Accepts 1 to 12 and writes the value back padded, so "3" becomes "03". Empty,
            // non-numeric or out-of-range text shows "Mês inválido!" and returns false. Conversion
            // failures, such as letters or values beyond Int16, land in the empty catch and end in
            // the same message.
            bool b = false;
            Int16 i = 0;
            try
            {
                if (s.Text != "")
                {
                    i = Convert.ToInt16(s.Text);
                    if (i >= 1 && i <= 12)
                    {
                        s.Text = zeroesq(s.Text,2);
                        b = true;
                    }
                }
            }
            catch (Exception)
            {

            }

            if (!b)
                MessageBox.Show("Mês inválido!");
            return b;
        }

        public bool validaAno(TextBox s)
        {
            // Accepts years from 2000 up to the current year on the system clock. Any value in
            // that range already has four digits, so the text is kept as typed. Every other case,
            // including conversion errors, shows "Ano inválido!" and returns false.
            bool b = false;
            Int16 i = 0;
            try
            {
                if (s.Text != "")
                {
                    i = Convert.ToInt16(s.Text);
                    if (i >= 2000 && i <= DateTime.Now.Year)
                    {
                        s.Text = zeroesq(s.Text, 4);
                        b = true;
                    }
                }
            }
            catch (Exception)
            {

            }

            if (!b)
                MessageBox.Show("Ano inválido!");
            return b;
        }

        public bool mskcnpjcpf(TextBox s)
        {
            // Strips everything but digits and writes the masked form back into the box. Eleven
            // digits become a CPF such as "123.456.789-01", and fourteen become a CNPJ such as
            // "12.345.678/0001-95". Empty input returns true. Other lengths show a message, return
            // false and leave only the digits in the box.
            bool k = true;
            s.Text = FiltraNumeros(s.Text);
            if (s.Text.Length > 0)
            {
                if (s.Text.Length == 11)
                    s.Text = s.Text.Substring(0, 3) + "." + s.Text.Substring(3, 3) + "." + s.Text.Substring(6, 3) +
                             "-" + s.Text.Substring(9, 2);
                else if (s.Text.Length == 14)
                    s.Text = s.Text.Substring(0, 2) + "." + s.Text.Substring(2, 3) + "." + s.Text.Substring(5, 3) +
                                "/" + s.Text.Substring(8, 4) + "-" + s.Text.Substring(12, 2);
                else
                {
                    MessageBox.Show("CNPJ/CPF INVÁLIDO!");
                    k = false;
                }
            }
            return k;
        }

        public bool mskcnpjcpf(String s)
        {
            // Applies the same length rules and message. The formatted string stays local, so the
            // caller receives only the true/false verdict.
            bool k = true;
            s = FiltraNumeros(s);
            if (s.Length > 0)
            {
                if (s.Length == 11)
                    s = s.Substring(0, 3) + "." + s.Substring(3, 3) + "." + s.Substring(6, 3) +
                             "-" + s.Substring(9, 2);
                else if (s.Length == 14)
                    s = s.Substring(0, 2) + "." + s.Substring(2, 3) + "." + s.Substring(5, 3) +
                                "/" + s.Substring(8, 4) + "-" + s.Substring(12, 2);
                else
                {
                    MessageBox.Show("CNPJ/CPF INVÁLIDO!");
                    k = false;
                }
            }
            return k;
        }


        public string hoje()
        {
            // In a custom format string, "/" stands for the current culture's date separator, so
            // the output only uses slashes when that culture does.
            return DateTime.Now.ToString("dd/MM/yyyy");
        }

        public string hoje(string pad)
        {
            // "ansi" in any letter case gives yyyy-MM-dd, and any other value gives the dd/MM/yyyy
            // form. A null pad throws at ToLower.
            switch (pad.ToLower())
            {
                case "ansi":
                    return DateTime.Now.ToString("yyyy-MM-dd");
                default:
                    return DateTime.Now.ToString("dd/MM/yyyy");
            }
        }

        public string timestamp()
        {
            // Gives a dot-separated date followed by the 24-hour time to the second. The dots are
            // literal, while ":" is replaced by the current culture's time separator.
            return DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
        }

        public string agora()
        {
            // Gives the current 24-hour time without seconds.
            return DateTime.Now.ToString("HH:mm");
        }

        public bool nul(ComboBox cb)
        {
            // True when nothing is selected or the selected value is blank after trimming, which
            // includes the empty row populaItem appends.
            bool l=false;
            if (cb.SelectedValue == null) l = true;
            else
                if (cb.SelectedValue.ToString().Trim().Equals("")) l = true;
            return l;
        }
        public bool nul(TextBox tx)
        {
            // The text overloads treat whitespace-only text as empty, just like a null Text.
            bool l = false;
            if (tx.Text == null) l = true;
            else
                if (tx.Text.Trim().Equals("")) l = true;
            return l;
        }
        public bool nul(MskTextBox.MskData tx)
        {
            bool l = false;
            if (tx.Text == null) l = true;
            else
                if (tx.Text.Trim().Equals("")) l = true;
            return l;
        }
        public bool nul(MskTextBox.MskValor tx)
        {
            bool l = false;
            if (tx.Text == null) l = true;
            else
                if (tx.Text.Trim().Equals("")) l = true;
            return l;
        }

        public string get(ComboBox cb)
        {
            // The get overloads return the trimmed selected value or text, and "" when there is
            // none, so callers never receive null.
            string l = "";
            if (cb.SelectedValue != null)
               l = cb.SelectedValue.ToString().Trim();
            return l;
        }
        public string get(TextBox cb)
        {
            string l = "";
            if (cb.Text != null)
                l = cb.Text.Trim();
            return l;
        }
        public string get(MskTextBox.MskCep cb)
        {
            string l = "";
            if (cb.Text != null)
                l = cb.Text.Trim();
            return l;
        }
        public string get(MskTextBox.MskData cb)
        {
            string l = "";
            if (cb.Text != null)
                l = cb.Text.Trim();
            return l;
        }
        public string get(MskTextBox.MskValor cb)
        {
            string l = "";
            if (cb.Text != null)
                l = cb.Text.Trim();
            return l;
        }

        /*DEFAULTS*/
        public string def(string x, string y)
        {
            // Only null or exactly "" is replaced by y; text of spaces is returned unchanged.
            if (x == null) x = "";
            if (x.Equals("")) x = y;
            return x;
        }

        public decimal def(decimal x, decimal y)
        {
            // Zero marks a missing value, so a genuine 0 cannot be kept: def(0, 5) gives 5. The
            // int overload follows the same rule.
            if (x == 0) x = y;
            return x;
        }

        public int def(int x, int y)
        {
            if (x == 0) x = y;
            return x;
        }

        public DateTime def(DateTime x, DateTime y)
        {
            return x;
        }

        public string dolar(string x)
        {
            // Blank input becomes "0"; otherwise every comma is removed, so "1,234.50" gives
            // "1234.50". Comma-decimal text such as "12,50" comes out as "1250".
            if (x == null) x = "";
            if (x.Trim().Length == 0)
                x = "0";
            else
                x = Regex.Replace(x, ",", "");
            return x;
        }
        public string dolar(decimal dec)
        {
            // The "N" format in en-US gives two decimals with comma grouping, so 1234.5 becomes
            // "1,234.50", and stripping the commas leaves "1234.50".
            string d = dec.ToString("N", new CultureInfo("en-US"));
            return Regex.Replace(d, ",", "");
        }

        public string ToUpper(string var)
        {
            // Upper-cases with pt-BR rules, so accented letters keep their accents ("ção" becomes
            // "ÇÃO"). Null input becomes "".
            string m = "";
            try
            {
                if (var == null) var = "";
                m = var.ToUpper(new CultureInfo("pt-BR"));
            }
            catch (Exception) { }
            return m;
        }

        //data como string
        public DateTime StringToDate(string x)
        {
            // Returns DateTime.MinValue on any failure, including text too short for the Substring
            // check, which throws before parsing.
            DateTime data = DateTime.MinValue;
            try
            {
                if (x.Substring(4, 1).IndexOf("-./") >= 0 && x.Substring(7, 1).IndexOf("-./") >= 0)
                    x = x.Substring(8, 2) + "/" + x.Substring(5, 2) + "/" + x.Substring(0, 4);
                // pt-BR parsing reads day before month, so text with 05 in front of 03 is the
                // fifth day of the third month.
                data = Convert.ToDateTime(x, new CultureInfo("pt-BR"));
            }
            catch (Exception)
            {
            }
            return data;
        }
        public DateTime StringToDate(MskTextBox.MskData y)
        {
            // Applies the same rules to the trimmed text of the date box.
            string x = get(y);
            DateTime data = DateTime.MinValue;
            try
            {
                if (x.Substring(4, 1).IndexOf("-./") >= 0 && x.Substring(7, 1).IndexOf("-./") >= 0)
                    x = x.Substring(8, 2) + "/" + x.Substring(5, 2) + "/" + x.Substring(0, 4);
                data = Convert.ToDateTime(x, new CultureInfo("pt-BR"));
            }
            catch (Exception)
            {
            }
            return data;
        }

        //data como DateTime
        public string DateToString(DateTime x)
        {
            // Formats as dd/MM/yyyy. The one date compared below is blanked so it shows as an
            // empty field; DateTime.MinValue is not blanked.
            string d = "";
            try
            {
                d = x.ToString("dd/MM/yyyy");
                if (d.Equals("30/12/1899")) d = "";
            }
            catch (Exception) { }
            return d;
        }

        public string DateToString(string x)
        {
            string d = "";
            try
            {
                // Round-trips the text through StringToDate. Unparsable text becomes MinValue and
                // is printed as that date, not as "".
                d = DateToString(StringToDate(x));
                if (d.Equals("30/12/1899")) d = "";
            }
            catch (Exception){}
            return d;
        }
        //pega mês da data
        public int Month(DateTime x)
        {
            int m = 0;
            try
            {
                // Month returns a value from 1 to 12; Year and Day below return their components
                // the same way.
                m = x.Month;
            }
            catch (Exception) { }
            return m;
        }
        //pega mês da data
        public string MonthStr(DateTime x)
        {
            int m = 0;
            try
            {
                // The month is padded to two digits, so the third month gives "03", the same form
                // as the Meses codes.
                m = x.Month;
            }
            catch (Exception) { }
            return zeroesq(m,2);
        }
        //pega o ano da data
        public int Year(DateTime x)
        {
            int m = 0;
            try
            {
                m = x.Year;
            }
            catch (Exception) { }
            return m;
        }
        //pega o ano da data
        public string YearStr(DateTime x)
        {
            int m = 0;
            try
            {
                // The year is padded to four digits, which only changes years below 1000.
                m = x.Year;
            }
            catch (Exception) { }
            return zeroesq(m,4);
        }
        //pega o dia da data
        public int Day(DateTime x)
        {
            int m = 0;
            try
            {
                m = x.Day;
            }
            catch (Exception) { }
            return m;
        }
        //pega dia da semana
        public string DayOfWeek(DateTime x)
        {
            string m = "";
            try
            {
                m = x.DayOfWeek.ToString();
            }
            catch (Exception) { }
            return m;
        }

        //pega o último dia do mês
        public DateTime DateEOF(DateTime x)
        {
            // Goes to day 1, adds a month and steps back one day. Any day of February in a leap
            // year gives the 29th, and any day of December gives the 31st. The time of day is
            // dropped.
            DateTime zdat = new DateTime(x.Year, x.Month, 1);
            DateTime mdat = zdat.AddMonths(1).AddDays(-1);
            return mdat;
        }

        //pega o primeiro dia do mês
        public DateTime DateBOF(DateTime x)
        {
            // Returns day 1 of the same month at midnight.
            DateTime zdat = new DateTime(x.Year, x.Month, 1);
            return zdat;
        }

        public DateTime MakeDate(Int16 ano, Int16 mes, Int16 dia)
        {
            DateTime x = DateTime.MinValue;
            try
            {
                // An impossible combination, such as month 13 or April 31, throws here; the
                // exception is caught and DateTime.MinValue is returned.
                x = new DateTime(ano, mes, dia, 0, 0, 0);
            }
            catch (Exception) { }
            return x;
        }

        public string MakeDate(DateTime x)
        {
            string d = "";
            try
            {
                // Builds the long pt-BR form "weekday, day de month de year". The culture's month
                // and day names are lowercase, so they are title-cased, and the day is written
                // without a leading zero.
                CultureInfo brazilian = new CultureInfo("pt-BR");
                DateTimeFormatInfo dtfi = brazilian.DateTimeFormat;
                int day = x.Day;
                int year = x.Year;
                string monthName = brazilian.TextInfo.ToTitleCase(dtfi.GetMonthName(x.Month));
                string weekName = brazilian.TextInfo.ToTitleCase(dtfi.GetDayName(x.DayOfWeek));
                d = weekName + ", " + day + " de " + monthName + " de " + year;
            }
            catch (Exception) { }
            return d;
        }

        public string DecimalToReal(decimal dec)
        {
            string d = "";
            try
            {
                // The "N" format in pt-BR uses dot grouping, a comma decimal and two places, so
                // 1234.5 becomes "1.234,50".
                d = dec.ToString("N", new CultureInfo("pt-BR"));
            }
            catch (Exception) { }
            return d;
        }

        public string DoubleToReal(double dec)
        {
            string d = "";
            try
            {
                // Uses the same pt-BR "N" formatting for a double.
                d = dec.ToString("N", new CultureInfo("pt-BR"));
            }
            catch (Exception) { }
            return d;
        }

        public string DecimalToReal(string dec)
        {
            string d = "";
            try
            {
                // Empty input becomes "0", and commas become dots before ToDecimal, so "12,5"
                // gives "12,50". Text with both separators, such as "1.234,56", turns into
                // "1.234.56", fails to parse and gives "0,00". A null dec throws at Equals and
                // returns "".
                if (dec.Equals("")) dec = "0";
                if (dec.IndexOf(",") >= 0) dec = dec.Replace(",", ".");
                d = ToDecimal(dec).ToString("N", new CultureInfo("pt-BR"));
            }
            catch (Exception) { }
            return d;
        }

        public string DoubleToReal(string dec)
        {
            string d = "";
            try
            {
                if (dec.Equals("")) dec = "0";
                if (dec.IndexOf(",") >= 0) dec = dec.Replace(",", ".");
                d = ToDouble(dec).ToString("N", new CultureInfo("pt-BR"));
            }
            catch (Exception) { }
            return d;
        }

        public string DoubleToDolar(string dec)
        {
            string d = "";
            try
            {
                // The "G" format in en-US gives the shortest form with a dot decimal and no
                // grouping, so "12,50" becomes "12.5".
                if (dec.Equals("")) dec = "0";
                if (dec.IndexOf(",") >= 0) dec = dec.Replace(",", ".");
                d = ToDouble(dec).ToString("G", new CultureInfo("en-US"));
            }
            catch (Exception) { }
            return d;
        }


        public decimal RealToDecimal(string x)
        {
            // Parses the Brazilian form, with the comma as decimal and the dot as thousands
            // separator, so "1.234,56" gives 1234.56. A failure gives 0.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = ".";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDecimal(x, provider);
        }
        public double RealToDouble(string x)
        {
            // Uses the same comma-decimal rules, producing a double. The overloads below read the
            // trimmed control text through get first.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = ".";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDouble(x, provider);
        }

        public double RealToDouble(TextBox x)
        {
            // An empty box reads as "", which fails to parse and gives 0.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = ".";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDouble(get(x), provider);
        }

        public double RealToDouble(MskTextBox.MskValor x)
        {
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = ".";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDouble(get(x), provider);
        }

        public double RealToDouble(ComboBox x)
        {
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = ".";
            provider.NumberGroupSizes = new int[] { 3 };
            return ConvertToDouble(get(x), provider);
        }
        /*Gera String a partir de inteiro e adiciona o tamanho max informado com 0 a esquerda*/
        public string zeroesq(int val, int max)
        {
            // The int is converted to text and zeros are prepended up to max, so (42, 8) gives
            // "00000042". Longer numbers are never cut.
            String valret=System.Convert.ToString(val).Trim();
            while (valret.Length<max)
                valret = "0" + valret;
            return (valret);
        }

        /*Substring sem gerar erro em caso de tamanho insuficiente*/
        public string substr(string var, int num)
        {
            // Same trim-and-cut rule as Substring, but a null var is caught and "" is returned.
            string ret = "";
            try
            {
                if (var.Trim().Length > num)
                    ret = var.Trim().Substring(0, num);
                else
                    ret = var.Trim();
            }
            catch (Exception) { };
            return ret;            
        }
    }
}
