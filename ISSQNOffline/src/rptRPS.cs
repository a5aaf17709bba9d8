/*
 * Builds and shows the provisional receipt report for one Nfe entry. pLoad stores in the inherited
 * cm a query joining that Nfe row to its Parametros row. pPreview then binds prf, cnp and ctr,
 * fills a DataSet, hands the first table to the Crystal ReportDocument and opens the viewer. The
 * four-argument constructor calls pLoad, so the query text is ready before pPreview runs.
 */
using TorvaNo;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public class rptRPS : ReportOleDb
    {
        /// <summary>
        /// These are the filter values for the Nfe lookup. Only the four-argument constructor sets
        /// them.
        /// </summary>
        private string _prf;
        private string _cnp;
        private string _ctr;

        Comp comp = new Comp();

        public rptRPS()
        {
            this.Text = "Recibo Provisório";
        }

        /// <summary>
        /// Chains to this() for the window title, then stores the connection and filters and builds
        /// the query. It does not preview, so nothing is read until pPreview is called.
        /// </summary>
        public rptRPS(OleDbConnection _conexao,string _prf, string _cnp, string _ctr) : this()
        {
            cn      = _conexao;
            rd      = new ReportDocument();
            this._prf = _prf;
            this._cnp = _cnp;
            this._ctr = _ctr;
            pLoad();
        }

        public override void pPreview()
        {
            // Each preview creates a new command over the query text that pLoad left in cm.
            cmd = new OleDbCommand();
            cmd.CommandText = cm;
            cmd.CommandType = CommandType.Text;
            cmd.Connection = cn;

            cmd.Parameters.Clear();
            // The Add order prf, cnp, ctr matches the order of the placeholders in the WHERE
            // clause, which OleDb requires because it binds by position.
            cmd.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
            cmd.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
            cmd.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
            cmd.Parameters["prf"].Value = _prf;
            cmd.Parameters["cnp"].Value = _cnp;
            cmd.Parameters["ctr"].Value = _ctr;

            ds = new DataSet();
            da = new OleDbDataAdapter(cmd);
            // The report receives Tables[0] whatever it is named. If no Nfe row matches, the
            // report is handed an empty table.
            da.Fill(ds, "MyTable");
            rd.SetDataSource(ds.Tables[0]);

            viewForm();

        }

        public override void pLoad()
        {
            // The aliases become the column names of the table passed to the report. The prf_ and
            // prs_ columns come from Parametros, and the out_, nfe_ and item columns come from
            // Nfe. Each of the three item slots is flattened into four columns, with the suffix c
            // for item, d for ativ, a for aliq and b for val. The final join on prf pairs the Nfe
            // row only with the Parametros row of the same prf.
            cm  = " SELECT   Parametros.prfn     as prf_nom, "
                + "          Parametros.prfc     as prf_codrf,"
                + "          Parametros.prfset   as prf_set,"
                + "          Parametros.prfend   as prf_end,"
                + "          Parametros.prfdecr  as prf_decr,"

                + "          Parametros.cnpj     as prs_cnpj,"
                + "          Parametros.cnpjn    as prs_nom,"
                + "          Parametros.usrim    as prs_im,"
                + "          Parametros.usrie    as prs_ie,"
                + "          Parametros.usrlgr   as prs_end,"
                + "          Parametros.usrnum   as prs_num,"
                + "          Parametros.usrbai   as prs_bai,"
                + "          Parametros.usrcid   as prs_cid,"
                + "          Parametros.usrcep   as prs_cep, "

                + "          Nfe.ctr             as nfe_ctr,"
                + "          Nfe.cnpj            as out_cnpj,"
                + "          Nfe.cnpjn           as out_nom,"
                + "          Nfe.im              as out_im,"
                + "          Nfe.ie              as out_ie,"
                + "          Nfe.lgr             as out_end,"
                + "          Nfe.num             as out_num,"
                + "          Nfe.bai             as out_bai,"
                + "          Nfe.cid             as out_cid,"
                + "          Nfe.cep             as out_cep,"
                + "          Nfe.txt             as nfe_des,"
                + "          Nfe.pis             as nfe_pis,"
                + "          Nfe.cofins          as nfe_cofins,"
                + "          Nfe.csll            as nfe_csll,"
                + "          Nfe.inss            as nfe_inss,"
                + "          Nfe.irrf            as nfe_irrf,"
                + "          Nfe.tret            as nfe_tret,"
                + "          Nfe.issret          as nfe_issret,"
                + "          Nfe.desci           as nfe_issdsci,"
                + "          Nfe.desco           as nfe_issdsco,"
                + "          Nfe.vpg             as nfe_liq,"
                + "          Nfe.val             as nfe_tot,"
                + "          Nfe.item1           as item01c,"
                + "          Nfe.ativ1           as item01d,"
                + "          Nfe.aliq1           as item01a,"
                + "          Nfe.val1            as item01b,"
                + "          Nfe.item2           as item02c,"
                + "          Nfe.ativ2           as item02d,"
                + "          Nfe.aliq2           as item02a,"
                + "          Nfe.val2            as item02b,"
                + "          Nfe.item3           as item03c,"
                + "          Nfe.ativ3           as item03d,"
                + "          Nfe.aliq3           as item03a,"
                + "          Nfe.val3            as item03b  "
                + " FROM    Parametros, Nfe "
                + " WHERE   Nfe.prf         = @prf "
                + " AND     Nfe.cnp         = @cnp "
                + " AND     Nfe.ctr         = @ctr "
                + " AND     Nfe.prf         = Parametros.prf";
        }
    }
}
