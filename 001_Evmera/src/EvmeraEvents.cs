using System;

namespace Evmera
{
	/// <summary>
	/// Only declarations are shown here, so nothing in this file raises these events; handlers stay
	/// attached until removed, because the events are static.
	/// </summary>
	public static class EvmeraEvents
	{
		public static event Action EvmeraSessionActivationFailed;

		public static event Action EvmeraSessionTerminated;

		public static event Action EvmeraSessionActivated;

		public static event Action<BaseUnit> UnitActivated;

		public static event Action<BaseUnit> UnitActivationFailed;

		public static event Action<BaseUnit> UnitDeactivated;

		public static event Action<BaseUnit> UnitViewed;

		[Obsolete]
		public static event Action WebViewOpened;

		[Obsolete]
		public static event Action WebViewClosed;

		public static event Action<BaseUnit> AdDelivered;

		public static event Action<BaseUnit> AdCompleted;
	}
}
