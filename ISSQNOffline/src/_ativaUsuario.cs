/*
 * Writes the two given strings into the cnpj and cnpjn columns of Parametros as soon as the object
 * is constructed, using the caller's connection, which must already be open. Any error is shown in
 * a message box and is not rethrown, so the caller cannot tell whether the update succeeded.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    class _ativaUsuario
    {
        private OleDbCommand Comando;
        private string Declaracao;
        Comp comp = new Comp();

        public _ativaUsuario(OleDbConnection _conexao, string _cnpj, string _cnpjn)
        {
            try
            {
                // There is no WHERE clause, so every row in Parametros receives the same cnpj and
                // cnpjn.
                Declaracao = "UPDATE Parametros SET cnpj = @cnpj, cnpjn = @cnpjn";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                // OleDb binds parameters by position, so the Add order must match the placeholder
                // order.
                Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
                Comando.Parameters["cnpj"].Value = _cnpj;
                Comando.Parameters["cnpjn"].Value = _cnpjn;
                Comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
