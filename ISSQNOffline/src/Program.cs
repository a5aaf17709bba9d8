using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    static class Program
    {
        /// <summary>
        /// Abre o banco local (ISSQNOffline.mdb, na pasta corrente) e a janela principal, que
        /// passa a conexão a todas as telas.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            OleDbConnection _conexao = new OleDbConnection(new Comp().pConn);
            _conexao.Open();
            Application.Run(new _frmPrincipal(_conexao));
            _conexao.Close();
        }
    }
}
