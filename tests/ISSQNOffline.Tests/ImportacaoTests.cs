/*
 * Tests importing a pipe-separated file through _frmImpNFe. The file has a type 0 header, type 1
 * detail lines built by Detalhe and a type 2 trailer with counts and totals. Importa writes the
 * file into the Banco folder, sets the form's private file path, clicks the import button while
 * answering its final message, and returns the first column of the error grid. A valid file must
 * land in Nfe and show in _frmNFe; a file with any error must leave Nfe empty.
 */
extern alias app;
using System.IO;
using System.Linq;
using app::ISSQNOffline;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class ImportacaoTests
    {
        // Uma linha de detalhe (tipo 1) com o tomador da base e um item.
        private static string Detalhe(string linha, string ctr, string item, string valor)
        {
            // Fifty-nine empty fields, filled at the positions the importer reads: type, line
            // number, taxpayer CNPJ, tomador CNPJ, control number, date, the tomador's address,
            // service data, item code and value. Positions 43 to 58 are set to zero, and 44 is
            // then emptied again.
            string[] c = Enumerable.Repeat("", 59).ToArray();
            c[0] = "1"; c[1] = linha; c[2] = Banco.Cnpj; c[3] = "33.444.555/0001-81"; c[4] = ctr; c[5] = "10/05/2024";
            c[9] = "COMERCIO ALFA LTDA"; c[10] = "RUA UM"; c[11] = "1"; c[13] = "CENTRO"; c[15] = "CAMPINAS"; c[16] = "SP"; c[17] = "13010-000";
            c[37] = "0000"; c[38] = "NAO"; c[39] = "SERVICO IMPORTADO"; c[40] = item; c[41] = valor;
            for (int i = 43; i <= 58; i++) c[i] = "0";
            c[44] = "";
            return string.Join("|", c);
        }

        private static string[] Importa(Banco b, params string[] linhas)
        {
            string arquivo = Path.Combine(b.Pasta, "notas.txt");
            File.WriteAllLines(arquivo, linhas);
            _frmImpNFe f = new _frmImpNFe(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA");
            Tela.Mostra(f);
            Tela.Poe(f, "arquivo", arquivo);
            // The only modal window expected is the completion message, even when errors are
            // listed.
            Assert.Equal(new[] { "Importação terminada!" }, Tela.Modais(() => Tela.Clica(f, "button1_Click")));
            System.Data.DataTable erros = Tela.Grade(f, "dtg");
            f.Close();
            // With no error grid data the result is an empty array rather than null.
            return erros == null ? new string[0] : erros.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void UmArquivoCorretoEntraNaListaDoNFe()
        {
            using (Banco b = new Banco().Padrao())
            {
                // The trailer counts must match the three lines of the file, and its total must
                // equal the one detail value.
                Assert.Empty(Importa(b, "0|000001|ISSQN", Detalhe("000002", "00000010", "01.01", "1.000,00"), "2|3|3|1.000,00|0|0"));
                _frmNFe f = new _frmNFe(b.cn, Banco.Prf, "PREFEITURA", Banco.Cnpj, "EMPRESA");
                Tela.Mostra(f);
                Assert.Equal("00000010", Tela.Grade(f).Rows[0][0]);
                Assert.Equal("1.000,00", Tela.Grade(f).Rows[0][2]);
                f.Close();
                // Amounts are stored as numbers: 1.000,00 becomes 1000, and the ISS is 20, which
                // is the rate 2 of item 01.01 from Padrao applied to 1000.
                Assert.Equal("1000", b.Valor("SELECT vpg FROM Nfe"));
                Assert.Equal("20", b.Valor("SELECT iss1 FROM Nfe"));
                Assert.Equal("10/05/2024 00:00:00", b.Valor("SELECT dat FROM Nfe"));
            }
        }

        [Fact]
        public void ItemDesconhecidoETotaisErradosListamOsErrosENadaEntra()
        {
            using (Banco b = new Banco().Padrao())
            {
                string[] erros = Importa(b, "0|000001|ISSQN",
                    Detalhe("000002", "00000010", "01.01", "1.000,00"),
                    Detalhe("000003", "00000011", "99.99", "500,00"),
                    "2|4|4|1.000,00|0|0");
                // Both errors come back in one run, in this order: the unknown item of detail
                // 000003, then the trailer total that does not match the details.
                Assert.Equal(new[] {
                    "Linha [000003] - Item de serviço (1)[99.99] não encontrado.",
                    "Linha [4] - Valor total (1) com diferença." }, erros);
                // One bad line keeps the whole file out of Nfe.
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Nfe"));

                // A header with another identification and a trailer giving 2 lines for a
                // three-line file. Both errors are listed and Nfe stays empty.
                erros = Importa(b, "0|000001|OUTRO", Detalhe("000002", "00000010", "01.01", "1.000,00"), "2|3|2|1.000,00|0|0");
                Assert.Contains(erros, e => e.StartsWith("Linha [000001] - Identificação do arquivo tem que ser"));
                Assert.Contains("Linha [3] - Total de linhas com diferença.", erros);
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Nfe"));
            }
        }
    }
}
