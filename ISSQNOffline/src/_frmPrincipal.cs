/*
 * Holds the open database connection and the active taxpayer's parameters, and opens every other
 * screen as a modal dialog that receives both. At construction it reads the parameters into a Comp
 * and shows them in the title. When the window is first shown, _prcInicializa runs; if it reports
 * erro, the synchronization dialog opens at once. Synchronizing, activating a taxpayer and
 * clearing data are each followed by a new read of the parameters, so the screens opened
 * afterwards get the updated values.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ISSQNOffline
{
    /// <summary>
    /// Janela principal. O título mostra a prefeitura e o contribuinte ativo de Parametros, e o
    /// menu abre cada tela com esses valores. Sem Parametros (primeiro uso), abre a
    /// sincronização.
    /// </summary>
    public class _frmPrincipal : Form
    {
        /// <summary>
        /// Opened in Main and closed there after Application.Run returns; this form uses it but
        /// never closes it.
        /// </summary>
        private OleDbConnection _conexao;
        /// <summary>
        /// Replaced by a new Comp on each read, so every menu click passes the values that are
        /// current at that moment.
        /// </summary>
        private Comp comp;

        public _frmPrincipal(OleDbConnection _conexao)
        {
            InitializeComponent();

            this._conexao = _conexao;
            // Runs before the Shown event, so the Shown handler can already use comp.pPrf.
            leParametros();
        }

        // Relido depois de sincronizar, ativar um contribuinte ou limpar os dados.
        private void leParametros()
        {
            comp = new Comp();
            comp.getCnpjAtivo(_conexao);
            // Null fields concatenate as empty text, so an unset parameter leaves only the
            // separators in the title.
            this.Text = "ISSQN Offline - " + comp.pPrfn + " - " + comp.pCnpj + " " + comp.pCnpjn;
        }

        private void _frmPrincipal_Shown(object sender, EventArgs e)
        {
            // Only the erro flag of the new _prcInicializa is used; the object itself isn't kept.
            if (new _prcInicializa(_conexao, comp.pPrf).erro)
            {
                // The Shown event's sender and args are passed on; the click handler uses neither.
                mnuSincronizar_Click(sender, e);
            }
        }

        private void mnuSincronizar_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, which is why the leParametros on the next
            // line sees whatever the dialog changed.
            new _frmSincronizar(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn, comp.pAdm, comp.pUsr, comp.pUsrn).ShowDialog(this);
            leParametros();
        }

        private void mnuAtivar_Click(object sender, EventArgs e)
        {
            new _pesqAdm(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
            leParametros();
        }

        private void mnuParametros_Click(object sender, EventArgs e)
        {
            // Unlike synchronizing and activating, closing this dialog doesn't re-read the
            // parameters, so the title and comp keep their values until one of those runs.
            new _frmcadParametros(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuNFe_Click(object sender, EventArgs e)
        {
            new _frmNFe(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuImpNFe_Click(object sender, EventArgs e)
        {
            new _frmImpNFe(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuItens_Click(object sender, EventArgs e)
        {
            new _pesqItens(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuItensAll_Click(object sender, EventArgs e)
        {
            new _pesqItensAll(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuTom_Click(object sender, EventArgs e)
        {
            new _pesqTom(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuPrs_Click(object sender, EventArgs e)
        {
            new _pesqPrs(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuCid_Click(object sender, EventArgs e)
        {
            new _pesqCid(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuCtr_Click(object sender, EventArgs e)
        {
            new _pesqCtr(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        private void mnuCnj_Click(object sender, EventArgs e)
        {
            new _pesqCnj(_conexao, comp.pPrf, comp.pPrfn, comp.pCnpj, comp.pCnpjn).ShowDialog(this);
        }

        // A Tag de cada item diz o alcance: USER, PREF ou TUDO.
        private void mnuLimpar_Click(object sender, EventArgs e)
        {
            // Only the three Limpar items are wired to this handler, so the cast holds; a sender
            // of any other type would throw.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Answering No leaves the data and comp as they were.
            if (MessageBox.Show(this, "Apagar os dados locais (" + item.Text + ")?", "Limpar dados", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each of the three items sets Tag in InitializeComponent, so ToString is never
                // called on null here. The work is done inside the _prcReseta constructor.
                new _prcReseta(_conexao, comp.pPrf, comp.pCnpj, item.Tag.ToString());
                leParametros();
            }
        }

        #region codigo gerado pelo Visual Studio

        /// <summary>
        /// Besides building the menu, this links the Shown event, which starts the first-use check.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuSincronizar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContribuinte = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAtivar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParametros = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNFe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImpNFe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConsultas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItens = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItensAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCnj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLimpar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLimparUser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLimparPref = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLimparTudo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSincronizar,
            this.mnuContribuinte,
            this.mnuNotas,
            this.mnuConsultas,
            this.mnuLimpar});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuSincronizar
            // 
            this.mnuSincronizar.Name = "mnuSincronizar";
            this.mnuSincronizar.Text = "Sincronizar";
            this.mnuSincronizar.Click += new System.EventHandler(this.mnuSincronizar_Click);
            // 
            // mnuContribuinte
            // 
            this.mnuContribuinte.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAtivar,
            this.mnuParametros});
            this.mnuContribuinte.Name = "mnuContribuinte";
            this.mnuContribuinte.Text = "Contribuinte";
            // 
            // mnuAtivar
            // 
            this.mnuAtivar.Name = "mnuAtivar";
            this.mnuAtivar.Text = "Ativar contribuinte";
            this.mnuAtivar.Click += new System.EventHandler(this.mnuAtivar_Click);
            // 
            // mnuParametros
            // 
            this.mnuParametros.Name = "mnuParametros";
            this.mnuParametros.Text = "Parâmetros";
            this.mnuParametros.Click += new System.EventHandler(this.mnuParametros_Click);
            // 
            // mnuNotas
            // 
            this.mnuNotas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNFe,
            this.mnuImpNFe});
            this.mnuNotas.Name = "mnuNotas";
            this.mnuNotas.Text = "NF-e";
            // 
            // mnuNFe
            // 
            this.mnuNFe.Name = "mnuNFe";
            this.mnuNFe.Text = "Emissão de NF-e";
            this.mnuNFe.Click += new System.EventHandler(this.mnuNFe_Click);
            // 
            // mnuImpNFe
            // 
            this.mnuImpNFe.Name = "mnuImpNFe";
            this.mnuImpNFe.Text = "Importar NF-e";
            this.mnuImpNFe.Click += new System.EventHandler(this.mnuImpNFe_Click);
            // 
            // mnuConsultas
            // 
            this.mnuConsultas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItens,
            this.mnuItensAll,
            this.mnuTom,
            this.mnuPrs,
            this.mnuCid,
            this.mnuCtr,
            this.mnuCnj});
            this.mnuConsultas.Name = "mnuConsultas";
            this.mnuConsultas.Text = "Consultas";
            // 
            // mnuItens
            // 
            this.mnuItens.Name = "mnuItens";
            this.mnuItens.Text = "Itens de serviço";
            this.mnuItens.Click += new System.EventHandler(this.mnuItens_Click);
            // 
            // mnuItensAll
            // 
            this.mnuItensAll.Name = "mnuItensAll";
            this.mnuItensAll.Text = "Itens de serviço (todos)";
            this.mnuItensAll.Click += new System.EventHandler(this.mnuItensAll_Click);
            // 
            // mnuTom
            // 
            this.mnuTom.Name = "mnuTom";
            this.mnuTom.Text = "Tomadores";
            this.mnuTom.Click += new System.EventHandler(this.mnuTom_Click);
            // 
            // mnuPrs
            // 
            this.mnuPrs.Name = "mnuPrs";
            this.mnuPrs.Text = "Prestadores";
            this.mnuPrs.Click += new System.EventHandler(this.mnuPrs_Click);
            // 
            // mnuCid
            // 
            this.mnuCid.Name = "mnuCid";
            this.mnuCid.Text = "Cidades";
            this.mnuCid.Click += new System.EventHandler(this.mnuCid_Click);
            // 
            // mnuCtr
            // 
            this.mnuCtr.Name = "mnuCtr";
            this.mnuCtr.Text = "Formulários";
            this.mnuCtr.Click += new System.EventHandler(this.mnuCtr_Click);
            // 
            // mnuCnj
            // 
            this.mnuCnj.Name = "mnuCnj";
            this.mnuCnj.Text = "Formulários conjugados";
            this.mnuCnj.Click += new System.EventHandler(this.mnuCnj_Click);
            // 
            // mnuLimpar
            // 
            this.mnuLimpar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLimparUser,
            this.mnuLimparPref,
            this.mnuLimparTudo});
            this.mnuLimpar.Name = "mnuLimpar";
            this.mnuLimpar.Text = "Limpar dados";
            // 
            // mnuLimparUser
            // 
            this.mnuLimparUser.Name = "mnuLimparUser";
            this.mnuLimparUser.Tag = "USER";
            this.mnuLimparUser.Text = "Do contribuinte ativo";
            this.mnuLimparUser.Click += new System.EventHandler(this.mnuLimpar_Click);
            // 
            // mnuLimparPref
            // 
            this.mnuLimparPref.Name = "mnuLimparPref";
            this.mnuLimparPref.Tag = "PREF";
            this.mnuLimparPref.Text = "Da prefeitura";
            this.mnuLimparPref.Click += new System.EventHandler(this.mnuLimpar_Click);
            // 
            // mnuLimparTudo
            // 
            this.mnuLimparTudo.Name = "mnuLimparTudo";
            this.mnuLimparTudo.Tag = "TUDO";
            this.mnuLimparTudo.Text = "Tudo";
            this.mnuLimparTudo.Click += new System.EventHandler(this.mnuLimpar_Click);
            // 
            // _frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "_frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ISSQN Offline";
            this.Shown += new System.EventHandler(this._frmPrincipal_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuSincronizar;
        private System.Windows.Forms.ToolStripMenuItem mnuContribuinte;
        private System.Windows.Forms.ToolStripMenuItem mnuAtivar;
        private System.Windows.Forms.ToolStripMenuItem mnuParametros;
        private System.Windows.Forms.ToolStripMenuItem mnuNotas;
        private System.Windows.Forms.ToolStripMenuItem mnuNFe;
        private System.Windows.Forms.ToolStripMenuItem mnuImpNFe;
        private System.Windows.Forms.ToolStripMenuItem mnuConsultas;
        private System.Windows.Forms.ToolStripMenuItem mnuItens;
        private System.Windows.Forms.ToolStripMenuItem mnuItensAll;
        private System.Windows.Forms.ToolStripMenuItem mnuTom;
        private System.Windows.Forms.ToolStripMenuItem mnuPrs;
        private System.Windows.Forms.ToolStripMenuItem mnuCid;
        private System.Windows.Forms.ToolStripMenuItem mnuCtr;
        private System.Windows.Forms.ToolStripMenuItem mnuCnj;
        private System.Windows.Forms.ToolStripMenuItem mnuLimpar;
        /// <summary>
        /// Its Tag is USER; the other two items use PREF and TUDO, and mnuLimpar_Click passes
        /// whichever one is clicked on to _prcReseta.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuLimparUser;
        private System.Windows.Forms.ToolStripMenuItem mnuLimparPref;
        private System.Windows.Forms.ToolStripMenuItem mnuLimparTudo;
        #endregion
    }
}
