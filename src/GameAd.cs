/*
 * Plain data shapes for one promoted game: links, images, update rules in GameConfig, status flags
 * and two Texture2D slots for loaded ad images.
 */
using UnityEngine;

public class GameConfig {
    public int version;
	public bool forceUpdate;
	public string message;
	public string url;
}

public class GameAd {
    public string _id;
	public string gameName;
	public string smallImageUrl;
	public string bigImageUrl;
	public string icon;
	public string url;
	public string gPlus;
	public GameConfig gameConfig;
	public bool adStatus;
	public bool isMoregame;
	public bool status;
	public Texture2D textureAdSmall;
	public Texture2D textureAdFull;
}
