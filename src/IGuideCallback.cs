/*
 * Lets a page ask its guide to refresh the Next button.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
    public interface IGuideCallback
    {
        void UpdateNextButton();
    }
}
