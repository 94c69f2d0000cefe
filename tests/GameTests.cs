using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the host's own scenes and drives frames and clicks as the host does.</summary>
public class GameTests
{
    const float frame = 0.02f;
    /// <summary>
    /// Values of the eight pay buttons in order, used to predict cash_back and to make change.
    /// </summary>
    static readonly float[] denominations = { 20f, 10f, 5f, 1f, 0.25f, 0.1f, 0.05f, 0.01f };

    /// <summary>
    /// xUnit builds a new instance for each test, so the level builders and the 1920 x 1080 screen
    /// are set before every test.
    /// </summary>
    public GameTests() => Scenes.Register();

    static ui Game => GameObject.Find("game runner").GetComponent<ui>();
    static GameObject Hand => GameObject.Find("hand");
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    static string[] Texts => Engine.Gui.Select(control => control.text).ToArray();
    /// <summary>
    /// Only clones count: Prefab takes the sound assets out of the scene, so a match means a script
    /// instantiated one.
    /// </summary>
    static GameObject[] Sounds => Engine.Scene.Where(found => Regex.IsMatch(found.name, @"^sound[1-6]\(Clone\)$")).ToArray();

    static void Counter()
    {
        Engine.Load(1);
        // The first frame runs Start, so every Start has run before the test reads the round.
        Engine.Frame(frame);
    }

    static void Wait(float seconds)
    {
        // Runs frames while i is below seconds / frame, so a float quotient landing just above a
        // whole number adds one more frame.
        for (int i = 0; i < seconds / frame; i++) Engine.Frame(frame);
    }

    static void RunUntil(Func<bool> done)
    {
        // At most 2000 frames, 40 s of game time, so a condition that never comes true ends the
        // loop instead of hanging the test.
        for (int i = 0; i < 2000 && !done(); i++) Engine.Frame(frame);
    }

    /// <summary>
    /// The point is the frame's GUI click, so a Button whose rect holds it reports pressed in that
    /// frame's OnGUI; Pay(5), the 10c button, clicks (720, 1026).
    /// </summary>
    static void Click(float x, float y) => Engine.Frame(frame, (x, y));

    /// <summary>Buttons 0 to 7: $20, $10, $5, $1 on the upper row, 25c, 10c, 5c, 1c below.</summary>
    static void Pay(int button) => Click(240 + 480 * (button % 4), button < 4 ? 864 : 1026);

    static void Submit() => Click(960, 540);

    static GameObject Mover(Action<lerp> set)
    {
        // The constructor puts the object in the scene at once, and set runs before any frame, so
        // Start sees the fields.
        var mover = new GameObject("mover");
        set(mover.AddComponent<lerp>());
        return mover;
    }

    [Fact]
    public void ClickingStartLoadsTheRegister()
    {
        Engine.Load(0);
        // OnMouseDown goes to start's scripts; the level load waits until the end of this same
        // frame, so start is already gone afterwards.
        Engine.Frame(frame, clicked: GameObject.Find("start"));
        Assert.NotNull(GameObject.Find("game runner"));
        Assert.NotNull(Hand);
        Assert.Null(GameObject.Find("start"));
    }

    [Fact]
    public void ARoundBeginsWithOneBillAndTheAmountsOnScreen()
    {
        Counter();
        var game = Game;
        Assert.InRange(game.customer_cash, 5f, 19f);
        Assert.InRange(game.cash_owed, 1f, game.customer_cash - 1f);
        Assert.Equal(Mathf.Round(game.customer_cash), game.customer_cash);
        Assert.Equal(Mathf.Round(game.cash_owed), game.cash_owed);
        Assert.Equal(51, game.countertop.fontSize);
        Assert.Contains("Time:20", Texts);
        Assert.Contains("<-- $" + game.customer_cash, Texts);
        Assert.Contains("$" + game.cash_owed, Texts);
        var bill = Assert.Single(Tagged("customer cash"));
        var top = bill.transform.position.y;
        Wait(2f);
        // Two seconds of frames should move the bill 6 units down, checked to three decimals.
        Assert.Equal(top - 6f, bill.transform.position.y, 3);
    }

    [Fact]
    public void ExactChangeServesTheNextCustomer()
    {
        Counter();
        var game = Game;
        var dollars = game.customer_cash - game.cash_owed - 1f;
        var buttons = Enumerable.Range(0, 4).SelectMany(button =>
        {
            // Greedy split over $20, $10, $5 and $1; with 17 given and 9 owed, 7 dollars become
            // one $5 and two $1.
            var count = (int)(dollars / denominations[button]);
            dollars -= count * denominations[button];
            return Enumerable.Repeat(button, count);
        }).ToList();
        // The last dollar in coins: 3 x 25c, 10c, 5c and 10 x 1c.
        buttons.AddRange(new[] { 4, 4, 4, 5, 6 }.Concat(Enumerable.Repeat(7, 10)));
        for (int placed = 1; placed <= buttons.Count; placed++)
        {
            var before = game.cash_back;
            Pay(buttons[placed - 1]);
            Assert.Equal(before + denominations[buttons[placed - 1]], game.cash_back, 2);
            Assert.Equal(placed, Tagged("money").Length);
        }
        Assert.Equal(game.customer_cash - game.cash_owed, game.cash_back);

        Submit();
        Assert.Equal("Great Job!", game.status);
        Assert.Equal(1, game.customer_count);
        Assert.Equal(5f, game.my_difficulty);
        Assert.Empty(Tagged("money"));
        Assert.Equal(3, Tagged("customer cash").Length);
        Assert.Equal(20f, game.time_left);
        Assert.Equal(new Vector3(-1.7f, 10.6f, 0f), Hand.transform.position);
        Assert.Matches("^hand[1-5]$", Hand.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Frame(frame);
        Assert.Contains("Great Job!", Texts);
        Assert.True(Hand.transform.position.y < 10.6f);
    }

    [Fact]
    public void WrongChangeEndsTheRoundWithRetryAndQuit()
    {
        Counter();
        for (int button = 0; button < 8; button++) Pay(button);
        // One press of every button sums to 36.41, more than the at most 18 of change a round
        // asserted above can need.
        Assert.Equal(36.41f, Game.cash_back);
        Submit();
        Assert.Equal("failure", Game.status);
        Engine.Frame(frame);
        Assert.StartsWith("you helped 0 customers.", Texts[0]);
        // Quit only sets Engine.QuitRequested; frames still run, so the retry click that follows
        // can load the title scene again.
        Click(960, 1026);
        Assert.True(Engine.QuitRequested);
        Click(960, 756);
        Assert.NotNull(GameObject.Find("start"));
    }

    [Fact]
    public void RunningOutOfTimeShowsTheEndScreen()
    {
        Counter();
        Wait(20.1f);
        Assert.StartsWith("you helped 0 customers.", Texts[0]);
        Assert.Equal(new[] { "RETRY", "QUIT" }, Texts.Skip(1));
    }

    [Fact]
    public void TheHandShakesTintsAndWarnsAsTimeRunsDown()
    {
        Counter();
        var game = Game;
        var look = Hand.GetComponent<SpriteRenderer>();
        RunUntil(() => game.time_left < 12.4f);
        Assert.NotNull(Hand.GetComponent<shake>());
        Assert.All(Tagged("customer cash"), bill => Assert.NotNull(bill.GetComponent<shake>()));
        Assert.Equal(new Color(1f, 1f, 1f), look.color);
        Assert.Empty(Sounds);
        RunUntil(() => game.time_left < 9.4f);
        Assert.Single(Sounds);
        Assert.Equal(new Color(1f, 0.7f, 0.7f), look.color);
        RunUntil(() => game.time_left < 4.4f);
        Assert.Equal(2, Sounds.Length);
        Assert.Equal(new Color(1f, 0.4f, 0.4f), look.color);
    }

    [Fact]
    public void TheEleventhChangeItemStartsANewRow()
    {
        Counter();
        for (int item = 0; item < 10; item++) Pay(7);
        Assert.Equal(0f, Game.offset2);
        Pay(7);
        Assert.Equal(0.5f, Game.offset2);
        var eleventh = Tagged("money").Last().transform.position;
        Assert.Equal(-2f, eleventh.x);
        Assert.Equal(-0.5f, eleventh.z);
    }

    [Fact]
    public void LerpTurnsBackDestroysWhenDoneAndFollows()
    {
        Engine.Load(0);
        var trip = Mover(path => { path.move_y = 1f; path.speed = 10f; path.back_and_forth = true; });
        var done = Mover(path => { path.move_y = 1f; path.speed = 10f; path.destroy_when_done = true; });
        var timed = Mover(path => { path.move_y = 1f; path.speed = 10f; path.destroy_when_done = true; path.timed_destroy = true; path.my_destroy_time = 0.5f; });
        var follower = Mover(path => { path.move_y = 1f; path.follow_target = true; path.speed_x = 0.1f; });
        // After 0.2 s at speed 10 the round trip should sit between its ends, the plain mover be
        // gone and the timed one still wait for its 0.5 s.
        Wait(0.2f);
        Assert.InRange(trip.transform.position.y, 0.01f, 0.99f);
        Assert.DoesNotContain(done, Engine.Scene);
        Assert.Contains(timed, Engine.Scene);
        var x = follower.transform.position.x;
        Engine.Frame(frame);
        Assert.Equal(x + 0.1f, follower.transform.position.x, 3);
        Wait(0.5f);
        Assert.DoesNotContain(timed, Engine.Scene);
    }

    [Fact]
    public void AShakenObjectReturnsToRest()
    {
        Engine.Load(0);
        var rest = new Vector3(1f, 2f, 3f);
        var shaken = new GameObject("shaken");
        shaken.transform.position = rest;
        var shaker = shaken.AddComponent<shake>();
        shaker.my_shake = 0.1f;
        shaker.shakeAmount = 0.5f;
        Engine.Frame(frame);
        Assert.NotEqual(rest, shaken.transform.position);
        Wait(0.2f);
        // After 0.2 s the position must be back exactly at rest, not merely near it.
        Assert.Equal(rest, shaken.transform.position);
    }
}
