/*
 * Enumeration of UI layers, from background up to always-on-top.
 */
namespace AFramework.UI
{
	public enum eUILayer
	{
		Background,
		Menu,
		Popup,
		AlwaysOnTop
	}
}
