/*
 * Tests for synchronization with the tax office web service, run against a local Servidor that
 * lives as long as its using block, next to a test Banco. Sincroniza fills in the login form,
 * chooses whether to only validate, presses the button and returns the messages shown. It also
 * fails if any log line mentions an exception. The tests check the rejected login, the full
 * download and its effect on a second run, and the upload outcomes for accepted and refused
 * records. They also cover the office login that downloads its clients and a network that drops
 * after a set number of requests.
 */
extern alias app;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using app::ISSQNOffline;
using Xunit;

namespace ISSQNOffline.Tests
{
    public class SincronizacaoTests
    {
        /// <summary>
        /// The last message of every run that completes, even when some records were refused.
        /// </summary>
        private const string Terminada = "Sincronização TERMINADA!";

        // Sincroniza pela tela, como o usuário, e devolve as mensagens mostradas.
        private static List<string> Sincroniza(Banco b, string usr, string snh, string validar = "SIM")
        {
            // All seven text arguments are empty, so nothing comes prefilled from the caller.
            _frmSincronizar f = new _frmSincronizar(b.cn, "", "", "", "", "", "", "");
            Tela.Mostra(f);
            Tela.Campo<TextBox>(f, "txtUsr").Text = usr;
            Tela.Campo<TextBox>(f, "txtSnh").Text = snh;
            ComboBox valida = Tela.Campo<ComboBox>(f, "cmbValid");
            // The validation choice must be enabled and have the normal colour before it is set.
            Assert.True(valida.Enabled);
            Assert.Equal(SystemColors.Control, valida.BackColor);
            valida.SelectedValue = validar;
            List<string> vistas = Tela.Modais(() => Tela.Clica(f, "btSincronizar_Click"));
            // Errors caught during sync only appear in the log list. Checking it keeps a run that
            // ended with the right messages from hiding an exception.
            foreach (object linha in Tela.Campo<ListBox>(f, "listBox1").Items)
                Assert.DoesNotContain("Exception", linha.ToString());
            f.Close();
            return vistas;
        }

        [Fact]
        public void SenhaErradaNaoMudaNada()
        {
            using (Banco b = new Banco())
            using (new Servidor())
            {
                // A wrong password gives exactly one message and downloads nothing, so the
                // parameters and item tables stay empty.
                Assert.Equal(new[] { "Autenticação inválida! (usuário e/ou senha não cadastrado(s))" }, Sincroniza(b, "contribuinte", "errada"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Parametros"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM Itens"));
            }
        }

        [Fact]
        public void OLoginBaixaTudoEASegundaVezNadaMudaSemNovidade()
        {
            using (Banco b = new Banco())
            using (new Servidor())
            {
                Assert.Equal(new[] { Terminada }, Sincroniza(b, "contribuinte", "senha123"));
                Assert.Equal("11.222.333/0001-81", b.Valor("SELECT cnpj FROM Parametros"));
                Assert.Equal("SECRETARIA DA FAZENDA", b.Valor("SELECT prfset FROM Parametros"));
                Assert.Equal("RUA DA PREFEITURA, 100", b.Valor("SELECT prfend FROM Parametros"));
                Assert.Equal("NAO", b.Valor("SELECT sna FROM Parametros"));
                Assert.Equal("10", b.Valor("SELECT pdsc FROM Parametros"));
                Assert.Equal("3", b.Valor("SELECT COUNT(*) FROM Itens WHERE cnp = '11.222.333/0001-81'"));
                Assert.Equal("2", b.Valor("SELECT alq FROM Itens WHERE cod = '01.01'"));
                Assert.Equal("4", b.Valor("SELECT COUNT(*) FROM ItensAll"));
                Assert.Equal("3", b.Valor("SELECT COUNT(*) FROM Cidades"));
                Assert.Equal("2", b.Valor("SELECT COUNT(*) FROM TipoDoc"));
                Assert.Equal("2", b.Valor("SELECT COUNT(*) FROM Tomadores"));
                Assert.Equal("1", b.Valor("SELECT COUNT(*) FROM Prestadores"));
                Assert.Equal("05/01/2024 00:00:00", b.Valor("SELECT dtl FROM Formularios WHERE ctr = '000001'"));
                Assert.Equal("A", b.Valor("SELECT ser FROM Conjugados"));
                // A contributor login downloads no client list for an accounting office.
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM ContribuintesADM"));

                // Local edits to items and cities must survive a second run, so data the server
                // has not changed is not downloaded again.
                b.Sql("UPDATE Itens SET nom = 'ALTERADO AQUI' WHERE cod = '01.01'");
                b.Sql("UPDATE Cidades SET nom = 'ALTERADA AQUI' WHERE cod = '0101'");
                Assert.Equal(new[] { Terminada }, Sincroniza(b, "contribuinte", "senha123"));
                Assert.Equal("ALTERADO AQUI", b.Valor("SELECT nom FROM Itens WHERE cod = '01.01'"));
                Assert.Equal("ALTERADA AQUI", b.Valor("SELECT nom FROM Cidades WHERE cod = '0101'"));
            }
        }

        [Fact]
        public void EnviosAceitosVoltamOuSaemERecusadosGuardamOMotivo()
        {
            using (Banco b = new Banco())
            using (new Servidor())
            {
                Sincroniza(b, "contribuinte", "senha123");
                // Pending uploads: a customer with a valid CPF, one with the document '123', a
                // provider and three declarations, the last with the CNPJ '1'.
                b.Sql("INSERT INTO Tomadores (prf, cnp, cod, nom, lgr) VALUES ('0001', '11.222.333/0001-81', '222.555.888-46', 'NOVO TOMADOR', 'RUA NOVA')");
                b.Sql("INSERT INTO Tomadores (prf, cnp, cod, nom) VALUES ('0001', '11.222.333/0001-81', '123', 'SEM DOCUMENTO')");
                b.Sql("INSERT INTO Prestadores (prf, cnp, cod, nom, sna) VALUES ('0001', '11.222.333/0001-81', '66.777.888/0001-81', 'NOVO PRESTADOR', 'SIM')");
                b.Sql("INSERT INTO DecPrestadores (prf, cnp, ano, mes, ctr, cnpj, dat, val) VALUES ('0001', '11.222.333/0001-81', '2024', '05', '10', '44.555.666/0001-81', '2024-05-10', 100)");
                b.Sql("INSERT INTO DecConjugadas (prf, cnp, ano, mes, ctr, ser, cnpj, dat, val) VALUES ('0001', '11.222.333/0001-81', '2024', '05', '11', 'A', '44.555.666/0001-81', '2024-05-10', 100)");
                b.Sql("INSERT INTO DecTomadores (prf, cnp, ano, mes, cnpj, tip, ctr, dat, val) VALUES ('0001', '11.222.333/0001-81', '2024', '05', '33.444.555/0001-81', '1', '12', '2024-05-10', 100)");
                b.Sql("INSERT INTO DecTomadores (prf, cnp, ano, mes, cnpj, tip, ctr, dat, val) VALUES ('0001', '11.222.333/0001-81', '2024', '05', '1', '1', '13', '2024-05-10', 100)");

                Assert.Equal(new[] { Terminada }, Sincroniza(b, "contribuinte", "senha123"));
                // Accepted customers and providers stay with tmst filled in. Accepted declarations
                // are deleted, while a refused record stays with the server's reason in err.
                Assert.Equal("RUA NOVA", b.Valor("SELECT lgr FROM Tomadores WHERE cod = '222.555.888-46' AND tmst IS NOT NULL"));
                Assert.Equal("CNPJ/CPF inválido: 123", b.Valor("SELECT err FROM Tomadores WHERE cod = '123'"));
                Assert.Equal("SIM", b.Valor("SELECT sna FROM Prestadores WHERE cod = '66.777.888/0001-81' AND tmst IS NOT NULL"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM DecPrestadores"));
                Assert.Equal("0", b.Valor("SELECT COUNT(*) FROM DecConjugadas"));
                Assert.Equal("13", b.Valor("SELECT ctr FROM DecTomadores"));
                Assert.Equal("CNPJ/CPF inválido: 1", b.Valor("SELECT err FROM DecTomadores"));
            }
        }

        [Fact]
        public void NFeValidadaFicaEEnviadaSaiComAInvalidaGuardandoOMotivo()
        {
            using (Banco b = new Banco())
            using (new Servidor())
            {
                Sincroniza(b, "contribuinte", "senha123");
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, cnpj, cnpjn, dat, item1, val, val1) VALUES ('0001', '11.222.333/0001-81', '00000001', '33.444.555/0001-81', 'COMERCIO ALFA LTDA', '2024-05-10', '01.01', 1000, 1000)");
                // Só validar uma nota boa não é erro.
                _envNfe n = new _envNfe(b.cn, new app::ISSQNOffline.wsoffline.webservice(), Banco.Prf, Banco.Cnpj, "NAO", "SIM", "contribuinte");
                Assert.False(n.erro);
                Assert.Empty(n.pErros);
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, cnpj, cnpjn, dat, item1, val, val1) VALUES ('0001', '11.222.333/0001-81', '00000002', '33.444.555/0001-81', 'COMERCIO ALFA LTDA', '2024-05-10', '01.01', 0, 0)");

                // With validation only, both notes stay, one marked as validated and the
                // zero-value one marked with its reason.
                Assert.Equal(new[] { Terminada }, Sincroniza(b, "contribuinte", "senha123", "SIM"));
                Assert.Equal("Registro validado!", b.Valor("SELECT err FROM Nfe WHERE ctr = '00000001'"));
                Assert.Equal("Valor da nota inválido!", b.Valor("SELECT err FROM Nfe WHERE ctr = '00000002'"));

                // When sending, the refused note first raises the inconsistency warning, and the
                // run still finishes. The good note is removed and the bad one stays with its
                // reason.
                List<string> vistas = Sincroniza(b, "contribuinte", "senha123", "NAO");
                Assert.StartsWith("Inconsistência na validação!", vistas[0]);
                Assert.Equal(Terminada, vistas[1]);
                Assert.Equal("00000002", b.Valor("SELECT ctr FROM Nfe"));
                Assert.Equal("Valor da nota inválido!", b.Valor("SELECT err FROM Nfe"));
            }
        }

        [Fact]
        public void OEscritorioBaixaSeusContribuintesParaAtivar()
        {
            using (Banco b = new Banco())
            using (new Servidor())
            {
                // The office login sets adm to SIM and stores two clients for the prefecture. The
                // search form then lists them, with the second name in row 1.
                Assert.Equal(new[] { Terminada }, Sincroniza(b, "admin", "admin123"));
                Assert.Equal("SIM", b.Valor("SELECT adm FROM Parametros"));
                Assert.Equal("2", b.Valor("SELECT COUNT(*) FROM ContribuintesADM WHERE prf = '0001'"));
                _pesqAdm f = new _pesqAdm(b.cn, Banco.Prf, "PREFEITURA", "22.333.444/0001-81", "CONTABIL");
                Tela.Mostra(f);
                Assert.Equal("PADARIA GAMA LTDA", Tela.Grade(f).Rows[1][1]);
                f.Close();

                // A nota recusada de um contribuinte atendido também faz perguntar antes do envio.
                b.Sql("INSERT INTO Nfe (prf, cnp, ctr, cnpj, cnpjn, dat, item1, val, val1) VALUES ('0001', '11.222.333/0001-81', '00000001', '33.444.555/0001-81', 'COMERCIO ALFA LTDA', '2024-05-10', '01.01', 0, 0)");
                Assert.StartsWith("Inconsistência na validação!", Sincroniza(b, "admin", "admin123", "NAO")[0]);
            }
        }

        // O proxy do programa, com a rede caindo depois de tantos pedidos.
        private class RedeQueCai : app::ISSQNOffline.wsoffline.webservice
        {
            /// <summary>
            /// Requests still allowed before the simulated outage.
            /// </summary>
            private int pedidos;

            public RedeQueCai(int pedidos) { this.pedidos = pedidos; }

            protected override WebRequest GetWebRequest(Uri uri)
            {
                // The count goes down after the check, so RedeQueCai(1) lets the first request
                // through and throws on the second, while RedeQueCai(0) throws on the first.
                if (pedidos-- <= 0) throw new WebException("Rede fora do ar");
                return base.GetWebRequest(uri);
            }
        }

        [Fact]
        public void RedeQueCaiNoMeioGuardaOQueHaviaEMarcaOErro()
        {
            using (Banco b = new Banco().Padrao())
            using (new Servidor())
            {
                // A baixa cai depois de apagar: os tipos guardados voltam.
                b.Sql("INSERT INTO TipoDoc (prf, cod, nom, tmst) VALUES ('0001', '9', 'ANTIGO', '2000-01-01 00:00:00')");
                // One request is allowed, and the failing second one yields exactly one error. The
                // old 'ANTIGO' row must still be there afterwards.
                Assert.Single(new _retTipoDoc(b.cn, new RedeQueCai(1), Banco.Prf, Banco.Cnpj).pErros);
                Assert.Equal("ANTIGO", b.Valor("SELECT nom FROM TipoDoc"));

                // O envio que cai fica marcado como erro.
                b.Sql("INSERT INTO Prestadores (prf, cnp, cod, nom) VALUES ('0001', '11.222.333/0001-81', '44.555.666/0001-81', 'SERVICOS BETA LTDA')");
                // With no request allowed, sending the pending provider fails at once and the erro
                // flag is set.
                Assert.True(new _envPrestadores(b.cn, new RedeQueCai(0), Banco.Prf, Banco.Cnpj, "NAO").erro);
            }
        }
    }
}
