/*
 * Sends each row of the local DecPrestadores table to the web service and settles the row by the
 * reply, all within the constructor. Rows are picked by prf, and also by cnp unless _adm is
 * exactly "SIM", and they go out in ctr order. A reply of "OK" deletes the row and adds one to
 * pEnviados[0]. Any other reply is written into the row's err column, added to pErros and sets
 * erro. Callers read those three properties once the object is built.
 */
using System;
using System.Collections;
using ISSQNOffline.wsoffline;
using System.Data.OleDb;
using System.Windows.Forms;
using TorvaNo;

namespace ISSQNOffline
{
    class _envDecPrestadores
    {
        private OleDbCommand Comando;
        private OleDbCommand Comando2;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private string Declaracao2;

        private bool _erro = false;
        /// <summary>
        /// Holds the service reply for the current row. It is cast to EnvDecPrestadores[] and only
        /// element 0 is read.
        /// </summary>
        private System.Array ret;

        /// <summary>
        /// Supplies pPwd, which is sent with every call, and the DateToString and DoubleToDolar
        /// conversions applied to columns before sending.
        /// </summary>
        Comp comp = new Comp();

        private ArrayList _erros = new ArrayList();
        /// <summary>
        /// Slot 0 counts the rows the service accepted on this instance, starting from zero.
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

        public _envDecPrestadores(OleDbConnection _conexao, webservice wsmj, string _prf, string _cnpj, string _adm)
        {
            try
            {

                // Equals is case-sensitive, so only "SIM" takes the unfiltered branch and "sim"
                // still filters by cnp. A null _adm throws here, lands in the catch, and nothing
                // is sent.
                if (_adm.Equals("SIM"))
                {
                    Declaracao = "SELECT * FROM DecPrestadores WHERE (prf = @prf) ORDER BY ctr";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    // OleDb binds parameters by the order they are added, not by name, so each Add
                    // must follow the order of the @ markers in the SQL.
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Leitura = Comando.ExecuteReader();
                }
                else
                {
                    Declaracao = "SELECT * FROM DecPrestadores WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY ctr";
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Leitura = Comando.ExecuteReader();
                }

                // The reader stays open while the delete or update below runs on the same
                // connection, so each row's outcome is written as soon as its reply arrives.
                while (Leitura.Read())
                {
                    // Every column is passed as text. The dat and dte columns go through
                    // DateToString, and the amount and rate columns through DoubleToDolar. If the
                    // call throws, this row is left untouched and the loop ends in the catch.
                    ret = wsmj.EnvDecPrestadores(Leitura["prf"].ToString(), Leitura["cnp"].ToString(), comp.pPwd, Leitura["ano"].ToString(), Leitura["mes"].ToString(), Leitura["ctr"].ToString(), Leitura["cnpj"].ToString(),
                        Leitura["dia"].ToString(), comp.DateToString(Leitura["dat"].ToString()), Leitura["ret"].ToString(), comp.DoubleToDolar(Leitura["val"].ToString()), comp.DoubleToDolar(Leitura["valtrib"].ToString()), comp.DoubleToDolar(Leitura["iss"].ToString()), comp.DoubleToDolar(Leitura["benef"].ToString()),
                        comp.DoubleToDolar(Leitura["issret"].ToString()), comp.DoubleToDolar(Leitura["ded"].ToString()), Leitura["obs"].ToString(), comp.DoubleToDolar(Leitura["aliq1"].ToString()), comp.DoubleToDolar(Leitura["aliq2"].ToString()),
                        comp.DoubleToDolar(Leitura["aliq3"].ToString()), comp.DoubleToDolar(Leitura["val1"].ToString()), comp.DoubleToDolar(Leitura["val2"].ToString()), comp.DoubleToDolar(Leitura["val3"].ToString()), Leitura["ativ1"].ToString(), Leitura["ativ2"].ToString(),
                        Leitura["ativ3"].ToString(), comp.DateToString(Leitura["dte"].ToString()), Leitura["item1"].ToString(), Leitura["item2"].ToString(), Leitura["item3"].ToString(), Leitura["cid1"].ToString(), Leitura["cid2"].ToString(), Leitura["cid3"].ToString(), Leitura["cidn1"].ToString(), Leitura["cidn2"].ToString(), Leitura["cidn3"].ToString(), Leitura["locr1"].ToString(), Leitura["locr2"].ToString(), Leitura["locr3"].ToString(), Leitura["tipo"].ToString(), comp.DoubleToDolar(Leitura["per"].ToString()));


                    // Only the first reply element is checked, and the match with "OK" is exact
                    // and case-sensitive. An empty reply array throws and ends the run.
                    if (((EnvDecPrestadores[])(ret))[0].okk.ToString().Equals("OK"))
                    {
                        // The current row's prf, cnp and ctr identify it, so an accepted row
                        // leaves the table and is not sent again on the next run.
                        Declaracao2 = "DELETE FROM DecPrestadores WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";
                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.ExecuteNonQuery();

                        _enviados[0]++;
                    }
                    else
                    {
                        // err is added first because SET err comes before the WHERE markers. The
                        // row stays in the table with the reply text, so a later run selects and
                        // sends it again.
                        Declaracao2 = "UPDATE DecPrestadores SET err = @err WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";
                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters["err"].Value = ((EnvDecPrestadores[])(ret))[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.ExecuteNonQuery();

                        // pErros gets one entry per rejected row, holding the same text stored in
                        // err.
                        _erros.Add(((EnvDecPrestadores[])(ret))[0].okk.ToString());
                        _erro = true;
                    }
                }

                // This is reached only when every row was read and handled without an exception.
                Leitura.Close();
            }
            catch (Exception e)
            {
                // An exception ends the loop. Rows already handled keep their delete or err
                // update, and later rows are left as they were. The reader is closed, the
                // exception text joins pErros and erro is set.
                if (Leitura != null) Leitura.Close();
                _erros.Add(e.ToString());
                _erro = true;
            }
        }
    }
}
