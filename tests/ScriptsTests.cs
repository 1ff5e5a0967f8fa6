/*
 * Checks the level's scripts with xUnit facts, each building a fresh Level and advancing it in
 * quarter-second frames. Collisions and trigger entries are sent with SendMessage, and Other
 * supplies a bare collider with a chosen tag. Scripts that place things at random are checked
 * through ThreeDraws, which reseeds Random until three different outcomes have been seen. Because
 * the scene list, Time and the game flags are static, every fact depends on the constructor's
 * reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the start's level; the scene and Time are static, so one class.
public class ScriptsTests
{
    public ScriptsTests()
    {
        // xUnit creates a new instance for each fact, so this reset runs before every one.
        // TimeRecord.stopRecordingTime is not reset here, so the test that sets it restores it
        // itself.
        GameObject.all.Clear();
        Time.time = 0;
        GameState.gameState = "game";
        GameState.checkpoint_active = false;
        Move.speed = 10;
    }

    /// <summary>
    /// Frames are 0.25 s each, so 4 frames make one second.
    /// </summary>
    static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(0.25f); }

    // A level a seed, after its first frame, until the three draws have come.
    static IEnumerable<Level> ThreeDraws(Func<Level, object> draw)
    {
        // Seeds 0, 1, 2 and so on reseed Random before each level is built, so the outcomes can be
        // reproduced. The draw is read after one frame, because Start runs only then. A level is
        // yielded only when its draw is new by Equals, and the loop ends only once three values
        // have been seen. Each next level clears the scene, so the caller must finish its checks
        // inside its loop body.
        var draws = new HashSet<object>();
        for (int seed = 0; draws.Count < 3; seed++)
        {
            GameObject.all.Clear();
            UnityEngine.Random.InitState(seed);
            var level = new Level();
            Frames(1);
            if (draws.Add(draw(level))) yield return level;
        }
    }

    /// <summary>
    /// The new object joins GameObject.all and carries only the given tag and a collider.
    /// </summary>
    static Collider Other(string tag) => new GameObject("Other") { tag = tag }.AddComponent<Collider>();

    [Fact]
    public void MoveRunsForwardUntilDisabled()
    {
        var move = new Level().player.GetComponent<Move>();
        Frames(2);
        move.enabled = false;
        Frames(2);
        // Two frames × 0.25 s × speed 10 give z = 5. Frames skip disabled scripts, so the last two
        // frames add nothing.
        Assert.Equal(5, move.transform.position.z);
    }

    [Fact]
    public void RotateTurnsThirtyDegreesASecond()
    {
        var level = new Level();
        Frames(4);
        // Four frames make one second, for 30 degrees, compared to 3 decimal places.
        Assert.Equal(30, level.pickup.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void ShieldScrollsItsSecondTextureTwiceAsFast()
    {
        var shield = new Level().shield.material;
        var plain = new GameObject("Plain").AddComponent<Renderer>();
        plain.gameObject.AddComponent<ShieldTextureScroller>();
        Frames(4);
        Assert.Equal(new Vector2(5, 5), plain.material.GetTextureOffset("_ShieldTexture"));
        // After one second, Level's rates of 0.5 and 0.25 give offset (0.5, 0.25), and the second
        // texture is expected at twice that, (1, 0.5).
        Assert.Equal(new Vector2(0.5f, 0.25f), shield.GetTextureOffset("_ShieldTexture"));
        Assert.Equal(new Vector2(1, 0.5f), shield.GetTextureOffset("_ShieldTex2"));
    }

    [Fact]
    public void TextureSlideKeepsScrollingWhileHidden()
    {
        var floor = new Level().floor;
        Frames(2);
        // Renderer.enabled is a plain field, so hiding the floor does not stop its script's
        // Update; only MonoBehaviour.enabled does that.
        floor.enabled = false;
        Frames(2);
        Assert.Equal(-0.5f, floor.material.GetTextureOffset("_MainTex").y);
        floor.enabled = true;
        Frames(1);
        Assert.Equal(-1.25f, floor.material.GetTextureOffset("_MainTex").y);
    }

    [Fact]
    public void TimeRecordCountsFreezesResetsAndLabels()
    {
        var record = new Level().hud.GetComponent<TimeRecord>();
        Frames(12);
        var console = new StringWriter();
        // Redirecting Console captures what GUI.Label prints, which is "x y text". Twelve frames
        // are three seconds, hence 00:03.
        Console.SetOut(console);
        record.gameObject.SendMessage("OnGUI");
        Assert.Equal("262 10 00:03", console.ToString().Trim());
        TimeRecord.stopRecordingTime = true;
        Frames(4);
        Assert.Equal(3, TimeRecord.scoreTime);
        TimeRecord.stopRecordingTime = false;
        // Switching enabled back on sends OnEnable again, and two frames afterwards the count
        // reads 0.5 s, so the count has restarted.
        record.enabled = false;
        record.enabled = true;
        Frames(2);
        Assert.Equal(0.5f, TimeRecord.scoreTime);
    }

    [Fact]
    public void EntranceOpensOnlyWhilePlaying()
    {
        var entrance = new Level().entrance;
        Frames(2);
        GameState.gameState = "win";
        Frames(2);
        // The win state is set after two frames of play, and the assertions then fix where the
        // bottom half is expected to stay.
        Assert.Equal(-1, entrance.porteBas.transform.position.z);
        Assert.True(entrance.animation.IsPlaying("disappearGemme"));
        entrance.gameObject.SendMessage("destroyGemme");
        Assert.DoesNotContain(GameObject.all, g => g.name.StartsWith("Entrance"));
    }

    [Fact]
    public void TripleDoorPutsPanelsInTheTwoFreeSlots()
    {
        foreach (var level in ThreeDraws(drawn => drawn.triple.porteGemme.transform.localPosition.x))
        {
            // The children of the triple door are the gem door and the two panel clones. Rounding
            // to 2 places lets the thirds match -1.33 and 1.33.
            var slots = GameObject.all.Where(g => g.transform.parent == level.triple.transform).Select(g => Math.Round(g.transform.localPosition.x, 2));
            Assert.Equal(new[] { -1.33, 0, 1.33 }, slots.Order());
        }
    }

    [Fact]
    public void GemDoorOpensOnlyForTheBallOfItsElement()
    {
        var colours = new Dictionary<string, Color> { ["Fire"] = Color.red, ["Ice"] = Color.cyan, ["Elec"] = Color.yellow };
        foreach (var gemDoor in ThreeDraws(drawn => drawn.gemDoor.gemme.renderer.material).Select(level => level.gemDoor))
        {
            string element = gemDoor.gemme.renderer.material.name;
            Assert.Equal(colours[element], gemDoor.gemmeLight.color);
            Assert.Equal(colours[element], gemDoor.gemmeParticles.startColor);
            // A wrong-element ball is sent first, and the top half must stay at 0.
            gemDoor.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Other(element == "Fire" ? "IceBall" : "FireBall") });
            Frames(2);
            Assert.Equal(0, gemDoor.porteHaut.transform.localPosition.z);
            gemDoor.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Other(element + "Ball") });
            Frames(2);
            Assert.Equal(-0.25f, gemDoor.porteBas.transform.localPosition.z);
            Assert.True(gemDoor.animation.IsPlaying("disappearGemme"));
            gemDoor.gameObject.SendMessage("destroyGemme");
            Assert.DoesNotContain(GameObject.all, g => g.name.StartsWith("Gem"));
        }
    }

    [Fact]
    public void BallFollowsTheHandAndLeavesAnExplosionForItsKillTime()
    {
        var level = new Level();
        // This sets the rotation on the prefab's hand, and both clones share that hand. Two frames
        // × 0.25 s × bulletSpeed 20 along forward (1, 0, 0) later put the hit at x = 10.
        level.ballPrefab.GetComponent<destroyBullet>().rightHand.transform.rotation.eulerAngles = new Vector3(0, 90, 0);
        var ball = (GameObject)GameObject.Instantiate(level.ballPrefab, Vector3.up, Quaternion.identity);
        var unhit = GameObject.Instantiate(level.ballPrefab, Vector3.up, Quaternion.identity);
        Frames(2);
        ball.SendMessage("OnCollisionEnter", new Collision { collider = level.gemDoor.collider });
        var explosion = GameObject.Find("Explosion(Clone)");
        Assert.DoesNotContain(ball, GameObject.all);
        Assert.Equal(10, explosion.transform.position.x, 3);
        // Nine more frames (2.25 s) leave the explosion in place; the tenth removes it.
        Frames(9);
        Assert.Contains(explosion, GameObject.all);
        Frames(1);
        Assert.DoesNotContain(explosion, GameObject.all);
        Frames(10);
        // Twenty-two frames in all (5.5 s) have passed by now.
        Assert.DoesNotContain(unhit, GameObject.all);
    }

    [Fact]
    public void CheckpointOpensSpeedsUpAndSpawnsAnEnemyOnEachPlayerEntry()
    {
        var checkpoint = new Level().checkpoint;
        // This first frame runs the checkpoint's Start before any entry.
        Frames(1);
        checkpoint.gameObject.SendMessage("OnTriggerEnter", Other("Untagged"));
        Assert.Equal((false, 10f), (GameState.checkpoint_active, Move.speed));
        checkpoint.gameObject.SendMessage("OnTriggerEnter", Other("player"));
        // Two player entries are expected to raise Move.speed from 10 to 11 and to leave 3 enemy
        // clones.
        checkpoint.gameObject.SendMessage("OnTriggerEnter", Other("player"));
        Frames(1);
        Assert.Equal((true, 11f), (GameState.checkpoint_active, Move.speed));
        Assert.Equal(-2.5f, checkpoint.sas_droit.transform.position.x);
        Assert.Equal(3, GameObject.all.Count(g => g.name == "Enemy(Clone)"));
        checkpoint.gameObject.SendMessage("destroyGemme");
        Assert.DoesNotContain(GameObject.all, g => g.name.StartsWith("Checkpoint"));
    }

    [Fact]
    public void GoalStopsThePlayerAndWinsOnlyForThePlayer()
    {
        var level = new Level();
        level.goal.SendMessage("OnCollisionEnter", new Collision { collider = Other("Untagged") });
        Assert.Equal("game", GameState.gameState);
        level.goal.SendMessage("OnCollisionEnter", new Collision { collider = level.player.collider });
        Frames(2);
        Assert.Equal("win", GameState.gameState);
        // The player's Move would have carried it to z = 5 in these two frames (2 × 0.25 × 10), so
        // z = 0 shows the goal stopped it.
        Assert.Equal(0, level.player.transform.position.z);
    }
}
