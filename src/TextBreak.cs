/*
 * Loads a text file through UnityWebRequest, inserts line breaks so no chunk exceeds breakpoint
 * characters, and saves the result to a chosen output file. SetInput and SetOutput must be called
 * before DoBook. DoBook starts GetText, which fills inputFile and sets read, and DoBreak, which
 * polls read each frame before splitting the text and saving it with WriteLine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine.Networking;
using System.IO;


public class TextBreak : MonoBehaviour
{
    public string path;
    private string inputFile;
    private string outputFile;
    /// <summary>
    /// Only a successful request sets this, so after a failed load DoBreak keeps waiting until the
    /// next DoBook.
    /// </summary>
    private bool read = false;
    public int breakpoint = 0;
    public bool paragraphOffset = false;
    public void SetInput(string input)
    {
        Debug.Log("InSet");
        path = "file://" + input;
    }

    public void SetOutput(string output)
    {
        Debug.Log("OutSet");
        outputFile = output;
    }



    //----------------> Main Book Breaking Sequence
    public void DoBook()
    {
        // Stops any earlier run and clears read, so the new DoBreak cannot start on the previous
        // file's text.
        StopAllCoroutines();
        read = false;
        Debug.Log("Button");
        StartCoroutine(GetText());
        StartCoroutine(DoBreak());
    }

    //-----------------> Text Retrival
    IEnumerator GetText()
    {

        using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(path))
        {
            yield return uwr.SendWebRequest();

            if (string.IsNullOrEmpty(uwr.error))
            {
                inputFile = uwr.downloadHandler.text;
                read = true;
            }
            else
            {
                Debug.Log(uwr.error);
            }

        }
    }
    /// <summary>
    /// Replaces the whole file; a failed write is logged and returns false instead of throwing.
    /// </summary>
    public static bool WriteLine(string output, string data)
    {
        Debug.Log("Retriveing");
        bool written = false;
        try
        {
            File.WriteAllText(output, data);
            written = true;
        }
        catch (Exception e)
        {
            written = false;
            Debug.LogError("File Write Error\n" + e.Message);
        }
        return written;
    }



    //----------------> Text breaking Sequence
    public IEnumerator DoBreak()
    {

        while (!read)
        {
            yield return null;
        }
        Debug.Log("Breaking");
        char[] strIn = inputFile.ToCharArray();
        Debug.Log("ARRAY MADE");
        StringBuilder sb = new StringBuilder();
        //Breakpoint Function
        int final = 0;
        bool found = false;
        // Text no longer than breakpoint, or a breakpoint of zero or less, writes no output at
        // all.
        if (strIn.Length > breakpoint && breakpoint > 0)
        {
            int pNext = breakpoint;
            while (pNext < strIn.Length)
            {
                bool newLine = false;
                // A newline in the window ends the chunk there. E.g. breakpoint 10, newline at 4:
                // chars 0-3 and '\n' are written, then pNext becomes 5 and the next window is
                // 5-14.
                for (int i = pNext - breakpoint; i < pNext; i++)
                {
                    if (strIn[i].Equals('\n'))
                    {
                        Debug.Log("NEW LINE AT  " + i);
                        sb.Append(strIn.Skip(pNext - breakpoint).Take(breakpoint - (pNext - i)).ToArray());
                        sb.Append('\n');
                        pNext = i + 1;
                        final = pNext;
                        newLine = true;
                        break;
                    }
                }
                if (!newLine)
                {
                    // Otherwise scan back from pNext to the last separator and end the chunk
                    // before it with '\r'; paragraphOffset keeps that separator at the start of
                    // the next chunk.
                    for (int i = pNext; i > pNext - breakpoint && i < strIn.Length; i--)
                    {
                        found = false;
                        if (char.IsSeparator(strIn[i]))
                        {
                            Debug.Log("SPACE AT  " + i);
                            sb.Append(strIn.Skip(pNext - breakpoint).Take(i - pNext + breakpoint).ToArray());
                            sb.Append('\r');
                            pNext = i + (paragraphOffset ? 0 : 1);
                            final = pNext;
                            found = true;
                            break;
                        }

                    }

                    // With no break in reach, the whole window is written unbroken.
                    if (!found)
                    {
                        //Nothing there with last n characters
                        sb.Append(strIn.Skip(pNext - breakpoint).Take(breakpoint).ToArray());
                        sb.Append('\r');
                        final = pNext;
                    }
                }
                // Processes one chunk per frame.
                yield return null; //trying to avoid freezing but may not work
                pNext += breakpoint; //Add the breakpoing to the next check

            }
            //Returns end of the char[]
            sb.Append(strIn.Skip(final).Take(strIn.Length - final).ToArray());


            // Saves the chunks plus the tail from final to the end.
            WriteLine(outputFile, sb.ToString());
            Debug.Log("                BOOK WRITTEN");
        }

    }



}
