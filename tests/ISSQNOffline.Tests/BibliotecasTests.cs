/*
 * Tests the helper libraries the program references: the text, number and date conversions of
 * ClassFenteTro.Comp and ISSQNOffline.Comp, filling a combo box from a seeded table, and the
 * TorvaNo.Report form. That form runs its SQL text over an ODBC connection and exposes the rows
 * both in the ReportDocument and in a grid.
 */
extern alias app;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using app::CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class BibliotecasTests
    {
        [Fact]
        public void ConversoesDaClassFenteTro()
        {
            app::ClassFenteTro.Comp c = new app::ClassFenteTro.Comp();
            // Brazilian format: a dot groups thousands and a comma marks decimals. dolar gives the
            // plain form with a dot as the decimal point.
            Assert.Equal(1234.56m, c.RealToDecimal("1.234,56"));
            Assert.Equal("1.234,56", c.DecimalToReal(1234.56m));
            Assert.Equal("1234.56", c.dolar(1234.56m));
            Assert.Equal("2024-05-10", c.date_ansi("10/05/2024"));
            Assert.Equal("10/05/2024", c.date_port("2024-05-10"));
            Assert.Equal("007", c.zeroesq("7", 3));
            Assert.Equal("12345678000190", c.FiltraNumeros("12.345.678/0001-90"));
            // Every non-digit is dropped, spaces and dashes included. FiltraLetras likewise keeps
            // only letters.
            Assert.Equal("1234", c.FiltraNumeros("  12-34"));
            Assert.Equal("ABCD", c.FiltraLetras("  AB-CD"));
            // Only the date and the hour are compared, since minutes and seconds differ between
            // the two calls.
            Assert.Equal(System.DateTime.Now.ToString("yyyy.MM.dd HH"), c.timestamp().Substring(0, 13));
            // DateEOF gives the last day of the month of the given date.
            Assert.Equal(new System.DateTime(2024, 5, 31), c.DateEOF(new System.DateTime(2024, 5, 10)));
        }

        [Fact]
        public void AnoEDolarDaComp()
        {
            app::ISSQNOffline.Comp c = new app::ISSQNOffline.Comp();
            Assert.Equal("1234567.89", c.dolar(1234567.89m));
            TextBox ano = new TextBox { Text = System.DateTime.Now.Year.ToString() };
            // The current year is valid, and validaAno must open no message box, so Modais returns
            // an empty list.
            Assert.Empty(Tela.Modais(() => Assert.True(c.validaAno(ano))));
        }

        [Fact]
        public void PopulaItemDaClassFenteTroEscolheOPadrao()
        {
            using (Banco b = new Banco().Padrao())
            {
                Form f = new Form();
                ComboBox cb = new ComboBox();
                f.Controls.Add(cb);
                // The form is shown first so the combo box has a binding context before populaItem
                // binds it.
                Tela.Mostra(f);
                // Binds the seeded Itens rows with cod as value and nom as text, then selects the
                // given default code 17.01.
                new app::ClassFenteTro.Comp().populaItem(cb, b.cn, "Itens", "cod", "nom", "17.01");
                Assert.Equal(2, cb.Items.Count);
                Assert.Equal("17.01", cb.SelectedValue);
                Assert.Equal("CONSULTORIA", cb.Text);
                f.Close();
            }
        }

        [Fact]
        public void RelatorioPorOdbcMostraAsLinhasDoSql()
        {
            using (Banco b = new Banco().Padrao())
            {
                app::TorvaNo.Report r = new app::TorvaNo.Report();
                // An ODBC connection with the SQLite3 driver, opened on the same database file
                // that Banco created.
                r.cn = new OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(b.Pasta, "ISSQNOffline.mdb"));
                r.cm = "SELECT cod, nom FROM Itens ORDER BY cod";
                r.rd = new ReportDocument();
                Tela.Mostra(r);
                // Runs the query as the Go button would.
                Tela.Clica(r, "pbGo_Click");
                Assert.Equal(2, r.rd.Dados.Rows.Count);
                // ORDER BY cod puts 01.01 first, so index 1 holds the 17.01 item.
                Assert.Equal("CONSULTORIA", r.rd.Dados.Rows[1]["nom"]);
                // The grid sits inside the private 'vw' control, so it is reached with two Campo
                // calls.
                Assert.Equal(2, ((DataTable)Tela.Campo<DataGridView>(Tela.Campo<Control>(r, "vw"), "grade").DataSource).Rows.Count);
                // This second connection is closed before Banco.Dispose, so the folder can be
                // deleted.
                r.cn.Close();
                r.Close();
            }
        }
    }
}
