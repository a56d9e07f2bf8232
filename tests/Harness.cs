using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty player with a fresh game server.</summary>
public abstract class Harness : IDisposable
{
    protected readonly GameServer.GameServerHandler Server = new GameServer.GameServerHandler();

    protected Harness()
    {
        Host.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        PlayerPrefs.Reload();
        UnityEngine.Networking.UnityWebRequest.MessageHandler = Server;
    }

    public void Dispose() => Host.Reset();
}
