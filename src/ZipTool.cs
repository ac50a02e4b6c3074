using System.IO.Compression;

public class ZipTool
{

	public static void UnZip (string sourcePath, string targetDirPath)  
	{

    }

}
