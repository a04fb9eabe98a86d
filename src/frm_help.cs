/*
 * A help window; its label, close button and layout all come from InitializeComponent.
 */
using System.Windows.Forms;

namespace ClubSystemConfig
{
    public partial class frm_help : Form
    {
        public frm_help()
        {
            InitializeComponent();
        }
    }
}
