/*
 * Works like the ADM download, but it fetches its pages from RetContribuintesCTB and reads them as
 * RegContribuintesCTB records. It still deletes from and inserts into ContribuintesADM for the
 * prf, so it overwrites whatever list that table held for it. An empty first page leaves the table
 * untouched. Otherwise the delete and every insert run in one transaction, and errors are
 * collected in pErros instead of being thrown.
 */
using ISSQNOffline.wsoffline;
using System;
using System.Collections;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retContribuintesCTB
    {
        private OleDbCommand Comando;
        private OleDbTransaction Transacao;

        private String Declaracao;
        private bool _erro = new bool();
        /// <summary>
        /// nPos is the offset passed to the service and grows by 100 per page. fim becomes 1 after
        /// a page with no records.
        /// </summary>
        int nPos, fim, Count;
        Array ret;

        private ArrayList _erros = new ArrayList();
        public ArrayList pErros
        {
            get { return _erros; }
        }
        /// <summary>
        /// Index 1 counts the inserted rows, and index 0 is left at zero by this class.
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

        public _retContribuintesCTB(OleDbConnection _conexao, webservice wsmj, string _prf, string _cnpj, string _usr)
        {
            try
            {
                _erro = true;
                // Because nPos has not been assigned yet, this probe asks for offset 0. Its only
                // use is the emptiness check below.
                ret = wsmj.RetContribuintesCTB(_usr, comp.pPwd, nPos);
                if (ret.GetLength(0) > 0)
                {
                    Transacao = _conexao.BeginTransaction();
                    // The rows for this prf are removed inside the transaction, so they come back
                    // if any later step throws.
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
                        // The loop starts over at offset 0 and fetches the first page a second
                        // time.
                        ret = wsmj.RetContribuintesCTB(_usr, comp.pPwd, nPos);
                        RegContribuintesCTB[] regs = (RegContribuintesCTB[])ret;
                        // Assuming the end and letting any record clear the flag makes the loop
                        // exit on the first empty page. For example, 120 records take calls at
                        // nPos 0, 100 and 200, and the third call returns nothing.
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
                            // A null field on any record throws at its ToString call, which
                            // discards the whole download through the rollback below.
                            Comando.Parameters["cod"].Value = regs[Count].cod.ToString();
                            Comando.Parameters["nom"].Value = regs[Count].nom.ToString();
                            Comando.Parameters["tmst"].Value = regs[Count].tmst.ToString();

                            Comando.ExecuteNonQuery();
                            _enviados[1]++;
                            Count++;
                        }
                        nPos += 100;
                    }
                    // The commit happens only after every page has been inserted.
                    Transacao.Commit();
                }
            }
            catch (Exception ex)
            {
                // On failure, the delete and every page inserted so far are rolled back, so the
                // prf keeps the rows it had.
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(ex.ToString());
            }
        }
    }
}
