using System.ComponentModel;
using System.Windows.Forms;

namespace MskTextBox
{
    /// <summary>
    /// Caixa de texto em maiúsculas. Cada opção ...Only limita as teclas aceitas; sem nenhuma,
    /// tudo é aceito. A decimal aceita a vírgula, como os valores são digitados (1.234,56).
    /// </summary>
    public class MskUpper :
        System.Windows.Forms.TextBox
    {
        public bool DateOnly { get; set; }
        public bool DecimalOnly { get; set; }
        public bool DigitOnly { get; set; }
        public bool IPAddrOnly { get; set; }
        public bool PhoneWithAreaCode { get; set; }
        public bool SSNOnly { get; set; }

        public MskUpper()
        {
            this.CharacterCasing = CharacterCasing.Upper;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string aceitas = null;
            if (DigitOnly) aceitas = "0123456789";
            if (DecimalOnly) aceitas = "0123456789,.-";
            if (DateOnly) aceitas = "0123456789/";
            if (IPAddrOnly) aceitas = "0123456789.";
            if (PhoneWithAreaCode) aceitas = "0123456789()- ";
            if (SSNOnly) aceitas = "0123456789-";
            if (aceitas != null && !char.IsControl(e.KeyChar) && aceitas.IndexOf(e.KeyChar) < 0)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Caixa de valores (no formato brasileiro, com vírgula decimal).
    /// </summary>
    public class MskValor :
        MskUpper
    {
        public MskValor(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// Data dd/mm/aaaa. Vazia, o texto é "" (e não a máscara "  /  /").
    /// </summary>
    public class MskData :
        System.Windows.Forms.MaskedTextBox
    {
        public MskData(IContainer container)
        {
            container.Add(this);
            this.Mask = "00/00/0000";
        }

        public override string Text
        {
            get { return this.MaskedTextProvider.AssignedEditPositionCount == 0 ? "" : base.Text; }
            set { base.Text = value; }
        }
    }

    /// <summary>
    /// CEP 00000-000. Vazio, o texto é "".
    /// </summary>
    public class MskCep :
        System.Windows.Forms.MaskedTextBox
    {
        public MskCep(IContainer container)
        {
            container.Add(this);
            this.Mask = "00000-000";
        }

        public override string Text
        {
            get { return this.MaskedTextProvider.AssignedEditPositionCount == 0 ? "" : base.Text; }
            set { base.Text = value; }
        }
    }
}
