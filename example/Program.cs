// The game's start: it does Unity's part for the battle scene. It loads the scene, runs its frames, turns
// typed commands into the player's clicks and prints the screen each time what it shows changes.
using System;

var scene = new BattleScene();
Action<string> show = screen => Console.WriteLine(screen + Environment.NewLine);
scene.RunFrames(show);
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    int button = Array.IndexOf(BattleScene.Commands, line);
    if (button >= 0)
    {
        var refusal = scene.Click(button);
        if (refusal != null)
            Console.WriteLine(refusal);
    }
    else if (line == "restart")
        scene.TurnManager.RestartLevel();
    else
        Console.WriteLine("Commands: " + string.Join(", ", BattleScene.Commands) + ", restart, quit");
    scene.RunFrames(show);
}
scene.Quit();
