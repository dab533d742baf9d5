namespace Rain.Data
{
    /// <summary>
    /// A page that takes its data from the chooser each time it is shown.
    /// </summary>
    public interface IDataSource
    {
        void SetDataSource(object source);
    }
}
