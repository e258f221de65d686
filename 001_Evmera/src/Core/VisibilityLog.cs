using System;
using System.Collections.Generic;

namespace Evmera.Core
{
	using Evmera.Checks.WebAnalytics;

	/// <summary>
	/// Collects visibility check records, measured from startTime, until Reset is called.
	/// </summary>
	internal class VisibilityLog
	{
		private List<VisibilityCheckData> records;
		private DateTime startTime;

		internal void AddRecord(VisibilityCheckData data)
		{
		}

		internal void Reset()
		{
		}

		internal string Summarize()
		{
			return null;
		}
	}
}
