/*
 * Runs a manual two-way synchronization between a local OleDb database and a web service, started
 * by the Sincronizar button. The click handler first checks the typed user and password through
 * _retUsuario, and continues only if that step reports no error. It then reloads the _prf, _cnpj,
 * user and _adm context from comp.getCnpjAtivo. Next it builds a fixed sequence of upload (_env*)
 * and download (_ret*) step objects that share one connection and one web service proxy, and
 * writes each step's pErros to the list box. A step's errors never stop the later steps, but any
 * exception abandons the rest of the run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvaNo;
using MMatematica;
using System.Collections;
using System.Data.OleDb;
using ISSQNOffline.wsoffline;
using MskComboBox;

namespace ISSQNOffline
{
    public class _frmSincronizar : Form
    {
        /// <summary>
        /// Seeded by the constructor, but after a successful user check the click handler
        /// overwrites all seven of these from comp, before any step reads them.
        /// </summary>
        private string _prf;
        private string _prfn;
        private string _cnpj;
        private string _cnpjn;
        private string _adm;
        private string _usr;
        private string _usrn;

        /// <summary>
        /// Supplied by the caller and handed to every step; nothing in this form opens, closes or
        /// disposes it.
        /// </summary>
        private OleDbConnection _conexao;

        /// <summary>
        /// Holds the user step's erro flag and decides whether any upload or download runs.
        /// </summary>
        bool bError;
       
        public _frmSincronizar(OleDbConnection _conexao, string _prf, string _prfn, string _cnpj, string _cnpjn, string _adm, string _usr, string _usrn)
        {
            InitializeComponent();

            this._conexao = _conexao;
            this._prf = _prf;
            this._prfn = _prfn;
            this._cnpj = _cnpj;
            this._cnpjn = _cnpjn;
            this._usr = _usr;
            this._usrn = _usrn;
            this._adm = _adm;
        }

        /// <summary>
        /// Shared helper: it writes to the log, getCnpjAtivo fills its p-properties, pAdm and pCtb
        /// choose the contributor download, and Load uses it to build the combo items.
        /// </summary>
        Comp comp = new Comp();
        ArrayList _erros = new ArrayList();

        /// <summary>
        /// No method is called on any step object: each one is constructed and then only its pErros
        /// list is read, so the order of the constructor calls below is the order of the work.
        /// </summary>
        private void btSincronizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every click, so a failed earlier attempt does not block a new one.
                bError = false;

                // Clearing the list first means the log shows only the current run.
                listBox1.Items.Clear();

                // A single proxy instance is shared by every upload and download step of this run.
                wsoffline.webservice wsmj = new ISSQNOffline.wsoffline.webservice();

                #region Envio do Usuario
                listBox1.Items.Add("Atualizando Usuario...");

                _retUsuario _usuario = new _retUsuario(_conexao, wsmj, txtUsr.Text, txtSnh.Text);

                bError = _usuario.erro;

                // These messages are listed whether or not erro is set, so a failed login still
                // shows its reasons before the message box.
                for (int i = 0; i < _usuario.pErros.Count; i++)
                {
                    comp.autoscr(listBox1, _usuario.pErros[i].ToString());
                }
                #endregion

                if (!bError)
                {

                    // The context is read only after the user step, so every later step uses the
                    // values in comp rather than those passed to the constructor.
                    comp.getCnpjAtivo(_conexao);
                    _prf = comp.pPrf;
                    _prfn = comp.pPrfn;
                    _cnpj = comp.pCnpj;
                    _cnpjn = comp.pCnpjn;
                    _usr = comp.pUsr;
                    _usrn = comp.pUsrn;

                    _adm = comp.pAdm;

                    #region Envio dos Prestadores

                    comp.autoscr(listBox1, "Enviando Prestadores...");

                    // All uploads (prestadores, tomadores, both declaration kinds, conjugated
                    // declarations, NF-e) run before any download step.
                    _envPrestadores _prestadores = new _envPrestadores(_conexao, wsmj, _prf, _cnpj, _adm);

                    for (int i = 0; i < _prestadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _prestadores.pErros[i].ToString());
                    }
                    #endregion

                    comp.autoscr(listBox1, "Enviando Tomadores...");

                    _envTomadores _tomadores = new _envTomadores(_conexao, wsmj, _prf, _cnpj, _adm);

                    for (int i = 0; i < _tomadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _tomadores.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Enviando Declarações de Prestadores...");

                    _envDecPrestadores _decPrestadores = new _envDecPrestadores(_conexao, wsmj, _prf, _cnpj, _adm);

                    for (int i = 0; i < _decPrestadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _decPrestadores.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Enviando Declarações NF Conjugadas de Prestadores...");

                    _envDecConjugada _decConj = new _envDecConjugada(_conexao, wsmj, _prf, _cnpj, _adm);

                    for (int i = 0; i < _decConj.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _decConj.pErros[i].ToString());
                    }


                    comp.autoscr(listBox1, "Enviando Declarações de Tomadores...");

                    _envDecTomadores _decTomadores = new _envDecTomadores(_conexao, wsmj, _prf, _cnpj, _adm);

                    for (int i = 0; i < _decTomadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _decTomadores.pErros[i].ToString());
                    }
                    comp.autoscr(listBox1, "Enviando NF-e...");

                    // The key bound to the cmbValid selection and the typed user name are passed
                    // only to this step. If the combo has no selected value, ToString throws, and
                    // the outer catch ends the run here.
                    _envNfe _nfe = new _envNfe(_conexao, wsmj, _prf, _cnpj, _adm, cmbValid.SelectedValue.ToString(), txtUsr.Text);

                    for (int i = 0; i < _nfe.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _nfe.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando itens de serviço...");

                    _retItens _retItens = new _retItens(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retItens.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retItens.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando itens de serviço tomadores...");

                    _retItensAll _retItensAll = new _retItensAll(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retItensAll.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retItensAll.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando cidades...");

 
                    _retCidades _retCidades = new _retCidades(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retCidades.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retCidades.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando tipos de documento...");

                    _retTipoDoc _retTipoDoc = new _retTipoDoc(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retTipoDoc.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retTipoDoc.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando tomadores...");

                    _retTomadores _retTomadores = new _retTomadores(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retTomadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retTomadores.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando prestadores...");

                    _retPrestadores _retPrestadores = new _retPrestadores(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retPrestadores.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retPrestadores.pErros[i].ToString());
                    }

                    // Built with only the connection, and built on every run, whatever the ADM
                    // flag holds.
                    _prcResetaADM _reseta = new _prcResetaADM(_conexao);

                    // At most one contributor download runs: ADM when pAdm equals "SIM", otherwise
                    // CTB when pCtb equals "SIM", otherwise none. Equals is case-sensitive, so
                    // "Sim" matches neither.
                    if (comp.pAdm.Equals("SIM"))
                    {
                        comp.autoscr(listBox1, "Baixando Contribuintes ADM...");

                        _retContribuintesADM _retContribuintesADM = new _retContribuintesADM(_conexao, wsmj, _prf, _cnpj, _usr);

                        for (int i = 0; i < _retContribuintesADM.pErros.Count; i++)
                        {
                            comp.autoscr(listBox1, _retContribuintesADM.pErros[i].ToString());
                        }
                    }
                    else if (comp.pCtb.Equals("SIM"))
                    {
                        comp.autoscr(listBox1, "Baixando Contribuintes CTB...");

                        _retContribuintesCTB _retContribuintesCTB = new _retContribuintesCTB(_conexao, wsmj, _prf, _cnpj, _usr);

                        for (int i = 0; i < _retContribuintesCTB.pErros.Count; i++)
                        {
                            comp.autoscr(listBox1, _retContribuintesCTB.pErros[i].ToString());
                        }
                    }

                    comp.autoscr(listBox1, "Baixando formulários...");

                    _retFormularios _retFormularios = new _retFormularios(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retFormularios.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retFormularios.pErros[i].ToString());
                    }

                    comp.autoscr(listBox1, "Baixando formulários Conjugados...");

                    _retConjugados _retConjugados = new _retConjugados(_conexao, wsmj, _prf, _cnpj);

                    for (int i = 0; i < _retConjugados.pErros.Count; i++)
                    {
                        comp.autoscr(listBox1, _retConjugados.pErros[i].ToString());
                    }


                    // Reached even when steps listed errors; it only means that no exception
                    // interrupted the sequence.
                    MessageBox.Show(this, "Sincronização TERMINADA!", "MENSAGEM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Shown when the user step set erro; no context reload, upload or download has
                    // run.
                    MessageBox.Show(this, "Autenticação inválida! (usuário e/ou senha não cadastrado(s))", "MENSAGEM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception Error)
            {
                // Shows the full exception text, stack trace included. Steps that finished before
                // the throw keep their effects, and the later steps are skipped.
                MessageBox.Show(Error.ToString());
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the NF-e validation combo. ValueMember and DisplayMember are set before
        /// DataSource, so binding reads the key and value fields of the items from comp.aCombo.
        /// </summary>
        private void _frmSincronizar_Load(object sender, EventArgs e)
        {
            cmbValid.ValueMember = "key";
            cmbValid.DisplayMember = "value";
            cmbValid.DataSource = comp.aCombo(comp.SN());
            // In a DropDownList combo, setting Text selects the item whose display text matches,
            // so "SIM" becomes the default if comp.SN() supplies it.
            cmbValid.Text = "SIM";
            // MskComboBox starts disabled; the choice is always open here.
            comp.habilita(cmbValid);
        }
        #region codigo gerado pelo Visual Studio
        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer dispose: releases the components container, if one was created, and
        /// then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: txtSnh masks input with 'X', and cmbValid is a DropDownList, so only
        /// listed values can be chosen; both buttons are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUsr = new System.Windows.Forms.TextBox();
            this.txtSnh = new System.Windows.Forms.TextBox();
            this.btSair = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbValid = new MskComboBox.MskComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btSincronizar = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Usuário";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Senha";
            // 
            // txtUsr
            // 
            this.txtUsr.Location = new System.Drawing.Point(86, 28);
            this.txtUsr.Name = "txtUsr";
            this.txtUsr.Size = new System.Drawing.Size(100, 20);
            this.txtUsr.TabIndex = 1;
            // 
            // txtSnh
            // 
            this.txtSnh.Location = new System.Drawing.Point(86, 49);
            this.txtSnh.Name = "txtSnh";
            this.txtSnh.PasswordChar = 'X';
            this.txtSnh.Size = new System.Drawing.Size(100, 20);
            this.txtSnh.TabIndex = 3;
            // 
            // btSair
            // 
            this.btSair.BackgroundImage = global::ISSQNOffline.Properties.Resources.close;
            this.btSair.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btSair.Location = new System.Drawing.Point(196, 50);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(125, 32);
            this.btSair.TabIndex = 7;
            this.btSair.Text = "Sair";
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbValid);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Controls.Add(this.btSincronizar);
            this.groupBox1.Controls.Add(this.txtSnh);
            this.groupBox1.Controls.Add(this.txtUsr);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(167, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(331, 99);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parâmetros para Sincronização";
            // 
            // cmbValid
            // 
            this.cmbValid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValid.FormattingEnabled = true;
            this.cmbValid.Location = new System.Drawing.Point(132, 69);
            this.cmbValid.Name = "cmbValid";
            this.cmbValid.Size = new System.Drawing.Size(54, 21);
            this.cmbValid.TabIndex = 63;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Validar envio de NF-e?";
            // 
            // btSincronizar
            // 
            this.btSincronizar.BackgroundImage = global::ISSQNOffline.Properties.Resources.applications;
            this.btSincronizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btSincronizar.Location = new System.Drawing.Point(196, 19);
            this.btSincronizar.Name = "btSincronizar";
            this.btSincronizar.Size = new System.Drawing.Size(125, 32);
            this.btSincronizar.TabIndex = 6;
            this.btSincronizar.Text = "Sincronizar";
            this.btSincronizar.UseVisualStyleBackColor = true;
            this.btSincronizar.Click += new System.EventHandler(this.btSincronizar_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 109);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(628, 316);
            this.listBox1.TabIndex = 9;
            this.listBox1.TabStop = false;
            // 
            // _frmSincronizar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 437);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.groupBox1);
            this.Name = "_frmSincronizar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sincronizar Dados";
            this.Load += new System.EventHandler(this._frmSincronizar_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls; InitializeComponent assigns all of them, and the constructor
        /// calls it before storing its arguments.
        /// </summary>
        private Label label1;
        private Label label2;
        private TextBox txtUsr;
        private TextBox txtSnh;
        private Button btSincronizar;
        private Button btSair;
        private GroupBox groupBox1;
        private ListBox listBox1;
        private Label label3;
        private MskComboBox.MskComboBox cmbValid;
        #endregion
    }
}
