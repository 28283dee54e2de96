namespace Fenvato.PrintManager
{
    /// <summary>
    /// One row of the device list. The property names are also the list's column headers, by
    /// which the rows are sorted.
    /// </summary>
    public class ListBoxDriverTemplate
    {
        public string Device { get; set; }

        public int Ordinal { get; set; }
    }
}
