// Keeps MetaGameProgress in a save file on this machine: loaded once at start, written on each Save; nothing is read or written when VersionInfo.useSave is off.
using System;
using System.IO;

public class SaveGameManager
{
	public static SaveGameManager instance = new SaveGameManager();

	/// <summary>
	/// Where the save lives: the user's local application data folder, even before that folder exists (Save makes it).
	/// </summary>
	public static string savePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "game-save", "save.json");

	/// <summary>
	/// Starts MetaGameProgress from a cleared progress, reads the save into it (its options apply
	/// as they load), then calls onLoaded. With createIfMissing, a first start writes the save file
	/// at once.
	/// </summary>
	public void Load(Callback onLoaded, bool createIfMissing)
	{
		Clear();
		if (VersionInfo.useSave) {
			if (File.Exists(savePath)) {
				MetaGameProgress.instance.Load(File.ReadAllText(savePath));
			} else if (createIfMissing) {
				Save();
			}
		}
		if (onLoaded != null)
			onLoaded.call();
	}

	public void Save()
	{
		if (!VersionInfo.useSave)
			return;
		string dir = Path.GetDirectoryName(savePath);
		if (!string.IsNullOrEmpty(dir))
			Directory.CreateDirectory(dir);
		File.WriteAllText(savePath, MetaGameProgress.instance.Save());
	}

	/// <summary>
	/// Resets the progress in memory; the file changes on the next Save.
	/// </summary>
	public void Clear()
	{
		MetaGameProgress.instance.Clear();
	}
}
