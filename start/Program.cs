// The start command: runs the game until standard input closes or says quit, carrying out each command line
// as it comes and running the frame loop in real time between them.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.CompleteAdding();
        });
        reader.IsBackground = true;

        using (GameHost host = GameHost.Start())
        {
            reader.Start();
            while (!host.Quit && !commands.IsCompleted)
            {
                string command;
                if (commands.TryTake(out command))
                {
                    host.Execute(command, Console.Out);
                }
                else
                {
                    GameHost.Wait(PlayerLoop.FrameStep);
                }
            }
        }
        return 0;
    }
}
