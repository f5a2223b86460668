/*
 * Drives the game as the console host does: Example.Build makes the scene, and each string passed
 * to Example.Play is one frame of held keys, reported contacts, animator state calls, moves and
 * music calls. The tests then read positions, velocities, triggers and enabled flags from the
 * static scene, and many expected numbers follow from the fixed 0.02 s frame. Each test first
 * rebuilds the scene, since Build empties it through Host.Clear, and Open also plays the opening
 * for tests that need the Player script running.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Gives null once the object is destroyed, because Destroy removes it from the scene list that
    /// Find searches.
    /// </summary>
    static GameObject Get(string name) => GameObject.Find(name);
    static Rigidbody2D Body(string name) => Get(name).GetComponent<Rigidbody2D>();
    /// <summary>
    /// This is the animator's own list: each name appears once, in the order set, and stays until
    /// the next Build.
    /// </summary>
    static List<string> Triggers(string name) => Get(name).GetComponent<Animator>().triggers;

    /// <summary>
    /// One frame for each string, and everything named within one string happens in that same
    /// frame.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines) Example.Play(line);
    }

    /// <summary>
    /// An empty line is a frame with no key held and no contact reported.
    /// </summary>
    static void Frames(int count, string line = "")
    {
        for (int i = 0; i < count; i++) Example.Play(line);
    }

    // Builds the scene and plays the opening until the Player script has started.
    static void Open()
    {
        Example.Build();
        // The first test finds the Player script enabled after eight frames. A behaviour that is
        // enabled during a frame is started only by the next frame's Start pass, hence the ninth
        // frame.
        Frames(9);
    }

    [Fact]
    public void OpeningRisesDriftsAndThenHandsControlToThePlayer()
    {
        Example.Build();
        // D is held in the second frame, yet the x velocity stays 0 because the Player script is
        // still disabled.
        Run("", "D");
        Assert.Equal(44, Get("Player").transform.position.y);
        Assert.Equal(0, Body("Player").gravityScale);
        Assert.Equal(0, Body("Player").velocity.x);
        Frames(4);
        Assert.Equal(50, Get("Player").transform.position.y);
        Assert.Equal(1, Body("Player").gravityScale);
        Assert.False(Get("Player").GetComponent<Player>().enabled);
        Frames(2);
        Assert.Equal(-5, Get("Player").transform.position.x);
        Assert.True(Get("Player").GetComponent<Player>().enabled);
        Run("D");
        Assert.Equal(1.5f, Body("Player").velocity.x);
        // z moves to 0.5 in steps of 0.1 and stays there.
        Frames(5);
        // This is compared to five places because five float steps of 0.1 need not add up to
        // exactly 0.5.
        Assert.Equal(0.5f, Get("Player").transform.position.z, 5);
    }

    [Fact]
    public void WalkSetsVelocityAndTurnsThePlayer()
    {
        Open();
        Run("A");
        Assert.Equal(-1.5f, Body("Player").velocity.x);
        Assert.Equal(0, Get("Player").transform.localRotation.eulerAngles.y);
        Run("D");
        Assert.Equal(1.5f, Body("Player").velocity.x);
        Assert.Equal(180, Get("Player").transform.localRotation.eulerAngles.y);
    }

    [Fact]
    public void JumpOnlyFromTheFloorAndSpaceSlowsTheFall()
    {
        Open();
        // There is no contact this frame, and Host.Frame clears the touched layers before it
        // applies each frame's contacts, so the player does not jump.
        Run("Space");
        Assert.Equal(0, Body("Player").velocity.y);
        // The contact is reported in the same line, so it reaches the collider before that frame's
        // Update.
        Run("Space hit Player Floor");
        Assert.Equal(5, Body("Player").velocity.y);
        Body("Player").velocity = new Vector2(0, -2);
        Run("Space");
        // Both -2 here and -1 in the next test end at -0.3.
        Assert.Equal(-0.3f, Body("Player").velocity.y);
    }

    [Fact]
    public void PlatformContactsAreIgnoredWhileRisingOrOnTheFloor()
    {
        Open();
        Body("Player").velocity = new Vector2(0, -1);
        Run("Space hit Player Platform");
        Assert.Equal(5, Body("Player").velocity.y);
        // Rising: the platform is passed through, so Space only slows the fall.
        Body("Player").velocity = new Vector2(0, -1);
        Run("Space hit Player Platform");
        Assert.Equal(-0.3f, Body("Player").velocity.y);
        // After the slowed fall of the last frame, the platform contact counts again.
        Run("Space hit Player Platform");
        Assert.Equal(5, Body("Player").velocity.y);
        Body("Player").velocity = Vector2.zero;
        // After a floor contact with no vertical speed, the next platform contact is skipped even
        // though the player is falling.
        Run("hit Player Floor");
        Body("Player").velocity = new Vector2(0, -1);
        Run("Space hit Player Platform");
        Assert.Equal(-0.3f, Body("Player").velocity.y);
    }

    [Fact]
    public void ClimbNearALandedLadderUntilAKeyEndsIt()
    {
        Open();
        Run("at Player 3 0", "W");
        Assert.Equal(0, Get("Player").transform.position.y);
        // The ladder has landed, but x 5 is too far from its x of 2.
        Run("hit LeiterLeiter Floor", "at Player 5 0", "W");
        Assert.Equal(0, Get("Player").transform.position.y);
        Run("at Player 3 0", "W", "W", "S");
        // x snaps to the ladder's 2, and y is compared to five places because it is built from
        // float steps.
        Assert.Equal(0.1f, Get("Player").transform.position.y, 5);
        Assert.Equal(2, Get("Player").transform.position.x);
        Assert.Equal(0, Body("Player").gravityScale);
        Assert.Contains("isClimbing", Triggers("Player"));
        Run("Space");
        Assert.Equal(1, Body("Player").gravityScale);
    }

    [Fact]
    public void PushMovesOnlyWhatIsCloseOnTheFacedSide()
    {
        Open();
        // The jar at (9.5, 3) is one unit away on the right, while the Bobby car at (8, 0) is
        // three units lower and gets nothing.
        Run("at Player 8.5 3", "E");
        Assert.Equal(4, Body("CookieJar").velocity.x);
        Assert.Equal(0, Body("BobbyCar").velocity.x);
        Assert.Contains("isPushing", Triggers("Player"));
        Run("A E");
        // Facing left there is nothing in reach, and the jar keeps its 4 because stub bodies never
        // slow down.
        Assert.Equal(4, Body("CookieJar").velocity.x);
    }

    [Fact]
    public void PushingTheRiddenBobbyCarPushesItBackLater()
    {
        Open();
        Run("at Player 7 0", "E");
        Assert.Contains("pushedFromLeft", Triggers("Girl"));
        // After 13 frames (0.26 s) the car still has the 4 from the push, and within three more
        // frames it is sent back at -4, so the push-back comes 14 to 16 frames after the push.
        Frames(13);
        Assert.Equal(4, Body("BobbyCar").velocity.x);
        Frames(3);
        Assert.Equal(-4, Body("BobbyCar").velocity.x);
        Run("at Player 9 0", "A E");
        Assert.Contains("pushedFromRight", Triggers("Girl"));
        Frames(16);
        Assert.Equal(4, Body("BobbyCar").velocity.x);
    }

    [Fact]
    public void BobbyCarIsNotPushedBackOnceTheGirlHasLeftIt()
    {
        Open();
        // The jar's floor hit frees the girl from the car, as her disabled joint shows in the
        // cookie test.
        Run("hit CookieJar Floor", "at Player 7 0", "E");
        Frames(20);
        Assert.Empty(Triggers("Girl").FindAll(t => t.StartsWith("pushed")));
        Assert.Equal(4, Body("BobbyCar").velocity.x);
    }

    [Fact]
    public void CameraKeepsItsLocationInTheDoorwayAndBlendsOnASwitch()
    {
        Open();
        Run("at Player -20 50");
        Assert.Equal(-12, Get("Main Camera").transform.position.x);
        Run("at Player -3 50");
        Assert.Equal(-4, Get("Main Camera").transform.position.x);
        Run("at Player 5 50");
        // -3.64 is 0.04 of the way from -4 to 5 (-4 + 9 × 0.04). Twenty-five such frames make 1,
        // where the stub Lerp clamps, so 24 more frames land exactly on 5.
        Assert.Equal(-3.64f, Get("Main Camera").transform.position.x, 4);
        Frames(24);
        Assert.Equal(5, Get("Main Camera").transform.position.x);
    }

    [Fact]
    public void MusicStartsSilentAndFadesOrJumpsToItsTarget()
    {
        Example.Build();
        Run("");
        AudioSource[] tracks = Get("Music").GetComponents<AudioSource>();
        Assert.Equal(0, tracks[0].volume);
        Run("music 0 1 2", "");
        // The transition runs in its own frame and in one more. A linear fade of 1 over 2 s adds
        // 0.01 per 0.02 s frame, which gives about 0.02, and the range allows one frame either
        // way.
        Assert.InRange(tracks[0].volume, 0.01f, 0.03f);
        Run("music 1 0.5 0");
        Assert.Equal(0.5f, tracks[1].volume);
        Run("music 1 0 2");
        // One frame of a two-second fade toward 0 takes the 0.5 a little lower, but not down to
        // 0.49.
        Assert.InRange(tracks[1].volume, 0.49f, 0.499f);
    }

    [Fact]
    public void CookieFallsOnTheFirstFloorHitOnly()
    {
        Example.Build();
        Run("hit CookieJar Floor");
        // Vector3 has no Equals of its own, so the default struct equality compares all three
        // floats exactly.
        Assert.Equal(new Vector3(9.5f, 3, -2), Get("COOKIE").transform.position);
        Assert.Equal(new Vector2(1, 3), Body("COOKIE").velocity);
        Assert.Contains("cookieHasFallen", Triggers("Girl"));
        Assert.False(Get("Girl").GetComponent<FixedJoint2D>().enabled);
        Run("at CookieJar 0 0", "hit CookieJar Floor");
        Assert.Equal(new Vector3(9.5f, 3, -2), Get("COOKIE").transform.position);
    }

    [Fact]
    public void GirlWalksToTheCookieAndBackToTheBobbyCar()
    {
        Example.Build();
        // exit calls the state behaviour directly because the stub Animator has no controller. The
        // girl steps from 8.3 to 8.35 in that one frame.
        Run("hit CookieJar Floor", "exit Girl GirlGetUpScript");
        Assert.Equal(8.35f, Get("Girl").transform.position.x, 4);
        Assert.False(Get("Girl").GetComponent<SpriteRenderer>().flipX);
        // From 8.35 to the cookie's 9.5 is 1.15, which takes 23 steps of 0.05.
        Frames(23);
        Assert.Contains("arrivedAtCookie", Triggers("Girl"));
        Assert.Null(Get("COOKIE"));
        Run("exit Girl GirlArguingScript");
        Assert.Equal(9.5f, Get("Girl").transform.position.x);
        Run("enter Girl GirlWalking");
        Frames(29);
        Assert.Contains("arrivedAtBobbyCar", Triggers("Girl"));
        Assert.Equal(8.3f, Get("Girl").transform.position.x, 4);
        Assert.True(Get("Girl").GetComponent<SpriteRenderer>().flipX);
        Assert.True(Get("Girl").GetComponent<FixedJoint2D>().enabled);
    }

    [Fact]
    public void LadderKnocksTheTeddyDownAndFreezesOnTheFloor()
    {
        Example.Build();
        // The ladder hit turns on the teddy's collider, which Build leaves off.
        Run("hit LeiterLeiter Player");
        Assert.Contains("fallDown", Triggers("Teddy"));
        Assert.True(Get("Teddy").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, Body("LeiterLeiter").constraints);
        Run("hit LeiterLeiter Floor");
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Body("LeiterLeiter").constraints);
        Assert.True(Get("LeiterLeiter").GetComponent<ladder>().hasCollidedWithFloor);
    }

    [Fact]
    public void EndingWaitsForTheRisenTeddyAndThePlayer()
    {
        Example.Build();
        // 149 frames are 2.98 s and 175 frames are 3.5 s, so the teddy rises somewhere between the
        // two.
        Frames(149);
        Assert.DoesNotContain("riseUp", Triggers("Teddy"));
        Frames(26);
        Assert.Contains("riseUp", Triggers("Teddy"));
        // These end contacts come while TriggerEnd1's collider is still disabled, so
        // Physics2D.Ignored drops them, and Host.Frame keeps no contacts for later frames.
        Run("hit LeiterLeiter Player", "hit TriggerEnd1 Teddy hit TriggerEnd1 Player", "exit Teddy TeddyRiseScript", "");
        Assert.DoesNotContain("floorHit", Triggers("Boy"));
        Run("hit TriggerEnd1 Teddy hit TriggerEnd1 Player");
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, Body("Player").constraints);
        Assert.Contains("floorHit", Triggers("Boy"));
    }

    [Fact]
    public void BoyFacesTheOtherWayFromTheFirstFrame()
    {
        Example.Build();
        Run("");
        Assert.True(Get("Boy").GetComponent<SpriteRenderer>().flipX);
    }
}
