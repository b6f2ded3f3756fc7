using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LotusToCloud
{
    /// <summary>
    /// Borderless, screen-centred splash of the Outlook edition, shown instead of SplashLotus when
    /// OutlookOption.txt is beside the program; its only content is the SplashForOutlook image.
    /// </summary>
    public partial class SplashOutlook : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplashOutlook()
        {
            InitializeComponent();
        }
    }
}
