// Placeholder for the class of issue 4 (Level session); dropped at merge.
public class DataManager : SingletonMono<DataManager>
{
	public PlayerData playerData = new PlayerData();
}
