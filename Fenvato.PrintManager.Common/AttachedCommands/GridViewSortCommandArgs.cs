using System.ComponentModel;

namespace Fenvato.PrintManager.Common.AttachedCommands
{
    /// <summary>
    /// What a sort command gets from a clicked list header: the column to sort by and the
    /// direction.
    /// </summary>
    public class GridViewSortCommandArgs
    {
        public GridViewSortCommandArgs(string sortColumn, ListSortDirection sortDirection)
        {
            SortColumn = sortColumn;
            SortDirection = sortDirection;
        }

        public string SortColumn { get; private set; }

        public ListSortDirection SortDirection { get; private set; }
    }
}
