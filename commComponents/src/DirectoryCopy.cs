/*
 * Copies a directory's files, overwriting existing ones, and optionally recurses into
 * subdirectories not listed in excludes, deleting each source file and copied subdirectory when
 * removeSourceCopy is set. It returns false only when a source directory along the way does not
 * exist.
 */
using System;
using System.IO;
using System.Linq;

namespace commComponents
{
    public static class DirectoryCopy
    {
        public static bool CopyExecute(string sourceDirectoryName, string destinationDirectoryName, bool copySubDirectories, bool removeSourceCopy, string[] excludes)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirectoryName);
            if(!directoryInfo.Exists)
                return false;
            
            // Subdirectories are listed before the destination is created, so a destination inside
            // the source is not copied into itself.
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            Directory.CreateDirectory(destinationDirectoryName);
            foreach(FileInfo fileInfo in directoryInfo.GetFiles())
            {
                string str = Path.Combine(destinationDirectoryName, fileInfo.Name);
                fileInfo.CopyTo(str, true);
                if(removeSourceCopy)
                    File.Delete(fileInfo.FullName);
            }

            if(copySubDirectories)
            {
                foreach(DirectoryInfo directoryInfo1 in directories)
                {
                    // Excludes are matched against full paths, so entries must be absolute and
                    // exact.
                    if(!excludes.Contains(directoryInfo1.FullName))
                    {
                        string destinationDirectoryName1 = Path.Combine(destinationDirectoryName, directoryInfo1.Name);
                        if(!CopyExecute(directoryInfo1.FullName, destinationDirectoryName1, copySubDirectories, removeSourceCopy, excludes))
                            return false;
                        if(removeSourceCopy)
                            Directory.Delete(directoryInfo1.FullName);
                    }
                }
            }
            return true;
        }
    }
}
