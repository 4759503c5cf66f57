namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
    /// <summary>
    /// PagePeriod always allows Next. PageResponsiblePerson reloads its stored values and
    /// revalidates on each Activate.
    /// </summary>
    internal interface IPage
    {
        /// <summary>
        /// Gets called when the page is activated, that is not when it is constructed,
        /// but every time the user navigates to the page.
        /// </summary>
        void Activate();

        /// <summary>
        /// Validates the input data on the page before it is okay to move on.
        /// </summary>
        /// <returns>True if the input is valid and we can proceed, otherwise false.</returns>
        bool IsNextPageAllowed();
    }
}
