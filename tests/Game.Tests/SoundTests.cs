using System;
using System.IO;
using FendaFen;
using Framework;
using Framework.Manager;
using UnityEngine;
using Xunit;

/// <summary>
/// Sound: MusicManager plays a Sound-table id's clip (Assets/Resources/ResExport/Sounds) on the
/// source of its kind, and the music and effect switches silence it.
/// </summary>
public class SoundTests : IDisposable
{
    private readonly string m_OldDir = UnityHost.PersistentDataPath;
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "sound-" + Guid.NewGuid().ToString("N"));

    public SoundTests()
    {
        Directory.CreateDirectory(m_Dir);
        UnityHost.Reset();
        UnityHost.PersistentDataPath = m_Dir;
        Program.BuildScene(Program.DefaultWebUrl);
        UnityHost.Step();
    }

    public void Dispose()
    {
        UnityHost.Reset();
        UnityHost.PersistentDataPath = m_OldDir;
        Directory.Delete(m_Dir, true);
    }

    [Fact]
    public void SoundIdPlaysItsClipOnItsSourceAndIsSilentWhenSwitchedOff()
    {
        MusicManager music = LuaHelper.GetMusicManager();
        // The boot's background music, id 13, loops on the music source.
        Assert.Equal("s13", music.m_cAudioSource.clip.name);
        Assert.True(music.m_cAudioSource.isPlaying);
        Assert.True(music.m_cAudioSource.loop);

        music.PlaySpare(125);
        Assert.Equal("s125", music.m_cAudioSourceEffictSpare.clip.name);
        Assert.True(music.m_cAudioSourceEffictSpare.isPlaying);
        music.OverlapVideo(125, ChessType.ObstacCASE);
        Assert.True(music.m_cAudioSourceEffictCASE.isPlaying);
        Assert.Null(music.m_cAudioSourceEffictWall.clip);

        // Effects off: no source takes the clip.
        music.StateOtherMusic(false);
        music.StoneVideo(125);
        music.Play(125);
        Assert.Null(music.m_cAudioSourceStone.clip);
        Assert.Null(music.m_cAudioSourceEffict.clip);

        // Music off stops the track; a new track chosen meanwhile starts when it is back on.
        music.StateBgMusic(false);
        Assert.False(music.m_cAudioSource.isPlaying);
        music.PlayBacksoundID(125);
        Assert.False(music.m_cAudioSource.isPlaying);
        music.StateBgMusic(true);
        Assert.Equal("s125", music.m_cAudioSource.clip.name);
        Assert.True(music.m_cAudioSource.isPlaying);
    }
}
