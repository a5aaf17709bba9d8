/*
 * Refreshes the Formularios rows of one prf/cnpj pair from the web service, doing all of the work
 * in the constructor. It reads the newest tmst stored for the pair and sends it in a first service
 * call. When that call returns usable records, every row of the pair is deleted and the service is
 * paged from offset 0, with each record inserted under a single transaction that is committed at
 * the end. Placeholder years and months are stored as empty strings. Inserted rows are counted in
 * pEnviados[1], and exception text lands in pErros.
 */
using System;
using System.Collections;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retFormularios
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
        /// nPos is the offset sent to the service, fim marks that the last page was empty, and
        /// Count indexes into the current page. All three start at the field default of 0.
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
        public _retFormularios(
            OleDbConnection _conexao,
            wsoffline.webservice wsmj,
            String _prf,
            String _cnpj)
        {
            try
            {



                // The filter on prf and cnp makes the stored timestamp specific to the pair, so
                // rows belonging to other pairs never affect what is sent to the service.
                Declaracao = "SELECT MAX(tmst) as tmst FROM Formularios WHERE (prf = @prf) AND (cnp = @cnp)";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                // OleDb binds parameters by position, not by name, so the Add order must follow
                // the order of the @ markers in the SQL. Here that order is prf, then cnp.
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = (_prf);
                Comando.Parameters["cnp"].Value = (_cnpj);
                Leitura = Comando.ExecuteReader();

                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }
                Leitura.Close();

                // nPos has not been assigned yet and is still 0, so the probe asks for the first
                // page with the stored tmst. Its rows are only used to decide whether to reload.
                ret = wsmj.RetFormularios(_prf, _cnpj, comp.pPwd, nPos, tmst);

                // The length test guards the [0] index. A first record whose ctr equals "XXXX"
                // skips the delete and the reload, and the table stays as it was.
                if (ret.GetLength(0) > 0 && ((wsoffline.RegFormularios[])ret)[0].ctr.ToString() != "XXXX")
                {
                    // All rows for the pair are removed before refilling, in one transaction, so a
                    // failure part-way through the pages leaves the table as it was.
                    Transacao = _conexao.BeginTransaction();
                    Declaracao = "DELETE FROM Formularios WHERE (prf = @prf) AND (cnp = @cnp)";

                    Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = (_prf);
                    Comando.Parameters["cnp"].Value = (_cnpj);
                    Comando.ExecuteNonQuery();

                    // Offset and end flag are set explicitly before paging, so the loop always
                    // starts at the first page and is always entered.
                    nPos = 0;
                    fim = 0;

                    // Each pass fetches the page at nPos. fim is set to 1 and is reset only by an
                    // inserted row, so the first empty page ends the loop. For example, pages of
                    // 100, 100 and 5 rows are inserted, and the fourth call, at offset 300,
                    // returns nothing.
                    while (fim == 0)
                    {
                        ret = wsmj.RetFormularios(_prf, _cnpj, comp.pPwd, nPos, "");
                        fim = 1;
                        Count = 0;

                        while (Count != ret.Length)
                        {
                            fim = 0;

                            // prf and cnp come from the constructor arguments rather than from the
                            // record, so every inserted row belongs to the pair whose rows were
                            // just deleted.
                            Declaracao = "INSERT INTO Formularios ( prf,cnp,ctr,nff,dtl,imp,ent,ano,mes,cnc,nla,tmst ) " +
                                                            " VALUES( @prf,@cnp,@ctr,@nff,@dtl,@imp,@ent,@ano,@mes,@cnc,@nla,@tmst )";

                            Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                            Comando.Parameters.Clear();
                            // The twelve parameters are added in the same order as the column
                            // list. Reordering either side without the other shifts values into
                            // the wrong columns, because binding is positional.
                            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nff", OleDbType.VarChar));
                            // dtl is the only Date parameter. The record's text is converted by
                            // comp.StringToDate before it is assigned.
                            Comando.Parameters.Add(new OleDbParameter("dtl", OleDbType.Date));
                            Comando.Parameters.Add(new OleDbParameter("imp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ent", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ano", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("mes", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnc", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nla", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                            Comando.Parameters["prf"].Value = (_prf);
                            Comando.Parameters["cnp"].Value = (_cnpj);
                            Comando.Parameters["ctr"].Value = ((wsoffline.RegFormularios[])ret)[Count].ctr.ToString();
                            Comando.Parameters["nff"].Value = ((wsoffline.RegFormularios[])ret)[Count].nff.ToString();
                            Comando.Parameters["dtl"].Value = (comp.StringToDate(((wsoffline.RegFormularios[])ret)[Count].dtl.ToString()));
                            Comando.Parameters["imp"].Value = ((wsoffline.RegFormularios[])ret)[Count].imp.ToString();
                            Comando.Parameters["ent"].Value = ((wsoffline.RegFormularios[])ret)[Count].ent.ToString();
                            // Only the exact text "0000" becomes an empty string. Any other text,
                            // such as "0" or "2019", is stored as received.
                            if (((wsoffline.RegFormularios[])ret)[Count].ano.ToString().Equals("0000"))
                            {
                                Comando.Parameters["ano"].Value = ("");
                            }
                            else
                            {
                                Comando.Parameters["ano"].Value = ((wsoffline.RegFormularios[])ret)[Count].ano.ToString();
                            }
                            
                            // Likewise, only an exact "00" month is stored as an empty string; "0"
                            // or "07" are kept as they are.
                            if (((wsoffline.RegFormularios[])ret)[Count].mes.ToString().Equals("00"))
                            {
                                Comando.Parameters["mes"].Value = ("");
                            }
                            else
                            {
                                Comando.Parameters["mes"].Value = ((wsoffline.RegFormularios[])ret)[Count].mes.ToString();
                            }
                            Comando.Parameters["cnc"].Value = ((wsoffline.RegFormularios[])ret)[Count].cnc.ToString();
                            Comando.Parameters["nla"].Value = ((wsoffline.RegFormularios[])ret)[Count].nla.ToString();
                            Comando.Parameters["tmst"].Value = ((wsoffline.RegFormularios[])ret)[Count].tmst.ToString();
                            
                            Comando.ExecuteNonQuery();
                            _enviados[1]++;
                            Count += 1;
                        }
                        nPos += 100;
                    }
                    // Commit is reached only after an empty page, so the delete and every insert
                    // become visible together.
                    Transacao.Commit();
                }
            }
            catch (Exception t)
            {
                // Any exception stops the whole download and is only recorded as text; rows
                // already written are rolled back.
                if (Transacao != null) Transacao.Rollback();
                // ToString includes the exception type, message and stack trace. Because the work
                // runs once per instance, each instance adds at most one entry.
                _erros.Add(t.ToString());
            }
        }
    }

}
