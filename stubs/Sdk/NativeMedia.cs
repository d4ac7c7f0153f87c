// Stands in for the NativeMedia cloud-save plug-in: the cloud is a file in the save folder.
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps each saved game in the file cloud_&lt;fileName&gt; of Application.persistentDataPath and
/// answers through SDKManager.LoadDataResult and SDKManager.SaveGameDataResult.
/// </summary>
public class NativeMedia
{
    private static string CloudPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, "cloud_" + fileName);
    }

    public void LoadData(string fileName)
    {
        string path = CloudPath(fileName);
        if (File.Exists(path))
        {
            SDKManager.LoadDataResult(true, File.ReadAllText(path));
        }
        else
        {
            SDKManager.LoadDataResult(false, null);
        }
    }

    public void SaveGameData(string gameData, string fileName)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(CloudPath(fileName), gameData);
        SDKManager.SaveGameDataResult("saved");
    }
}
