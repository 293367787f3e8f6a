using System.Collections.Generic;
using System.IO;
using Framework;
using Xunit;

/// <summary>
/// Util's own rules that the jobs rest on, ByteBuffer's round trip for the saved battle logs, and
/// EventCore's dispatch.
/// </summary>
public class UtilTests
{
    [Fact]
    public void SkillDataParsingRules()
    {
        // Skill and monster rows: "1,2,,x,3" gives the numbers, empty entries dropped, bad ones 0.
        Assert.Equal(new[] { 1, 2, 0, 3 }, Util.strsConvertArr("1,2,,x,3", ','));
        Assert.Empty(Util.strsConvertArr("", ','));
        Assert.Empty(Util.strsConvertArr(null, ','));
        Assert.Equal(new[] { 7, 8 }, Util.strsConvertArr("7|8", '|'));

        int v;
        Assert.True(Util.StrConvertInt(" 12 ", out v));
        Assert.Equal(12, v);
        Assert.False(Util.StrConvertInt("a", out v));
        Assert.Equal(0, v);

        // The callers read a[i] only when IsOutBoundary is true: it means "the index is valid".
        string[] a = { "x", "y" };
        Assert.True(Util.IsOutBoundary(a, 0));
        Assert.True(Util.IsOutBoundary(a, 1));
        Assert.False(Util.IsOutBoundary(a, 2));
        Assert.False(Util.IsOutBoundary(a, -1));
        Assert.False(Util.IsOutBoundary(null, 0));
    }

    [Fact]
    public void PathAndNameRules()
    {
        // Bundle keys and file names.
        Assert.Equal("resexport/a/b", Util.RemoveHuizhui("resexport/a/b.assetbundle"));
        Assert.Equal("/data/x.y/Version", Util.RemoveHuizhui("/data/x.y/Version.txt"));
        Assert.Equal("/data/x.y/Version", Util.RemoveHuizhui("/data/x.y/Version"));
        Assert.Equal("b.assetbundle", Util.GetNameByPath("a/b.assetbundle"));
        Assert.Equal("c.x", Util.GetNameByPath("a\\b\\c.x"));
        Assert.Equal("a/b/", Util.GePathRemoveName("a/b/c.x"));
        Assert.Equal("b/c", Util.GetPathRemoveFirstName("a/b/c"));
        Assert.Equal("a/b", Util.GetPathRemoveLastName("a/b/c"));

        // WritePath ends with a separator: LuaResource cuts it off to get "Lua/x.bytes".
        string file = Util.WritePath + "Lua/x.bytes";
        Assert.Equal("Lua/x.bytes", file.Substring(Util.WritePath.Length));
        Assert.Equal("Android", Util.BundlePath.Substring(0, Util.BundlePath.Length - 1));
    }

    [Fact]
    public void Md5IsLowerCaseHexOfTextAndFile()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.MD5("abc"));
        Assert.Equal(Util.MD5("abc"), Util.GetMD5Code("abc"));
        Assert.Equal(Util.MD5("abc"), Util.HashToMD5Hex("abc"));

        string path = Path.GetTempFileName();
        File.WriteAllText(path, "abc");
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.GetMD5HashFromFile(path));
        File.Delete(path);
        Assert.Equal("", Util.GetMD5HashFromFile(path));
    }

    [Fact]
    public void ByteBufferReadsBackABattleLogAsWritten()
    {
        // The order BattleLogMgr.SaveData writes and parseData reads.
        ByteBuffer w = new ByteBuffer();
        w.WriteUshort(1);
        w.WriteUshort(3);
        w.WriteUshort(12);
        w.WriteUint(98765);
        w.WriteUshort(1);
        w.WriteUint(3106001);
        w.WriteUshort(2);
        byte[] bytes = w.ToBytes();
        Assert.Equal(18, bytes.Length);
        Assert.Equal(new byte[] { 1, 0 }, new[] { bytes[0], bytes[1] });

        ByteBuffer r = new ByteBuffer(bytes);
        Assert.Equal(1, r.ReadUShort());
        Assert.Equal(3, r.ReadUShort());
        Assert.Equal(12, r.ReadUShort());
        Assert.Equal(98765u, r.ReadUInt());
        Assert.Equal(1, r.ReadUShort());
        Assert.Equal(3106001u, r.ReadUInt());
        Assert.Equal(2, r.ReadUShort());

        // Past the end, and in an empty save, reads give 0.
        Assert.Equal(0u, r.ReadUInt());
        Assert.Equal(0, new ByteBuffer(new byte[0]).ReadUShort());
    }

    [Fact]
    public void ListenerMayRemoveItselfWhileEventIsSent()
    {
        List<string> calls = new List<string>();
        RMetaEventHandler first = null;
        first = e =>
        {
            calls.Add("first " + e.data);
            EventCore.removeRMetaEventListener("UtilTests_Event", first);
        };
        RMetaEventHandler second = e => calls.Add("second " + e.data);
        EventCore.addRMetaEventListener("UtilTests_Event", first);
        EventCore.addRMetaEventListener("UtilTests_Event", second);
        EventCore.addRMetaEventListener("UtilTests_Event", second);

        EventCore.dispathRMetaEventByParms("UtilTests_Event", 1);
        EventCore.dispathRMetaEventByParms("UtilTests_Event", 2);

        Assert.Equal(new[] { "first 1", "second 1", "second 2" }, calls);
        EventCore.removeRMetaEventListener("UtilTests_Event", second);
    }
}
