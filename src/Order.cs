/*
 * Blank centered form; the constructor only runs the designer setup.
 */
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class Order : Form
    {
        public Order()
        {
            InitializeComponent();
        }
    }
}
