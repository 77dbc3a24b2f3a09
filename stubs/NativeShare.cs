// Stand-in for the NativeShare plugin: there is no screen to capture or share sheet to open, so
// it prints the text that it would share.
using System;

public class NativeShare
{
    public void ShareScreenshotWithText(string text) => Console.WriteLine("share: " + text);
}
