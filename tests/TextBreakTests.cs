/*
 * Tests for TextBreak that act as its host. Each test sets breakpoint and paragraphOffset and
 * writes the book to a temp file. Run then presses the button, runs frames and reads back the
 * output, or null if nothing was written.
 */
using System.IO;
using Xunit;

public class TextBreakTests
{
    private const string Book = "Hi there\nthe quick brown fox jumps\nabcdefghijklmnop end";
    /// <summary>
    /// With breakpoint 10, "the quick brown fox jumps" breaks at spaces into "the quick", "brown
    /// fox" and "jumps". "abcdefghijklmnop" has no space, so it is cut after ten characters. "Hi
    /// there" fits and stays.
    /// </summary>
    private const string Broken = "Hi there\nthe quick\rbrown fox\rjumps\nabcdefghij\rklmnop end";

    private static string TempFile(string text)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, text);
        return file;
    }

    // Does the host's part: sets the fields, presses the button, runs the frames (at most
    // 100 while a failed read leaves DoBreak waiting) and returns the output file, if any.
    private static string Run(TextBreak textBreak, string input)
    {
        // Only a random name is made, never a file, so File.Exists below shows whether TextBreak
        // wrote anything.
        string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        textBreak.SetInput(input);
        textBreak.SetOutput(output);
        textBreak.DoBook();
        for (int frame = 0; frame < 100 && textBreak.RunFrame(); frame++)
        {
        }
        return File.Exists(output) ? File.ReadAllText(output) : null;
    }

    [Fact]
    public void BreaksAtLineEndsThenSpacesThenHard()
    {
        Assert.Equal(Broken, Run(new TextBreak { breakpoint = 10 }, TempFile(Book)));
    }

    [Fact]
    public void ParagraphOffsetStartsTheNextLineWithTheSpace()
    {
        Assert.Equal("Hi there\nthe quick\r brown fox\r jumps\nabcdefghij\rklmnop end",
            Run(new TextBreak { breakpoint = 10, paragraphOffset = true }, TempFile(Book)));
    }

    [Fact]
    public void NothingIsWrittenForBreakpointZeroOrAShortText()
    {
        Assert.Null(Run(new TextBreak { breakpoint = 0 }, TempFile(Book)));
        Assert.Null(Run(new TextBreak { breakpoint = 10 }, TempFile("Hi there")));
    }

    [Fact]
    public void AFailedReadWritesNothingUntilANewRunReadsTheBook()
    {
        TextBreak textBreak = new TextBreak { breakpoint = 10 };
        // The random path names no file, so the read fails; the same instance must still work on
        // the next run.
        Assert.Null(Run(textBreak, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        Assert.Equal(Broken, Run(textBreak, TempFile(Book)));
    }

    [Fact]
    public void WriteLineReportsWhetherTheWriteSucceeded()
    {
        string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Assert.True(TextBreak.WriteLine(output, "data"));
        Assert.Equal("data", File.ReadAllText(output));
        // The path runs through a regular file, so the write must fail.
        Assert.False(TextBreak.WriteLine(Path.Combine(output, "no", "such", "dir"), "data"));
    }
}
