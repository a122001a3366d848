/*
 * Pairs a file extension with the category its matches are reported under; the indexer searches
 * for "*" plus Extension and passes Category on to FileIndexed handlers.
 */
namespace PrineVan
{
    public struct iCatFileType
    {
        #region "Enumerators"
        public enum FileCategories
        {
            None = 0,
            Image = 1,
            Music = 2
        }
        #endregion
        #region "Variables"
        public string Extension;
        public FileCategories Category;
        #endregion
        #region "Constructor"
        public iCatFileType(string FileExtension, FileCategories FileCategory)
        {
            Extension = FileExtension;
            Category = FileCategory;
        }
        #endregion
    }
}
