// Stands in for the host application's add-on API, which is not available here.
using System.IO;

namespace Daldevel.Utils
{
    public static class FileUtils
    {
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
