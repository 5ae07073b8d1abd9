// Does the Unity engine's part for TextBreak: the inspector's fields, the input fields,
// the button and the frames.
using System;

if (args.Length < 3)
{
    Console.Error.WriteLine("usage: <input> <output> <breakpoint> [paragraphOffset]");
    return 1;
}
TextBreak textBreak = new TextBreak();
textBreak.breakpoint = int.Parse(args[2]);
textBreak.paragraphOffset = args.Length > 3 && bool.Parse(args[3]);
textBreak.SetInput(args[0]);
textBreak.SetOutput(args[1]);
textBreak.DoBook();
// A failed read leaves DoBreak waiting, so the run ends after a fixed number of frames,
// as when the app is closed.
for (int frame = 0; frame < 1000000 && textBreak.RunFrame(); frame++)
{
}
return 0;
