// The example host: plays the game as a player would, from the menu through one level (the first
// argument, 2 by default) and back to the menu.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

int levelNumber = args.Length > 0 ? int.Parse(args[0]) : 2;

var menu = Scenes.BuildMenu();
Engine.Step();
menu.playButton();
menu.PlayLevel(levelNumber);
while (Application.loadedLevel != 2) Engine.Step();

var level = Scenes.BuildGameplay().level;
Scenes.PlayLevel(level);

Application.LoadLevelAsync(0);
menu = Scenes.BuildMenu();
Engine.Step();
var unlocked = menu.level.Where(b => b.GetComponent<Button>().interactable).Select(b => b.name);
Console.WriteLine("Unlocked: " + string.Join(", ", unlocked));
