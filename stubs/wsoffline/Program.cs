// Substituto do servidor da prefeitura (o webservice wsoffline.php), para o ISSQNOffline
// sincronizar nesta máquina. Fala SOAP 1.1 RPC/encoded como o proxy de webservice.cs, escuta
// em 127.0.0.1 (porta na linha de comando) e guarda tudo num SQLite próprio, criado de seed.sql.
// Uso: mono wsoffline.exe [porta] [arquivo do banco]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Mono.Data.Sqlite;

namespace wsoffline
{
    class Program
    {
        const string NS = "http://203.0.113.10/issqn/ws/wsoffline.php";
        static SqliteConnection db;

        // Downloads: registro, tabela, colunas de escopo (parâmetros de mesmo nome), ordem e campos
        // (o primeiro é a chave).
        static readonly Dictionary<string, string[]> baixas = new Dictionary<string, string[]>
        {
            { "RetItens", new[] { "RegItens", "itens", "prf usr", "leg_cod", "leg_cod leg_nom leg_loc leg_obs leg_ori leg_alq tmst" } },
            { "RetItensAll", new[] { "RegItensAll", "itensall", "prf", "leg_cod", "leg_cod leg_nom leg_loc leg_obs leg_ori leg_alq tmst" } },
            { "RetCidades", new[] { "RegCidades", "cidades", "", "cod", "cod nom est tmst" } },
            { "RetTipoDoc", new[] { "RegTipoDoc", "tipodoc", "prf", "cod", "cod nom tmst" } },
            { "RetTomadores", new[] { "RegTomadores", "tomadores", "prf usr", "cod", "cod nom lgr num cpl bai cid cidn est cep ddd fon eml ie im tmst" } },
            { "RetPrestadores", new[] { "RegPrestadores", "prestadores", "prf usr", "cod", "cod nom lgr num cpl bai cid cidn est cep ddd fon eml ie im sna tmst" } },
            { "RetFormularios", new[] { "RegFormularios", "formularios", "prf usr", "ctr", "ctr nff dtl imp ent ano mes cnc nla tmst" } },
            { "RetConjugados", new[] { "RegConjugados", "conjugados", "prf usr", "ser, ctr", "ctr ser nff dtl imp ent ano mes cnc nla tmst" } },
        };

        static void Main(string[] args)
        {
            string porta = args.Length > 0 ? args[0] : "8090";
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            string arquivo = args.Length > 1 ? args[1] : Path.Combine(pasta, "wsoffline.db");
            bool novo = !File.Exists(arquivo);
            db = new SqliteConnection("Data Source=" + arquivo + ";Version=3");
            db.Open();
            if (novo) Executa(File.ReadAllText(Path.Combine(pasta, "seed.sql")), new Dictionary<string, string>());

            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            http.Start();
            Console.WriteLine("wsoffline em http://127.0.0.1:" + porta + "/issqn/ws/wsoffline.php");
            while (true)
            {
                HttpListenerContext ctx = http.GetContext();
                string resposta;
                try
                {
                    resposta = Atende(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
                }
                catch (Exception e)
                {
                    ctx.Response.StatusCode = 500;
                    resposta = Envelope("<SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></SOAP-ENV:Fault>");
                }
                byte[] b = Encoding.UTF8.GetBytes(resposta);
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        static string Atende(string pedido)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(pedido);
            XmlElement op = null;
            foreach (XmlNode n in xml.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes)
                if (op == null && n is XmlElement) op = (XmlElement)n;
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (XmlNode n in op.ChildNodes)
                if (n is XmlElement) p[n.LocalName] = n.InnerText;
            string nome = op.LocalName;

            if (nome == "RetUsers")
                return Resposta(nome, "RegUsers", Consulta("SELECT * FROM usuarios WHERE usr = @user AND snh = @pass ORDER BY prf", p, "snh"));
            if (nome == "RetContribuintesADM" || nome == "RetContribuintesCTB")
            {
                p["tipo"] = nome.Substring(16);
                return Resposta(nome, "Reg" + nome.Substring(3), Consulta("SELECT cod, nom, tmst FROM contribuintes WHERE usr = @usr AND tipo = @tipo ORDER BY cod LIMIT 100 OFFSET " + int.Parse(p["pos"]), p));
            }
            if (baixas.ContainsKey(nome))
                return Baixa(nome, baixas[nome], p);
            if (nome.StartsWith("Env"))
                return Resposta(nome, nome, new List<Dictionary<string, string>> { new Dictionary<string, string> { { "okk", Recebe(nome, p) } } });
            throw new Exception("Operação desconhecida: " + nome);
        }

        /// <summary>
        /// Páginas de 100 na ordem da chave. Um só registro de chave "XXXX" quando o tmst do
        /// cliente (o mais novo que ele tem) não é anterior ao mais novo do escopo.
        /// </summary>
        static string Baixa(string nome, string[] d, Dictionary<string, string> p)
        {
            string onde = " WHERE 1 = 1";
            foreach (string c in d[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                onde += " AND " + c + " = @" + c;
            string campos = d[4].Replace(" ", ", ");
            if (p["tmst"] != "")
            {
                List<Dictionary<string, string>> max = Consulta("SELECT MAX(tmst) AS tmst FROM " + d[1] + onde, p);
                if (string.CompareOrdinal(p["tmst"], max[0]["tmst"]) >= 0)
                {
                    Dictionary<string, string> nada = new Dictionary<string, string>();
                    foreach (string c in d[4].Split(' ')) nada[c] = "";
                    nada[d[4].Split(' ')[0]] = "XXXX";
                    return Resposta(nome, d[0], new List<Dictionary<string, string>> { nada });
                }
            }
            return Resposta(nome, d[0], Consulta("SELECT " + campos + " FROM " + d[1] + onde + " ORDER BY " + d[3] + " LIMIT 100 OFFSET " + int.Parse(p["pos"]), p));
        }

        /// <summary>
        /// Confere e guarda um envio. Devolve "OK" ou o motivo da recusa; a NF-e com valid "1" só
        /// é conferida ("Registro validado!").
        /// </summary>
        static string Recebe(string nome, Dictionary<string, string> p)
        {
            string agora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Consulta("SELECT cnpj FROM usuarios WHERE prf = @prf AND cnpj = @usr UNION SELECT cod FROM contribuintes WHERE cod = @usr", p).Count == 0)
                return "Contribuinte não cadastrado na prefeitura!";
            if (nome == "EnvTomadores" || nome == "EnvPrestadores")
            {
                if (!CnpjCpf(p["cod"])) return "CNPJ/CPF inválido: " + p["cod"];
                if (p["nom"].Trim() == "") return "R.Social/Nome não informado!";
                string tabela = nome.Substring(3).ToLower();
                p["tmst"] = agora;
                Executa("DELETE FROM " + tabela + " WHERE prf = @prf AND usr = @usr AND cod = @cod", p);
                Executa("INSERT INTO " + tabela + " (prf, usr, cod, nom, lgr, num, cpl, bai, cid, cidn, est, cep, ddd, fon, eml, ie, im" + (p.ContainsKey("sna") ? ", sna" : "") + ", tmst)"
                      + " VALUES (@prf, @usr, @cod, @nom, @lgr, @num, @cpl, @bai, '', '', '', @cep, @ddd, @fon, @eml, @ie, @im" + (p.ContainsKey("sna") ? ", @sna" : "") + ", @tmst)", p);
                return "OK";
            }
            string erro = "";
            if (p["ctr"].Trim() == "") erro = "Número de controle não informado!";
            else if (!CnpjCpf(p["cnpj"])) erro = "CNPJ/CPF inválido: " + p["cnpj"];
            else if (!Data(p["dat"])) erro = "Data inválida: " + p["dat"];
            else if (!Numero(p["val"]) || double.Parse(p["val"], CultureInfo.InvariantCulture) < 0) erro = "Valor inválido: " + p["val"];
            if (nome == "EnvNfe")
            {
                if (erro == "" && p["cnpjn"].Trim() == "") erro = "Tomador não informado!";
                if (erro == "" && double.Parse(p["val"], CultureInfo.InvariantCulture) <= 0) erro = "Valor da nota inválido!";
                if (erro == "" && p["item1"].Trim() == "") erro = "Item de serviço não informado!";
                if (erro == "" && Consulta("SELECT ctr FROM notas WHERE prf = @prf AND usr = @usr AND ctr = @ctr", p).Count > 0) erro = "NF-e " + p["ctr"] + " já recebida!";
                if (erro != "") return erro;
                if (p["valid"] == "1") return "Registro validado!";
                p["tmst"] = agora;
                Executa("INSERT INTO notas (prf, usr, ctr, cnpj, cnpjn, dat, val, iss, usuario, tmst) VALUES (@prf, @usr, @ctr, @cnpj, @cnpjn, @dat, @val, @iss, @usuario, @tmst)", p);
                return "OK";
            }
            if (erro != "") return erro;
            if (!p.ContainsKey("ser")) p["ser"] = "";
            p["tipo"] = nome.Substring(6);
            p["tmst"] = agora;
            Executa("INSERT INTO declaracoes (tipo, prf, usr, ano, mes, ctr, ser, cnpj, dat, val, iss, tmst) VALUES (@tipo, @prf, @usr, @ano, @mes, @ctr, @ser, @cnpj, @dat, @val, @iss, @tmst)", p);
            return "OK";
        }

        static bool Numero(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        static bool Data(string s)
        {
            DateTime d;
            return DateTime.TryParseExact(s, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        /// <summary>
        /// CPF (11 dígitos) ou CNPJ (14) com os dígitos verificadores certos.
        /// </summary>
        static bool CnpjCpf(string s)
        {
            string n = "";
            foreach (char c in s) if (char.IsDigit(c)) n += c;
            if (n.Length != 11 && n.Length != 14) return false;
            for (int k = n.Length - 2; k < n.Length; k++)
            {
                int soma = 0;
                for (int i = 0; i < k; i++)
                {
                    int peso = n.Length == 11 ? k + 1 - i : (k - 1 - i) % 8 + 2;
                    soma += (n[i] - '0') * peso;
                }
                int dv = soma % 11 < 2 ? 0 : 11 - soma % 11;
                if (n[k] - '0' != dv) return false;
            }
            return true;
        }

        static SqliteCommand Comando(string sql, Dictionary<string, string> p)
        {
            SqliteCommand cmd = new SqliteCommand(sql, db);
            foreach (KeyValuePair<string, string> par in p)
                if (Regex.IsMatch(sql, "@" + par.Key + "\\b")) cmd.Parameters.Add(new SqliteParameter("@" + par.Key, par.Value));
            return cmd;
        }

        static void Executa(string sql, Dictionary<string, string> p)
        {
            using (SqliteCommand cmd = Comando(sql, p)) cmd.ExecuteNonQuery();
        }

        static List<Dictionary<string, string>> Consulta(string sql, Dictionary<string, string> p, params string[] fora)
        {
            List<Dictionary<string, string>> regs = new List<Dictionary<string, string>>();
            using (SqliteCommand cmd = Comando(sql, p))
            using (SqliteDataReader rd = cmd.ExecuteReader())
                while (rd.Read())
                {
                    Dictionary<string, string> r = new Dictionary<string, string>();
                    for (int i = 0; i < rd.FieldCount; i++)
                        if (Array.IndexOf(fora, rd.GetName(i)) < 0) r[rd.GetName(i)] = Convert.ToString(rd.GetValue(i), CultureInfo.InvariantCulture);
                    regs.Add(r);
                }
            return regs;
        }

        static string Resposta(string nome, string tipo, List<Dictionary<string, string>> regs)
        {
            StringBuilder s = new StringBuilder();
            s.Append("<" + nome + "Response><return xsi:type=\"SOAP-ENC:Array\" SOAP-ENC:arrayType=\"tns:" + tipo + "[" + regs.Count + "]\">");
            foreach (Dictionary<string, string> r in regs)
            {
                s.Append("<item xsi:type=\"tns:" + tipo + "\">");
                foreach (KeyValuePair<string, string> c in r)
                    s.Append("<" + c.Key + " xsi:type=\"xsd:string\">" + SecurityElement.Escape(c.Value) + "</" + c.Key + ">");
                s.Append("</item>");
            }
            s.Append("</return></" + nome + "Response>");
            return Envelope(s.ToString());
        }

        static string Envelope(string corpo)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\""
                 + " xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                 + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + NS + "\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">"
                 + "<SOAP-ENV:Body>" + corpo + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }
    }
}
