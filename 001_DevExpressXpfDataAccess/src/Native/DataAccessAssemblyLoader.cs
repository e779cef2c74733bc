/*
 * Load has an empty body, so a call to it runs no code of its own.
 */
namespace DevExpress.Xpf.DataAccess.Native
{
    public static class DataAccessAssemblyLoader
    {
        public static void Load()
        {
        }
    }
}
