/*
 * Refreshes the local ItensAll catalogue of one prf from the web service. It first reads the
 * newest local tmst and calls RetItensAll with it at position 0. A non-empty reply whose first
 * leg_cod is not "XXXX" starts a full reload. The reload deletes the prf's ItensAll rows, then
 * requests pages at positions 0, 100, 200 and so on, inserting each returned record, all inside
 * one transaction. The transaction is committed only after a page comes back empty. pEnviados[1]
 * counts inserted rows, and pErros collects the text of any exception.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

using ClassFenteTro;
namespace ISSQNOffline
{
    internal class _retItensAll
    {
        private bool _erro;
        private OleDbCommand Comando;
        private OleDbTransaction Transacao;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private Comp comp = new Comp();
        private ArrayList _erros = new ArrayList();
        private int[] _enviados = new int[2];
        string tmst = "";
        /// <summary>
        /// nPos and fim start at 0, and the paging loop relies on that. Position 0 is the first
        /// page requested, and fim 0 lets the loop begin.
        /// </summary>
        int nPos;
        int fim;
        int Count;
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

        public _retItensAll(OleDbConnection _conexao, wsoffline.webservice wsmj, string _prf, string _cnpj)
        {
            try
            {
                // Pegar os TMST mais recentes
                Declaracao = "SELECT MAX(tmst) as tmst FROM ItensAll WHERE (prf = @prf)";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader();

                // MAX yields one row, so this loop assigns tmst at most once.
                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }

                Leitura.Close();


                // This first call only decides whether to reload. Its records are not inserted,
                // and the page at position 0 is fetched again below with an empty tmst.
                ret = wsmj.RetItensAll(_prf, _cnpj, comp.pPwd, 0, tmst);

                // The length is checked first, so an empty reply never reaches the index and
                // leaves the table untouched.
                if (ret.GetLength(0) > 0 && ((wsoffline.RegItensAll[])ret)[0].leg_cod.ToString() != "XXXX")
                {
                    // The whole prf catalogue is deleted before any page is fetched, in one
                    // transaction. A failure during paging therefore rolls back to the catalogue
                    // stored before.
                    Transacao = _conexao.BeginTransaction();
                    Declaracao = "DELETE FROM ItensAll WHERE (prf = @prf)";

                    Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                    Comando.Parameters.Clear();
                    Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                    Comando.Parameters["prf"].Value = _prf;
                    Comando.ExecuteNonQuery();

                    // For example, if the service returns 100, 100 and 50 records at positions 0,
                    // 100 and 200, a fourth call at 300 returns none. fim then stays 1 and the
                    // loop ends after 250 inserts.
                    while (fim == 0)
                    {
                        ret = wsmj.RetItensAll(_prf, _cnpj, comp.pPwd, nPos, "");
                        // fim is set to 1 before the inner loop, and any inserted record puts it
                        // back to 0, so only an empty page ends the paging.
                        fim = 1;
                        Count = 0;
                        while (Count !=ret.Length)
                        {
                            fim = 0;
                            Declaracao = "INSERT INTO ItensAll ( prf,cod,nom,loc,obs,ori,alq,tmst )  VALUES( @prf,@cod,@nom,@loc,@obs,@ori,@alq,@tmst )";
                            Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                            Comando.Parameters.Clear();
                            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.LongVarChar));
                            Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("obs", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("ori", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("alq", OleDbType.Double));
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));
                            Comando.Parameters["prf"].Value = _prf;
                            Comando.Parameters["cod"].Value = ((wsoffline.RegItensAll[])ret)[Count].leg_cod.ToString();
                            Comando.Parameters["nom"].Value = ((wsoffline.RegItensAll[])ret)[Count].leg_nom.ToString();
                            Comando.Parameters["loc"].Value = ((wsoffline.RegItensAll[])ret)[Count].leg_loc.ToString();
                            Comando.Parameters["obs"].Value = ((wsoffline.RegItensAll[])ret)[Count].leg_obs.ToString();
                            Comando.Parameters["ori"].Value = ((wsoffline.RegItensAll[])ret)[Count].leg_ori.ToString();
                            // alq goes through comp.ToDecimal into a Double parameter, while the
                            // other fields are stored as text.
                            Comando.Parameters["alq"].Value = comp.ToDecimal(((wsoffline.RegItensAll[])ret)[Count].leg_alq.ToString());
                            Comando.Parameters["tmst"].Value = ((wsoffline.RegItensAll[])ret)[Count].tmst.ToString();
                            Comando.ExecuteNonQuery();
                            // The counter rises per insert before the commit, so after a rollback
                            // it still shows the rows that were inserted and then undone.
                            _enviados[1]++;
                            Count++;
                        }
                        // nPos grows by 100 per page whatever the page's actual size.
                        nPos += 100;
                    }
                    Transacao.Commit();
                }
            }
            catch (Exception ex)
            {
                // Transacao is null when the failure happens before the reload started, such as
                // during the first RetItensAll call or the MAX query, so there is nothing to undo.
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(ex.ToString());
            }
        }
    }
}
