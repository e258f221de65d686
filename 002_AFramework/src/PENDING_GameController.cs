using UnityEngine;

// Placeholder for the class of issue 4 (Level session); dropped at merge.
public class GameController : SingletonMonoBehaviour<GameController>
{
	public class DataPrefab
	{
		public GameObject vfxNomarBossAcqriousLighting;
	}

	public bool isPlaying = true;

	public DataPrefab dataPrefab = new DataPrefab();

	public PoolManager poolManager;

	public static GameController GetInstance()
	{
		return Instance;
	}

	public void OnWinLevel()
	{
		this.isPlaying = false;
	}

	public void CheckQuestAction(int questId)
	{
	}
}
