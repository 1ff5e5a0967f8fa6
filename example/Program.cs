// The start: plays one level through the stand-in engine, doing the engine's part, and prints it.
using System.Linq;
using static System.Console;
using UnityEngine;

// Each call advances Time by 0.1 s, runs Start on scripts that have not started yet, then runs
// Update on every enabled one. Frames(5) therefore plays half a second.
void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(0.1f); }

// Building the level only adds objects and components, and AddComponent sends OnEnable at once. No
// Start or Update runs until the first frame.
var level = new Level();
var entrance = level.entrance;
var gemDoor = level.gemDoor;
var checkpoint = level.checkpoint;
Frames(5);
WriteLine($"Entrance halves {entrance.porteHaut.transform.position} {entrance.porteBas.transform.position}, disappearGemme plays: {entrance.animation.IsPlaying("disappearGemme")}");
// SendMessage delivers the animation event by hand: it calls destroyGemme on each component of the
// door object that declares it. The next line checks whether the door has left GameObject.all.
entrance.gameObject.SendMessage("destroyGemme");
WriteLine($"Entrance in the scene: {GameObject.all.Contains(entrance.gameObject)}");
// Level.Prefab keeps the Panel prefab itself out of GameObject.all, so only copies named
// Panel(Clone) are listed. The tests expect the gem door and the panels to fill the slots -1.33, 0
// and 1.33.
var panels = GameObject.all.Where(g => g.name == "Panel(Clone)").Select(g => g.transform.localPosition.x.ToString("0.00"));
WriteLine($"Slots: gem door {gemDoor.transform.localPosition.x:0.00}, panels {string.Join(" ", panels)}");
// The gem's element is read back from its material's name, which is one of the Fire, Ice and Elec
// materials assigned in Level.
string element = gemDoor.gemme.renderer.material.name;
WriteLine($"Gem: {element}");
// A ball of a wrong element comes first, then the matching one. A Fire gem gets Ice and then Fire;
// an Ice or Elec gem gets Fire and then its own element.
foreach (var ballElement in new[] { element == "Fire" ? "Ice" : "Fire", element })
{
    // Instantiate gives the clone copies of the prefab's components with started cleared, so the
    // next frame runs Start on the clone's scripts.
    var ball = (GameObject)GameObject.Instantiate(level.ballPrefab, level.player.transform.position, Quaternion.identity);
    // The clone copies the prefab's Untagged tag, so the element tag is set afterwards.
    ball.tag = ballElement + "Ball";
    Frames(3);
    WriteLine($"{ball.tag} in flight at {ball.transform.position}");
    // Nothing here simulates physics, so both sides of the hit are sent by hand: the door gets the
    // ball's collider, then the ball gets the door's.
    gemDoor.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = ball.collider });
    ball.SendMessage("OnCollisionEnter", new Collision { collider = gemDoor.collider });
    Frames(5);
    WriteLine($"Gem door halves {gemDoor.porteHaut.transform.position} {gemDoor.porteBas.transform.position}");
}
gemDoor.gameObject.SendMessage("destroyGemme");
WriteLine($"Gem door in the scene: {GameObject.all.Contains(gemDoor.gameObject)}");
// Find returns the first match in GameObject.all, so if both balls left an explosion, this is the
// earlier one.
var explosion = GameObject.Find("Explosion(Clone)");
WriteLine($"Explosion at {explosion.transform.position}");
// 21 frames of 0.1 s advance 2.1 s.
Frames(21);
WriteLine($"Explosion in the scene after its killTime: {GameObject.all.Contains(explosion)}");
// A collider on a new object keeps the default Untagged tag, so this entry is not the player's.
checkpoint.gameObject.SendMessage("OnTriggerEnter", new GameObject("Crate").AddComponent<Collider>());
checkpoint.gameObject.SendMessage("OnTriggerEnter", level.player.collider);
Frames(5);
WriteLine($"checkpoint_active {GameState.checkpoint_active}, Move.speed {Move.speed}, halves {checkpoint.sas_gauche.transform.position} {checkpoint.sas_droit.transform.position}");
WriteLine($"Enemies: {GameObject.all.Count(g => g.name == "Enemy(Clone)")}");
level.goal.SendMessage("OnCollisionEnter", new Collision { collider = level.player.collider });
// Two single frames show whether the player still moves after the goal has been hit.
for (int frame = 0; frame < 2; frame++)
{
    Frames(1);
    WriteLine($"gameState {GameState.gameState}, player at {level.player.transform.position}");
}
// OnGUI on the HUD reaches TimeRecord, and GUI.Label writes its label to the console as x, y and
// text.
level.hud.SendMessage("OnGUI");
WriteLine($"Shield offsets {level.shield.material.GetTextureOffset("_ShieldTexture")} {level.shield.material.GetTextureOffset("_ShieldTex2")}");
WriteLine($"Pickup angle {level.pickup.transform.rotation.eulerAngles.y:0.0}, floor offset {level.floor.material.GetTextureOffset("_MainTex")}");

// The level's scene; prefabs are kept out of it.
public class Level
{
    public GameObject player, hud, goal, ballPrefab;
    public Renderer shield, floor;
    public rotate pickup;
    public porteEntree entrance;
    public Setup_PorteTriple triple;
    public collisionGemme gemDoor;
    public PorteCheckpoint checkpoint;

    /// <summary>
    /// The GameObject constructor already adds the object to GameObject.all. Giving a parent makes
    /// the object's position relative to the parent's, and lets Destroy on the parent remove it
    /// too.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// Taking the prefab out of GameObject.all keeps Engine.Frame from running its scripts and
    /// keeps Find and scene queries from seeing it. Only clones made by Instantiate enter the
    /// scene.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        var prefab = Make(name);
        GameObject.all.Remove(prefab);
        return prefab;
    }

    public Level()
    {
        player = Make("Player");
        // The checkpoint test's player collider uses this same lower-case tag.
        player.tag = "player";
        player.AddComponent<Move>();
        player.AddComponent<Collider>();
        player.AddComponent<NewBehaviourScript>();
        hud = Make("HUD");
        hud.AddComponent<TimeRecord>().PortalRunSkin = new GUISkin();
        shield = Make("Shield").AddComponent<Renderer>();
        var scroller = shield.gameObject.AddComponent<ShieldTextureScroller>();
        scroller.scrollX = 0.5f;
        scroller.scrollY = 0.25f;
        pickup = Make("Pickup").AddComponent<rotate>();
        floor = Make("Floor").AddComponent<Renderer>();
        floor.gameObject.AddComponent<TextureSlide>();
        var entranceRoot = Make("Entrance");
        // The door and its two halves are siblings under one root, so destroying that root removes
        // all three.
        entrance = Make("Entrance door", entranceRoot).AddComponent<porteEntree>();
        entrance.gameObject.AddComponent<Animation>();
        entrance.porteHaut = Make("Entrance top", entranceRoot);
        entrance.porteBas = Make("Entrance bottom", entranceRoot);
        triple = Make("Triple door").AddComponent<Setup_PorteTriple>();
        // The gem door is a child of the triple door, so its localPosition.x is its slot relative
        // to the triple door.
        var gemDoorObject = triple.porteGemme = Make("Gem door", triple.gameObject);
        triple.portePanneau = Prefab("Panel");
        gemDoorObject.AddComponent<Animation>();
        gemDoorObject.AddComponent<Collider>();
        gemDoor = gemDoorObject.AddComponent<collisionGemme>();
        gemDoor.gemmeLight = gemDoorObject.AddComponent<Light>();
        gemDoor.gemmeParticles = gemDoorObject.AddComponent<ParticleSystem>();
        gemDoor.porteHaut = Make("Gem door top", gemDoorObject);
        gemDoor.porteBas = Make("Gem door bottom", gemDoorObject);
        gemDoor.gemme = Make("Gem", gemDoorObject);
        gemDoor.gemme.AddComponent<Renderer>();
        // The material names double as element names; a matching ball's tag is the element name
        // followed by Ball.
        gemDoor.FireMat = new Material { name = "Fire" };
        gemDoor.IceMat = new Material { name = "Ice" };
        gemDoor.ElecMat = new Material { name = "Elec" };
        var checkpointRoot = Make("Checkpoint");
        checkpoint = Make("Checkpoint trigger", checkpointRoot).AddComponent<PorteCheckpoint>();
        checkpoint.sas_gauche = Make("Checkpoint left", checkpointRoot);
        checkpoint.sas_droit = Make("Checkpoint right", checkpointRoot);
        var spawner = checkpoint.gameObject.AddComponent<SpawnEnemy>();
        spawner.enemy = Prefab("Enemy");
        spawner.enemy_spawn = Make("Enemy spawn", checkpointRoot);
        goal = Make("Goal");
        goal.AddComponent<Collider>();
        goal.AddComponent<Win>();
        ballPrefab = Prefab("Ball");
        ballPrefab.AddComponent<Collider>();
        var bullet = ballPrefab.AddComponent<destroyBullet>();
        // The hand is a child of the player. Every ball clone shares this same hand object,
        // because Instantiate copies component fields shallowly.
        bullet.rightHand = Make("Right hand", player);
        bullet.bulletSpeed = 20;
        bullet.explosionPrefab = Prefab("Explosion");
        bullet.explosionPrefab.AddComponent<destroyExplosion>();
    }
}
