/*
 * Extracts a zip archive into a folder, overwriting any files already there.
 */
using System.IO.Compression;

public class ZipTool
{

	public static void UnZip (string sourcePath, string targetDirPath)  
	{
		ZipFile.ExtractToDirectory (sourcePath, targetDirPath, true);
    }

}
