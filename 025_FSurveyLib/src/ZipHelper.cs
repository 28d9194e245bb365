/*
 * Packs single files into an Open Packaging Conventions zip package and extracts every part of
 * such a package into the package's own folder. AddFileToZip opens or creates the package,
 * replaces any part with the same file name, and streams the file in through CopyStream.
 * ReadFileFromZip walks all parts, checks that each one resolves under the package's folder, and
 * writes it to disk. No state is kept between calls.
 */
using System;
using System.IO;
using System.IO.Packaging;

/// <summary>
/// Zip and unzip helper class
/// </summary>
public class ZipHelper
{
    // Constants
    public const long BUFFER_SIZE = 4096;

    #region copyStream
    /// <summary>
    /// Copy stream
    /// </summary>
    /// <param name="inputStream">Input stream</param>
    /// <param name="outputStream">Output stream</param>
	
	[System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )]
public static void CopyStream(System.IO.FileStream inputStream, System.IO.Stream outputStream)
    {
        // The buffer is capped at BUFFER_SIZE but shrinks for small inputs: a 100-byte file gets a
        // 100-byte buffer. An empty file gives a zero-length buffer, so the first Read returns 0
        // and nothing is written.
        long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
        byte[] buffer = new byte[bufferSize];
        int bytesRead = 0;

        // A short read is allowed, so only the count returned by each Read is written.
        while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
        {
            outputStream.Write(buffer, 0, bytesRead);
        }
    }
    #endregion

    #region addFileToZip
    /// <summary>
    /// Function to zip file
    /// </summary>
    /// <param name="zipFilename">Zip file FilePath</param>
    /// <param name="fileToAdd">File to add to zip file</param>
	
	[System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )]
    public static void AddFileToZip(string zipFilename, string fileToAdd)
    {
        using (Package zip = System.IO.Packaging.Package.Open(zipFilename, FileMode.OpenOrCreate))
        {
            // Only the file name is kept, so same-named files from different folders map to one
            // part.
            String uriFileName = "/" + Path.GetFileName(fileToAdd);
            Uri partUriDocument = PackUriHelper.CreatePartUri(new Uri(uriFileName, UriKind.Relative));
            // An existing part is deleted first, so adding a file again replaces its contents.
            if (zip.PartExists(partUriDocument))
            {
                zip.DeletePart(partUriDocument);
            }
            PackagePart packagePartDocument = zip.CreatePart(partUriDocument, "", System.IO.Packaging.CompressionOption.Normal);

            using (FileStream fileStream = new FileStream(fileToAdd, FileMode.Open, FileAccess.Read))
            {
                using (System.IO.Stream dest = packagePartDocument.GetStream())
                {
                    ZipHelper.CopyStream(fileStream, dest);
                }
            }
        }
    }
    #endregion

    #region readFileFromZip
    /// <summary>
    /// Function to read file from zip
    /// </summary>
    /// <param name="zipFilename">Zip file FilePath</param>
	
	[System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )]
public static string ReadFileFromZip(string zipFilename)
    {
        string result = "";

        // A directory at the package's own path is deleted with its contents before the package is
        // opened.
        if (Directory.Exists(zipFilename))
            Directory.Delete(zipFilename, true);

        string targetDirectory = Path.GetDirectoryName(zipFilename);
        string targetRoot = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory);
        // The trailing separator keeps the prefix test below exact: root "C:\data\" does not match
        // "C:\data2\x".
        if (!targetRoot.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            targetRoot += Path.DirectorySeparatorChar;

        using (Package zip = System.IO.Packaging.Package.Open(zipFilename, FileMode.Open))
        {
            foreach (System.IO.Packaging.PackagePart part in zip.GetParts())
            {
                // Part URIs start with "/" and are escaped; "/a%20b.txt" becomes "a b.txt".
                String flString = Uri.UnescapeDataString(part.Uri.ToString().TrimStart(new char[] { '/' }));
                result = Path.Combine(targetDirectory, flString);
                string fullPath = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? Path.Combine(".", result) : result);
                if (!fullPath.StartsWith(targetRoot, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException("Archive entry '" + flString + "' resolves outside the extraction folder.");
                using (System.IO.FileStream fileStream = new System.IO.FileStream(result, System.IO.FileMode.Create))
                {
                    part.GetStream().CopyTo(fileStream);
                }
            }
        }
        // Returns the path of the last extracted part, or "" when the package has no parts.
        return result;
    }
    #endregion
}
