/*
 * Sends each row of the local Tomadores table to the web service inside the constructor, in nom
 * order. Rows are picked by prf, and also by cnp unless _adm is exactly "SIM". An "OK" reply only
 * adds one to pEnviados[0] and leaves the row in place. Any other reply is stored in the row's err
 * column, added to pErros and sets erro. Callers read those properties after construction.
 */
using System;
using System.Collections;
using ISSQNOffline.wsoffline;
using System.Data.OleDb;
using System.Windows.Forms;
using TorvaNo;

namespace ISSQNOffline
{
    class _envTomadores
    {
        private OleDbCommand Comando;
        private OleDbCommand Comando2;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private string Declaracao2;

        private bool _erro = false;
        private System.Array ret;

        Comp comp = new Comp();

        private ArrayList _erros = new ArrayList();
        /// <summary>
        /// Slot 0 counts the rows accepted by the service on this instance.
        /// </summary>
        private int[] _enviados = new int[2];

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
            get { return _erro; }
            set { _erro = value; }
        }

        public _envTomadores(OleDbConnection _conexao, webservice wsmj, string _prf, string _cnpj, string _adm)
        {
            try
            {

                // The comparison is case-sensitive, so any value other than exactly "SIM" filters
                // by cnp as well. A null _adm throws into the catch.
                if (_adm.Equals("SIM"))
                {
                    Declaracao = "SELECT * FROM Tomadores WHERE (prf = @prf) ORDER BY nom";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Leitura = Comando.ExecuteReader();
                }
                else
                {
                    Declaracao = "SELECT * FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY nom";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Leitura = Comando.ExecuteReader();
                }

                // The reader stays open while the update below runs on the same connection.
                while (Leitura.Read())
                {
                    // Each column is sent as text along with comp.pPwd. cod is what later
                    // identifies the row if the reply is not "OK".
                    ret = wsmj.EnvTomadores(Leitura["prf"].ToString(), Leitura["cnp"].ToString(), comp.pPwd, Leitura["cod"].ToString(),
                        Leitura["nom"].ToString(), Leitura["lgr"].ToString(),
                        Leitura["num"].ToString(), Leitura["cpl"].ToString(),
                        Leitura["bai"].ToString(), Leitura["cep"].ToString(),
                        Leitura["ddd"].ToString(), Leitura["fon"].ToString(),
                        Leitura["eml"].ToString(), Leitura["ie"].ToString(), Leitura["im"].ToString());

                    // Only element 0 of the reply is checked, and the match is exact. Accepted
                    // rows are counted but not removed, so they remain in Tomadores and are
                    // selected again on the next run.
                    if (((EnvTomadores[])(ret))[0].okk.ToString().Equals("OK"))
                    {
                        _enviados[0]++;
                    }
                    else
                    {
                        // OleDb binds by the order of Add, not by name. err therefore comes first
                        // to match its marker in SET, followed by prf, cnp and cod for the WHERE
                        // clause.
                        Declaracao2 = "UPDATE Tomadores SET err = @err WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        Comando2.Parameters["err"].Value = ((EnvTomadores[])(ret))[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["cod"].Value = Leitura["cod"].ToString();
                        Comando2.ExecuteNonQuery();

                        // pErros gets one entry per rejected row, holding the same text written to
                        // err.
                        _erros.Add(((EnvTomadores[])(ret))[0].okk.ToString());
                        _erro = true;
                    }
                }

                Leitura.Close();
            }
            catch (Exception e)
            {
                // An exception ends the run. The reader is closed, its text joins pErros and erro
                // is set.
                if (Leitura != null) Leitura.Close();
                _erros.Add(e.ToString());
                _erro = true;
            }
        }
    }
}
