/*
 * Serializable flags: banners overall, and in game, UI and arena.
 */
using System;

[Serializable]
public class BannerConfig
{
	public bool inGameBanner;

	public bool inUIBanner;

	public bool inArenaBanner;

	public bool useBanner;
}
