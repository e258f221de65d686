/*
 * Holds one snapshot of device, display, graphics, locale, network and advertising-tracking
 * details as settable properties, with no logic of its own.
 */
using System;
using UnityEngine;

namespace Evmera.Communication.Models
{
	/// <summary>
	/// As a struct, it is copied on each assignment or pass by value, and a default instance has
	/// null strings, false flags and zero for trackingAuthorizationStatus until each property is
	/// set.
	/// </summary>
	internal struct HardwareModel
	{
		public string OperatingSystem { get; set; }

		public string platform { get; set; }

		public string deviceModel { get; set; }

		public string deviceType { get; set; }

		public string graphicsAPI { get; set; }

		public string advertisingID { get; set; }

		public string deviceID { get; set; }

		public bool limitedAdTracking { get; set; }

		public int trackingAuthorizationStatus { get; set; }

		public string HeadMountedDisplay { get; set; }

		public bool supportsComputeShaders { get; set; }

		public string locale { get; set; }

		public string connectionType { get; set; }

		public string userAgent { get; set; }

		public string unityVersion { get; set; }

		public ScreenResolution screenResolution { get; set; }

		public Evmera.Utility.RenderPipeline.RenderPipelineData renderPipelineData { get; set; }

		private bool isDataShareEnabled;
	}
}
