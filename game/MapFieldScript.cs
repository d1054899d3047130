using UnityEngine;

/// <summary>
/// One tile of the map preview (MapWorld). Ground and open cells show everywhere; a mineral only
/// shows near the digger and while the view is not below it.
/// </summary>
public class MapFieldScript : MonoBehaviour
{
	public SpriteRenderer fieldSprite;
	public SpriteRenderer mineralSprite;

	/// <summary>
	/// How far from the digger minerals are shown, in world units.
	/// </summary>
	public float revealDistance = 6f;

	/// <summary>
	/// posX/posY are the cell's place with y growing downward; distance is from the digger.
	/// </summary>
	public void setFieldAs(MineralType type, double posX, double posY, float distance, int fieldX, int fieldY, bool canReveal)
	{
		transform.position = new Vector3((float)posX, (float)-posY, 1f);
		bool isOpen = type == MineralType.mineralNone || type == MineralType.mineralNoneDigging || type == MineralType.mineralBuildBase;
		fieldSprite.enabled = !isOpen;
		fieldSprite.sprite = type == MineralType.mineralImmortal ? FactorySpriteManager.factory().immortalTexture : FactorySpriteManager.factory().fieldTexture;
		bool showMineral = canReveal && distance <= revealDistance && (int)type >= 0 && (int)type <= (int)MineralType.mineralTen;
		mineralSprite.enabled = showMineral;
		if (showMineral)
			mineralSprite.sprite = FactorySpriteManager.factory().getMineral(type);
	}
}
