namespace CommonLib
{
    /// <summary>
    /// The table-access interface that BasicDBClass implements.
    /// </summary>
    public interface BaseDBI<T>
    {
    }
}
