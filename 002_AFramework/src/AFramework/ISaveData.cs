/*
 * Contract for saved objects: data export, restore from string, change flag.
 */
namespace AFramework
{
	public interface ISaveData
	{
		object GetData();
		void SetData(string data);
		void OnAllDataLoaded();
		void RegisterSaveData();
		bool DataChanged { get; set; }
	}
}
