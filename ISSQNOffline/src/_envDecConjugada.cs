/*
 * Uploads locally stored DecConjugadas rows to the web service and reconciles the local table with
 * each answer, all inside the constructor. Rows are read for prf, and limited to one cnp unless
 * _adm is "SIM". Each row is sent through EnvDecConjugadas with the password from comp. An "OK"
 * answer deletes the row and adds one to pEnviados[0]. Any other answer is written into the row's
 * err column and appended to pErros, and it sets erro. An exception stops the loop and is stored
 * in pErros with erro set, not rethrown, so rows handled before it stay deleted or updated.
 */
using System;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _envDecConjugada
    {
        /// <summary>
        /// Comando drives the reader over the pending rows, while Comando2 runs the per-row DELETE
        /// or UPDATE on the same connection, so each write happens while the reader is still open.
        /// </summary>
        OleDbCommand Comando;
        OleDbCommand Comando2;
        OleDbDataReader Leitura;

        Comp comp = new Comp();
        System.Collections.ArrayList _erros = new System.Collections.ArrayList();
        /// <summary>
        /// Only slot 0 is incremented here, once per row the service accepts; slot 1 keeps whatever
        /// value it had.
        /// </summary>
        private int[] _enviados = new int[2];
        public int[] pEnviados
        {
            get { return _enviados; }
            set { _enviados = value; }
        }
        public System.Collections.ArrayList pErros
        {
            get { return _erros; }
        }

        private String Declaracao, Declaracao2;
        /// <summary>
        /// Holds the service answer for the current row; only element 0 is examined, after a cast
        /// to EnvDecConjugadas[].
        /// </summary>
        System.Array ret;

        private bool _erro;

        public bool erro
        {
            get { return _erro; }
            set { _erro = value; }
        }

        public _envDecConjugada(OleDbConnection _conexao, ISSQNOffline.wsoffline.webservice wsmj, String _prf, String _cnpj, String _adm)
        {
            try
            {
                // Only an exact, case-sensitive "SIM" selects every cnp under prf; any other
                // value, including "sim", restricts the read to _cnpj. A null _adm throws here and
                // lands in the catch.
                if (_adm.Equals("SIM"))
                {
                    Declaracao = "SELECT * FROM DecConjugadas WHERE (prf = @prf) ORDER BY ser, ctr";

                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    // OleDb binds parameters by position, not by name, so the Add order must
                    // follow the order of the @ placeholders in the SQL.
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Leitura = Comando.ExecuteReader();
                }
                else
                {
                    Declaracao = "SELECT * FROM DecConjugadas WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY ser, ctr";

                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Leitura = Comando.ExecuteReader();
                }

                // Rows are sent one at a time in ser, then ctr order; each iteration makes one
                // service call and one local write before the next row is read.
                while (Leitura.Read())
                {
                    // Every column passes through ToString, so a NULL column goes out as an empty
                    // string. Amount and rate columns also pass through comp.DoubleToDolar, and
                    // the date columns through comp.DateToString. The arguments are positional
                    // strings, so their order must match the service signature.
                    ret = wsmj.EnvDecConjugadas(
                    Leitura["prf"].ToString(),
                    Leitura["cnp"].ToString(),
                    comp.pPwd,
                    Leitura["ano"].ToString(),
                    Leitura["mes"].ToString(),
                    Leitura["ctr"].ToString(),
                    Leitura["ser"].ToString(),
                    Leitura["cnpj"].ToString(),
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
                    Leitura["tipo"].ToString(),
                    comp.DoubleToDolar(Leitura["per"].ToString()));

                    // Only the first element's okk is compared, case-sensitively, with "OK"; any
                    // other text counts as a rejection message.
                    if (((ISSQNOffline.wsoffline.EnvDecConjugadas[])ret)[0].okk.ToString().Equals("OK"))
                    {
                        // The key takes the current row's own values, not the constructor's _cnpj,
                        // so in "SIM" mode each row is deleted under its own cnp.
                        Declaracao2 = "DELETE FROM DecConjugadas WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr) AND (ser = @ser)";

                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ser", OleDbType.VarChar));
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.Parameters["ser"].Value = Leitura["ser"].ToString();
                        Comando2.ExecuteNonQuery();

                        _enviados[0] += 1;
                    }
                    else
                    {
                        // The rejected row stays in the table with the service message in err, so
                        // a later run sends it again.
                        Declaracao2 = "UPDATE DecConjugadas SET err = @err " + 
                        "WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr) AND (ser = @ser)";

                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ser", OleDbType.VarChar));
                        Comando2.Parameters["err"].Value = ((ISSQNOffline.wsoffline.EnvDecConjugadas[])ret)[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.Parameters["ser"].Value = Leitura["ser"].ToString();
                        Comando2.ExecuteNonQuery();

                        _erros.Add(((ISSQNOffline.wsoffline.EnvDecConjugadas[])ret)[0].okk.ToString());
                        _erro = true;
                    }

                }
                // If an exception occurs inside the loop, this line is skipped and the catch
                // closes the reader.
                Leitura.Close();
            }
            catch (Exception erro)
            {
                if (Leitura != null) Leitura.Close();
                // erro.ToString() keeps the exception type, message and stack trace, while _envNfe
                // stores only Message.
                _erros.Add(erro.ToString());
                _erro = true;
            }
        }
    }
}
