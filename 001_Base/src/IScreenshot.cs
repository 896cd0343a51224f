namespace Base
{
    /// <summary>
    /// A screenshot taken by one of the programs
    /// </summary>
    public interface IScreenshot
    {
        /// <summary>
        /// Saves the image as PNG
        /// </summary>
        void Save(string path);
    }
}
