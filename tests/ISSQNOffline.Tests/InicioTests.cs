/*
 * Tests for the main window on a test database: opening it with a connection from the app's
 * connection string, opening it on an empty database, and the menu commands that delete local
 * data. Each test holds a Banco in a using block, so it is disposed at the end. Tela helpers drive
 * the form. Tela.Modais collects the modal windows that appear while an action runs, which lets a
 * test check that nothing, or exactly one named dialog, popped up.
 */
extern alias app;
using System.IO;
using System.Windows.Forms;
using app::ISSQNOffline;
using app::System.Data.OleDb;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class InicioTests
    {
        [Fact]
        public void AJanelaPrincipalAbreNoBancoDaPastaEMostraOContribuinteAtivo()
        {
            using (Banco b = new Banco().Padrao())
            {
                // The Comp().pConn connection is built and opened while the working directory is
                // the database folder. The old directory is restored right after, before the form
                // is created.
                string antes = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(b.Pasta);
                OleDbConnection cn = new OleDbConnection(new Comp().pConn);
                cn.Open();
                Directory.SetCurrentDirectory(antes);
                _frmPrincipal f = new _frmPrincipal(cn);
                // With parameters present, no modal may open, and the title must carry the city
                // and the active contributor's CNPJ and name.
                Assert.Empty(Tela.Modais(() => Tela.Mostra(f)));
                Assert.Contains("PREFEITURA DE EXEMPLO", f.Text);
                Assert.Contains("11.222.333/0001-81 EMPRESA EXEMPLO LTDA", f.Text);
                f.Close();
                cn.Close();
            }
        }

        [Fact]
        public void SemParametrosAJanelaPrincipalAbreASincronizacao()
        {
            // Without Padrao() the database has no parameters, so opening the main window must
            // show the synchronization dialog as its only modal.
            using (Banco b = new Banco())
            {
                _frmPrincipal f = new _frmPrincipal(b.cn);
                Assert.Equal(new[] { "Sincronizar Dados" }, Tela.Modais(() => Tela.Mostra(f)));
                f.Close();
            }
        }

        /// <summary>
        /// Each call builds a new main window and invokes the single mnuLimpar_Click handler with
        /// the chosen menu item as sender, so the sender alone decides what is deleted. Any modals
        /// shown are collected and ignored.
        /// </summary>
        private static void Limpa(Banco b, string item)
        {
            _frmPrincipal f = new _frmPrincipal(b.cn);
            Tela.Modais(() => Tela.Chama(f, "mnuLimpar_Click", Tela.Campo<ToolStripMenuItem>(f, item), System.EventArgs.Empty));
        }

        [Fact]
        public void LimparDadosDoContribuinteApagaSoAsLinhasDele()
        {
            using (Banco b = new Banco().Padrao())
            {
                // The Tomadores row belongs to a different CNPJ and must survive. The Nfe row
                // belongs to the active contributor and must be removed, while Parametros keeps
                // its one row.
                b.Sql("INSERT INTO Tomadores (prf, cnp, cod, nom) VALUES ('0001', '99.999.999/0001-99', '1', 'DE OUTRO')");
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr) VALUES ('0001', '11.222.333/0001-81', '00000001')");
                Limpa(b, "mnuLimparUser");
                Assert.Equal("DE OUTRO", b.Valor("SELECT nom FROM Tomadores"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Nfe"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Itens"));
                Assert.Equal("1", b.Valor("SELECT COUNT(*) FROM Parametros"));
            }
        }

        [Fact]
        public void LimparDadosDaPrefeituraGuardaCidadesETudoApagaTudo()
        {
            using (Banco b = new Banco().Padrao())
            {
                // The Itens row is for prefecture '0002', so clearing prefecture '0001' data
                // leaves it. Parametros is emptied but Cidades keeps its row until "clear all"
                // removes both.
                b.Sql("INSERT INTO Itens (prf, cnp, cod) VALUES ('0002', '11.222.333/0001-81', '01.01')");
                Limpa(b, "mnuLimparPref");
                Assert.Equal("0002", b.Valor("SELECT prf FROM Itens"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Parametros"));
                Assert.Equal("1", b.Valor("SELECT COUNT(*) FROM Cidades"));
                Limpa(b, "mnuLimparTudo");
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Itens"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Cidades"));
            }
        }
    }
}
