/*
 * Replaces the local ContribuintesADM rows of one prf with the list the web service returns from
 * RetContribuintesADM, inside one transaction. A first call at offset 0 decides whether to refresh
 * at all, so an empty service result leaves the old rows in place. Otherwise the old rows are
 * deleted, and pages are then fetched at offsets 0, 100, 200 and so on, with each record inserted,
 * until a page comes back empty. Failures are collected as text in pErros rather than thrown, and
 * pEnviados[1] counts the inserted rows.
 */
using ISSQNOffline.wsoffline;
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    class _retContribuintesADM
    {
        private OleDbCommand Comando;
        private OleDbTransaction Transacao;

        private String Declaracao;
        private bool _erro = new bool();
        /// <summary>
        /// nPos is the offset sent to the service. fim stays 0 while pages keep returning records.
        /// </summary>
        int nPos, fim, Count;
        Array ret;

        private ArrayList _erros = new ArrayList();
        public ArrayList pErros
        {
            get { return _erros; }
        }
        /// <summary>
        /// Only index 1 is changed in this class, incremented once per inserted row.
        /// </summary>
        private int[] _enviados = new int[2];

        public int[] pEnviados
        {
            get { return _enviados; }
            set { _enviados = value; }
        }

        public bool erro
        {
            get { return _erro; }
            set { _erro = value; }
        }

        Comp comp = new Comp();

        public _retContribuintesADM(OleDbConnection _conexao, webservice wsmj, string _prf, string _cnpj, string _usr)
        {
             try
            {
                _erro = true;
                // nPos still holds its default of 0 here, so this call fetches the first page only
                // to check whether anything exists.
                ret = wsmj.RetContribuintesADM(_usr, comp.pPwd, nPos);
                if (ret.GetLength(0) > 0) {
                   // The transaction wraps both the delete and every insert, so a failure on any
                   // page restores the previous rows.
                   Transacao = _conexao.BeginTransaction();
                   Declaracao = "DELETE FROM ContribuintesADM WHERE (prf = @prf)";
                   Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                   Comando.Parameters.Clear();
                   Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                   Comando.Parameters["prf"].Value = _prf;
                   Comando.ExecuteNonQuery();

                   nPos = 0;
                   fim = 0;
                   while (fim == 0)
                   {
                       // The first page is requested again here, because the probe call's result
                       // is replaced rather than reused.
                       ret = wsmj.RetContribuintesADM(_usr, comp.pPwd, nPos);
                       RegContribuintesADM[] regs = (RegContribuintesADM[])ret;
                       // fim becomes 1 and is reset to 0 by any record in the page, so the loop
                       // stops after the first empty page. For example, 250 records arrive as
                       // pages of 100, 100 and 50, followed by a fourth, empty call at nPos 300.
                       fim = 1;
                       Count = 0;
                       while (Count != ret.Length)
                       {
                           fim = 0;
                           Declaracao = "INSERT INTO ContribuintesADM "
                                      + "( "
                                      + "prf, cod, nom, tmst"
                                      + " )  "
                                      + "VALUES"
                                      + "("
                                      + "@prf, @cod, @nom, @tmst"
                                      + ")";
                           Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                           Comando.Parameters.Clear();
                           Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                           Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                           Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                           Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                           Comando.Parameters["prf"].Value = _prf;
                           // If cod, nom or tmst is null, ToString throws here, and the whole
                           // refresh is rolled back.
                           Comando.Parameters["cod"].Value = regs[Count].cod.ToString();
                           Comando.Parameters["nom"].Value = regs[Count].nom.ToString();
                           Comando.Parameters["tmst"].Value = regs[Count].tmst.ToString();

                           Comando.ExecuteNonQuery();
                           _enviados[1]++;
                           Count++;
                       }
                       nPos += 100;
                   }
                   // Nothing is committed until an empty page has been seen, so a partial download
                   // never replaces the stored list.
                   Transacao.Commit();
               }
            }
            catch (Exception ex)
            {
                // Anything deleted or inserted before the failure is rolled back.
                if (Transacao != null) Transacao.Rollback();
                // The full exception text, including the stack trace, is kept for the caller to
                // read.
                _erros.Add(ex.ToString());
            }
        }
    }
}
