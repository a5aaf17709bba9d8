/*
 * Tests for the invoice entry form _frmNFe on a seeded database, run the way a user would. The
 * helpers type by setting a control's Text and calling its TextChanged handler, save with the
 * Gravar handler, and open a listed note by double-clicking its grid row. clscmdStatus tracks the
 * form's mode: INC for a new note, CANC after save, cancel or delete, ALT when a listed note is
 * reopened. The tests cover the save-and-reload round trip, reloading items 2 and 3, the customer
 * search, validation and deletion, retention and discount arithmetic, and the provisional receipt
 * report.
 */
extern alias app;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using app::ISSQNOffline;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class NFeTests
    {
        private static _frmNFe Abre(Banco b)
        {
            // Banco.Prf and Banco.Cnpj match the prf and cnp values the tests insert, so those
            // rows show in the form's list.
            _frmNFe f = new _frmNFe(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA EXEMPLO LTDA");
            Tela.Mostra(f);
            return f;
        }

        private static string T(Form f, string campo)
        {
            return Tela.Campo<Control>(f, campo).Text;
        }

        // Digita num campo e sai dele (os cálculos rodam no Validated); devolve as mensagens.
        private static List<string> Digita(Form f, string campo, string texto)
        {
            return Tela.Modais(() =>
            {
                // The handler is found by the name campo + "_TextChanged" and receives the form as
                // sender. A field without a handler of that name cannot be typed into through this
                // helper.
                Tela.Campo<Control>(f, campo).Text = texto;
                Tela.Chama(f, campo + "_TextChanged", f, EventArgs.Empty);
            });
        }

        private static void Grava(Form f)
        {
            // Saving must raise no message at all. Any validation warning fails the test here.
            Assert.Empty(Tela.Modais(() => Tela.Clica(f, "clsbtnGravar_Click")));
        }

        // Uma nota nova, com o tomador e o item 01.01 (2%) de 1.000,00.
        private static _frmNFe NotaNova(Banco b, string ctr)
        {
            _frmNFe f = Abre(b);
            Digita(f, "txtctr", ctr);
            // Typing only the CNPJ digits must be enough for the form to fill in the customer's
            // name and address from the seeded Tomadores.
            Digita(f, "txtcnpj", "33444555000181");
            // Choosing item 01.01 (2%) before typing the value lets the value's handler compute
            // the tax: 1.000,00 × 2% = 20,00.
            Tela.Campo<ComboBox>(f, "cmbitem1").SelectedValue = "01.01";
            Digita(f, "txtval1", "1.000,00");
            // The description is set without its handler, because it is only checked when saving.
            Tela.Campo<TextBox>(f, "txttxt").Text = "DESENVOLVIMENTO DE SISTEMA";
            return f;
        }

        private static void AbreDaLista(Form f, int linha)
        {
            DataGridView g = Tela.Campo<DataGridView>(f, "dataGridView1");
            // The current cell must be on the wanted row before DblClick, because the handler
            // opens the selected row. No message may appear.
            g.CurrentCell = g.Rows[linha].Cells[0];
            Assert.Empty(Tela.Modais(() => Tela.Chama(f, "DblClick", g, EventArgs.Empty)));
        }

        [Fact]
        public void UmaNotaNovaEGravadaEReabertaComoFoiSalva()
        {
            using (Banco b = new Banco().Padrao())
            {
                _frmNFe f = NotaNova(b, "7");
                Assert.Equal("INC", f.clscmdStatus);
                // The control number is zero-padded to eight digits, so "7" becomes "00000007".
                Assert.Equal("00000007", T(f, "txtctr"));
                Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), T(f, "txtdat"));
                Assert.Equal("COMERCIO ALFA LTDA", T(f, "txtcnpjn"));
                Assert.Equal("RUA UM", T(f, "txtlgr"));
                Assert.Equal("CAMPINAS", T(f, "txtcid"));
                Assert.Equal("SISTEMAS", T(f, "txtativ1"));
                Assert.Equal("20,00", T(f, "txtiss1"));
                Assert.Equal("1.000,00", T(f, "txtvpg"));
                Grava(f);
                // After saving, the form goes back to CANC and the note shows up in the grid. The
                // numeric columns hold plain values, so 1.000,00 is stored as 1000.
                Assert.Equal("CANC", f.clscmdStatus);
                Assert.Equal("00000007", Tela.Grade(f).Rows[0][0]);
                Assert.Equal("30/12/1899 00:00:00", b.Valor("SELECT f1d FROM Nfe"));
                Assert.Equal("1000", b.Valor("SELECT vpg FROM Nfe"));

                AbreDaLista(f, 0);
                Assert.Equal("ALT", f.clscmdStatus);
                Assert.Equal("1.000,00", T(f, "txtval1"));
                Assert.Equal("1.000,00", T(f, "txtvpg"));
                Assert.Equal("SISTEMAS", T(f, "txtativ1"));
                // The blank f1d date field saved with the note reads back as empty, not as the
                // stored placeholder value.
                Assert.Equal("", T(f, "txtf1d"));
                Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), T(f, "txtdat"));
                f.Close();
            }
        }

        [Fact]
        public void OsItens2E3SaoLidosDaTabelaAoReabrir()
        {
            using (Banco b = new Banco().Padrao())
            {
                // item2 and item3 are inserted directly, and the descriptive fields are then
                // cleared by hand. The second reopen must still show them, so they come from the
                // Itens table on every load, not from the previous screen state.
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, ret, item1, item2, item3, vpg) VALUES ('0001', '11.222.333/0001-81', '00000001', 'NAO', '01.01', '17.01', '17.01', 123.45)");
                _frmNFe f = Abre(b);
                AbreDaLista(f, 0);
                Assert.Equal("123,45", T(f, "txtvpg"));
                Tela.Campo<Control>(f, "txtativ2").Text = "";
                Tela.Campo<Control>(f, "txtativ3").Text = "";
                Tela.Campo<Control>(f, "txtlocr3").Text = "";
                AbreDaLista(f, 0);
                Assert.Equal("CONSULTORIA", T(f, "txtativ2"));
                Assert.Equal("CONSULTORIA", T(f, "txtativ3"));
                Assert.Equal("SIM", T(f, "txtlocr3"));
                f.Close();
            }
        }

        [Fact]
        public void APesquisaDeTomadoresPreencheOTomadorEDevolveATela()
        {
            using (Banco b = new Banco().Padrao())
            {
                _frmNFe f = Abre(b);
                Digita(f, "txtctr", "1");
                // pbTomador_Click shows the search form modally and blocks. A 50 ms timer keeps
                // checking for _pesqTom, stops once it is found, and double-clicks its first row
                // to pick a customer and close it.
                Timer t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    _pesqTom p = Application.OpenForms.OfType<_pesqTom>().FirstOrDefault();
                    if (p == null) return;
                    t.Stop();
                    DataGridView g = Tela.Campo<DataGridView>(p, "dataGridView1");
                    g.CurrentCell = g.Rows[0].Cells[0];
                    Tela.Chama(p, "DblClick", g, EventArgs.Empty);
                };
                t.Start();
                Tela.Clica(f, "pbTomador_Click");
                Assert.Equal("33.444.555/0001-81", T(f, "txtcnpj"));
                Assert.Equal("COMERCIO ALFA LTDA", T(f, "txtcnpjn"));
                Assert.Equal("RUA UM", T(f, "txtlgr"));
                // After the search closes, the invoice form must be usable again.
                Assert.True(f.Enabled);
                f.Close();
            }
        }

        [Fact]
        public void EstadosDoCadastroAlterarExcluirCancelarERecusa()
        {
            using (Banco b = new Banco().Padrao())
            {
                _frmNFe f = NotaNova(b, "1");
                Tela.Campo<TextBox>(f, "txttxt").Text = "";
                // An empty description blocks the save with one message. The status stays INC and
                // nothing reaches Nfe.
                Assert.Equal(new[] { "Descrição dos Serviços não informada!" }, Tela.Modais(() => Tela.Clica(f, "clsbtnGravar_Click")));
                Assert.Equal("INC", f.clscmdStatus);
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Nfe"));
                // Cancel resets the form to CANC and clears the fields, the customer CNPJ
                // included.
                Tela.Clica(f, "clsbtnCancelar_Click");
                Assert.Equal("CANC", f.clscmdStatus);
                Assert.Equal("", T(f, "txtcnpj"));
                f.Close();

                f = NotaNova(b, "1");
                Grava(f);
                AbreDaLista(f, 0);
                // Editing the value of a reopened note updates the same row. 2.500,50 × 2% =
                // 50,01, and both values come back in the database's comma format.
                Digita(f, "txtval1", "2.500,50");
                Grava(f);
                Assert.Equal("2500,5", b.Valor("SELECT val FROM Nfe"));
                Assert.Equal("50,01", b.Valor("SELECT iss1 FROM Nfe"));
                AbreDaLista(f, 0);
                // Delete removes the row, empties the grid and returns the form to CANC.
                Tela.Clica(f, "clsbtnExcluir_Click");
                Assert.Equal("CANC", f.clscmdStatus);
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Nfe"));
                Assert.Equal(0, Tela.Grade(f).Rows.Count);
                f.Close();
            }
        }

        [Fact]
        public void CalculoRetencaoRetencoesFederaisEDescontoLimitado()
        {
            using (Banco b = new Banco().Padrao())
            {
                _frmNFe f = NotaNova(b, "1");
                Assert.Equal("0,00", T(f, "txtissret"));
                Assert.Equal("20,00", T(f, "txtissrec"));

                // Turning retention on moves the 20,00 ISS from collectable to retained.
                Tela.Campo<ComboBox>(f, "cmbret").SelectedValue = "SIM";
                Assert.Equal("20,00", T(f, "txtissret"));
                Assert.Equal("0,00", T(f, "txtissrec"));

                // The bases are set directly, and typing each rate triggers the calculation. IRRF
                // is 1.000,00 × 1,5% = 15,00 and INSS is 1.000,00 × 11% = 110,00, for 125,00 in
                // federal retentions. The amount payable is 1.000,00 − 125,00 − 100,00 discount =
                // 775,00.
                Tela.Campo<TextBox>(f, "txtbirrf").Text = "1.000,00";
                Digita(f, "txtairrf", "1,5");
                Tela.Campo<TextBox>(f, "txtbinss").Text = "1.000,00";
                Digita(f, "txtainss", "11");
                Digita(f, "txtdesci", "100,00");
                Assert.Equal("15,00", T(f, "txtirrf"));
                Assert.Equal("110,00", T(f, "txtinss"));
                Assert.Equal("125,00", T(f, "txttret"));
                Assert.Equal("775,00", T(f, "txtvpg"));

                // A 10,5% discount is refused with one message and the field resets to 0. The
                // accepted 5,5% leaves a taxable base of 1.000,00 − 55,00 = 945,00, so the ISS is
                // 945,00 × 2% = 18,90.
                Assert.Equal(new[] { "Desconto maior que o permitido!" }, Digita(f, "txtper", "10,5"));
                Assert.Equal("0", T(f, "txtper"));
                Digita(f, "txtper", "5,5");
                Assert.Equal("945,00", T(f, "txtvaltrib"));
                Assert.Equal("18,90", T(f, "txtiss"));
                f.Close();
            }
        }

        [Fact]
        public void ReciboProvisorioSoComDecretoEComANotaPedida()
        {
            using (Banco b = new Banco().Padrao())
            {
                // Two notes exist, and the second is opened, so the report must hold only that one
                // note.
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, cnpjn, val) VALUES ('0001', '11.222.333/0001-81', '00000001', 'PRIMEIRA', 10)");
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, cnpjn, val) VALUES ('0001', '11.222.333/0001-81', '00000002', 'SEGUNDA', 20)");
                _frmNFe f = Abre(b);
                Assert.True(Tela.Campo<Button>(f, "btnReciboProv").Enabled);
                AbreDaLista(f, 1);
                Tela.Clica(f, "btnReciboProv_Click");
                // The report window opens non-modally, so it is found among the open forms and
                // must be the only one.
                rptRPS r = Application.OpenForms.OfType<rptRPS>().Single();
                Assert.Equal("Recibo Provisório", r.Text);
                Tela.Clica(r, "pbGo_Click");
                Assert.Equal(1, r.rd.Dados.Rows.Count);
                Assert.Equal("SEGUNDA", r.rd.Dados.Rows[0]["out_nom"]);
                Assert.Equal("DECRETO 100", r.rd.Dados.Rows[0]["prf_decr"]);
                // The viewer must show the same report document whose data was just checked.
                Assert.Same(r.rd, Tela.Campo<app::CrystalDecisions.Windows.Forms.CrystalReportViewer>(r, "vw").ReportSource);
                Tela.Clica(r, "pbClose_Click");
                f.Close();

                // With the decree parameter blank, a newly opened form disables the receipt
                // button.
                b.Sql("UPDATE Parametros SET prfdecr = ''");
                f = Abre(b);
                Assert.False(Tela.Campo<Button>(f, "btnReciboProv").Enabled);
                f.Close();
            }
        }
    }
}
