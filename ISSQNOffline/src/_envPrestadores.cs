/*
 * Uploads local Prestadores rows to the web service, one call per row, and records the outcome of
 * each. The constructor picks the rows: every row of the prf when _adm is "SIM", otherwise only
 * the rows of that prf and cnp. Each row is sent with comp.pPwd. A reply whose first element has
 * okk "OK" adds one to pEnviados[0]. Any other okk text is written into that row's err column and
 * appended to pErros, and erro is set. Callers read pEnviados, pErros and erro after construction.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using ClassFenteTro;

namespace ISSQNOffline
{
    internal class _envPrestadores
    {
        private bool _erro;
        private OleDbCommand Comando;
        private OleDbCommand Comando2;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private string Declaracao2;
        private Comp comp = new Comp();
        private string[] _ativo = { "", "", "" };
        /// <summary>
        /// This list holds the okk texts of refused rows and the ex.ToString() text of an
        /// exception, in the order they occur.
        /// </summary>
        private ArrayList _erros = new ArrayList();
        /// <summary>
        /// There are two counters, and only index 0 is advanced here, once per accepted row.
        /// </summary>
        private int[] _enviados = new int[2];
        Array ret;

        public int[] pEnviados
        {
            get
            {
                return _enviados;
            }
            set
            {
                _enviados = value;
            }
        }

        public ArrayList pErros
        {
            get
            {
                return _erros;
            }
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

        public _envPrestadores(OleDbConnection _conexao, wsoffline.webservice wsmj, string _prf, string _cnpj, string _adm)
        {
            try
            {
                // Equals is case-sensitive, so "sim" or any other value takes the cnp-filtered
                // branch. A null _adm throws and is caught below.
                if (_adm.Equals("SIM"))
                {
                    Declaracao = "SELECT * FROM Prestadores WHERE (prf = @prf) ORDER BY nom";

                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Leitura = Comando.ExecuteReader();
                }
                else
                {
                    // Rows are sent in name order, so the entries in pErros follow that order too.
                    Declaracao = "SELECT * FROM Prestadores WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY nom";

                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Leitura = Comando.ExecuteReader();
                }

                while (Leitura.Read())
                {
                    ret = wsmj.EnvPrestadores(Leitura["prf"].ToString(),
                                              Leitura["cnp"].ToString(),
                                              comp.pPwd,
                                              Leitura["cod"].ToString(),
                                              Leitura["nom"].ToString(),
                                              Leitura["lgr"].ToString(),
                                              Leitura["num"].ToString(),
                                              Leitura["cpl"].ToString(),
                                              Leitura["bai"].ToString(),
                                              Leitura["cep"].ToString(),
                                              Leitura["ddd"].ToString(),
                                              Leitura["fon"].ToString(),
                                              Leitura["eml"].ToString(),
                                              Leitura["ie"].ToString(),
                                              Leitura["im"].ToString(),
                                              Leitura["sna"].ToString());
                    // Only the first element of the reply is checked. For example, okk "OK" counts
                    // the row, while any other text such as an error message marks the row as
                    // refused.
                    if (((wsoffline.EnvPrestadores[])ret)[0].okk.ToString().Equals("OK"))
                    {
                        _enviados[0]++;
                    }
                    else
                    {
                        // The err column is written for the row keyed by prf, cnp and cod, all
                        // taken from the current reader row rather than from the constructor
                        // arguments.
                        Declaracao2 = "UPDATE Prestadores SET err = @err WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";

                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        // The parameters are added as err, prf, cnp, cod, which matches the
                        // placeholder order, because OleDb binds them by position.
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                        Comando2.Parameters["err"].Value = ((wsoffline.EnvPrestadores[])ret)[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["cod"].Value = Leitura["cod"].ToString();
                        Comando2.ExecuteNonQuery();

                        _erros.Add(((wsoffline.EnvPrestadores[])ret)[0].okk.ToString());
                        // erro stays true once any row is refused, even when later rows are
                        // accepted.
                        _erro = true;
                    }
                }

                Leitura.Close();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining uploads and sets erro. Counts and errors
                // gathered up to that point are kept, and the reader is closed.
                if (Leitura != null) Leitura.Close();
                _erros.Add(ex.ToString());
                _erro = true;
            }
        }
    }
}
