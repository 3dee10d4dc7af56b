/*
 * Pairs a column name with a ListSortDirection value.
 */
using System.ComponentModel;

namespace ElsaVik
{
    public class ModelColumnHeader
    {
        public string ColumnName { get; set; }
        public ListSortDirection ListSortColor { get; set; }
    }
}
