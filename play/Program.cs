/*
 * Boots the game, then runs console lines as commands until input ends or quit.
 */
using System;

Game.Boot();
string line;
while ((line = Console.ReadLine()) != null && Game.Command(line)) { }
