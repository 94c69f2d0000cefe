using UnityEngine;

/// <summary>
/// The game's scenes, built in code as the Unity scenes hold them; art and sound are blank
/// placeholders that have names only.
/// </summary>
public static class Scenes
{
    static readonly string[] money = { "$20", "$10", "$5", "$1", "25c", "10c", "5c", "1c" };

    public static void Register()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Engine.Levels[0] = Title;
        Engine.Levels[1] = Counter;
    }

    /// <summary>Scene 0: clicking "start" loads the counter.</summary>
    static void Title() => new GameObject("start").AddComponent<change_scene>().next_scene = 1;

    /// <summary>Scene 1: the register and the customer's hand, fields set as in the inspector.</summary>
    static void Counter()
    {
        var game = new GameObject("game runner").AddComponent<ui>();
        for (int i = 1; i <= 8; i++)
        {
            typeof(ui).GetField("style" + i).SetValue(game, new GUIStyle { name = money[i - 1] });
            typeof(ui).GetField("cash" + i).SetValue(game, Engine.Prefab("cash" + i, "money"));
        }
        game.countertop = new GUIStyle { name = "countertop" };
        game.register_screen = new GUIStyle { name = "register_screen" };
        game.generic_bill = Engine.Prefab("generic_bill");
        game.scanner_sound = Engine.Prefab("scanner_sound");
        game.my_difficulty = 4;

        var hand = new GameObject("hand");
        hand.transform.position = new Vector3(-1.7f, 10.6f, 0f);
        var look = hand.AddComponent<SpriteRenderer>();
        var controller = hand.AddComponent<hand_controller>();
        for (int i = 1; i <= 5; i++) typeof(hand_controller).GetField("hand" + i).SetValue(controller, new Sprite { name = "hand" + i });
        for (int i = 1; i <= 6; i++) typeof(hand_controller).GetField("sound" + i).SetValue(controller, Engine.Prefab("sound" + i));
        controller.wait_time = 0.5f;
        look.sprite = controller.hand1;
        var drop = hand.AddComponent<lerp>();
        drop.move_y = -6;
        drop.speed = 5;
    }
}
