/*
 * The more-games list: one featured game plus an array of the others.
 */
using System;

[Serializable]
public class ConfigData
{
	public MoreGameInfo featured;

	public MoreGameInfo[] moreGames;
}
