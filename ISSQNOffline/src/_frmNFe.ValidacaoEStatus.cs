/*
 * Adds two overrides to the _frmNFe form, which derives from ClassFenteTro.clsDados. pre_gravar
 * checks the form's entries in a fixed order and reports the first problem it finds. clsStatus
 * enables or disables the input controls for the mode named by a short code. Both work on the
 * form's controls only through the comp helper, using its nul, RealToDouble, habilita and
 * desabilita calls. The item, value, rate and tax controls that pre_gravar checks are the same
 * ones clsStatus enables for INC and ALT and disables for CANC.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ISSQNOffline
{
    public partial class _frmNFe : ClassFenteTro.clsDados
    {
        /// <summary>
        /// Returns true when every check passes. Otherwise it shows a single message box with the
        /// first failing message and returns false. Every check after the first is guarded by
        /// mst.Equals(""), and &amp;&amp; stops evaluating once mst is set, so the order of the
        /// checks sets which message wins. The later conditions, including their RealToDouble
        /// calls, are not evaluated after that.
        /// </summary>
        public override bool pre_gravar()
        {
            // An empty mst means no check has failed yet. The final test below relies on that to
            // decide success.
            string mst = "";
            if (mst.Equals("") && comp.nul(txtctr))
            { mst = "Número de controle não informado!"; }
            if (mst.Equals("") && comp.nul(txtcnpj))
            { mst = "Tomador não informado!"; }
            if (mst.Equals("") && comp.nul(txtdat))
            { mst = "Data de Emissão não informada!"; }
            // The service total must be strictly positive, so a value of zero is rejected here
            // with the services message.
            if (mst.Equals("") && comp.RealToDouble(txtval) <= 0)
            { mst = "Valor dos serviços inválido!"; }
            if (mst.Equals("") && comp.nul(txttxt))
            { mst = "Descrição dos Serviços não informada!"; }
            // This and the next two checks require an item code whenever that item's value is
            // above zero. For example, txtval1 at 100 with cmbitem1 empty yields "Código do item 1
            // não informado!".
            if (mst.Equals("") && comp.RealToDouble(txtval1) > 0 && comp.nul(cmbitem1))
            { mst = "Código do item 1 não informado!"; }
            if (mst.Equals("") && comp.RealToDouble(txtval2) > 0 && comp.nul(cmbitem2))
            { mst = "Código do item 2 não informado!"; }
            if (mst.Equals("") && comp.RealToDouble(txtval3) > 0 && comp.nul(cmbitem3))
            { mst = "Código do item 3 não informado!"; }
            // This and the next two checks are the reverse rule: a chosen item code needs a value
            // above zero. Together with the checks above, an item row passes if it has both a code
            // and a positive value. It also passes if it has no code and a value of zero or less.
            if (mst.Equals("") && !comp.nul(cmbitem1) && comp.RealToDouble(txtval1) <= 0)
            { mst = "Valor do item 1 inválido!"; }
            if (mst.Equals("") && !comp.nul(cmbitem2) && comp.RealToDouble(txtval2) <= 0)
            { mst = "Valor do item 2 inválido!"; }
            if (mst.Equals("") && !comp.nul(cmbitem3) && comp.RealToDouble(txtval3) <= 0)
            { mst = "Valor do item 3 inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtval) < 0)
            { mst = "Valor da nota inválido!"; }

            // From here on, the tax and deduction fields are only rejected when negative. Zero is
            // accepted, so fields left at zero pass.
            if (mst.Equals("") && comp.RealToDouble(txtvaltrib) < 0)
            { mst = "Valor tributável inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtdesci) < 0)
            { mst = "Valor DESCONTO INCONDICIONAL inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtdesco) < 0)
            { mst = "Valor OUTROS DESCONTOS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtirrf) < 0)
            { mst = "Valor IRRF inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtinss) < 0)
            { mst = "Valor INSS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtcsll) < 0)
            { mst = "Valor CSLL inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtpis) < 0)
            { mst = "Valor PIS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtcofins) < 0)
            { mst = "Valor COFINS inválido!"; }
            // The rate fields get the same rule: no negatives, with no upper limit checked.
            if (mst.Equals("") && comp.RealToDouble(txtairrf) < 0)
            { mst = "Valor Aliq.IRRF inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtainss) < 0)
            { mst = "Valor Aliq.INSS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtacsll) < 0)
            { mst = "Valor Aliq.CSLL inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtapis) < 0)
            { mst = "Valor Aliq.PIS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtacofins) < 0)
            { mst = "Valor Aliq.COFINS inválido!"; }
            // The calculation-base fields follow the same non-negative rule as the amounts and
            // rates above.
            if (mst.Equals("") && comp.RealToDouble(txtbirrf) < 0)
            { mst = "Valor B.Calc.IRRF inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtbinss) < 0)
            { mst = "Valor B.Calc.INSS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtbcsll) < 0)
            { mst = "Valor B.Calc.CSLL inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtbpis) < 0)
            { mst = "Valor B.Calc.PIS inválido!"; }
            if (mst.Equals("") && comp.RealToDouble(txtbcofins) < 0)
            { mst = "Valor B.Calc.COFINS inválido!"; }
            // Only one message is shown even when several fields are wrong, so the user corrects
            // one problem per save attempt.
            if (mst.Equals(""))
            { return true; }
            else
            { MessageBox.Show(mst); return false; }
        }

        /// <summary>
        /// The mode codes handled are "INC", "ALT" and "CANC", compared with case-sensitive
        /// string.Equals. Any other code changes nothing. The blocks are separate ifs, but the
        /// codes differ, so at most one block runs per call.
        /// </summary>
        public override void clsStatus(string opc)
        {
            //INCLUSÃO
            if (opc.Equals("INC"))
            {
                // Inclusion calls limpa before enabling the fields. txtctr is not in this enable
                // list; it is only focused at the end, so it keeps whatever state the previous
                // call left it in, such as enabled after CANC.
                limpa(); comp.habilita(txtcnpj); comp.habilita(txtcnpjn); comp.habilita(txtie); comp.habilita(txtim);
                comp.habilita(txtlgr); comp.habilita(txtnum); comp.habilita(txtcpl); comp.habilita(txtbai); comp.habilita(txtcid); comp.habilita(cmbest);
                comp.habilita(txtcep); comp.habilita(txtfon); comp.habilita(txtmail); comp.habilita(txtdat); comp.habilita(txtf1n);
                comp.habilita(txtf1d); comp.habilita(txtf1v); comp.habilita(txtf2n); comp.habilita(txtf2d); comp.habilita(txtf2v);
                comp.habilita(txtf3n); comp.habilita(txtf3d); comp.habilita(txtf3v); comp.habilita(txtf4n); comp.habilita(txtf4d);
                comp.habilita(txtf4v); comp.habilita(txtf5n); comp.habilita(txtf5d); comp.habilita(txtf5v); comp.habilita(txtf6n);
                comp.habilita(txtf6d); comp.habilita(txtf6v); comp.habilita(txtloc);
                comp.habilita(cmbret);
                comp.habilita(cmbitem1);
                comp.habilita(cmbitem2);
                comp.habilita(cmbitem3);
                // The three rate fields are enabled only when cmbret's selected value equals
                // "SIM". Calling Equals on the literal means a null SelectedValue gives false
                // instead of throwing. In that case the rate fields are not touched and keep their
                // prior state.
                if ("SIM".Equals(cmbret.SelectedValue))
                {
                    comp.habilita(txtaliq1);
                    comp.habilita(txtaliq2);
                    comp.habilita(txtaliq3);
                }
                comp.habilita(txtval1);
                comp.habilita(txtval2);
                comp.habilita(txtval3);
                comp.habilita(txttxt);
                comp.habilita(txtdesci);
                comp.habilita(txtdesco);
                comp.habilita(txtbinss);
                comp.habilita(txtbirrf);
                comp.habilita(txtbcsll);
                comp.habilita(txtbpis);
                comp.habilita(txtbcofins);
                comp.habilita(txtainss);
                comp.habilita(txtairrf);
                comp.habilita(txtacsll);
                comp.habilita(txtapis);
                comp.habilita(txtacofins);
                comp.habilita(txtinss);
                comp.habilita(txtirrf);
                comp.habilita(txtcsll);
                comp.habilita(txtpis);
                comp.habilita(txtcofins);
                // The pscnpj and psloc controls are enabled along with the fields.
                comp.habilita(pscnpj);
                comp.habilita(psloc); txtctr.Focus();
            }
            //ALTERAÇÃO
            if (opc.Equals("ALT"))
            {
                // Alteration enables the same controls as inclusion plus txtctr. It does not call
                // limpa, so the values already on screen remain for editing.
                comp.habilita(txtcnpj); comp.habilita(txtcnpjn); comp.habilita(txtctr); comp.habilita(txtie); comp.habilita(txtim);
                comp.habilita(txtlgr); comp.habilita(txtnum); comp.habilita(txtcpl); comp.habilita(txtbai); comp.habilita(txtcid); comp.habilita(cmbest);
                comp.habilita(txtcep); comp.habilita(txtfon); comp.habilita(txtmail); comp.habilita(txtdat); comp.habilita(txtf1n);
                comp.habilita(txtf1d); comp.habilita(txtf1v); comp.habilita(txtf2n); comp.habilita(txtf2d); comp.habilita(txtf2v);
                comp.habilita(txtf3n); comp.habilita(txtf3d); comp.habilita(txtf3v); comp.habilita(txtf4n); comp.habilita(txtf4d);
                comp.habilita(txtf4v); comp.habilita(txtf5n); comp.habilita(txtf5d); comp.habilita(txtf5v); comp.habilita(txtf6n);
                comp.habilita(txtf6d); comp.habilita(txtf6v); comp.habilita(txtloc);
                comp.habilita(cmbret);
                comp.habilita(cmbitem1);
                comp.habilita(cmbitem2);
                comp.habilita(cmbitem3);
                // The same "SIM" rule on cmbret controls whether the rate fields become editable
                // during alteration.
                if ("SIM".Equals(cmbret.SelectedValue))
                {
                    comp.habilita(txtaliq1);
                    comp.habilita(txtaliq2);
                    comp.habilita(txtaliq3);
                }
                comp.habilita(txtval1);
                comp.habilita(txtval2);
                comp.habilita(txtval3);
                comp.habilita(txttxt);
                comp.habilita(txtdesci);
                comp.habilita(txtdesco);
                comp.habilita(txtbinss);
                comp.habilita(txtbirrf);
                comp.habilita(txtbcsll);
                comp.habilita(txtbpis);
                comp.habilita(txtbcofins);
                comp.habilita(txtainss);
                comp.habilita(txtairrf);
                comp.habilita(txtacsll);
                comp.habilita(txtapis);
                comp.habilita(txtacofins);
                comp.habilita(txtinss);
                comp.habilita(txtirrf);
                comp.habilita(txtcsll);
                comp.habilita(txtpis);
                comp.habilita(txtcofins);
                comp.habilita(pscnpj);
                // Focus goes to the issue date rather than to the control number, unlike
                // inclusion.
                comp.habilita(psloc); txtdat.Focus();
            }
            //CANCELAMENTO
            if (opc.Equals("CANC"))
            {
                // Cancellation calls limpa and then loadData before locking the form. This is the
                // order these two calls run in whenever this mode is chosen.
                limpa();
                loadData();
                comp.desabilita(txtcnpj);
                comp.desabilita(txtcnpjn);
                comp.desabilita(txtie);
                comp.desabilita(txtim);
                comp.desabilita(txtlgr);
                comp.desabilita(txtnum);
                comp.desabilita(txtcpl);
                comp.desabilita(txtbai);
                comp.desabilita(txtcid);
                comp.desabilita(cmbest);
                comp.desabilita(txtcep);
                comp.desabilita(txtfon);
                comp.desabilita(txtmail);
                comp.desabilita(txtdat);
                comp.desabilita(txtf1n);
                comp.desabilita(txtf1d);
                comp.desabilita(txtf1v);
                comp.desabilita(txtf2n);
                comp.desabilita(txtf2d);
                comp.desabilita(txtf2v);
                comp.desabilita(txtf3n);
                comp.desabilita(txtf3d);
                comp.desabilita(txtf3v);
                comp.desabilita(txtf4n);
                comp.desabilita(txtf4d);
                comp.desabilita(txtf4v);
                comp.desabilita(txtf5n);
                comp.desabilita(txtf5d);
                comp.desabilita(txtf5v);
                comp.desabilita(txtf6n);
                comp.desabilita(txtf6d);
                comp.desabilita(txtf6v);
                comp.desabilita(txtloc);
                comp.desabilita(cmbret);
                comp.desabilita(cmbitem1);
                comp.desabilita(cmbitem2);
                comp.desabilita(cmbitem3);
                comp.desabilita(txtval1);
                comp.desabilita(txtval2);
                comp.desabilita(txtval3);
                // Unlike the two enabling modes, cancellation disables the rate fields regardless
                // of cmbret's value.
                comp.desabilita(txtaliq1);
                comp.desabilita(txtaliq2);
                comp.desabilita(txtaliq3);
                comp.desabilita(txttxt);
                comp.desabilita(txtdesci);
                comp.desabilita(txtdesco);
                comp.desabilita(txtbinss);
                comp.desabilita(txtbirrf);
                comp.desabilita(txtbcsll);
                comp.desabilita(txtbpis);
                comp.desabilita(txtbcofins);
                comp.desabilita(txtainss);
                comp.desabilita(txtairrf);
                comp.desabilita(txtacsll);
                comp.desabilita(txtapis);
                comp.desabilita(txtacofins);
                comp.desabilita(txtinss);
                comp.desabilita(txtirrf);
                comp.desabilita(txtcsll);
                comp.desabilita(txtpis);
                comp.desabilita(txtcofins);
                // The pscnpj and psloc controls are disabled along with the fields.
                comp.desabilita(pscnpj);
                comp.desabilita(psloc);
                // After cancellation, txtctr is the only control this method enables, and it
                // receives the focus.
                comp.habilita(txtctr); txtctr.Focus();
            }
        }
    }
}
