/*
 * Constructing the object deletes every ContribuintesADM row, across all prf values, on the
 * caller's open connection. Errors appear in a message box and are not rethrown.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    class _prcResetaADM
    {
        private OleDbCommand Comando;
        private string Declaracao;
        Comp comp = new Comp();

        public _prcResetaADM(OleDbConnection _conexao)
        {
            try
            {
                Declaracao = "DELETE FROM ContribuintesADM";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
    }
}
