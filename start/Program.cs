using System;

// The start: builds the scene, runs a frame and shows the top-most screen, then takes one typed line
// at a time (a button's name or path, "type NAME TEXT", or an empty line) until input ends.
Scene scene = new Scene();
scene.Frame();
Console.Write(scene.Show());
string line;
while ((line = Console.ReadLine()) != null) {
    Console.WriteLine("> " + line);
    string said = scene.Line(line);
    if (said != null) {
        Console.WriteLine(said);
    }
    Console.Write(scene.Show());
}
