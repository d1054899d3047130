using UnityEngine;

/// <summary>
/// The world scenes' map preview (MapWorld): a grid of map tiles (MapFieldScript) that MapWorld
/// fills around its view, a marker where the digger stands, and the map's camera, which a drag
/// moves (MapTouchMovableCamera). It stays hidden until the map panel opens.
/// </summary>
public static partial class Scenes
{
	private static void buildMap(Transform player)
	{
		GameObject go = make("MapWorld", null);
		go.SetActive(false);
		MapWorld map = go.AddComponent<MapWorld>();
		map.mapWorld = make("mapFields", go.transform);
		map.playerObject = make("mapPlayer", go.transform, typeof(SpriteRenderer));
		map.realPlayerObject = player;
		map.movableObject = make("mapCamera", null, typeof(Camera), typeof(MapTouchMovableCamera));
		map.movableObject.GetComponent<MapTouchMovableCamera>().movableObject = map.playerObject.transform;
		GameObject field = make("mapField", go.transform, typeof(MapFieldScript));
		MapFieldScript fieldScript = field.GetComponent<MapFieldScript>();
		fieldScript.fieldSprite = make("field", field.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		fieldScript.mineralSprite = make("mineral", field.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		map.oneField = field;
		go.SetActive(true);
	}
}
