/// <summary>
/// Debug text panel: every frame it rebuilds a text block from MultiplayerRoom.Instance, with room
/// id and seed, levels played, song, started flag, songs played in the run and host or client role,
/// or a no-network line, and writes it to the TextMeshPro found on the same object in Start.
/// </summary>
public class NetworkingDebugView : UnityEngine.MonoBehaviour
{
	private TMPro.TextMeshPro textField;

	private string log = "Not in a network game";

	private void Start()
	{
		textField = GetComponent<TMPro.TextMeshPro>();
	}

	private void Update()
	{
		MultiplayerRoom instance = MultiplayerRoom.Instance;
		if (instance == null)
		{
			log = "NO NETWORK";
		}
		else
		{
			log = "In room ID: " + instance.roomData.id.ToString() + "/" + instance.roomData.seed + "\n";
			log += "Room Data\n";
			log += "NumLevelPlayed:";
			log += instance.roomData.numLevelPlayed.ToString();
			log += "\n";
			log += "Song Playing:";
			log += instance.roomData.modelSongPlaying.ToString();
			log += "\n";
			log += "Started:";
			log += instance.roomData.isGameStarted.ToString();
			log += "\n";
			log += "Songs played:";
			for (int i = 0; i < instance.roomData.songsPlayedInRun.Count; i++)
			{
				if (i != 0)
				{
					log += ",";
				}
				log += instance.roomData.songsPlayedInRun[i].ToString();
			}
			log += "\n";
			if (instance.roomState.IsHost())
			{
				log += "HOST\n";
			}
			else
			{
				log += "CLIENT\n";
			}
		}
		if (textField != null)
		{
			textField.text = log;
		}
	}
}
