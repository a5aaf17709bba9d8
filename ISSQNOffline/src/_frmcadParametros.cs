/*
 * Shows one read-only parameters record. The constructor stores a database connection and the prf,
 * prfn, cnpj and cnpjn values. On Load, the form passes cnpj and cnpjn, joined by " - ", to setEmp
 * and a title to setTit. Then load queries the Parametros table by prf and copies the first
 * matching row's columns into the form's boxes.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public partial class _frmcadParametros : ClassFenteTro.clsConsulta
    {
        string _prf, _prfn, _cnpj, _cnpjn;
        /// <summary>
        /// Supplied by the caller and used as is; ExecuteReader needs it to be already open.
        /// </summary>
        OleDbConnection _conexao;
        OleDbCommand Comando;
        OleDbDataReader Leitura;
        String Declaracao;
        Comp comp = new Comp();
        public _frmcadParametros(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            this.InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
        }

        private void CadUsuario_Load(object sender, EventArgs e)
        {
            // Example: "123" and "LOJA" give "123 - LOJA".
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Parâmetros");
            load();
            
            
        }

        private void load()
        {
            try
            {
                Declaracao = "  SELECT * FROM Parametros WHERE (prf = @prf)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                // OleDb binds parameters by position, not by name, so this single parameter fills
                // the one placeholder in the query.
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();
                // Only the first matching row is read; with no match, every box keeps its designed
                // empty text.
                if (Leitura.Read())
                {
                    txtprf.Text = Leitura["prf"].ToString(); 
                    txtprfn.Text = Leitura["prfn"].ToString();
                    txtprfset.Text = Leitura["prfset"].ToString();
                    txtprfend.Text = Leitura["prfend"].ToString();
                    txtprfc.Text = Leitura["prfc"].ToString();
                    txtusr.Text = Leitura["usr"].ToString(); 
                    txtusrn.Text = Leitura["usrn"].ToString();
                    txtcnpj.Text = Leitura["cnpj"].ToString(); 
                    txtcnpjn.Text = Leitura["cnpjn"].ToString();
                    txtusrie.Text = Leitura["usrie"].ToString();
                    txtusrim.Text = Leitura["usrim"].ToString();
                    txtusrlgr.Text = Leitura["usrlgr"].ToString();
                    txtusrnum.Text = Leitura["usrnum"].ToString();                 
                    txtusrbai.Text = Leitura["usrbai"].ToString();
                    txtusrcpl.Text = Leitura["usrcpl"].ToString();
                    txtusrcid.Text = Leitura["usrcid"].ToString();
                    txtusrest.Text = Leitura["usrest"].ToString();
                    txtusrcep.Text = Leitura["usrcep"].ToString();
                    clsbtnFechar.Focus();
                }
                Leitura.Close();
            }
            catch (Exception erro)
            {                
                // Any failure, such as a closed connection or a missing column, is shown as a
                // message instead of propagating.
                MessageBox.Show(erro.Message);
            }
        }
    }
}
