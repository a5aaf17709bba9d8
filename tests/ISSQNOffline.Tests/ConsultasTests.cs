/*
 * Tests the lookup forms, the parameters form, the switch of the active taxpayer and the
 * empty-value handling of Comp against a seeded database. Dados adds rows for the current taxpayer
 * and also rows under another CNPJ, so the expected counts hold only if each form filters by the
 * prefecture and CNPJ passed to it. Forms are built with the open connection, prefecture code,
 * names and CNPJ, shown with Tela.Mostra and driven through their private grids, text boxes and
 * handlers. In selection mode the constructor also receives target text boxes, and the tests check
 * what a double click writes into them.
 */
extern alias app;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using app::ISSQNOffline;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class ConsultasTests
    {
        /// <summary>
        /// On top of Padrao adds one row for each lookup table, a second tomador who is a person
        /// (with a CPF code) and a second city.
        /// </summary>
        private static Banco Dados()
        {
            Banco b = new Banco().Padrao();
            b.Sql("INSERT INTO ItensAll (prf, cod, nom, alq) VALUES ('0001', '01.01', 'SISTEMAS', 2)");
            b.Sql("INSERT INTO Prestadores (prf, cnp, cod, nom) VALUES ('0001', '11.222.333/0001-81', '44.555.666/0001-81', 'SERVICOS BETA LTDA')");
            b.Sql("INSERT INTO Formularios (prf, cnp, ctr, nff) VALUES ('0001', '11.222.333/0001-81', '000001', '1')");
            b.Sql("INSERT INTO Conjugados (prf, cnp, ctr, ser, nff) VALUES ('0001', '11.222.333/0001-81', '000001', 'A', '1')");
            b.Sql("INSERT INTO Cidades (cod, nom, est) VALUES ('0201', 'CURITIBA', 'PR')");
            b.Sql("INSERT INTO Tomadores (prf, cnp, cod, nom) VALUES ('0001', '11.222.333/0001-81', '111.444.777-35', 'MARIA DE SOUZA')");
            // Rows of a different taxpayer that no lookup should list.
            foreach (string t in new[] { "Itens", "Tomadores", "Prestadores" })
                b.Sql("INSERT INTO " + t + " (prf, cnp, cod, nom) VALUES ('0001', '99.999.999/0001-99', 'X', 'DE OUTRO')");
            foreach (string t in new[] { "Formularios", "Conjugados" })
                b.Sql("INSERT INTO " + t + " (prf, cnp, ctr) VALUES ('0001', '99.999.999/0001-99', 'X')");
            return b;
        }

        [Fact]
        public void AsSeteConsultasListamOContribuinteAtivoEFiltramPeloNome()
        {
            using (Banco b = Dados())
            {
                Form[] telas = {
                    new _pesqItens(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqItensAll(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqTom(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqPrs(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqCid(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqCtr(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA"),
                    new _pesqCnj(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA") };
                // Expected rows, in the order of telas: Itens 2 from Padrao, ItensAll 1, Tomadores
                // 2, Prestadores 1, Cidades 2 (Cidades has no CNPJ, so both cities count),
                // Formularios 1, Conjugados 1.
                int[] linhas = { 2, 1, 2, 1, 2, 1, 1 };
                for (int i = 0; i < telas.Length; i++)
                {
                    Tela.Mostra(telas[i]);
                    Assert.Equal(linhas[i], Tela.Grade(telas[i]).Rows.Count);
                }
                // Setting the text alone makes the form refilter its grid by name, leaving only
                // the person tomador.
                Tela.Campo<TextBox>(telas[2], "txtpesq").Text = "MAR";
                Assert.Equal("MARIA DE SOUZA", Tela.Grade(telas[2]).Rows[0][1]);
                Assert.Equal(1, Tela.Grade(telas[2]).Rows.Count);
                // Only the second city matches. Its code is in column 0.
                Tela.Campo<TextBox>(telas[4], "txtpesq").Text = "CURI";
                Assert.Equal("0201", Tela.Grade(telas[4]).Rows[0][0]);
                Assert.Equal(1, Tela.Grade(telas[4]).Rows.Count);
                foreach (Form t in telas)
                {
                    // The close handler hides the form; the test checks Visible rather than
                    // disposal.
                    Tela.Clica(t, "clsbtnFechar_Click");
                    Assert.False(t.Visible);
                }
            }
        }

        [Fact]
        public void NaEscolhaODuploCliqueDevolveCodigoENome()
        {
            using (Banco b = Dados())
            {
                TextBox cod = new TextBox(), nom = new TextBox();
                // Passing cod and nom puts the form in selection mode, where a double click copies
                // the current row's code and name into them.
                _pesqTom f = new _pesqTom(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom);
                Tela.Mostra(f);
                DataGridView g = Tela.Campo<DataGridView>(f, "dataGridView1");
                // By name order the company comes first, so row 1 is the person tomador.
                g.CurrentCell = g.Rows[1].Cells[0];
                // OnDoubleClick is the grid's protected event raiser, called by reflection so the
                // form's handler runs as on a real double click.
                Tela.Chama(g, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("111.444.777-35", cod.Text);
                Assert.Equal("MARIA DE SOUZA", nom.Text);
                Assert.False(f.Visible);
                // The form is disposed only after pending messages are processed, so IsDisposed
                // turns true only after DoEvents.
                Application.DoEvents();
                Assert.True(f.IsDisposed);
            }
        }

        /// <summary>
        /// Six lookups in selection mode that all write the chosen code into the shared cod box.
        /// Forms that also take a third box get one the test never reads.
        /// </summary>
        private static Form[] Escolhas(Banco b, TextBox cod)
        {
            TextBox nom = new TextBox(), outro = new TextBox();
            return new Form[] {
                new _pesqTom(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom),
                new _pesqPrs(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom),
                new _pesqCid(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom, outro),
                new _pesqItens(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom, outro),
                new _pesqItensAll(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom, outro),
                new _pesqAdm(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA", cod, nom) };
        }

        [Fact]
        public void AEscolhaSegueAOrdemDaGradeEGradeVaziaNaoQuebra()
        {
            using (Banco b = Dados())
            {
                b.Sql("INSERT INTO ItensAll (prf, cod, nom, alq) VALUES ('0001', '17.01', 'CONSULTORIA', 5)");
                b.Sql("INSERT INTO Prestadores (prf, cnp, cod, nom) VALUES ('0001', '11.222.333/0001-81', '55.666.777/0001-81', 'TRANSPORTES DELTA')");
                b.Sql("INSERT INTO ContribuintesADM (prf, cod, nom) VALUES ('0001', '55.666.777/0001-81', 'PADARIA GAMA LTDA')");
                b.Sql("INSERT INTO ContribuintesADM (prf, cod, nom) VALUES ('0001', '66.777.888/0001-81', 'OFICINA ZETA')");
                TextBox cod = new TextBox();
                Form[] telas = Escolhas(b, cod);
                // Cada grade vem na ordem do SQL (nome ou código); invertida pelo usuário, a
                // primeira linha mostrada é a última da tabela.
                int[] coluna = { 1, 1, 1, 0, 0, 1 };
                for (int i = 0; i < telas.Length; i++)
                {
                    Tela.Mostra(telas[i]);
                    DataTable dt = Tela.Grade(telas[i]);
                    DataGridView g = Tela.Campo<DataGridView>(telas[i], "dataGridView1");
                    // Sorting descending on the column of the SQL order puts the table's last row
                    // at the top of the grid. Picking grid row 0 must then give the last DataTable
                    // row, which proves the handler reads the grid row and not the table index.
                    g.Sort(g.Columns[coluna[i]], ListSortDirection.Descending);
                    g.CurrentCell = g.Rows[0].Cells[0];
                    // DblClick is the form's handler, called with the grid as sender.
                    Tela.Chama(telas[i], "DblClick", g, EventArgs.Empty);
                    Assert.Equal(dt.Rows[dt.Rows.Count - 1][0], cod.Text);
                    telas[i].Dispose();
                }
            }
            // Without Padrao every table is empty, so each grid has no rows and DblClick must
            // return without throwing.
            using (Banco b = new Banco())
                foreach (Form t in Escolhas(b, new TextBox()))
                {
                    Tela.Mostra(t);
                    Tela.Chama(t, "DblClick", Tela.Campo<DataGridView>(t, "dataGridView1"), EventArgs.Empty);
                    t.Dispose();
                }
        }

        [Fact]
        public void ParametrosMostraALinhaDaPrefeitura()
        {
            using (Banco b = new Banco().Padrao())
            {
                // Loads the Parametros row of prefecture 0001 into the form's boxes. The masked
                // CEP box shows the stored text with its mask.
                _frmcadParametros f = new _frmcadParametros(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA");
                Tela.Mostra(f);
                Assert.Equal("Parâmetros", f.Text);
                Assert.Equal("FAZENDA", Tela.Campo<TextBox>(f, "txtprfset").Text);
                Assert.Equal("EMPRESA EXEMPLO LTDA", Tela.Campo<TextBox>(f, "txtcnpjn").Text);
                Assert.Equal("01001-000", Tela.Campo<MaskedTextBox>(f, "txtusrcep").Text);
                f.Close();
            }
        }

        [Fact]
        public void AtivarContribuinteTrocaOAtivoSoDaPrefeituraCorrente()
        {
            using (Banco b = new Banco().Padrao())
            {
                // A second prefecture with the same CNPJ. The switch must change only the row of
                // the current prefecture.
                b.Sql("INSERT INTO Parametros (prf, cnpj, cnpjn) VALUES ('0002', '11.222.333/0001-81', 'EMPRESA EXEMPLO LTDA')");
                b.Sql("INSERT INTO ContribuintesADM (prf, cod, nom) VALUES ('0001', '55.666.777/0001-81', 'PADARIA GAMA LTDA')");
                _pesqAdm f = new _pesqAdm(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA");
                Tela.Mostra(f);
                DataGridView g = Tela.Campo<DataGridView>(f, "dataGridView1");
                g.CurrentCell = g.Rows[0].Cells[0];
                // Without target boxes, a double click in _pesqAdm writes the chosen administered
                // taxpayer's CNPJ and name into Parametros as the new active taxpayer.
                Tela.Chama(f, "DblClick", g, EventArgs.Empty);
                Assert.Equal("PADARIA GAMA LTDA", b.Valor("SELECT cnpjn FROM Parametros WHERE prf = '0001'"));
                Assert.Equal("55.666.777/0001-81", b.Valor("SELECT cnpj FROM Parametros WHERE prf = '0001'"));
                Assert.Equal("EMPRESA EXEMPLO LTDA", b.Valor("SELECT cnpjn FROM Parametros WHERE prf = '0002'"));
            }
        }

        [Fact]
        public void DataECepVaziosSaoVaziosParaAComp()
        {
            Comp comp = new Comp();
            System.ComponentModel.Container c = new System.ComponentModel.Container();
            app::MskTextBox.MskData data = new app::MskTextBox.MskData(c);
            app::MskTextBox.MskCep cep = new app::MskTextBox.MskCep(c);
            // An untouched date mask counts as null, an untouched CEP mask reads as an empty
            // string, and StringToDate returns DateTime.MinValue.
            Assert.True(comp.nul(data));
            Assert.Equal("", comp.get(cep));
            Assert.Equal(System.DateTime.MinValue, comp.StringToDate(data));
            // Eight digits in day, month, year order fill the date mask, and StringToDate then
            // returns that date.
            data.Text = "10052024";
            Assert.False(comp.nul(data));
            Assert.Equal(new System.DateTime(2024, 5, 10), comp.StringToDate(data));
        }
    }
}
