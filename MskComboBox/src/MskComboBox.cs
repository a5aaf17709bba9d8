/*
 * A ComboBox subclass whose constructor makes it a disabled, pick-only drop-down list.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MskComboBox
{
    public class MskComboBox :
        System.Windows.Forms.ComboBox
    {

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackColor = SystemColors.Control;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Enabled = false;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.ResumeLayout(false);
        }

        public MskComboBox()
        {
            InitializeComponent();
        }
    }

}
