/*
 * The jumper's tuning, set in the inspector: how likely an item and an enemy are at each height,
 * and for each tile kind its weight in the draw and the gap above the tile before it.
 */
using UnityEngine;

[System.Serializable]
public class GameSettings
{
	[System.Serializable]
	public class TileSettings
	{
		public float probabilityWeight;
		public float minimumHeightBetweenTiles;
		public float maximumHeightBetweenTiles;
	}

	public float itemAppearProbability;
	public float enemyProbability;
	public TileSettings normalTiles;
	public TileSettings brokenTiles;
	public TileSettings oneTimeOnlyTiles;
	public TileSettings springTiles;
	public TileSettings movingTilesHorizontal;
	public TileSettings movingTilesVertical;
}
