// Substituto simples do Crystal Reports (motor e visualizador), que não existe fora do Windows.
// Não desenha o relatório: o documento guarda os dados que lhe são ligados e o visualizador
// mostra as linhas desses dados numa grade.
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public DataTable Dados;

        public void SetDataSource(DataSet dataSet)
        {
            Dados = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        public void SetDataSource(DataTable dataTable)
        {
            Dados = dataTable;
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Control
    {
        private DataGridView grade = new DataGridView();
        private object reportSource;

        public int ActiveViewIndex;
        public BorderStyle BorderStyle;
        public bool DisplayBackgroundEdge;
        public bool DisplayGroupTree;
        public string SelectionFormula;
        public bool ShowGroupTreeButton;
        public string ViewTimeSelectionFormula;

        public CrystalReportViewer()
        {
            grade.Dock = DockStyle.Fill;
            grade.ReadOnly = true;
            grade.AllowUserToAddRows = false;
            Controls.Add(grade);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                CrystalDecisions.CrystalReports.Engine.ReportDocument rd = value as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                grade.DataSource = rd == null ? null : rd.Dados;
            }
        }

        /// <summary>
        /// Sem o motor de relatórios não há o que mandar à impressora.
        /// </summary>
        public void PrintReport()
        {
        }
    }
}
