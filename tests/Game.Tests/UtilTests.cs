using System.Collections.Generic;
using System.IO;
using Framework;
using Xunit;

/// <summary>
/// Util's own rules that the jobs rest on, and EventCore's dispatch. (ByteBuffer's round trip for the
/// saved battle logs is NetworkTests' battle-log test.)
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

        int v;
        Assert.True(Util.StrConvertInt(" 12 ", out v));
        Assert.Equal(12, v);
        Assert.False(Util.StrConvertInt("a", out v));
        Assert.Equal(0, v);

        // The callers read a[i] only when IsOutBoundary is true: it means "the index is valid".
        string[] a = { "x", "y" };
        Assert.True(Util.IsOutBoundary(a, 0));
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
        Assert.Equal("Android", Util.BundlePath.Substring(0, Util.BundlePath.Length - 1));
    }

    [Fact]
    public void Md5IsLowerCaseHexOfTextAndFile()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.MD5("abc"));

        string path = Path.GetTempFileName();
        File.WriteAllText(path, "abc");
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.GetMD5HashFromFile(path));
        File.Delete(path);
        Assert.Equal("", Util.GetMD5HashFromFile(path));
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

        EventCore.dispathRMetaEventByParms("UtilTests_Event", 1);
        EventCore.dispathRMetaEventByParms("UtilTests_Event", 2);

        Assert.Equal(new[] { "first 1", "second 1", "second 2" }, calls);
        EventCore.removeRMetaEventListener("UtilTests_Event", second);
    }
}
