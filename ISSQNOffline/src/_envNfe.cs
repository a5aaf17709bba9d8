/*
 * Uploads local Nfe rows to the web service through EnvNfe, in one or two passes that run from the
 * constructor. The constructor copies its arguments into fields that _Enviar reads. It maps _valid
 * "SIM" to flag "1" and anything else to "0", and that flag goes out as a call argument. With "1",
 * a single pass runs. With "0", a pass with flag "1" runs first, and the remaining rows are then
 * checked for an err other than "Registro validado!". A second pass with flag "0" follows when no
 * such row exists, or when the user answers Yes to a prompt. In each pass an "OK" answer deletes
 * the row and counts it in pEnviados[0], and any other answer is stored in err.
 */
using System;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _envNfe
    {
        OleDbCommand Comando, Comando2;
        OleDbDataReader Leitura;

        Comp comp = new Comp();
        System.Collections.ArrayList _erros = new System.Collections.ArrayList();
        /// <summary>
        /// Only slot 0 is incremented, once per row deleted after an "OK"; when two passes run,
        /// both add to it.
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

        private bool _erro;

        public bool erro
        {
            get { return _erro; }
            set { _erro = value; }
        }

        /// <summary>
        /// These fields carry the constructor arguments into _Enviar, which takes no parameters;
        /// _valid is rewritten between passes to switch the flag that is sent.
        /// </summary>
        System.Data.OleDb.OleDbConnection _conexao;
        ISSQNOffline.wsoffline.webservice wsmj;
        String _prf = "", _cnpj = "", _adm = "", _valid = "", _usuario="";

        public _envNfe(OleDbConnection _conexao, ISSQNOffline.wsoffline.webservice wsmj, String _prf, String _cnpj, String _adm, String _valid, String _usuario)
        {
            // Stays true unless the check query returns at least one row.
            Boolean OK = true;
            this._conexao = _conexao;
            this.wsmj = wsmj;
            this._prf = _prf;
            this._cnpj = _cnpj;
            this._adm = _adm;
            this._valid = _valid;
            this._usuario = _usuario;
            try
            {
                // The comparison is case-sensitive and reads the parameter, not the field; any
                // value other than "SIM", including null, yields "0" without throwing.
                if (_valid == "SIM")
                {
                    this._valid = "1";
                }
                else
                {
                    this._valid = "0";
                }

                // True exactly when the original value was "SIM", since the field was just set
                // from it.
                if (this._valid == "1")
                {
                    _Enviar();
                }
                else
                {
                    // The first pass sends with flag "1". Accepted rows are deleted and counted,
                    // and the rest get the service message in err, which the check query below
                    // reads.
                    this._valid = "1";
                    _Enviar();

                    // Any remaining row whose err differs from 'Registro validado!' blocks silent
                    // sending, and so does a row the pass never reached (NULL err). Administrators
                    // check every cnp under prf, as _Enviar sends them. There is no space before
                    // ORDER BY, so the concatenated SQL relies on the closing quote to separate
                    // the tokens.
                    Declaracao = "SELECT * FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp OR @adm = 'SIM') AND (err IS NULL OR err <> 'Registro validado!')" + 
                    "ORDER BY ctr";

                    // adm comes last because parameters bind by position and @adm is the third
                    // placeholder. In admin mode cnp still receives _cnpj, but the OR makes its
                    // value irrelevant.
                    Comando = new OleDbCommand(Declaracao, _conexao);
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("adm", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.Parameters["adm"].Value = _adm;
                    Leitura = Comando.ExecuteReader();

                    // Only the existence of a row matters; OK becomes false at the first row, and
                    // the rest are read without further effect.
                    while (Leitura.Read())
                    {
                        OK = false;
                    }
                    Leitura.Close();

                    // Example: three rows remain, two with "Registro validado!" and one with
                    // another message. The reader yields that one row, OK becomes false, and the
                    // prompt appears. If all three carry "Registro validado!", no row matches and
                    // the second pass runs without asking.
                    if (!OK)
                    {
                        // The dialog blocks until it is answered. Yes resends every remaining row
                        // in scope with flag "0", including rows whose err showed a problem. No
                        // ends the run and leaves those rows in the table.
                        if (System.Windows.Forms.MessageBox.Show("Inconsistência na validação! Para corrigir clique em NÃO e verifique o cadastro de Tomador/NF-e ou clique em SIM para continuar!",
                            "Aviso", System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            this._valid = "0";
                            _Enviar();
                        }
                    }
                    else
                    {
                        this._valid = "0";
                        _Enviar();
                    }
                }
            }
            catch (System.InvalidOperationException erro)
            {
                // Disposing the shared reader covers a throw while the check query's reader is
                // open. _Enviar catches its own exceptions, so these handlers see only failures
                // from the constructor's own statements.
                if (Leitura != null) Leitura.Dispose();
                _erros.Add(erro.Message);
                _erro = true;
            }
            catch (Exception erro)
            {
                if (Leitura != null) Leitura.Dispose();
                _erros.Add(erro.Message);
                _erro = true;
            }
        }
        /// <summary>
        /// Runs one full pass over the local Nfe rows in scope and sends each with the current
        /// _valid and _usuario. It sets the shared Leitura field and catches every exception
        /// itself, so a failing pass returns normally. The constructor then goes on to its check
        /// query or its next pass.
        /// </summary>
        private void _Enviar()
        {
            try
            {
                System.Array ret = null;
            

            // Same scoping rule as the check query: only an exact "SIM" reads every cnp under prf,
            // ordered by ctr alone.
            if (_adm.Equals("SIM")){
                Declaracao = "SELECT * FROM Nfe WHERE (prf = @prf) ORDER BY ctr";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();
            }
            else
            {
                Declaracao = "SELECT * FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp) ORDER BY ctr";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                Leitura = Comando.ExecuteReader();
            }

            while (Leitura.Read())
            {
                // Each value is a positional string argument, so the order must match the service
                // signature. NULL columns become empty strings, date columns pass through
                // comp.DateToString, and amounts and rates pass through comp.DoubleToDolar.
                ret = wsmj.EnvNfe(

                    Leitura["prf"].ToString(),
                    Leitura["cnp"].ToString(),
                    comp.pPwd,
                    Leitura["ctr"].ToString(),
                    Leitura["cnpj"].ToString(),
                    Leitura["cnpjn"].ToString(),
                    Leitura["ie"].ToString(),
                    Leitura["im"].ToString(),
                    Leitura["lgr"].ToString(),
                    Leitura["num"].ToString(),
                    Leitura["cpl"].ToString(),
                    Leitura["bai"].ToString(),
                    Leitura["cid"].ToString(),
                    Leitura["est"].ToString(),
                    Leitura["cep"].ToString(),
                    Leitura["fon"].ToString(),
                    Leitura["mail"].ToString(),
                    comp.DateToString(Leitura["dat"].ToString()),
                    Leitura["f1n"].ToString(),
                    comp.DateToString(Leitura["f1d"].ToString()),
                    comp.DoubleToDolar(Leitura["f1v"].ToString()),
                    Leitura["f2n"].ToString(),
                    comp.DateToString(Leitura["f2d"].ToString()),
                    comp.DoubleToDolar(Leitura["f2v"].ToString()),
                    Leitura["f3n"].ToString(),
                    comp.DateToString(Leitura["f3d"].ToString()),
                    comp.DoubleToDolar(Leitura["f3v"].ToString()),
                    Leitura["f4n"].ToString(),
                    comp.DateToString(Leitura["f4d"].ToString()),
                    comp.DoubleToDolar(Leitura["f4v"].ToString()),
                    Leitura["f5n"].ToString(),
                    comp.DateToString(Leitura["f5d"].ToString()),
                    comp.DoubleToDolar(Leitura["f5v"].ToString()),
                    Leitura["f6n"].ToString(),
                    comp.DateToString(Leitura["f6d"].ToString()),
                    comp.DoubleToDolar(Leitura["f6v"].ToString()),
                    Leitura["item1"].ToString(),
                    Leitura["item2"].ToString(),
                    Leitura["item3"].ToString(),
                    comp.DoubleToDolar(Leitura["aliq1"].ToString()),
                    comp.DoubleToDolar(Leitura["aliq2"].ToString()),
                    comp.DoubleToDolar(Leitura["aliq3"].ToString()),
                    comp.DoubleToDolar(Leitura["val1"].ToString()),
                    comp.DoubleToDolar(Leitura["val2"].ToString()),
                    comp.DoubleToDolar(Leitura["val3"].ToString()),
                    Leitura["cid1"].ToString(),
                    Leitura["cid2"].ToString(),
                    Leitura["cid3"].ToString(),
                    Leitura["loc"].ToString(),
                    Leitura["ret"].ToString(),
                    Leitura["txt"].ToString(),
                    comp.DoubleToDolar(Leitura["val"].ToString()),
                    comp.DoubleToDolar(Leitura["valtrib"].ToString()),
                    comp.DoubleToDolar(Leitura["iss"].ToString()),
                    comp.DoubleToDolar(Leitura["issret"].ToString()),
                    comp.DoubleToDolar(Leitura["desci"].ToString()),
                    comp.DoubleToDolar(Leitura["desco"].ToString()),
                    comp.DoubleToDolar(Leitura["binss"].ToString()),
                    comp.DoubleToDolar(Leitura["birrf"].ToString()),
                    comp.DoubleToDolar(Leitura["bcsll"].ToString()),
                    comp.DoubleToDolar(Leitura["bpis"].ToString()),
                    comp.DoubleToDolar(Leitura["bcofins"].ToString()),
                    comp.DoubleToDolar(Leitura["ainss"].ToString()),
                    comp.DoubleToDolar(Leitura["airrf"].ToString()),
                    comp.DoubleToDolar(Leitura["acsll"].ToString()),
                    comp.DoubleToDolar(Leitura["apis"].ToString()),
                    comp.DoubleToDolar(Leitura["acofins"].ToString()),
                    comp.DoubleToDolar(Leitura["inss"].ToString()),
                    comp.DoubleToDolar(Leitura["irrf"].ToString()),
                    comp.DoubleToDolar(Leitura["csll"].ToString()),
                    comp.DoubleToDolar(Leitura["pis"].ToString()),
                    comp.DoubleToDolar(Leitura["cofins"].ToString()),
                    comp.DoubleToDolar(Leitura["per"].ToString()),
                    comp.DoubleToDolar(Leitura["per2"].ToString()),
                    _valid, _usuario);

                    // Only element 0's okk decides the outcome, compared case-sensitively with
                    // "OK".
                    if (((ISSQNOffline.wsoffline.EnvNfe[])ret)[0].okk.ToString().Equals("OK"))
                    {
                        // This key has no ser column. It uses the row's own cnp, so rows read in
                        // admin mode are deleted under their own cnp.
                        Declaracao2 = "DELETE FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";

                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.ExecuteNonQuery();

                        _enviados[0]+=1;
                    }
                    else
                    {
                        // Any non-"OK" answer, including "Registro validado!", is saved in err;
                        // that stored text is what the constructor's check query compares against.
                        Declaracao2 = "UPDATE Nfe SET err = @err " + 
                        "WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";

                        Comando2 = new OleDbCommand(Declaracao2, _conexao);
                        Comando2.Parameters.Clear();
                        Comando2.Parameters.Add(new OleDbParameter("err", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                        Comando2.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                        Comando2.Parameters["err"].Value = ((ISSQNOffline.wsoffline.EnvNfe[])ret)[0].okk.ToString();
                        Comando2.Parameters["prf"].Value = Leitura["prf"].ToString();
                        Comando2.Parameters["cnp"].Value = Leitura["cnp"].ToString();
                        Comando2.Parameters["ctr"].Value = Leitura["ctr"].ToString();
                        Comando2.ExecuteNonQuery();

                        // Messages from both passes end up in the same list. A row the
                        // validation pass accepts is not an error.
                        if (!((ISSQNOffline.wsoffline.EnvNfe[])ret)[0].okk.ToString().Equals("Registro validado!"))
                        {
                            _erros.Add(((ISSQNOffline.wsoffline.EnvNfe[])ret)[0].okk.ToString());
                            _erro = true;
                        }
                    }
                }
                // Closed only on normal completion; the catch blocks dispose the reader instead.
                Leitura.Close();
            }
            catch (System.InvalidOperationException erro)
            {
                // Only Message is kept, without the stack trace.
                if (Leitura != null) Leitura.Dispose();
                _erros.Add(erro.Message);
                _erro = true;
            }
            catch (Exception erro)
            {
                if (Leitura != null) Leitura.Dispose();
                _erros.Add(erro.Message);
                _erro = true;
            }
        }
    }
}
