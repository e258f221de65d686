/*
 * Copies the width and height of a Unity Resolution into a plain struct of two integers.
 */
using UnityEngine;

namespace Evmera.Communication.Models
{
	internal struct ScreenResolution
	{
		public int width { get; set; }

		public int height { get; set; }

		public ScreenResolution(Resolution resolution) : this()
		{
			width = resolution.width;
			height = resolution.height;
		}
	}
}
