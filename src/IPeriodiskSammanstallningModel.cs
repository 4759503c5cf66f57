namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
    using System;

    /// <summary>
    /// Used for loading the data needed for the Periodiska sammanställningen, 
    /// and for exporting the declaration in <i>R04-format</i> to file.
    /// </summary>
    public interface IPeriodiskSammanstallningModel
    {
        void Fill(DateTime startDate, DateTime endDate);

        bool HasVatNr();

        bool IsVatNrValid(ref string errorText);

        bool AllCustomersHaveVatNr();

        bool AllCustomersHaveValidVatNr();

        bool HasUnspecifiedAmounts();

        /// <summary>
        /// The numbers match the overview boxes labelled 35, 38 and 39. The sums are returned as
        /// display strings.
        /// </summary>
        string GetSum35();

        string GetSum38();

        string GetSum39();

        string Export(
            string responsiblePerson,
            string phoneNumber,
            string email);
    }
}
