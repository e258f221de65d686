using System;
using Evmera.Bootstrap;

namespace Evmera
{
	/// <summary>
	/// The SDK's public events; handlers stay attached until removed, because the events are
	/// static. The session events follow the bootstrap's, the unit and ad events are raised by the
	/// SDK where they happen.
	/// </summary>
	public static class EvmeraEvents
	{
		static EvmeraEvents()
		{
			SdkBootstrap.AddSessionStartedListener(() => EvmeraSessionActivated?.Invoke());
			SdkBootstrap.AddSessionFailedListener(() => EvmeraSessionActivationFailed?.Invoke());
			SdkBootstrap.AddSessionDestroyedListener(() => EvmeraSessionTerminated?.Invoke());
		}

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

		internal static void RaiseUnitActivated(BaseUnit unit)
		{
			UnitActivated?.Invoke(unit);
		}

		internal static void RaiseUnitActivationFailed(BaseUnit unit)
		{
			UnitActivationFailed?.Invoke(unit);
		}

		internal static void RaiseUnitDeactivated(BaseUnit unit)
		{
			UnitDeactivated?.Invoke(unit);
		}

		internal static void RaiseUnitViewed(BaseUnit unit)
		{
			UnitViewed?.Invoke(unit);
		}

		internal static void RaiseAdDelivered(BaseUnit unit)
		{
			AdDelivered?.Invoke(unit);
		}

		internal static void RaiseAdCompleted(BaseUnit unit)
		{
			AdCompleted?.Invoke(unit);
		}
	}
}
