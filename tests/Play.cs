using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, Time, the scripts' statics): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test, played through the example host's commands.
/// </summary>
public class Play
{
    public StringWriter console = new StringWriter();
    public Host host;

    public Play()
    {
        Console.SetOut(console);
        host = new Host();
    }

    public void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Command(command);
        }
    }

    public bool Shows(string objectName)
    {
        return host.Showing(objectName);
    }

    public string Text(string objectName)
    {
        return host.Find(objectName).GetComponent<UnityEngine.UI.Text>().text;
    }

    public int Printed(string text)
    {
        return console.ToString().Split(text).Length - 1;
    }

    /// <summary>
    /// From the menu into the level at that build index, past its instructions.
    /// </summary>
    public void Enter(int buildIndex)
    {
        PlayerPrefs.SetInt("Lock", 6);
        Do("wait 0.1", "click Levels " + buildIndex, "click LevelToLoading", "wait 4.1", "click skip_button");
    }
}
