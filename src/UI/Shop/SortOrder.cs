// The sign of a sort comparison.
public enum SortOrder
{
    Ascending = -1, Null = 0, Descending = 1
}
