/*
 * Runs a caller-built OleDbCommand, puts its rows into a DataSet and shows them with a Crystal
 * Reports viewer on a fixed-size form. The caller sets cmd, with its connection, and rd;
 * Visualizar runs the overridable pLoad and then pPreview. pPreview fills ds, binds it to rd and
 * calls viewForm. viewForm and initForm toggle between the full-size report view and the hidden
 * initial layout, with Voltar and Visualizar enabled in turn, and Fechar disposes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.OleDb;


namespace TorvaNo
{
    public class ReportOleDb : System.Windows.Forms.Form
    {
        public System.Data.DataSet ds;
        public System.Data.OleDb.OleDbDataAdapter da;
        internal System.Windows.Forms.Button pbFechar;
        internal System.Windows.Forms.Button pbVoltar;
        internal System.Windows.Forms.Button pbVisualizar;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer vw;
        private System.Windows.Forms.Panel pnReport;
        /// <summary>
        /// This is the command pPreview hands to the adapter; its Connection must be set, and Fill
        /// opens that connection itself if it is closed.
        /// </summary>
        public System.Data.OleDb.OleDbCommand cmd;
        public System.Data.OleDb.OleDbConnection cn;
        public string cm;
        public ReportDocument rd;
        // Required designer variable.

        private System.ComponentModel.IContainer components = null;

        public ReportOleDb()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        public virtual void pPreview()
        {
            // Each preview creates a fresh DataSet and adapter and keeps them in public fields, so
            // the previous ones are simply replaced.
            ds = new DataSet();
            da = new System.Data.OleDb.OleDbDataAdapter(cmd);
            da.Fill(ds,"MyTable");
            
            rd.SetDataSource(ds);
            rd.SetDataSource(ds.Tables[0]);
            viewForm();
            

        }
        /// <summary>
        /// Prints from the viewer, which only has a report source once viewForm has run.
        /// </summary>
        public virtual void pPrint()
        {
            this.vw.PrintReport();
        }

        private void pbClose_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        private void pbBack_Click(object sender, System.EventArgs e)
        {
            this.initForm();
        }

        private void pbGo_Click(object sender, System.EventArgs e)
        {
            pLoad();
            this.pPreview();
        }

        public virtual void pLoad()
        {

        }


        /// <summary>
        /// Puts the viewer and panel back to their hidden designer positions and sizes, so Voltar
        /// undoes viewForm.
        /// </summary>
        private void initForm()
        {
            vw.Left = 320;
            vw.Top = 0;
            vw.Width = 25;
            vw.Height = 25;
            vw.Visible = false;

            this.pnReport.Left = 345;
            this.pnReport.Top = 0;
            this.pnReport.Width = 25;
            this.pnReport.Height = 25;
            this.pnReport.Visible = false;
            
            this.pbVoltar.Enabled = false;
            this.pbVisualizar.Enabled = true;
        }

        public void viewForm()
        {

            this.pnReport.Visible=true;
            this.pnReport.BringToFront();
            this.pnReport.Top = 0;
            // At (8,25) with size 975x640, the viewer reaches x 983 and y 665, fitting the 991x666
            // client area beneath the buttons.
            vw.Left = 8;
            vw.Top = 25;
            vw.Width = 975;
            vw.Height = 640;

            this.vw.ReportSource = rd;
            vw.Visible = true;
            vw.BringToFront();
            
            this.pbVoltar.Enabled = true;
            this.pbVisualizar.Enabled = false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.pbFechar = new System.Windows.Forms.Button();
            this.pbVoltar = new System.Windows.Forms.Button();
            this.pbVisualizar = new System.Windows.Forms.Button();
            this.vw = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.pnReport = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pbFechar
            // 
            this.pbFechar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pbFechar.Location = new System.Drawing.Point(210, 0);
            this.pbFechar.Name = "pbFechar";
            this.pbFechar.Size = new System.Drawing.Size(100, 25);
            this.pbFechar.TabIndex = 3;
            this.pbFechar.Text = "Fechar";
            this.pbFechar.UseVisualStyleBackColor = false;
            this.pbFechar.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // pbVoltar
            // 
            this.pbVoltar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pbVoltar.Location = new System.Drawing.Point(110, 0);
            this.pbVoltar.Name = "pbVoltar";
            this.pbVoltar.Size = new System.Drawing.Size(100, 25);
            this.pbVoltar.TabIndex = 2;
            this.pbVoltar.Text = "Voltar";
            this.pbVoltar.UseVisualStyleBackColor = false;
            this.pbVoltar.Click += new System.EventHandler(this.pbBack_Click);
            // 
            // pbVisualizar
            // 
            this.pbVisualizar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pbVisualizar.Location = new System.Drawing.Point(10, 0);
            this.pbVisualizar.Name = "pbVisualizar";
            this.pbVisualizar.Size = new System.Drawing.Size(100, 25);
            this.pbVisualizar.TabIndex = 0;
            this.pbVisualizar.Text = "Visualizar";
            this.pbVisualizar.UseVisualStyleBackColor = false;
            this.pbVisualizar.Click += new System.EventHandler(this.pbGo_Click);
            // 
            // vw
            // 
            this.vw.ActiveViewIndex = -1;
            this.vw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vw.DisplayBackgroundEdge = false;
            this.vw.DisplayGroupTree = false;
            this.vw.Location = new System.Drawing.Point(320, 0);
            this.vw.Name = "vw";
            this.vw.SelectionFormula = "";
            this.vw.ShowGroupTreeButton = false;
            this.vw.Size = new System.Drawing.Size(25, 25);
            this.vw.TabIndex = 4;
            this.vw.ViewTimeSelectionFormula = "";
            this.vw.Visible = false;
            // 
            // pnReport
            // 
            this.pnReport.Location = new System.Drawing.Point(345, 0);
            this.pnReport.Name = "pnReport";
            this.pnReport.Size = new System.Drawing.Size(25, 25);
            this.pnReport.TabIndex = 5;
            this.pnReport.Visible = false;
            // 
            // Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 666);
            this.Controls.Add(this.pnReport);
            this.Controls.Add(this.vw);
            this.Controls.Add(this.pbFechar);
            this.Controls.Add(this.pbVoltar);
            this.Controls.Add(this.pbVisualizar);
            this.Name = "Report";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
