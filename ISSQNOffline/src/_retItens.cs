/*
 * Refreshes the Itens rows of one prf/cnpj pair from the web service inside the constructor. It
 * takes the newest stored tmst for the pair and sends it in a probe call to decide whether to
 * reload. If a reload is needed, it deletes the pair's rows and inserts every record from
 * successive pages in one transaction, committing once an empty page arrives. The service records
 * use leg_-prefixed fields, which are mapped onto the table's columns. Inserted rows are counted
 * in pEnviados[1], and exception text goes to pErros.
 */
using System;
using System.Collections;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retItens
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
        /// nPos and fim are never assigned before the paging loop. The loop relies on their field
        /// default of 0, which makes it start at offset 0 and enter at least once.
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
        public _retItens(
            OleDbConnection _conexao,
            wsoffline.webservice wsmj,
            String _prf,
            String _cnpj)
        {
            try
            {


                Declaracao = "SELECT MAX(tmst) as tmst FROM Itens WHERE (prf = @prf) AND (cnp = @cnp)";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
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

                // The probe asks for offset 0 with the stored tmst. Its records are not inserted;
                // the loop below fetches every page again with an empty tmst.
                ret = wsmj.RetItens(_prf, _cnpj, comp.pPwd, 0, tmst);

                // The length test guards the [0] index. A first record whose leg_cod equals "XXXX"
                // means nothing is deleted or inserted.
                if (ret.GetLength(0) > 0 && ((wsoffline.RegItens[])ret)[0].leg_cod.ToString() != "XXXX")
                {
                    // Removes every item of the pair before the reload, in one transaction, so a
                    // partial failure rolls back to the list stored before.
                    Transacao = _conexao.BeginTransaction();
                    Declaracao = "DELETE FROM Itens WHERE (prf = @prf) AND (cnp = @cnp)";

                    Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = (_prf);
                    Comando.Parameters["cnp"].Value = (_cnpj);
                    Comando.ExecuteNonQuery();
                    
                      // A page with any rows keeps fim at 0 and moves nPos forward by 100, and the
                      // first empty page ends the loop. For pages of 100 and 40 rows, the calls go
                      // to offsets 0, 100 and 200.
                      while (fim == 0)
                    {
                        ret = wsmj.RetItens(_prf, _cnpj, comp.pPwd, nPos, "");
                        fim = 1;
                        Count = 0;

                        while (Count != ret.Length)
                        {
                            fim = 0;

                            // prf and cnp are taken from the constructor arguments, so the
                            // inserted rows replace exactly the pair that was deleted above.
                            Declaracao = "INSERT INTO Itens ( prf,cnp,cod,nom,loc,obs,ori,alq,tmst ) " +
                                                            " VALUES( @prf,@cnp,@cod,@nom,@loc,@obs,@ori,@alq,@tmst )";

                            // The command must carry Transacao, because OleDb rejects commands on
                            // a connection with a pending transaction that they are not part of.
                            Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                            Comando.Parameters.Clear();
                            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                            // nom is the only LongVarChar parameter. The other text columns are
                            // bound as VarChar.
                            Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.LongVarChar));
                            Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("obs", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ori", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("alq", OleDbType.Double));
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                            Comando.Parameters["prf"].Value = (_prf);
                            Comando.Parameters["cnp"].Value = (_cnpj);
                            // Table columns cod, nom, loc, obs and ori are filled from the
                            // record's leg_cod, leg_nom, leg_loc, leg_obs and leg_ori. The
                            // parameter names follow the columns, not the record fields.
                            Comando.Parameters["cod"].Value = ((wsoffline.RegItens[])ret)[Count].leg_cod.ToString();
                            Comando.Parameters["nom"].Value = ((wsoffline.RegItens[])ret)[Count].leg_nom.ToString();
                            Comando.Parameters["loc"].Value = ((wsoffline.RegItens[])ret)[Count].leg_loc.ToString();
                            Comando.Parameters["obs"].Value = ((wsoffline.RegItens[])ret)[Count].leg_obs.ToString();
                            Comando.Parameters["ori"].Value = ((wsoffline.RegItens[])ret)[Count].leg_ori.ToString();
                            // alq is bound as Double. The record's text first goes through
                            // comp.ToDecimal, and the result is assigned as the value.
                            Comando.Parameters["alq"].Value = (comp.ToDecimal(((wsoffline.RegItens[])ret)[Count].leg_alq.ToString()));
                            Comando.Parameters["tmst"].Value = ((wsoffline.RegItens[])ret)[Count].tmst.ToString();
                            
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
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(t.ToString());
            }
        }
    }

}
