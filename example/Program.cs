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
var handler = level.GamePlayScript.GetComponent<Gameplay_Script_Handler>();
Engine.Run(3);
Console.WriteLine("Objective dialog open: " + handler.objective_dailoug.activeSelf);
for (int i = 0; i < 10 && !handler.level_complete.activeSelf; i++)
{
    var spot = level.ParkingObjects.First(s => s.activeSelf);
    var vehicle = level.vehicles[GlobalVariables.vehicle_no];
    Console.WriteLine("Driving " + vehicle.name + " into " + spot.name);
    Scenes.Park(spot, vehicle);
    Console.WriteLine((spot.activeSelf ? "Not parked in " : "Parked in ") + spot.name);
    Engine.Run(4);
}
Console.WriteLine("Level-complete dialog open: " + handler.level_complete.activeSelf);

Application.LoadLevelAsync(0);
menu = Scenes.BuildMenu();
Engine.Step();
var unlocked = menu.level.Where(b => b.GetComponent<Button>().interactable).Select(b => b.name);
Console.WriteLine("Unlocked: " + string.Join(", ", unlocked));
