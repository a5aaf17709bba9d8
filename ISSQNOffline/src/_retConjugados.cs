/*
 * Refreshes the local Conjugados table for one prf and cnp from the web service's RetConjugados,
 * all inside the constructor. It first reads the newest local tmst and queries the service with
 * it; if the answer is empty or its first record has ctr "XXXX", nothing changes. Otherwise, in
 * one transaction, it deletes the local rows for prf and cnp. It then requests pages at positions
 * 0, 100, 200 and onward with an empty tmst and inserts every record, counting each in
 * pEnviados[1], until a page comes back empty; then it commits. Exceptions go to pErros; this
 * class never assigns erro itself.
 */
using System;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retConjugados
    {
        OleDbCommand Comando;
        /// <summary>
        /// Created only when the first answer signals data; it stays null otherwise, and the catch
        /// tests that to decide whether to roll back.
        /// </summary>
        OleDbTransaction Transacao;
        OleDbDataReader Leitura;

        Comp comp = new Comp();
        System.Collections.ArrayList _erros = new System.Collections.ArrayList();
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

        private String Declaracao;
        System.Array ret;

        private bool _erro;

        public bool erro
        {
            get { return _erro; }
            set { _erro = value; }
        }

        /// <summary>
        /// nPos is 0 at the first service call because an int field defaults to zero; fim is the
        /// paging stop flag, and Count indexes the current page.
        /// </summary>
        private int nPos, fim, Count;
        private String tmst = "";

        public _retConjugados(OleDbConnection _conexao, ISSQNOffline.wsoffline.webservice wsmj, String _prf, String _cnpj)
        {
            try
            {
                // MAX over no matching rows gives NULL, which ToString turns into an empty string,
                // so tmst is empty when the table holds nothing for this pair.
                Declaracao = "SELECT MAX(tmst) as tmst FROM Conjugados WHERE (prf = @prf) AND (cnp = @cnp)";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;

                Leitura = Comando.ExecuteReader();

                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }

                Leitura.Close();

                // This call serves only as a check; its records are not inserted, since the loop
                // below asks again from position 0.
                ret = wsmj.RetConjugados(_prf, _cnpj, comp.pPwd, nPos, tmst);

                // GetLength(0) > 0 is tested first, so the [0] index is never evaluated on an
                // empty array.
                if (ret.GetLength(0) > 0 && ((ISSQNOffline.wsoffline.RegConjugados[])ret)[0].ctr.ToString() != "XXXX")
                {
                    // The local set is wiped and rebuilt in full rather than merged, in one
                    // transaction. If a later page throws, the catch rolls it back and the table
                    // keeps what it held before.
                    Transacao = _conexao.BeginTransaction();
                    Declaracao = "DELETE FROM Conjugados WHERE (prf = @prf) AND (cnp = @cnp)";
                    // While a transaction is pending on the connection, each command must be given
                    // it, or ADO.NET rejects the command; the earlier SELECT ran before
                    // BeginTransaction and needs none.
                    Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.Parameters["cnp"].Value = _cnpj;
                    Comando.ExecuteNonQuery();

                    nPos = 0;
                    fim = 0;

                    // fim is set to 1 before each page and back to 0 by any record, so only an
                    // empty page stops the loop, not a short one. Example: with 250 records served
                    // 100 per call, the calls at nPos 0, 100 and 200 return rows and the call at
                    // 300 returns none, making four calls.
                    while (fim == 0)
                    {
                        ret = wsmj.RetConjugados(_prf, _cnpj, comp.pPwd, nPos, "");
                        fim = 1;
                        Count = 0;
                        while (Count != ret.Length)
                        {
                            fim = 0;

                            // Parameters bind by position in OleDb, so the Add order below follows
                            // the column list exactly.
                            Declaracao = "INSERT INTO Conjugados ( prf,cnp,ctr,ser,nff,dtl,imp,ent,ano,mes,cnc,nla,tmst ) " +

                            " VALUES( @prf,@cnp,@ctr,@ser,@nff,@dtl,@imp,@ent,@ano,@mes,@cnc,@nla,@tmst )";

                            Comando = new OleDbCommand(Declaracao, _conexao, Transacao);

                            Comando.Parameters.Clear();
                            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ser", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nff", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("dtl", OleDbType.Date));
                            Comando.Parameters.Add(new OleDbParameter("imp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ent", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ano", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("mes", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnc", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nla", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                            Comando.Parameters["prf"].Value = _prf;
                            Comando.Parameters["cnp"].Value = _cnpj;
                            Comando.Parameters["ctr"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].ctr.ToString();
                            Comando.Parameters["ser"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].ser.ToString();
                            Comando.Parameters["nff"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].nff.ToString();
                            // dtl goes in as a Date parameter after comp.StringToDate; every other
                            // column is bound as text.
                            Comando.Parameters["dtl"].Value = comp.StringToDate(((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].dtl.ToString());
                            Comando.Parameters["imp"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].imp.ToString();
                            Comando.Parameters["ent"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].ent.ToString();

                            // An ano of "0000" and a mes of "00" are stored as empty strings; any
                            // other value is stored as received.
                            if (((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].ano.ToString().Equals("0000"))
                            {
                                Comando.Parameters["ano"].Value = "";
                            }
                            else
                            { 
                                Comando.Parameters["ano"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].ano.ToString();
                            }

                            if (((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].mes.ToString().Equals("00"))
                            {
                                Comando.Parameters["mes"].Value = "";
                            }
                            else
                            {
                                Comando.Parameters["mes"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].mes.ToString();
                            }
                            
                            Comando.Parameters["cnc"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].cnc.ToString();
                            Comando.Parameters["nla"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].nla.ToString();
                            Comando.Parameters["tmst"].Value = ((ISSQNOffline.wsoffline.RegConjugados[])ret)[Count].tmst.ToString();

                            Comando.ExecuteNonQuery();

                            _enviados[1]++;

                            Count += 1;
                        }
                        nPos += 100;
                    }
                    Transacao.Commit();

                }
            }
            catch (Exception erro)
            {
                // Transacao is null when the failure came before BeginTransaction, in which case
                // nothing has been written. ToString stores the full exception text, including the
                // stack trace.
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(erro.ToString());
            }
        }
    }
}
