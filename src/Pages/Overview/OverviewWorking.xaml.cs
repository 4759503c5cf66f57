/*
 * A user control with no behaviour of its own beyond loading the layout defined in its XAML
 * markup.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages.Overview
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OverviewWorking.xaml
    /// </summary>
    public partial class OverviewWorking : UserControl
    {
        public OverviewWorking()
        {
            this.InitializeComponent();
        }
    }
}
