/*
 * Registers the scenes, loads the menu, then turns each line of standard input into host calls
 * until quit, end of input or a quit from the game. Commands run frames, call a component method,
 * hold and release a key, move the pointer or print the scene. A missing word, a bad number, an
 * unknown command or anything else the host can't follow prints a "can't follow" line, and the
 * loop goes on.
 */
using System;
using System.Globalization;
using Host;

/// <summary>
/// Plays the game from typed commands, one a line: wait S, click OBJECT METHOD [ARG],
/// key NAME [S], mouse X Y, show, quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("MenuScene");
		string lLine;
		while (Engine.QuitRequested == false && (lLine = Console.ReadLine()) != null)
		{
			string[] lWords = lLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (lWords.Length == 0 ? "" : lWords[0])
				{
					case "": break;
					case "wait": Engine.Run(vNumber(lWords, 1)); break;
					case "click": Engine.Call(vWord(lWords, 1), vWord(lWords, 2), lWords.Length > 3 ? lWords[3] : null); break;
					case "key":
						float lSeconds = lWords.Length > 2 ? vNumber(lWords, 2) : 0;
						Engine.Hold(vWord(lWords, 1));
						Engine.Run(lSeconds);
						Engine.Release(lWords[1]);
						// Frame clears released keys at its end, so this one frame is when scripts
						// can see the key through GetKeyUp.
						Engine.Frame();
						break;
					case "mouse": Engine.Pointer(vNumber(lWords, 1), vNumber(lWords, 2)); break;
					case "show": Console.Write(Engine.Show()); break;
					case "quit": return;
					default: Console.WriteLine("can't follow: " + lLine + " (unknown command)"); break;
				}
			}
			catch (HostException e)
			{
				Console.WriteLine("can't follow: " + lLine + " (" + e.Message + ")");
			}
		}
	}

	static string vWord(string[] words, int index)
	{
		return index < words.Length ? words[index] : throw new HostException(words[0] + " needs more words");
	}

	static float vNumber(string[] words, int index)
	{
		return float.TryParse(vWord(words, index), NumberStyles.Float, CultureInfo.InvariantCulture, out float lNumber) ? lNumber : throw new HostException("no number in " + words[index]);
	}
}
