using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class ListForm : Form
    {
        public ListForm(List<string> items, string title)
        {
            InitializeComponent();
            this.Text = title;
            foreach (string s in items)
            {
                lbList.Items.Add(s);
            }
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
