using System;
using System.Collections.Generic;
using System.Globalization;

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

		/// <summary>
		/// Keeps the sample, stamped with the seconds since the log started when it has no time.
		/// </summary>
		internal void AddRecord(VisibilityCheckData data)
		{
			if (data.timestamp <= 0d)
			{
				data.timestamp = (DateTime.UtcNow - startTime).TotalSeconds;
			}
			records.Add(data);
		}

		internal void Reset()
		{
			records = new List<VisibilityCheckData>();
			startTime = DateTime.UtcNow;
		}

		/// <summary>
		/// A JSON summary of the samples: how many, how many visible, the mean and largest exposed
		/// area, the mean quality and the time they span.
		/// </summary>
		internal string Summarize()
		{
			int visible = 0;
			double exposed = 0d;
			double maxExposed = 0d;
			double quality = 0d;
			foreach (VisibilityCheckData record in records)
			{
				if (record.isVisible)
				{
					visible++;
				}
				exposed += record.exposedArea;
				maxExposed = Math.Max(maxExposed, record.exposedArea);
				quality += record.qualityFactor;
			}
			int count = records.Count;
			double span = count > 0 ? records[count - 1].timestamp - records[0].timestamp : 0d;
			return string.Format(CultureInfo.InvariantCulture, "{{\"samples\":{0},\"visible\":{1},\"averageExposedArea\":{2:0.###},\"maxExposedArea\":{3:0.###},\"averageQuality\":{4:0.###},\"duration\":{5:0.###}}}",
				count, visible, count > 0 ? exposed / count : 0d, maxExposed, count > 0 ? quality / count : 0d, span);
		}
	}
}
