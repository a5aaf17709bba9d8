/*
 * Records one taxpayer as active by writing its code and name into the Parametros row of a given
 * prf. The constructor ignores the connection it receives. Instead, mAtivarContribuinte takes its
 * own connection, which must be open, and it reports errors in a message box rather than throwing.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    class _retAtivado
    {
        private OleDbCommand Comando;
        private string Declaracao;

        private string _cnpj;
        /// <summary>
        /// mAtivarContribuinte never sets pCnpj or pCnpjn, because its _cnpj and _cnpjn parameters
        /// shadow these fields.
        /// </summary>
        public string pCnpj
        {
            get { return _cnpj; }
            set { _cnpj = value; }
        }
        private string _cnpjn;
        public string pCnpjn
        {
            get { return _cnpjn; }
            set { _cnpjn = value; }
        }

        Comp comp = new Comp();

        public _retAtivado(OleDbConnection _conexao)
        {
        }
        public void mAtivarContribuinte(OleDbConnection _conexao, string _prf, string _cnpj, string _cnpjn)
        {
            try
            {
                Declaracao = "UPDATE Parametros "
                           + "SET    cnpj        = @cnpj,"
                           + "       cnpjn       = @cnpjn "
                           + "WHERE  prf         = @prf";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
                // The Add order cnpj, cnpjn, prf matches the placeholders, since OleDb binds by
                // position. If no row has the prf, nothing changes and no error is raised.
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));

                Comando.Parameters["cnpj"].Value    = _cnpj;
                Comando.Parameters["cnpjn"].Value   = _cnpjn;
                Comando.Parameters["prf"].Value     = _prf;

                Comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
