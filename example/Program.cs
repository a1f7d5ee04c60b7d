// The README's example, the host's part: plays the first Forest level by pressing the touch buttons over frames, and prints what happens.
using System;
using UnityEngine;

// chosen on the selection screen
SelectionScene.levelToLoad = "Forest";
// EndLevel reads these to pick the score array and the next scene's name. Finishing Forest level 1
// saves into the forest scores and then loads Forest002.
SelectionScene.levelNumber = 1;
Options.player = 2;

LevelScene level = LevelScene.Build();
// Runs the first frame, which sends every Awake and Start, and only then is level.player read.
Host.Frame();
Fuzzle player = level.player;
TextMesh hud = level.score.GetComponent<TextMesh>();

void Say(string what) => Console.WriteLine($"{what}\n    at {player.transform.position}  score {Options.playerScore} (HUD {hud.text})  stars {Options.playerStars}  lives {player.lives}");

Say("spawned " + player.name);
level.Hold(3f, "ControlRight");
Say("walked right past apple, pineapple and star");
level.Hold(0.1f, "ControlRight", "ControlJump");
level.Hold(0.7f, "ControlRight");
Say("jumped the wall onto the spikes: dead " + player.isDead);
// Respawn waits one second of game time before putting the player back, so this run covers it.
Host.Run(1f);
Say("back at the start");
while (!player.canClimb) { level.Hold(0.1f, "ControlRight"); }
level.Hold(1.8f, "ControlUp");
level.Hold(0.5f, "ControlRight");
Say("climbed the ladder and walked onto the platform");
while (!player.switchScript) { level.Hold(0.1f, "ControlRight"); }
level.Hold(0.1f, "ControlUp");
Say("used the switch: portal shown " + level.portal.activeSelf);
level.Hold(1.5f, "ControlRight");
Say("took the potion, dropped over the wall onto the spikes, invincible: dead " + player.isDead);
while (!player.atPortal) { level.Hold(0.1f, "ControlRight"); }
Say("at the portal");
level.Hold(0.1f, "ControlUp");
// Up at the portal ends the level, and the fade lasts one second before it loads the scene.
// Running 1.1 s makes sure the load has happened before the last print.
Host.Run(1.1f);
Console.WriteLine($"scene loaded: {Application.loadedLevelName}; Forest level 1 best score saved: {PlayerPrefs.GetInt("ForestScore1")}");
