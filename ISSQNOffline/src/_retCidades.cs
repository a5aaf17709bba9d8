/*
 * Refreshes the local Cidades table from the web service, and does all of its work inside the
 * constructor, so creating an instance runs the download. It reads the newest stored tmst and
 * sends it in a first service call. If that call returns usable records, it deletes every city and
 * reinserts the full list page by page under one transaction. After construction, callers read
 * pEnviados[1] for the number of inserted rows and pErros for exception text.
 */
using System;
using System.Collections;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retCidades
    {
        OleDbCommand Comando;
        OleDbTransaction Transacao;
        OleDbDataReader Leitura;
        String Declaracao;
        Comp comp = new Comp();
        ArrayList _erros = new ArrayList();
        int[] _enviados = new int[2];
        Boolean _erro;
        /// <summary>
        /// Paging state: nPos is the offset sent to the service, fim turns to 1 when a page brings
        /// no rows, and Count indexes into the current page.
        /// </summary>
        Int32 nPos, fim, Count;
        Array ret;
        String tmst = "";
        #region Propriedades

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
        public Boolean erro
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

        #endregion
        public _retCidades(
            OleDbConnection _conexao,
            wsoffline.webservice wsmj,
            String _prf,
            String _cnpj)
        {
            try
            {

                Declaracao = "SELECT MAX(tmst) as tmst FROM Cidades";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Leitura = Comando.ExecuteReader();

                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }
                Leitura.Close();

                

                // This probe only decides whether to reload. Its rows are not inserted; the loop
                // below fetches again from offset 0 with an empty tmst.
                ret = wsmj.RetCidades(_prf, _cnpj, comp.pPwd, 0, tmst);

                // GetLength(0) is tested first, so an empty result never reaches the [0] index. A
                // first record whose cod equals "XXXX" also leaves the table untouched.
                if (ret.GetLength(0) > 0 && ((wsoffline.RegCidades[])ret)[0].cod.ToString() != "XXXX")
                {
                    // Clears every city before the reload, in one transaction with it, so an
                    // interruption rolls back to the cities stored before.
                    Transacao = _conexao.BeginTransaction();
                    Declaracao = "DELETE FROM Cidades";

                    Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                    Comando.ExecuteNonQuery();

                    nPos = 0;
                    fim = 0;

                    // The loop ends at the first empty page, because fim is set to 1 and only an
                    // inserted row sets it back to 0. For 230 rows served in pages of 100, the
                    // calls at offsets 0, 100 and 200 insert 100, 100 and 30 rows, and the call at
                    // 300 stops the loop.
                    while (fim == 0)
                    {
                        ret = wsmj.RetCidades(_prf, _cnpj, comp.pPwd, nPos, "");
                        fim = 1;
                        Count = 0;

                        while (Count != ret.Length)
                        {
                            fim = 0;

                            Declaracao = "INSERT INTO Cidades ( cod,nom,est,tmst ) " +
                                                            " VALUES( @cod,@nom,@est,@tmst )";

                            // OleDbCommand throws on a connection with a pending local transaction
                            // unless the command carries that transaction, so every insert is
                            // given Transacao.
                            Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                            Comando.Parameters.Clear();
                            Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("est", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                            Comando.Parameters["cod"].Value = ((wsoffline.RegCidades[])ret)[Count].cod.ToString();
                            Comando.Parameters["nom"].Value = ((wsoffline.RegCidades[])ret)[Count].nom.ToString();
                            Comando.Parameters["est"].Value = ((wsoffline.RegCidades[])ret)[Count].est.ToString();
                            Comando.Parameters["tmst"].Value = ((wsoffline.RegCidades[])ret)[Count].tmst.ToString();
                            
                            Comando.ExecuteNonQuery();
                            _enviados[1]++;
                            Count += 1;
                        }
                        nPos += 100;
                    }
                    Transacao.Commit();
                }
            }
            catch (Exception t)
            {
                // Transacao is null when the failure comes from the MAX query or the probe call,
                // before BeginTransaction, so there is nothing to roll back then.
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(t.ToString());
            }
        }
    }

}
