/*
 * Shows the borderless, centered, topmost splash form from InitializeComponent.
 */
using System.Windows.Forms;

namespace LotusToCloud
{
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
        }



    }
}
