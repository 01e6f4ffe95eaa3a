// The phone stand-in's console: starts DordeVan on the device, then takes one command a line
// (DESIGN.md, "The device") and prints the screen after each. Data folder: --data DIR, else ~/.dordevan.
using System;
using System.IO;
using AndroidStub;

var data = args.Length == 2 && args[0] == "--data" ? args[1]
    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dordevan");
using var device = new Device(typeof(DordeVan.Resource).Assembly, data);
Console.Write(device.Execute("launch"));
string line;
while (!device.Ended && (line = Console.ReadLine()) != null && line.Trim() != "quit")
    if (line.Trim() != "") Console.Write(device.Execute(line));
