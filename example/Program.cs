// The host's part: creates both plug-ins as BepInEx's loader does, then plays one scene of the game.
#:project ../TordeRia.csproj
#:property PublishAot=false
using UnityEngine;
// Builds a flat scene of stubbed objects, has the player remove a piece with the key named by the
// first argument held, then prints the terrain modifiers that remain and a wolf's fire fear before
// and after taming. Both Awake calls run before any game call, and both OnDestroy calls run before
// the last check.
var removeTerrainModifiers = new GameObject().AddComponent<TordeRia.RemoveTerrainModifiers.Plugin>();
var unfrightenTamedAnimals = new GameObject().AddComponent<TordeRia.UnfrightenTamedAnimals.Plugin>();
removeTerrainModifiers.Awake();
unfrightenTamedAnimals.Awake();
// An empty or unknown argument fails TryParse, which leaves HeldKey at KeyCode.None.
Enum.TryParse(args.FirstOrDefault(), out Input.HeldKey);
ZNetScene.instance = new ZNetScene();
GameCamera.instance = new GameObject().AddComponent<GameCamera>();
// With the eye at the origin facing down, the only collider, the ground at y = -2, is 2 units
// away.
GameCamera.instance.transform.forward = new(0, -1, 0);
var player = new Player { m_eye = GameCamera.instance.transform };
var ground = new GameObject();
ground.transform.position = new(0, -2, 0);
ground.AddComponent<Collider>();
ground.AddComponent<Heightmap>();
GameObject TerrainModifierAt(float distance, bool playerMade, bool level, bool smooth) {
  var gameObject = new GameObject();
  gameObject.transform.position = new(distance, -2, 0);
  var modifier = gameObject.AddComponent<TerrainModifier>();
  (modifier.m_playerModifiction, modifier.m_level, modifier.m_smooth) = (playerMade, level, smooth);
  gameObject.AddComponent<ZNetView>();
  return gameObject;
}
// Each modifier sits its distance argument (1, 2, 3, 4.5) from the ground point and mixes the
// player-made, level and smooth flags.
TerrainModifierAt(1, true, true, false);
TerrainModifierAt(2, true, false, true).AddComponent<WearNTear>();
TerrainModifierAt(3, false, true, false);
TerrainModifierAt(4.5f, true, true, false);
player.RemovePiece();
Console.WriteLine($"Terrain modifiers left: {UnityEngine.Object.Live.OfType<TerrainModifier>().Count()}");
var wolf = new BaseAI { m_character = new Character() };
// Unpatched, the stub just returns superAfraid, so any difference in the output comes from a
// plug-in.
Console.WriteLine($"Wild wolf super afraid of fire: {wolf.AvoidFire(0, null, true)}");
wolf.m_character.m_tamed = true;
Console.WriteLine($"Tamed wolf super afraid of fire: {wolf.AvoidFire(0, null, true)}");
removeTerrainModifiers.OnDestroy();
unfrightenTamedAnimals.OnDestroy();
Console.WriteLine($"Once unloaded: {wolf.AvoidFire(0, null, true)}");
