/*
 * Imports service invoice records from a pipe-delimited text file into the Nfe table, over an OLE
 * DB connection passed in by the caller. The constructor prepares two reusable commands: a
 * parameterized INSERT, and a SELECT that finds an existing row by prf, cnp and ctr.
 * pbProcurar_Click stores the chosen path in arquivo, and button1_Click then reads that file
 * twice. The first pass checks the header (type 0), detail (type 1) and trailer (type 2) lines and
 * collects messages. Only if none were collected does a second pass insert each detail line not
 * already in the table, using item data returned by the shared Comp instance through three
 * TextBoxes that are not placed on the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace ISSQNOffline
{
    /// <summary>
    /// Most of the form's state lives in fields: the connection and key values from the
    /// constructor, the two prepared commands, the selected path in arquivo, and the reader and
    /// stream that the catch block in button1_Click closes if an import is interrupted.
    /// </summary>
    public class _frmImpNFe : Form
    {
        /// <summary>
        /// _prf and _cnpj are written into the prf and cnp columns, bind the duplicate lookup, and
        /// are passed to every comp.getItem call, so they must be set before importing.
        /// </summary>
        private string _prf;
        private string _prfn;
        private string _cnpj;
        private string _cnpjn;
        /// <summary>
        /// The caller supplies _conexao, and both commands use it. The form never opens it, so it
        /// must already be open when an import runs, because ExecuteReader and ExecuteNonQuery need
        /// an open connection.
        /// </summary>
        private OleDbConnection _conexao;
        /// <summary>
        /// Comando holds the INSERT. Its parameter values are overwritten for each new detail line,
        /// so one command object serves the whole import.
        /// </summary>
        private OleDbCommand Comando;
        /// <summary>
        /// ComandoT is the existence check run before every insert. A row with the same prf, cnp
        /// and ctr causes the line to be skipped, so importing the same file again adds no second
        /// copy of those rows.
        /// </summary>
        private OleDbCommand ComandoT;
        private string strCommand;
        private string strCommandT;
        /// <summary>
        /// fluxotexto and Leitura are fields rather than locals, so the catch block in
        /// button1_Click can close whichever is still open when an exception interrupts a pass.
        /// </summary>
        private StreamReader fluxotexto;
        /// <summary>
        /// registro counts the lines read in the validation pass, trailer included, and the trailer
        /// check compares it with the declared line total.
        /// </summary>
        private int registro;
        private DataTable dt;
        private OleDbDataReader Leitura;
        private MskTextBox.MskUpper txtarquivo;
        private Button pbProcurar;
        private Label label2;
        private Button button1;
        private DataGridView dtg;
        private Label label3;
        private Button btSair;
        /// <summary>
        /// Shared helper instance. Every document check, every numeric and date field of the file,
        /// and every item lookup go through it.
        /// </summary>
        Comp comp = new Comp();
        /// <summary>
        /// arquivo stays empty until a file is chosen, and button1_Click refuses to import while it
        /// is empty.
        /// </summary>
        string arquivo = "";
        TextBox txtitem = new TextBox();
        /// <summary>
        /// txtativ, txtaliq and txtlocr are passed to comp.getItem and read back afterwards:
        /// txtativ fills the ativ columns, txtaliq the aliq columns, and txtlocr is the flag
        /// compared with SIM and NAO. Each lookup overwrites all three.
        /// </summary>
        TextBox txtativ = new TextBox();
        TextBox txtaliq = new TextBox();
        TextBox txtlocr = new TextBox();
        TextBox locr1 = new TextBox();
        TextBox locr2 = new TextBox();
        TextBox locr3 = new TextBox();
        /// <summary>
        /// Stores the caller's connection and keys, then prepares the INSERT and the SELECT once,
        /// so each import only assigns parameter values. No SQL runs here.
        /// </summary>
        public _frmImpNFe(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn)
        {
            InitializeComponent();
            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
            strCommand = "INSERT INTO" +
                            "\tNfe " +
                            " ( prf, cnp, ctr, cnpj, cnpjn, ie, im, lgr, num, cpl, bai, cid, est, cep, " +
                            "fon, mail, dat, f1n, f1d, f1v, f2n, f2d, f2v, f3n, f3d, f3v, f4n, f4d, f4v, " +
                            "f5n, f5d, f5v, f6n, f6d, f6v, loc, ret, item1, item2, item3, ativ1, ativ2, ativ3, " +
                            "aliq1, aliq2, aliq3, cid1, cid2, cid3, locr1, locr2, locr3, val1, val2, val3, iss1, " +
                            "iss2, iss3, txt, val, valtrib, iss, issret, desci, desco, binss, birrf, bcsll, bpis, " +
                            "bcofins, ainss, airrf, acsll, apis, acofins, inss, irrf, csll, pis, cofins, vpg, tip, per" +
                            " )" +
                            "\tVALUES(" +
                            "\t  @prf, @cnp, @ctr, @cnpj, @cnpjn, @ie, @im, @lgr, @num, @cpl, @bai, @cid, @est, @cep, @fon, " +
                            "@mail, @dat, @f1n, @f1d, @f1v, @f2n, @f2d, @f2v, @f3n, @f3d, @f3v, @f4n, @f4d, @f4v, @f5n, " +
                            "@f5d, @f5v, @f6n, @f6d, @f6v, @loc, @ret, @item1, @item2, @item3, @ativ1, @ativ2, @ativ3, @aliq1, " +
                            "@aliq2, @aliq3, @cid1, @cid2, @cid3, @locr1, @locr2, @locr3, @val1, @val2, @val3, @iss1, @iss2, " +
                            "@iss3, @txt, @val, @valtrib, @iss, @issret, @desci, @desco, @binss, @birrf, @bcsll, @bpis, @bcofins, " +
                            "@ainss, @airrf, @acsll, @apis, @acofins, @inss, @irrf, @csll, @pis, @cofins, @vpg, @tip, @per" +
                            " )";
            Comando = new OleDbCommand(strCommand, _conexao);
            // OleDbCommand binds parameters by position, not by name, so these Add calls must
            // follow exactly the column order of the VALUES list. The names only serve the
            // Parameters[...] lookups in button1_Click, so renaming one means changing both
            // places.
            Comando.Parameters.Clear();
            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ie", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("im", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("lgr", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("num", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cpl", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("bai", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cid", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("est", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cep", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("fon", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("mail", OleDbType.VarChar));
            // dat and the six fNd dates are typed Date and receive comp.StringToDate results.
            // Amounts, rates and tax values are Double, and the remaining columns are VarChar.
            Comando.Parameters.Add(new OleDbParameter("dat", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f1n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f1d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f1v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("f2n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f2d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f2v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("f3n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f3d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f3v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("f4n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f4d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f4v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("f5n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f5d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f5v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("f6n", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("f6d", OleDbType.Date));
            Comando.Parameters.Add(new OleDbParameter("f6v", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ret", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("item1", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("item2", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("item3", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ativ1", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ativ2", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("ativ3", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("aliq1", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("aliq2", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("aliq3", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("cid1", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cid2", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("cid3", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("locr1", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("locr2", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("locr3", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("val1", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("val2", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("val3", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("iss1", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("iss2", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("iss3", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("txt", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("val", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("valtrib", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("iss", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("issret", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("desci", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("desco", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("binss", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("birrf", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("bcsll", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("bpis", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("bcofins", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("ainss", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("airrf", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("acsll", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("apis", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("acofins", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("inss", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("irrf", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("csll", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("pis", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("cofins", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("vpg", OleDbType.Double));
            Comando.Parameters.Add(new OleDbParameter("tip", OleDbType.VarChar));
            Comando.Parameters.Add(new OleDbParameter("per", OleDbType.Double));

            // Finds an existing row by the three values used for duplicate detection. Its
            // parameters are also bound by position, in the order of the WHERE clause.
            strCommandT = "SELECT * FROM Nfe WHERE (prf = @prf) AND (cnp = @cnp) AND (ctr = @ctr)";
            ComandoT = new OleDbCommand(strCommandT, _conexao);
            ComandoT.Parameters.Clear();
            ComandoT.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
            ComandoT.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
            ComandoT.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
        }
        /// <summary>
        /// Parameterless constructor. It builds the controls only and leaves the connection, keys
        /// and both commands unset, so an import can only run on a form made with the other
        /// constructor.
        /// </summary>
        public _frmImpNFe()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Lets the user choose a .txt file and shows its path. The dialog result is not checked,
        /// but FileName is set to empty first, so cancelling leaves arquivo empty and the import
        /// button then rejects it.
        /// </summary>
        private void pbProcurar_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            DialogResult retorno = DialogResult.None;
            openFileDialog1.Title = "Open As";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Txt Files (*.txt)|*.txt";
            retorno = openFileDialog1.ShowDialog();
            arquivo = openFileDialog1.FileName;
            txtarquivo.Text = arquivo;
        }
        /// <summary>
        /// Runs the import in two passes over the same file. The first pass validates every line up
        /// to the trailer and collects messages. If there are any, they are shown in the grid and
        /// nothing is written. Otherwise the file is reopened and each detail line is inserted
        /// unless a row with the same key exists. Any exception, such as a line with too few
        /// fields, a non-numeric count or a database error, ends the run through the catch block.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path means no file was chosen. Returning here still runs the finally
                // block, so the completion message follows this warning.
                if (arquivo == "")
                {
                    MessageBox.Show("Arquivo Invalido", "Importação", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    // The file is decoded with the platform's default encoding, not detected from
                    // its content.
                    fluxotexto = new StreamReader(arquivo, Encoding.Default);
                    string[] linha = null;
                    // Errors are stored from index 1 upward, and qtdErros holds the count. The grid
                    // loop below reads erro[1] through erro[qtdErros].
                    string[] erro = new string[100000];
                    int qtdErros = 0;
                    // valido is a pass/fail flag. The header sets it, and detail lines are checked
                    // only while it is true. Most checks below set it back to true when they pass,
                    // so a single later passing check re-enables it.
                    bool valido = false;
                    // The sums are declared outside the loop, so they grow across all detail lines
                    // until the trailer reads them.
                    double vs1 = 0;
                    double vs2 = 0;
                    double vs3 = 0;
                    // registro is a field that persists between clicks, so it restarts at zero for
                    // each import.
                    registro = 0;
                    // Reads one line per iteration until a type-2 trailer or an unknown record
                    // type. If the file ends first, ReadLine returns null and the Split call
                    // throws, which the catch block reports.
                    while (true)
                    {
                        registro += 1;
                        // Fields are separated by '|'. Field 0 is the record type and field 1 the
                        // line number quoted in every message; later indexes depend on the type.
                        linha = fluxotexto.ReadLine().Split('|');
                        // Header line: field 1 must be 000001 and field 2 must be FENTETRO or
                        // ISSQN, and each failure adds a message.
                        if (linha[0] == "0")
                        {
                            if (linha[1] == "000001")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  +"] - Primeira linha (Identificação do Arquivo) tem que ser número 000001.";
                                valido = false;
                            }
                            if (linha[2] == "FENTETRO" || linha[2] == "ISSQN")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Identificação do arquivo tem que ser FENTETRO.";
                                valido = false;
                            }
                        }

                        // Detail line checks. Fields 2 and 3 must pass comp.mskcnpjcpf; fields 9,
                        // 10, 11, 15, 16, 17 and 37 must be non-empty; field 38 must be SIM or
                        // NAO. Each failing check only adds a message and never clears valido.
                        if (linha[0] == "1" & valido == true)
                        {
                            if (comp.mskcnpjcpf(linha[2]))
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - " + linha[2] + " - CNPJ/CPF inválido.";
                            }
                            if (comp.mskcnpjcpf(linha[3]))
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - " + linha[3] + " - CNPJ/CPF inválido.";
                            }
                            if (linha[9] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - R.Social não informada.";
                            }
                            if (linha[10] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Endereço não informado.";
                            }
                            if (linha[11] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Número (Endereço) não informado.";
                            }
                            if (linha[15] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Cidade não informada.";
                            }
                            if (linha[15] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Cidade não informada.";
                            }
                            if (linha[16] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - UF não informada.";
                            }
                            if (linha[17] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - CEP não informado.";
                            }
                            if (linha[37] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Local da Execução não informado.";
                            }
                            if (linha[38] == "SIM" || linha[38] == "NAO")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Imposto Retido: informar [SIM/NAO].";
                            }
                            // Length is counted after trimming. A description of only spaces gives
                            // 0 and fails, and text longer than 700 characters after trimming also
                            // fails.
                            if (linha[39].Trim().Length > 0 && linha[39].Trim().Length <= 700 && linha[39] != "")
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Descrição do serviço não informada.";
                            }
                            // Service item 1: a code in field 40 is looked up with comp.getItem,
                            // and only txtlocr is read here. The item is accepted when its flag is
                            // NAO, or when it is SIM and field 38 is NAO. For example, field 38
                            // SIM with an item flagged SIM gets the "não pode ser retido" message.
                            if (linha[40] != "")
                            {
                                valido = true;
                                bool itemos = comp.getItem(_conexao, _prf, _cnpj, linha[40], txtativ, txtaliq, txtlocr);
                                if (itemos)
                                {
                                    if (txtlocr.Text == "NAO" || (linha[38] == "NAO" && txtlocr.Text == "SIM"))
                                    {
                                        valido = true;
                                    }
                                    else
                                    {
                                        qtdErros += 1;
                                        erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (1)[" + linha[40] + "] não pode ser retido.";
                                    }
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (1)[" + linha[40] + "] não encontrado.";
                                };
                            }
                            else if (comp.RealToDouble(linha[41]) > 0.00)
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (1)[" + linha[40] + "] não informado.";
                            }
                            // Only values paired with a code are summed into vs1, vs2 and
                            // vs3. These sums are checked against the trailer totals.
                            if (comp.RealToDouble(linha[41]) > 0.00)
                            {
                                if (linha[40] != "")
                                {
                                    valido = true;
                                    vs1 = vs1 + comp.RealToDouble(linha[41]);
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor de Serviço (1) não informado.";
                                };
                            };

                            // Item 2 (fields 42 and 43) and item 3 (fields 44 and 45) repeat the
                            // item 1 checks and sum into vs2 and vs3. Each getItem call overwrites
                            // the shared TextBoxes, so every item's flag is read right after its
                            // own lookup.
                            if (linha[42] != "")
                            {
                                valido = true;
                                bool itemos = comp.getItem(_conexao, _prf, _cnpj, linha[42], txtativ, txtaliq, txtlocr);
                                if (itemos)
                                {
                                    if (txtlocr.Text == "NAO" || (linha[38] == "NAO" && txtlocr.Text == "SIM"))
                                    {
                                        valido = true;
                                    }
                                    else
                                    {
                                        qtdErros += 1;
                                        erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (2) não pode ser retido.";
                                    }
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (2)[" + linha[42] + "] não encontrado.";
                                };
                            }
                            else if (comp.RealToDouble(linha[43]) > 0.00)
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (2) não informado.";
                            }
                            if (comp.RealToDouble(linha[43]) > 0.00)
                            {
                                if (linha[42] != "")
                                {
                                    valido = true;
                                    vs2 = vs2 + comp.RealToDouble(linha[43]);
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor de Serviço (2) não informado.";
                                };
                            };
                            if (linha[44] != "")
                            {
                                valido = true;
                                bool itemos = comp.getItem(_conexao, _prf, _cnpj, linha[44], txtativ, txtaliq, txtlocr);
                                if (itemos)
                                {
                                    if (txtlocr.Text == "NAO" || (linha[38] == "NAO" && txtlocr.Text == "SIM"))
                                    {
                                        valido = true;
                                    }
                                    else
                                    {
                                        qtdErros += 1;
                                        erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (3) não pode ser retido.";
                                    }
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (3)[" + linha[44] + "] não encontrado.";
                                };
                            }
                            else if (comp.RealToDouble(linha[45]) > 0.00)
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Item de serviço (3) não informado.";
                            }
                            if (comp.RealToDouble(linha[45]) > 0.00)
                            {
                                if (linha[44] != "")
                                {
                                    valido = true;
                                    vs3 = vs3 + comp.RealToDouble(linha[45]);
                                }
                                else
                                {
                                    qtdErros += 1;
                                    erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor de Serviço (3) não informado.";
                                };
                            };
                        };

                        // Trailer line: fields 1 and 2 are the declared line counts, and fields 3
                        // to 5 are the expected totals of items 1 to 3. Convert.ToInt32 throws on
                        // a non-numeric count, which ends the import through the catch block.
                        if (linha[0] == "2")
                        {
                            int vt = 0;
                            int vta = 0;
                            double vt1 = 0;
                            double vt2 = 0;
                            double vt3 = 0;

                            // The sums are rounded to cents before the exact == comparisons below,
                            // so floating-point residue from repeated additions does not cause a
                            // mismatch. Example: 0.1 + 0.2 gives 0.30000000000000004, which rounds
                            // to 0.3 and then equals a trailer total of 0.3.
                            vs1 = System.Math.Round(vs1, 2);
                            vs2 = System.Math.Round(vs2, 2);
                            vs3 = System.Math.Round(vs3, 2);

                            if (linha[1] != "")
                            {
                                valido = true;
                                vta = System.Convert.ToInt32(linha[1]);
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Linha não informada.";
                                valido = false;
                            }
                            if (linha[2] != "")
                            {
                                valido = true;
                                vt = System.Convert.ToInt32(linha[2]);
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Total de linhas não informado.";
                                valido = false;
                            }
                            // Both counts must be positive, equal, and equal to registro, which
                            // counts the header and the trailer itself. Example: a header, three
                            // detail lines and a trailer give registro 5, so fields 1 and 2 must
                            // both read 5.
                            if (vt > 0 && vta > 0 && vt == vta && registro == vt)
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Total de linhas com diferença.";
                                valido = false;
                            }
                            if (linha[3] != "")
                            {
                                valido = true;
                                vt1 = comp.RealToDouble(linha[3]);
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (1) de serviço não informado.";
                                valido = false;
                            }
                            // Total 1 must be strictly positive on both sides, so a file needs at
                            // least one item-1 value, while totals 2 and 3 also accept zero.
                            // Example: item-1 values 100.50 and 200.25 give vs1 300.75, and field
                            // 3 must convert to exactly 300.75.
                            if (vt1 > 0 && vs1 > 0 && vt1 == vs1)
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (1) com diferença.";
                                valido = false;
                            }
                            if (linha[4] != "")
                            {
                                valido = true;
                                vt2 = comp.RealToDouble(linha[4]);
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (2) de serviço não informado.";
                                valido = false;
                            }
                            if (vt2 >= 0 && vs2 >= 0 && vt2 == vs2)
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (2) com diferença.";
                                valido = false;
                            }
                            if (linha[5] != "")
                            {
                                valido = true;
                                vt3 = comp.RealToDouble(linha[5]);
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (3) de serviço não informado.";
                                valido = false;
                            }
                            if (vt3 >= 0 && vs3 >= 0 && vt3 == vs3)
                            {
                                valido = true;
                            }
                            else
                            {
                                qtdErros += 1;
                                erro[qtdErros] = "Linha [" + linha[1]  + "] - Valor total (3) com diferença.";
                                valido = false;
                            }
                        }

                        // The trailer ends reading whether or not its checks passed. A record type
                        // other than 0, 1 or 2 also stops reading with a message, so the lines
                        // after it are not examined.
                        if (linha[0] == "2")
                        {
                            break;
                        }
                        else if (linha[0] == "0" || linha[0] == "1" || linha[0] == "2")
                        {
                            valido = true;
                        }
                        else
                        {
                            qtdErros += 1;
                            erro[qtdErros] = "Linha [" + linha[1]  + "] - Identificador inválido.";
                            valido = false;
                            break;
                        }
                    }
                    fluxotexto.Close();

                    // Any message at all prevents writing: the grid lists the messages and the
                    // second pass is skipped.
                    if (qtdErros > 0)
                    {
                        // A one-column table is bound to the grid, and rows added after binding
                        // still appear, because the grid shows the bound table's rows.
                        dt = new DataTable("MyTable");
                        dt.Columns.Clear();
                        dt.Columns.Add(new DataColumn("Descrição"));
                        dtg.DataSource = dt;
                        dtg.ReadOnly = true;
                        for (int r = 1; r <= qtdErros; r += 1)
                        {
                            DataRow row;
                            row = dt.NewRow();
                            row[0] = erro[r];
                            dt.Rows.Add(row);
                        }
                        dt.Dispose();
                    }
                    else
                    {
                        // The second pass runs only when the first ended on a type-2 line without
                        // messages. The file is read again from the start, and the do-while stops
                        // at that same trailer, passing over header lines.
                        fluxotexto = new StreamReader(arquivo, Encoding.Default);
                        do
                        {
                            linha = fluxotexto.ReadLine().Split('|');
                            if (linha[0] == "1")
                            {
                                // The duplicate check uses _prf, _cnpj and field 4. If a row
                                // already exists, the line is skipped and the existing row is not
                                // updated.
                                ComandoT.Parameters["prf"].Value = _prf;
                                ComandoT.Parameters["cnp"].Value = _cnpj;
                                ComandoT.Parameters["ctr"].Value = linha[4];
                                Leitura = ComandoT.ExecuteReader();
                                if (Leitura.Read())
                                {
                                    valido = true; // Já cadastrada!
                                }
                                else
                                {
                                    // A new row is filled from fixed field positions: field 3 goes
                                    // to cnpj and field 9 to cnpjn, im and ie take fields 6 and 7,
                                    // and dat is field 5 converted by comp.StringToDate.
                                    Comando.Parameters["prf"].Value = _prf;
                                    Comando.Parameters["cnp"].Value = _cnpj.Trim();
                                    Comando.Parameters["ctr"].Value = linha[4];
                                    Comando.Parameters["cnpj"].Value = linha[3].Trim();
                                    Comando.Parameters["cnpjn"].Value = linha[9];
                                    Comando.Parameters["im"].Value = linha[6];
                                    Comando.Parameters["ie"].Value = linha[7];
                                    Comando.Parameters["lgr"].Value = linha[10];
                                    Comando.Parameters["num"].Value = linha[11];
                                    Comando.Parameters["cpl"].Value = linha[12];
                                    Comando.Parameters["bai"].Value = linha[13];
                                    Comando.Parameters["cid"].Value = linha[15];
                                    Comando.Parameters["est"].Value = linha[16];
                                    Comando.Parameters["cep"].Value = linha[17];
                                    Comando.Parameters["fon"].Value = linha[14];
                                    Comando.Parameters["mail"].Value = linha[18];
                                    Comando.Parameters["dat"].Value = comp.StringToDate(linha[5]);
                                    // Six triplets fill f1 to f6. For fN, field 19 + 3×(N−1) is
                                    // the name, the next field is the date and the one after is
                                    // the value. Example: f4 uses fields 28, 29 and 30.
                                    Comando.Parameters["f1n"].Value = linha[19];
                                    Comando.Parameters["f1d"].Value = comp.StringToDate(linha[20]);
                                    Comando.Parameters["f1v"].Value = comp.RealToDouble(linha[21]);
                                    Comando.Parameters["f2n"].Value = linha[22];
                                    Comando.Parameters["f2d"].Value = comp.StringToDate(linha[23]);
                                    Comando.Parameters["f2v"].Value = comp.RealToDouble(linha[24]);
                                    Comando.Parameters["f3n"].Value = linha[25];
                                    Comando.Parameters["f3d"].Value = comp.StringToDate(linha[26]);
                                    Comando.Parameters["f3v"].Value = comp.RealToDouble(linha[27]);
                                    Comando.Parameters["f4n"].Value = linha[28];
                                    Comando.Parameters["f4d"].Value = comp.StringToDate(linha[29]);
                                    Comando.Parameters["f4v"].Value = comp.RealToDouble(linha[30]);
                                    Comando.Parameters["f5n"].Value = linha[31];
                                    Comando.Parameters["f5d"].Value = comp.StringToDate(linha[32]);
                                    Comando.Parameters["f5v"].Value = comp.RealToDouble(linha[33]);
                                    Comando.Parameters["f6n"].Value = linha[34];
                                    Comando.Parameters["f6d"].Value = comp.StringToDate(linha[35]);
                                    Comando.Parameters["f6v"].Value = comp.RealToDouble(linha[36]);
                                    // loc and all three cid columns take the same field 37.
                                    Comando.Parameters["loc"].Value = linha[37];
                                    Comando.Parameters["cid1"].Value = linha[37];
                                    Comando.Parameters["cid2"].Value = linha[37];
                                    Comando.Parameters["cid3"].Value = linha[37];
                                    Comando.Parameters["ret"].Value = linha[38];
                                    Comando.Parameters["txt"].Value = linha[39];
                                    Comando.Parameters["item1"].Value = linha[40];
                                    // Item 1 is looked up again to fetch its stored values, and
                                    // txtativ is cut to 254 characters by comp.substr before it
                                    // fills ativ1. The item 2 lookup overwrites these TextBoxes,
                                    // so everything for item 1 is taken before it.
                                    bool itemos = comp.getItem(_conexao, _prf, _cnpj, linha[40], txtativ, txtaliq, txtlocr);
                                    string txt = comp.substr(comp.get(txtativ), 254);
                                    Comando.Parameters["ativ1"].Value = txt;
                                    double val1 = comp.RealToDouble(linha[41]);
                                    Comando.Parameters["val1"].Value = val1;
                                    // An empty rate is replaced with "0", so the item's rate is
                                    // converted as zero.
                                    if (txtaliq.Text == "")
                                    {
                                        txtaliq.Text = "0";
                                    };
                                    double aliq1 = comp.RealToDouble(comp.get(txtaliq));
                                    Comando.Parameters["aliq1"].Value = aliq1;
                                    // The rate in field 59 replaces the stored one when the tax is
                                    // withheld (field 38 SIM), the item's flag is NAO and field 59
                                    // is positive. The Length check makes field 59 optional: a
                                    // shorter line keeps the stored rate instead of throwing.
                                    if (linha.Length > 59 && linha[38] == "SIM" && txtlocr.Text == "NAO" && comp.RealToDouble(linha[59]) > 0.00)
                                    {
                                        aliq1 = comp.RealToDouble(linha[59]);
                                        Comando.Parameters["aliq1"].Value = aliq1;
                                    };
                                    // ISS is the rate as a percentage of the value. Example: value
                                    // 1000 and rate 5 give 5 × 1000 / 100 = 50.
                                    double iss1 = aliq1 * val1 / 100;
                                    Comando.Parameters["iss1"].Value = iss1;
                                    Comando.Parameters["locr1"].Value = comp.get(txtlocr);

                                    string xitem = linha[42];
                                    Comando.Parameters["item2"].Value = xitem;
                                    itemos = comp.getItem(_conexao, _prf, _cnpj, xitem, txtativ, txtaliq, txtlocr);
                                    Comando.Parameters["ativ2"].Value = comp.substr(comp.get(txtativ), 254);
                                    double val2 = comp.RealToDouble(linha[43]);
                                    Comando.Parameters["val2"].Value = val2;
                                    if (txtaliq.Text == "")
                                    {
                                        txtaliq.Text = "0";
                                    };
                                    double aliq2 = comp.RealToDouble(comp.get(txtaliq));
                                    Comando.Parameters["aliq2"].Value = aliq2;
                                    // Item 2 gets the same rate override from field 60, and item 3
                                    // below from field 61.
                                    if (linha.Length > 60 && linha[38] == "SIM" && txtlocr.Text == "NAO" && comp.RealToDouble(linha[60]) > 0.00)
                                    {
                                        aliq2 = comp.RealToDouble(linha[60]);
                                        Comando.Parameters["aliq2"].Value = aliq2;
                                    };
                                    double iss2 = aliq2 * val2 / 100;
                                    Comando.Parameters["iss2"].Value = iss2;
                                    Comando.Parameters["locr2"].Value = comp.get(txtlocr);
                                    Comando.Parameters["item3"].Value = linha[44];
                                    itemos = comp.getItem(_conexao, _prf, _cnpj, linha[44], txtativ, txtaliq, txtlocr);
                                    Comando.Parameters["ativ3"].Value = comp.substr(comp.get(txtativ), 254);
                                    Comando.Parameters["val3"].Value = comp.RealToDouble(linha[45]);
                                    if (txtaliq.Text == "")
                                    {
                                        txtaliq.Text = "0";
                                    };
                                    double aliq3 = comp.RealToDouble(comp.get(txtaliq));
                                    Comando.Parameters["aliq3"].Value = aliq3;
                                    if (linha.Length > 61 && linha[38] == "SIM" && txtlocr.Text == "NAO" && comp.RealToDouble(linha[61]) > 0.00)
                                    {
                                        aliq3 = comp.RealToDouble(linha[61]);
                                        Comando.Parameters["aliq3"].Value = aliq3;
                                    };
                                    // Item 3 converts field 45 again instead of keeping a local,
                                    // and the result is still rate × value / 100.
                                    double iss3 = (aliq3 * comp.RealToDouble(linha[45])) / 100;
                                    Comando.Parameters["iss3"].Value = iss3;
                                    Comando.Parameters["locr3"].Value = comp.get(txtlocr);
                                    // val is the gross sum of the three item values, and the same
                                    // sum is computed again as xval for the reductions below.
                                    Comando.Parameters["val"].Value = val1 + val2 + comp.RealToDouble(linha[45]);

                                    double xval = val1 + val2 + comp.RealToDouble(linha[45]);
                                    double xiss = iss1 + iss2 + iss3;
                                    double valtrib = xval;
                                    double issret = xiss;
                                    // Field 58 is a percentage that reduces both the taxable value
                                    // and the ISS. Example: xval 1000, xiss 50 and field 58 equal
                                    // to 40 give valtrib 1000 − 400 = 600 and issret 50 − 20 = 30.
                                    // The literal "0,00" skips the arithmetic; any other text that
                                    // converts to zero leaves both values unchanged anyway.
                                    if (linha[58] != "0,00")
                                    {
                                        valtrib = xval - (xval * comp.RealToDouble(linha[58]) / 100);
                                        issret = xiss - (xiss * comp.RealToDouble(linha[58]) / 100);
                                    };
                                    // The iss column stores the reduced ISS, not the plain sum of
                                    // iss1 to iss3.
                                    Comando.Parameters["valtrib"].Value = valtrib;
                                    Comando.Parameters["iss"].Value = issret;
                                    // The issret column is zero when field 38 is NAO and the
                                    // reduced ISS otherwise; both pass through comp.DoubleToReal.
                                    if (linha[38].Equals("NAO"))
                                    {
                                        Comando.Parameters["issret"].Value = comp.DoubleToReal(0);
                                    }
                                    else
                                    {
                                        Comando.Parameters["issret"].Value = comp.DoubleToReal(issret);
                                    }
                                    // desci and desco take fields 46 and 47 as plain values and do
                                    // not enter any total computed here.
                                    Comando.Parameters["desci"].Value = comp.RealToDouble(linha[46]);
                                    Comando.Parameters["desco"].Value = comp.RealToDouble(linha[47]);

                                    // Each federal tax is base × rate / 100 from a fixed pair of
                                    // fields: INSS 54/55, IRRF 56/57, CSLL 52/53, PIS 48/49,
                                    // COFINS 50/51. Example: base 1000 and rate 11 give 110.
                                    // Fields 46 to 58 are read only in this pass.
                                    Comando.Parameters["binss"].Value = comp.RealToDouble(linha[54]);
                                    Comando.Parameters["ainss"].Value = comp.RealToDouble(linha[55]);
                                    Comando.Parameters["inss"].Value = (comp.RealToDouble(linha[54]) * comp.RealToDouble(linha[55])) / 100;

                                    Comando.Parameters["birrf"].Value = comp.RealToDouble(linha[56]);
                                    Comando.Parameters["airrf"].Value = comp.RealToDouble(linha[57]);
                                    Comando.Parameters["irrf"].Value = (comp.RealToDouble(linha[56]) * comp.RealToDouble(linha[57])) / 100;

                                    Comando.Parameters["bcsll"].Value = comp.RealToDouble(linha[52]);
                                    Comando.Parameters["acsll"].Value = comp.RealToDouble(linha[53]);
                                    Comando.Parameters["csll"].Value = (comp.RealToDouble(linha[52]) * comp.RealToDouble(linha[53])) / 100;

                                    Comando.Parameters["bpis"].Value = comp.RealToDouble(linha[48]);
                                    Comando.Parameters["apis"].Value = comp.RealToDouble(linha[49]);
                                    Comando.Parameters["pis"].Value = (comp.RealToDouble(linha[48]) * comp.RealToDouble(linha[49])) / 100;

                                    Comando.Parameters["bcofins"].Value = comp.RealToDouble(linha[50]);
                                    Comando.Parameters["acofins"].Value = comp.RealToDouble(linha[51]);
                                    Comando.Parameters["cofins"].Value = (comp.RealToDouble(linha[50]) * comp.RealToDouble(linha[51])) / 100;

                                    // vpg takes the gross xval from before the field-58 reduction.
                                    Comando.Parameters["vpg"].Value = comp.DoubleToReal(xval);

                                    // tip is "2" when field 38 is NAO and "1" for any other value.
                                    // The first pass only lets SIM or NAO through.
                                    string xtip = "";
                                    if (linha[38].Equals("NAO"))
                                    {
                                        xtip = "2";
                                    }
                                    else
                                    {
                                        xtip = "1";
                                    };

                                    Comando.Parameters["tip"].Value = xtip;

                                    Comando.Parameters["per"].Value = comp.RealToDouble(linha[58]);

                                    // A database error throws and goes to the catch block, which
                                    // stops the import, and rows inserted for earlier lines remain
                                    // in the table.
                                    if (Comando.ExecuteNonQuery() >= 0)
                                    {
                                        valido = true; // Gravado!
                                    }
                                }//Fim nota já cadastrada!
                                // The lookup reader is closed for every detail line, whether the
                                // row existed or was just inserted, before the next
                                // ComandoT.ExecuteReader runs.
                                Leitura.Close();
                            }
                        }
                        while (linha[0] != "2");
                        fluxotexto.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while the reader is open would otherwise leave it open and
                // block later queries on the shared connection; the file is closed as well.
                if (Leitura != null)
                {
                    Leitura.Close();
                }
                if (fluxotexto != null)
                {
                    fluxotexto.Close();
                }
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This runs after a successful import, after an error message and after the early
                // return for an empty path, so the completion message is always shown. The column
                // sizing fits the grid to the messages.
                dtg.AutoResizeColumns();
                MessageBox.Show("Importação terminada!");
            }
        }
        /// <summary>
        /// Closes the form and does nothing with the connection that was given to the constructor.
        /// </summary>
        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Designer-generated layout: the read-only path box, the Procurar button, the Importar
        /// button wired to button1_Click, Sair, and the message grid. AllowUserToAddRows is off, so
        /// the grid shows no blank entry row under the messages.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtarquivo = new MskTextBox.MskUpper();
            this.pbProcurar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.dtg = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.btSair = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).BeginInit();
            this.SuspendLayout();
            // 
            // txtarquivo
            // 
            this.txtarquivo.BackColor = System.Drawing.SystemColors.Window;
            this.txtarquivo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtarquivo.DateOnly = false;
            this.txtarquivo.DecimalOnly = false;
            this.txtarquivo.DigitOnly = false;
            this.txtarquivo.IPAddrOnly = false;
            this.txtarquivo.Location = new System.Drawing.Point(53, 26);
            this.txtarquivo.MaxLength = 2;
            this.txtarquivo.Name = "txtarquivo";
            this.txtarquivo.PhoneWithAreaCode = false;
            this.txtarquivo.ReadOnly = true;
            this.txtarquivo.Size = new System.Drawing.Size(495, 20);
            this.txtarquivo.SSNOnly = false;
            this.txtarquivo.TabIndex = 9;
            this.txtarquivo.TabStop = false;
            // 
            // pbProcurar
            // 
            this.pbProcurar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbProcurar.Image = global::ISSQNOffline.Properties.Resources.folder_open;
            this.pbProcurar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbProcurar.Location = new System.Drawing.Point(554, 19);
            this.pbProcurar.Name = "pbProcurar";
            this.pbProcurar.Size = new System.Drawing.Size(111, 32);
            this.pbProcurar.TabIndex = 72;
            this.pbProcurar.Text = "Procurar";
            this.pbProcurar.UseVisualStyleBackColor = true;
            this.pbProcurar.Click += new System.EventHandler(this.pbProcurar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Arquivo";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = global::ISSQNOffline.Properties.Resources.up;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(222, 52);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(111, 32);
            this.button1.TabIndex = 72;
            this.button1.Text = "Importar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dtg
            // 
            this.dtg.AllowUserToAddRows = false;
            this.dtg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg.Location = new System.Drawing.Point(8, 90);
            this.dtg.Name = "dtg";
            this.dtg.Size = new System.Drawing.Size(658, 384);
            this.dtg.TabIndex = 131;
            this.dtg.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Mensagem";
            // 
            // btSair
            // 
            this.btSair.BackgroundImage = global::ISSQNOffline.Properties.Resources.close;
            this.btSair.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btSair.Location = new System.Drawing.Point(339, 52);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(111, 32);
            this.btSair.TabIndex = 132;
            this.btSair.Text = "Sair";
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // _frmImpNFe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 479);
            this.Controls.Add(this.btSair);
            this.Controls.Add(this.dtg);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pbProcurar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtarquivo);
            this.Name = "_frmImpNFe";
            this.Text = "Importação de NF-e";
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
