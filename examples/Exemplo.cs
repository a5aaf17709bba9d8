// Exemplo: um programa que usa as bibliotecas do ISSQNOffline sobre o banco local.
// Uso (na pasta do ISSQNOffline.mdb): LANG=pt_BR.UTF-8 mono Exemplo.exe ISSQNOffline.mdb
extern alias app;
using System;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using app::System.Data.OleDb;
using app::CrystalDecisions.CrystalReports.Engine;

class Exemplo
{
    [STAThread]
    static void Main(string[] args)
    {
        string banco = Path.GetFullPath(args.Length > 0 ? args[0] : "ISSQNOffline.mdb");
        app::ClassFenteTro.Comp comp = new app::ClassFenteTro.Comp();

        // Conversões de ClassFenteTro.Comp
        Console.WriteLine("RealToDecimal(\"1.234,56\") = " + comp.RealToDecimal("1.234,56"));
        Console.WriteLine("DecimalToReal(1234.56)    = " + comp.DecimalToReal(1234.56m));
        Console.WriteLine("date_ansi(\"10/05/2024\")   = " + comp.date_ansi("10/05/2024"));
        Console.WriteLine("MakeDate(hoje)            = " + comp.MakeDate(DateTime.Today));

        // populaItem: uma caixa com as cidades do banco local
        OleDbConnection cn = new OleDbConnection("Data Source=" + banco);
        cn.Open();
        ComboBox cidades = new ComboBox();
        new Form().Controls.Add(cidades);
        comp.populaItem(cidades, cn, "Cidades", "cod", "nom", "");
        Console.WriteLine("Cidades: " + cidades.Items.Count);
        cn.Close();

        // TorvaNo.Report por ODBC (unixODBC + driver SQLite3) sobre o mesmo arquivo: Visualizar mostra as linhas
        app::TorvaNo.Report rel = new app::TorvaNo.Report();
        rel.cn = new OdbcConnection("Driver=SQLite3;Database=" + banco);
        rel.cm = "SELECT cod AS Codigo, nom AS Cidade, est AS UF FROM Cidades ORDER BY nom";
        rel.rd = new ReportDocument();
        rel.Text = "Cidades";
        rel.ShowDialog();
    }
}
