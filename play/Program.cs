// The start: loads what the last run saved, builds scene 0, then runs the typed commands (see README.md) and
// saves the PlayerPrefs when it ends, as Unity writes them on quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

const string SaveFile = "playerprefs.txt";
if (File.Exists(SaveFile))
    foreach (var fields in File.ReadAllLines(SaveFile).Select(l => l.Split('\t')))
        if (fields[1] == "f") PlayerPrefs.SetFloat(fields[0], float.Parse(fields[2], CultureInfo.InvariantCulture));
        else PlayerPrefs.SetInt(fields[0], int.Parse(fields[2]));
Game.Start();
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) Commands.Run(line);
File.WriteAllLines(SaveFile, PlayerPrefs.All.Select(p =>
    p.Key + "\t" + (p.Value is float f ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture) : "i\t" + p.Value)));
