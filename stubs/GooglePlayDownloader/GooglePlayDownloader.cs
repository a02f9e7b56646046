// Stand-in for the Google Play OBB Downloader plugin (the global class GooglePlayDownloader): the expansion
// files live in the folder "obb" under UnityEngine.Application.persistentDataPath, and the "download" of the
// main expansion file just creates that file there.
using System.IO;

public class GooglePlayDownloader
{
    private const string MainObbFileName = "main.1.standin.mma.obb";

    public static bool RunningOnAndroid() => true;

    public static string GetExpansionFilePath() => Path.Combine(UnityEngine.Application.persistentDataPath, "obb");

    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null)
            return null;
        string main = Path.Combine(expansionFilePath, MainObbFileName);
        return File.Exists(main) ? main : null;
    }

    public static void FetchOBB()
    {
        string folder = GetExpansionFilePath();
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, MainObbFileName), "stand-in main expansion file\n");
    }
}
