namespace Evmera.Core
{
	/// <summary>
	/// Groups an index, session id and description so they can be passed as one factory argument.
	/// </summary>
	internal struct AdSessionData
	{
		internal int Index;
		internal string SessionId;
		internal string Description;

		internal AdSessionData(int index, string sessionId, string description)
		{
			Index = index;
			SessionId = sessionId;
			Description = description;
		}
	}
}
