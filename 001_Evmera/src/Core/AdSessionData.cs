namespace Evmera.Core
{
	/// <summary>
	/// Groups a unit id, ad id and placement id so they can be passed as one factory argument.
	/// </summary>
	internal struct AdSessionData
	{
		internal int UnitId;
		internal string AdId;
		internal string PlacementId;

		internal AdSessionData(int unitId, string adId, string placementId)
		{
			UnitId = unitId;
			AdId = adId;
			PlacementId = placementId;
		}
	}
}
