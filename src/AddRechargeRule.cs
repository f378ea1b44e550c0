/*
 * Defines an empty form that only creates its component container and sets its title; it has no
 * controls or event handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADOR
{
    public class AddRechargeRule : Form
    {
        private IContainer components = null;

        public AddRechargeRule()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AddRechargeRule";
        }
    }
}
